/*
 * Tests Program and STRFunct with xUnit: the private Main is run with "/?" on its own thread while
 * the test polls for the window it opens, and two helpers are checked for argument rejection and
 * case-insensitive matching.
 */
using System;
using System.Reflection;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DalmeLix
{
	public class ProgramTests
	{
		[Fact]
		public void HelpShowsMessageBox()
		{
			MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
			Thread thread = new Thread(() => main.Invoke(null, new object[] { new string[] { "/?" } }));
			// Windows Forms UI needs a single-threaded apartment.
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();

			Form box = null;
			DateTime deadline = DateTime.Now.AddSeconds(30);
			// Polling ends when a form is found, when the thread finishes, or after 30 seconds.
			while (box == null && thread.IsAlive && DateTime.Now < deadline)
			{
				if (Application.OpenForms.Count > 0)
					box = Application.OpenForms[0];
				Thread.Sleep(100);
			}
			Assert.NotNull(box);
			Assert.Equal("DalmeLix", box.Text);

			// Close has to run on the thread that owns the form, so it goes through Invoke.
			box.Invoke(new MethodInvoker(box.Close));
			Assert.True(thread.Join(10000));
		}

		[Fact]
		public void AddFullControlToDirectoryRejectsMissingArguments()
		{
			Assert.Throws<ArgumentNullException>(() => Program.AddFullControlToDirectory("", new NTAccount("Jeder")));
			Assert.Throws<ArgumentNullException>(() => Program.AddFullControlToDirectory("C:\\machines", null));
		}

		[Fact]
		public void CheckIsInStrIgnoresCase()
		{
			Assert.True(STRFunct._CheckIsInStr("/path=\"C:\\machines\"", "/PATH"));
			Assert.False(STRFunct._CheckIsInStr("/?", "/PATH"));
		}
	}
}
