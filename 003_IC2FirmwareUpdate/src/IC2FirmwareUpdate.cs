using System;
using System.Windows.Forms;
using System.Diagnostics;
using LorvoTia.Common;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Summary description for IC2FirmwareUpdate.
	/// </summary>
	internal static class IC2FirmwareUpdate
	{
		private const int SW_RESTORE = 9;

		[STAThread]
		static void Main()
		{
			// The DLLs are looked for in the current working directory, not the executable's
			// folder. Starting the tool from another directory makes these checks fail.
			string strCurDir = System.Environment.CurrentDirectory;
			if (!System.IO.File.Exists(strCurDir + "\\Zalvazo.dll"))
			{
				MessageBox.Show("Cannot find Zalvazo.dll", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return ;
			}

			if (!System.IO.File.Exists(strCurDir + "\\ZalvazoTransfer.dll"))
			{
				MessageBox.Show("Cannot find ZalvazoTransfer.dll", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return ;
			}

			// Only the earliest running instance opens the form. A later one brings that window
			// forward and ends itself.
			if (!KillThisProcIfAnotherInstanceIsAlreadyRunning())
			{
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);
				Application.Run(IC2FUForm.Instance());
			}
		}

		private static bool KillThisProcIfAnotherInstanceIsAlreadyRunning()
		{
			bool result = false;
			Process curProc = Process.GetCurrentProcess();
			
			// loop through all running processes with the same name
			Process[] procByName = Process.GetProcessesByName(curProc.ProcessName);
			foreach (Process proc in procByName)
			{
				if (curProc.ProcessName == proc.ProcessName) // name matches?
				{
					// check if it was started before we were
					DateTime currentStartTime = curProc.StartTime;
					// The current process is also in the list, but its own start time is equal,
					// not greater, so it never matches itself.
					if (currentStartTime.Ticks > proc.StartTime.Ticks)
					{
						//If so show it and bring to top and exit
						Win32.ShowWindow(Win32.GetWnd(proc.MainWindowHandle), SW_RESTORE);
						Win32.UpdateWindow(Win32.GetWnd(proc.MainWindowHandle));
						Win32.SetForegroundWindow(Win32.GetWnd(proc.MainWindowHandle));
						curProc.Kill();
						result = true;
					}
				}
			}
			
			return result;
		}
	} // Class
} // Namespace
