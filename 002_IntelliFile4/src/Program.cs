using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

using LorvoTia.Common;

namespace IntelliFile4 {
   static class Program {

      /// <summary> The main entry point for the application. </summary>
      [STAThread]
      static void Main(string[] argList) {

         // The support libraries are looked for in the working directory, which need not be the
         // folder holding the executable.
         string crntPath = Environment.CurrentDirectory;

         // Make sure Zalvazo.dll is in place.
         string fileName = crntPath + @"\Zalvazo.dll";
         if (!File.Exists(fileName)) {
            MessageBox.Show("Cannot find Zalvazo.dll", "Fatal Error",
               MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }

         // Make sure ZalvazoTransfer.dll is in place.
         fileName = crntPath + @"\ZalvazoTransfer.dll";
         if (!File.Exists(fileName)) {
            MessageBox.Show("Cannot find ZalvazoTransfer.dll", "Fatal Error",
               MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
         }

         // Make sure that another instance of this application is not already running.
         if (KillThisProcIfAnotherInstanceIsAlreadyRunning()) {
            return;
         }

         string cmdParam = "";
         // With no arguments the main form receives an empty string.
         if (0 < argList.Length) {
            cmdParam = argList[0];
         }

         Application.EnableVisualStyles();
         // This must run before any window is created, so it stays ahead of building the main
         // form.
         Application.SetCompatibleTextRenderingDefault(false);
         Application.DoEvents();
         Application.Run(new foMainForm(cmdParam));
      }

      //========================
      /// <summary> Compares the processes that are currently running to the 
      /// current process. If there is more than one instance of the current
      /// process running, the current process gets killed by calling the
      /// <b>Kill</b> method of the Process class and the function returns True.
      /// </summary>
      private static bool KillThisProcIfAnotherInstanceIsAlreadyRunning() {

         bool isAlreadyRunning = false;

         Process currentProc = Process.GetCurrentProcess();
         Process[] procList = Process.GetProcessesByName(currentProc.ProcessName);

         foreach (Process runningProc in procList) { 
            if (currentProc.ProcessName == runningProc.ProcessName) {
               System.DateTime tstCrnt = currentProc.StartTime;
               // Only a process that started later than another copy yields, so the oldest copy
               // stays open; the current process is also in the list but never passes this test
               // against itself.
               if (tstCrnt.Ticks > runningProc.StartTime.Ticks) {
                  // Bring this window to the top.
                  Win32.ShowWindow(Win32.GetWnd(runningProc.MainWindowHandle), Win32.SW_RESTORE);
                  Win32.UpdateWindow(Win32.GetWnd(runningProc.MainWindowHandle));
                  Win32.SetForegroundWindow(Win32.GetWnd(runningProc.MainWindowHandle));
                  // Kill this process.
                  currentProc.Kill();
                  isAlreadyRunning = true;
               }
            }
         }

         return isAlreadyRunning;
      }
   }


}
