/*
 * Runs the message loop on the single shared capture form.
 */
using System;
using System.Windows.Forms;

namespace IRCapture
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(IRCaptureForm.Instance());
        }
    }
}
