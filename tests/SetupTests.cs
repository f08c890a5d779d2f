/*
 * Drives the 001 Setup launcher's form through its buttons, one test per job, and judges each test
 * by the traces left in the working directory: the started.log lines written by compiled fake
 * tools, or the ipconfig.state text. xUnit builds the class anew for each test, so the constructor
 * gives every test a fresh directory as its current directory. Dispose restores the old directory
 * and deletes the fresh one. Because the current directory is shared by the whole process, the
 * collection turns off parallel runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    [CollectionDefinition("Setup launcher", DisableParallelization = true)]
    public class SetupLauncherCollection { }

    /// <summary>
    /// 001 Setup's jobs, each through SetupForm's own buttons, in a scratch working directory: the
    /// launcher builds its tool paths from it, fake tools there note how they were
    /// started, and the ipConfigDLL stand-in keeps its state file there.
    /// </summary>
    [Collection("Setup launcher")]
    public class SetupTests : IDisposable
    {
        readonly string oldDir = Environment.CurrentDirectory;
        readonly string dir = Path.Combine(Path.GetTempPath(), "SetupTests_" + Guid.NewGuid().ToString("N"));

        public SetupTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        // A managed stand-in for a tool: it notes its name and arguments in started.log in its own
        // application folder, so it notes nothing if it was started with a path Mono can't place.
        void FakeTool(string name)
        {
            var parameters = new System.CodeDom.Compiler.CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(dir, name) };
            var results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                "class P { static void Main(string[] a) { System.IO.File.AppendAllText(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, \"started.log\"), \"" + name + " [\" + string.Join(\" \", a) + \"]\\n\"); } }");
            // A compile error fails here rather than later as a missing log.
            Assert.Empty(results.Errors);
        }

        /// <summary>
        /// Reading throws when no tool wrote the log, so a test fails if nothing was launched.
        /// </summary>
        string Started => File.ReadAllText(Path.Combine(dir, "started.log"));

        string IpState
        {
            // Trim drops the newline the setter adds, along with any other trailing whitespace.
            get { return File.ReadAllText(Path.Combine(dir, "ipconfig.state")).Trim(); }
            set { File.WriteAllText(Path.Combine(dir, "ipconfig.state"), value + "\n"); }
        }

        static void Click(string button)
        {
            // Each click gets a new form, which is disposed afterwards. PerformClick runs the
            // button's handler before Click returns.
            using (var form = new Setup.SetupForm())
            {
                form.Show();
                ((Button)form.Controls[button]).PerformClick();
            }
        }

        // Runs act, closing the first message box it opens; returns that box's text.
        static string CloseMessageBox(Action act)
        {
            string text = null;
            // This is the Windows Forms timer. Its Tick runs on this thread from the message loop
            // the modal box runs, so it fires while act waits in the box.
            var timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    // Only a form with the private msgbox_text field is taken. Its text is kept,
                    // the timer is stopped so no later form gets closed, and closing the box lets
                    // act go on.
                    FieldInfo fi = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (fi != null) { text = (string)fi.GetValue(f); timer.Stop(); f.Close(); return; }
                }
            };
            timer.Start();
            // Disposing the timer in finally stops it even when act opened no box or threw; in
            // that case the result is null.
            try { act(); } finally { timer.Dispose(); }
            return text;
        }

        [Fact]
        public void StartWithoutZalvazoDllInWorkingDirectoryRefuses()
        {
            // The entry point runs with no arguments in the scratch directory, which holds no
            // Zalvazo.dll.
            string text = CloseMessageBox(() => typeof(Setup.SetupForm).Assembly.EntryPoint.Invoke(null, null));
            Assert.Equal("Cannot find Zalvazo.dll", text);
        }

        [Fact]
        public void OptimizeAutomaticallyMakesTheAddressStatic()
        {
            Click("zalvazoButtonOptimizeAuto");
            Assert.Equal("static", IpState);
        }

        [Fact]
        public void RestoreOriginalPutsTheAddressBack()
        {
            // The state starts as static so the button has something to restore.
            IpState = "static";
            Click("zalvazoButtonRestore");
            Assert.Equal("original", IpState);
        }

        [Fact]
        public void ClosingRestoresAStaticAddress()
        {
            IpState = "static";
            using (var form = new Setup.SetupForm())
            {
                form.Show();
                // Here it is closing the form, not a button, that must restore the address.
                form.Close();
            }
            Assert.Equal("original", IpState);
        }

        [Fact]
        public void HomeTheaterCreateNewStartsHTConfig()
        {
            FakeTool("HTConfig.exe");
            Click("zalvazoButtonHTNew");
            Assert.Equal("HTConfig.exe [ZALVAZO_IF4_NEW_DONGLE]\n", Started);
        }

        [Fact]
        public void HomeTheaterOpenExistingStartsHTConfig()
        {
            FakeTool("HTConfig.exe");
            Click("zalvazoButtonHTExisting");
            Assert.Equal("HTConfig.exe [ZALVAZO_IF4_EXISTING_DONGLE]\n", Started);
        }

        [Fact]
        public void FirmwareUpdateStartsIC2FirmwareUpdate()
        {
            FakeTool("IC2FirmwareUpdate.exe");
            Click("zalvazoButtonFWU");
            Assert.Equal("IC2FirmwareUpdate.exe [ICS_IF4_EXISTING_DONGLE]\n", Started);
        }

        [Fact]
        public void IrRs232LibraryStartsLibraryManager()
        {
            FakeTool("LibraryManager.exe");
            Click("zalvazoButtonIRRS232");
            Assert.Equal("LibraryManager.exe []\n", Started);
        }

        [Fact]
        public void MultizoneIsRefusedOutsideIcsMode()
        {
            FakeTool("IntelliFile3.exe");
            string text = CloseMessageBox(() => Click("zalvazoButtonMultiNew"));
            Assert.Equal(LorvoTia.Common.CommonMsg.MULTIZONENOTAVAILABLE, text);
            Assert.False(File.Exists(Path.Combine(dir, "started.log")));
        }
    }
}
