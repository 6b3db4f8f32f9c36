/*
 * Reads a /path= argument and grants full control on that directory to the Everyone group, trying
 * its German name first and then its English one. Main parses the arguments and passes the path to
 * AddFullControlToDirectory. That method reads the directory's access list, sets one rule, adds an
 * inherit-only rule and writes the list back. Errors are swallowed, so a failure ends the program
 * silently.
 */
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Windows.Forms;


namespace DalmeLix
{
	public class Program
	{
				/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			try
			{
				String sPath="";
				
				if(args.Length!=0)
				{

					for(int iArg = 0; iArg<args.Length; iArg++) 
					{
						// Arguments are upper-cased before matching, so the kept path is
						// upper-case too: /path="C:\x\" becomes C:\X\ once the prefix and quotes
						// are stripped.
						string arg = args[iArg].ToUpper();
						
						switch (arg)
						{
							case "/?" :
								MessageBox.Show("/path=\"C:\\...\\machines\\\"	Pfad auf dem Recht erlaubt gesetzt werden soll","DalmeLix",MessageBoxButtons.OK,MessageBoxIcon.Information);
								break;
							default :
								// Matches /PATH anywhere in the argument, not only at its start,
								// and when several arguments match, the last one wins.
								if(STRFunct._CheckIsInStr(arg, "/PATH"))
								{
									sPath= arg.Replace("/PATH=","").Replace("\"","");
								}
								else
									break;
								break;
						
							}
						}
				}
				
				
				if(sPath!="")
				{
						try
						{
							// Each account name is tried on its own, so a name that does not
							// resolve here fails alone without stopping the other.
							AddFullControlToDirectory(sPath, new NTAccount("Jeder"));
						}
						catch{}
						try
						{
							AddFullControlToDirectory(sPath, new NTAccount("EveryOne"));
						}
						catch{}
                }
			}
			catch{}
		}
		

		private static bool fIsCmdLineParameter(string strSearchArg,string strOptions)
			{
				if (strOptions==null)
					return false;

				int i;
				for (i=0;i<strOptions.Length;i++)

					if ((strOptions[i] == '/'|| strOptions[i] == '-') &&
					(strOptions[i+1] == strSearchArg[0]))
						return true;

				return false;
			}
			private static string fGetCmdLineParameter(string strOptions)
			{
				string strParameter="";
				if (strOptions==null)
					return strParameter;

				int i;
				for (i=0;i<strOptions.Length;i++)
					if ((strOptions[i] == '/'|| strOptions[i] == '-'))
						strParameter=strOptions[i+1].ToString();
					
				return strParameter;
			}

		#region Directory Permissions

			public static void AddFullControlToDirectory(string strDirectory, NTAccount oNTAccount)
			{
				if (string.IsNullOrEmpty(strDirectory))
				{
					throw new ArgumentNullException("directory");
				}
                if (oNTAccount == null)
				{
					throw new ArgumentNullException("principle");
				}

				// Trailing backslashes are trimmed, so C:\X\ and C:\X name the same directory.
				DirectoryInfo oDirectory = new DirectoryInfo(strDirectory.TrimEnd(new char[] { '\\' }));
				bool bModified;

                FileSystemRights fsrAccess = FileSystemRights.FullControl;
                FileSystemAccessRule fsar = new FileSystemAccessRule(oNTAccount, fsrAccess, InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow);
				DirectorySecurity directorySecurity = oDirectory.GetAccessControl(AccessControlSections.Access);
				// Set replaces this account's existing allow rules, so it must run before the Add
				// below, which it would otherwise wipe out.
				directorySecurity.ModifyAccessRule(AccessControlModification.Set, fsar, out bModified);
				if (!bModified)
				{
					Console.WriteLine("Unable to add access rule to directory," + strDirectory + ", for " + oNTAccount.Value);
				}

                // This inherit-only rule does not apply to the directory itself but passes full
                // control down to subfolders and files.
                FileSystemAccessRule dsar = new FileSystemAccessRule(oNTAccount, fsrAccess, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
				directorySecurity.ModifyAccessRule(AccessControlModification.Add, dsar, out bModified);
				if (!bModified)
				{
					Console.WriteLine("Unable to add inheritance rule to directory," + strDirectory + ", for " + oNTAccount.Value);
				}

				// Nothing changes on disk until the modified list is written back here.
				oDirectory.SetAccessControl(directorySecurity);
			}

            #endregion
    }
   
}
