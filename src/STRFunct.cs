using System;

namespace DalmeLix
{
	/// <summary>
	/// Summary description for STRFunct.
	/// </summary>
	public class STRFunct
	{
		/// <summary>
		/// This is a case-insensitive substring test. A null argument throws.
		/// </summary>
		public static bool _CheckIsInStr(string strValue, string strSearchvalue)
		{
			if (strValue.ToUpper().IndexOf(strSearchvalue.ToUpper())!=-1)
				return true;
			else
				return false;
				
		}
	}
}
