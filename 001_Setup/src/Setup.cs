using System;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;

using LorvoTia.Common;

namespace Setup
{
	static class Setup
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
            // make sure path to Zalvazo.dll is set correctly
            string cwd = System.Environment.CurrentDirectory;
            // This checks the working directory, not the executable's folder, so starting from
            // elsewhere stops here.
            if (!System.IO.File.Exists(cwd + "\\Zalvazo.dll"))
            {
                MessageBox.Show("Cannot find Zalvazo.dll", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            // make sure this app is not already running
            if (!KillThisProcIfAnotherInstanceIsAlreadyRunning())
            {
                // These must run before the first form is created.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new SetupForm());
            }
		}

        /// <summary>
        /// Check if another instance of this application is already running
        /// </summary>
        /// <returns>true if another instance was found, false otherwise</returns>
        static bool KillThisProcIfAnotherInstanceIsAlreadyRunning()
        {
            bool killed = false;
            System.Diagnostics.Process thisProc = System.Diagnostics.Process.GetCurrentProcess();
            System.Diagnostics.Process[] procs = System.Diagnostics.Process.GetProcessesByName(thisProc.ProcessName);

            foreach (System.Diagnostics.Process proc in procs)
            {
                if (thisProc.ProcessName == proc.ProcessName)
                {
                    // Only a copy started later than another one yields, so the oldest keeps
                    // running; copies with equal start ticks both stay open.
                    if (thisProc.StartTime.Ticks > proc.StartTime.Ticks)
                    {
                        Win32.ShowWindow(Win32.GetWnd(proc.MainWindowHandle), 9);
                        Win32.UpdateWindow(Win32.GetWnd(proc.MainWindowHandle));
                        Win32.SetForegroundWindow(Win32.GetWnd(proc.MainWindowHandle));
                        // Killing this process ends it here, so Main never reaches
                        // Application.Run.
                        thisProc.Kill();
                        killed = true;
                    }
                }
            }
            return killed;
        }
	}
}
