using System;
using System.Security.Principal;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Concurrent;

namespace SyncShell
{
	//------------------------------------
	static class SyncShell
	//====================================
	{
		//----------------
		// Properties
		//----------------

		// The passed in command arguments
		public static string[] Arguments { get; set; }

		// Are we an administrator?
		public static bool IsAdministrator { get; private set; }

		/// The main entry point for the application.
		[STAThread]
		static int Main(string[] sArgs)
		{
			// Running as admin or not
			IsAdministrator = (new WindowsPrincipal(WindowsIdentity.GetCurrent())).IsInRole(WindowsBuiltInRole.Administrator);

			// Get the arguments
			Arguments = sArgs;

			// Initialise
			Application.EnableVisualStyles();
			// Must run before any window is created; the form is only built after this call.
			Application.SetCompatibleTextRenderingDefault(false);

			// Our Main Form
			FormSyncShell fssMain = new FormSyncShell();

			// App starting: Set thread options
			// [STAThread] has made it so already; a started thread's state may not be set again.
			if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
				Thread.CurrentThread.SetApartmentState(ApartmentState.STA);
			Thread.CurrentThread.Name = "SyncShellMain";

			int iRetCode = 0;
			try
			{
				// Exit code 3 covers both a declined second start and a fatal error.
				if (!SingleInstanceHelper.VerifySingleInstance())
				{
					DialogResult dr = MessageBox.Show("SyncShell is already running.  Are you sure you wish to continue anyway?", "SyncShell Warning", MessageBoxButtons.YesNo);
					if (dr != DialogResult.Yes)
						iRetCode = 3;
				}
				if (iRetCode == 0)
					Application.Run(fssMain);
			}
			catch (Exception ex)
			{
				// Any exception that escapes the message loop ends up here and is shown before the
				// exit code is returned.
				MessageBox.Show(ex.Message, "Fatal Error Encoutered");
				iRetCode = 3;
			}

			// All done
			return iRetCode;
		}
	}
}
