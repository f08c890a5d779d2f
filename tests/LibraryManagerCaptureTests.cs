/*
 * Drives the library manager's capture-station, serial-port and print-preview jobs against a
 * scratch working directory, which the constructor builds and Dispose removes. Run clears the
 * form's static instance, then starts a fresh form on an STA thread through OnSta. Afterwards it
 * closes the form, answering No to the save prompt. Drive answers each modal window a job opens,
 * from a timer on the same UI thread. The learn-and-blast test starts the station as a separate
 * mono process that links its pty as COM20 in the scratch directory; after the process is killed,
 * the test checks the lines it printed. The print test registers a recording cell printer to
 * capture the texts of each previewed page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DravaNor.Communication;
using DravaNor.RemoteControl.IR;
using IRCapture;
using PriroBex;
using StandIns;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LibraryManager.exe's (004) jobs with the capture station, the RS232 port and the printer, in
    /// a scratch working directory holding the program's Resources and library folders. The probe
    /// for the capture station finds no serial port here; the station jobs are run behind it, on
    /// the station stand-in's pty.
    /// </summary>
    [Collection("Library manager")]
    public class LibraryManagerCaptureTests : IDisposable
    {
        /// <summary>
        /// Saved so Dispose can put back the process-wide working directory that the constructor
        /// replaces; xUnit builds a new instance for each test, so each test saves and restores it.
        /// </summary>
        readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// A GUID in the name keeps the scratch directories of different instances apart; Dispose
        /// deletes the directory with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "LibraryManagerCaptureTests_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Assigned inside Run's STA thread by Drive's act, and then used by Get and Click from the
        /// test body on that same thread.
        /// </summary>
        IRCaptureForm form;

        /// <summary>
        /// Copies only the .txt files from the Resources folder next to the built assembly and
        /// creates the three library folders empty, so the form starts with an empty library unless
        /// a test writes files into it.
        /// </summary>
        public LibraryManagerCaptureTests()
        {
            string bin = Path.GetDirectoryName(typeof(IRCaptureForm).Assembly.Location);
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Resources"), "*.txt"))
                File.Copy(file, Path.Combine(dir, "Resources", Path.GetFileName(file)));
            foreach (string folder in new[] { "IR Files", "RS232 Files", "Lin Files" })
                Directory.CreateDirectory(Path.Combine(dir, folder));
            // Set after the copies, so that from here on the program's relative paths resolve
            // inside dir.
            Environment.CurrentDirectory = dir;
        }

        /// <summary>
        /// Restores the old directory before deleting dir, so the process is never left standing in
        /// a removed directory.
        /// </summary>
        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The form and its dialogs need a single-threaded apartment. An exception is caught on
        /// that thread and rethrown, wrapped, after Join, so that it fails the test instead of
        /// ending the thread.
        /// </summary>
        static void OnSta(Action body)
        {
            Exception failure = null;
            Thread t = new Thread(() => { try { body(); } catch (Exception e) { failure = e; } });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (failure != null)
                throw new Exception("LibraryManager job failed", failure);
        }

        // A new form started in the scratch directory (behind the probe's "no serial port"
        // message), closed afterwards without saving.
        void Run(Action body)
        {
            // Checked before any window opens, so a run without the mapping fails here rather than
            // hanging behind a message box.
            Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
            OnSta(() =>
            {
                // Clears the private static field behind Instance(), so that each test builds its
                // own form rather than finding one left over from an earlier test.
                typeof(IRCaptureForm).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // Building the form opens a modal message, and Instance() would not return until
                // that message closes; the single step closes it.
                Drive(() => form = IRCaptureForm.Instance(), f => f.Close());
                form.Show();
                try { body(); }
                finally
                {
                    // Runs in finally, so a failing body still leaves no open form. The only step
                    // answers No to the save prompt, so nothing is written to the scratch library.
                    Drive(() => form.Close(), f => Find<Button>(f, b => b.Text.Replace("&", "") == "No").PerformClick());
                    form.Dispose();
                }
            });
        }

        // Runs act; each modal window it opens is handed to the next step.
        static void Drive(Action act, params Action<Form>[] steps)
        {
            // Modal windows already handled, so that a dialog still open on a later tick is not
            // given a second step.
            List<Form> seen = new List<Form>();
            // A WinForms timer ticks on the UI thread, and a modal dialog's message loop keeps
            // dispatching those ticks. The steps can therefore act on the dialog while act is
            // still blocked inside it. The timer polls every 150 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o.Visible && !seen.Contains(o));
                // Windows beyond the number of steps are left alone. Otherwise steps run in the
                // order the windows appear: with two steps, the first new modal window gets
                // steps[0] and the second gets steps[1].
                if (f != null && seen.Count < steps.Length)
                {
                    seen.Add(f);
                    steps[seen.Count - 1](f);
                }
            };
            timer.Start();
            // Disposing in finally stops the timer even when act throws, so no later tick can run
            // steps against the next job's windows.
            try { act(); } finally { timer.Dispose(); }
        }

        /// <summary>
        /// Depth-first search that checks a control before its children and returns the first match
        /// in Controls order, or null if nothing matches. A control of type T that fails the match
        /// is still searched inside.
        /// </summary>
        static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                T found = (c as T != null && match((T)c)) ? (T)c : Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Searches the whole form, nested controls included; indexing [0] throws when no control
        /// has the name.
        /// </summary>
        T Get<T>(string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        [Fact]
        public void KeysAreLearnedFromTheCaptureStationAndBlastedThroughIt()
        {
            // The station runs in a process of its own, as the device does: in the test host the
            // reading loop's GC.Collect would stop it with the reader, and at times too long.
            string standIns = typeof(CaptureStationStandIn).Assembly.Location;
            // Lines arrive from the station's stdout on a thread-pool thread, hence the lock. The
            // first 13 characters of each line are dropped before the line is stored.
            List<string> log = new List<string>();
            // Runs the station's assembly under mono, in capture mode, with the port name it is to
            // link in the scratch directory.
            Process station = Process.Start(new ProcessStartInfo("mono", "\"" + standIns + "\" capture COM20")
                { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true });
            station.OutputDataReceived += (s, e) => { if (e.Data != null) lock (log) log.Add(e.Data.Substring(13)); };
            station.BeginOutputReadLine();
            HardwareComm hw = null;
            IRKey key = new IRKey { Name = "Power Toggle", KeyCode = 3 };
            try
            {
                // Waits at most 100 × 100 ms, ten seconds, for the link to appear; the loop then
                // ends either way, and the next line opens the port regardless.
                for (int i = 0; i < 100 && !File.Exists(Path.Combine(dir, "COM20")); i++)
                    Thread.Sleep(100);
                // Behind the probe: the port is the station's pty, linked as COM20 in the working directory.
                hw = new HardwareComm("COM20");
                // Confirms the station answers over the link before anything is learned.
                Assert.True(hw.Protocol.HasDongle());
                // The item is passed by ref to the learning dialog, which may hand back another
                // item; Assert.Same below checks that the returned item still carries this key.
                IRDrawItem item = new IRDrawItem(key, null, 0, 300, 60);
                // Loaded from the scratch directory; a false from Load fails the test before the
                // dialog opens.
                FileParamsStrStr clips = new FileParamsStrStr(dir, "AudioClipMap.txt");
                Assert.True(clips.Load());
                DialogResult result = DialogResult.None;

                // Learn with toggle capture, the carrier set to 40 kHz (Tools > IR).
                OnSta(() =>
                {
                    // ShowDialog blocks OnSta's thread until the learning dialog closes, and using
                    // disposes the dialog before that thread ends.
                    using (LearnIRDlgForm learn = new LearnIRDlgForm(dir, clips, hw, ref item, 40000, true))
                        result = learn.ShowDialog();
                });
                Assert.Equal(DialogResult.OK, result);
                Assert.Same(key, item.IRKey);
                Assert.Equal("Power Toggle|3|40000Hz", key.Name + "|" + key.KeyCode + "|" + key.CarrieFrequency);
                // The station holds an RC5 remote (address 0, command 12).
                Assert.Equal(CaptureStationStandIn.Rc5(0, 12, false).Count, key.Code.Count);
                // Toggle capture also fills CodeToggle; its length must equal the RC5 burst for
                // the same address and command with the third argument set to true.
                Assert.Equal(CaptureStationStandIn.Rc5(0, 12, true).Count, key.CodeToggle.Count);
                // The RC5 remote's first mark, 889 us, is 36 periods of 25 us (in 0.1 us).
                Assert.Equal(9000, key.Code[0].High);

                // Test: the key is downloaded, blasted with two repeats while held, then toggled.
                Assert.True(hw.Protocol.DownloadKeyToIRCaptureStation(key));
                // One held press: the code goes out once, then once more for each SendSpace. That
                // gives the three "code" bursts that the log check at the end expects.
                hw.Protocol.BeginBlast(key);
                hw.Protocol.SendSpace();
                hw.Protocol.SendSpace();
                Assert.True(hw.Protocol.EndBlast());
                // A second press of the same key goes out as its toggle code, the fourth burst
                // expected in the log.
                hw.Protocol.BeginBlast(key);
                Assert.True(hw.Protocol.EndBlast());
            }
            finally
            {
                // hw is still null if the HardwareComm constructor threw. The station is killed in
                // every case, and WaitForExit also lets the redirected output drain before the log
                // is read.
                if (hw != null)
                    hw.Dispose();
                station.Kill();
                station.WaitForExit();
            }
            // What the station kept of the download (its checksum checked) and the bursts it blasted.
            string words = (key.BuildRawData().Split(' ').Length - 1) + " words";
            Assert.Contains(log, l => l.StartsWith("key downloaded: " + words));
            // Each blast line is reduced to the text between "blast " and the first colon; the
            // order must be three plain bursts, then the toggle.
            Assert.Equal(new[] { "code", "code", "code", "toggle code" },
                log.Where(l => l.StartsWith("blast ")).Select(l => l.Substring(6, l.IndexOf(':') - 6)));
        }

        [Fact]
        public void Rs232TestSendsTheSelectedCommandThroughThePort()
        {
            // Builds a new RS232 component with one command, through the same wizard pages a user
            // goes through, before any port is opened.
            Run(() =>
            {
                Click("buttonNewRS232");
                Get<ComboBox>("comboBoxBrand").Text = "Denon";
                Get<ComboBox>("comboBoxType").Text = "Receiver";
                Get<ComboBox>("comboBoxModel").Text = "AVR1";
                Click("buttonCreate");
                // The first command of the first group becomes row 0 of the RS232 grid, the row
                // the hex string is typed into below.
                Get<ListBox>("listBoxGroups").SelectedIndex = 0;
                Get<ListBox>("listBoxItems").SetSelected(0, true);
                Click("nilesButtonAddList");
                Click("buttonNewNext");
                // In hex format the five typed byte values are what the test sends, which is why
                // the port receives them as the ASCII text asserted below.
                Get<RadioButton>("radioButtonFormatHEX").PerformClick();
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("gridRS232");
                grid.SetItemText(0, 3, "50 57 4F 4E 0D");
                grid.SetTextBoxModified(0, 3);

                // The probe lists no port here: the port chosen is a pty linked as COM97 in the
                // working directory (outside the COM1..COM16 the probes scan).
                using (Pty port = new Pty(Path.Combine(dir, "COM97")))
                {
                    ComboBox ports = Get<ComboBox>("comboBoxPorts");
                    // Added by hand, because the probe found no port to list.
                    ports.Items.Add("COM97");
                    ports.SelectedItem = "COM97";
                    Click("buttonConnect");
                    // The button's caption changing to Disconnect is the sign that the port
                    // opened.
                    Assert.Equal("Disconnect", Get<Button>("buttonConnect").Text);
                    // Setting the selection to -1 and then to 0 makes the selection actually
                    // change, so row 0 is picked up as the row to test even if it was already
                    // selected.
                    grid.SelectedIndex = -1;
                    grid.SelectedIndex = 0;
                    Click("buttonTest");
                    // Reads what arrived at the pty's other end and compares it as ASCII text.
                    Assert.Equal("PWON\r", Encoding.ASCII.GetString(port.Read(2000)));
                    // Disconnects before the using block disposes the pty.
                    Click("buttonConnect");
                }
            });
        }

        /// <summary>
        /// Registered for string cells in the print test; it records each string in the order
        /// printed and still prints it through the base class.
        /// </summary>
        class RecordingCellPrinter : TextCellPrinter
        {
            public readonly List<string> Texts = new List<string>();
            protected override string GetPrintString(object DataSubItem)
            {
                Texts.Add(DataSubItem.ToString());
                return base.GetPrintString(DataSubItem);
            }
        }

        [Fact]
        public void PrintPreviewPagesListTheLibrary()
        {
            // Sixty IR files, X00 to X59, enough that the listing must run over at least two
            // pages. Only the file names matter to the listing; each file holds just a bare root
            // element.
            for (int i = 0; i < 60; i++)
                File.WriteAllText(Path.Combine(dir, "IR Files", "Acme_TV_X" + i.ToString("00") + ".NIR"), "<NIRFile/>");
            File.WriteAllText(Path.Combine(dir, "RS232 Files", "Denon_Receiver_AVR1.NR2"), "<NIRFile/>");
            string[] titles = { "IR Brand", "IR Type", "IR Model", "RS232 Brand", "RS232 Type", "RS232 Model" };
            RecordingCellPrinter cells = new RecordingCellPrinter();
            List<string[]> pages = new List<string[]>();
            bool preview = false;

            // Puts the recording printer in the shared table for string cells; the finally below
            // removes that entry again, whatever the outcome.
            LibraryPrinting.s_CustomPintersCol[typeof(string)] = cells;
            try
            {
                // The preview menu item opens a modal PrintPreviewDialog. The step then prints
                // that dialog's document itself, with an extra page handler.
                Run(() => Drive(() => form.MainMenuStrip.Items.Cast<ToolStripMenuItem>().First().DropDownItems["printPreviewToolStripMenuItem"].PerformClick(), f =>
                {
                    PrintPreviewDialog dlg = (PrintPreviewDialog)f;
                    preview = true;
                    PrintDocument doc = dlg.Document;
                    // Added after the document's own handlers, so each call snapshots the texts
                    // that page has just printed, then clears them for the next page.
                    PrintPageEventHandler page = (s, e) => { pages.Add(cells.Texts.ToArray()); cells.Texts.Clear(); };
                    // Drops whatever the dialog's own preview rendering recorded before the
                    // counted print starts.
                    cells.Texts.Clear();
                    doc.PrintPage += page;
                    // A preview controller renders the pages into images, so Print needs no
                    // installed printer.
                    doc.PrintController = new PreviewPrintController();
                    doc.Print();
                    // Unhooked before closing, so the document keeps only its own handlers.
                    doc.PrintPage -= page;
                    f.Close();
                }));
            }
            finally
            {
                LibraryPrinting.s_CustomPintersCol.Remove(typeof(string));
            }

            Assert.True(preview);
            Assert.True(pages.Count >= 2, pages.Count + " page(s)");
            // Every page must begin with the six column titles, so the header is repeated on each
            // page.
            Assert.All(pages, p => Assert.Equal(titles, p.Take(6)));
            // The first row pairs the first IR file with the only RS232 file.
            Assert.Equal(new[] { "Acme", "TV", "X00", "Denon", "Receiver", "AVR1" }, pages[0].Skip(6).Take(6));
            // After the titles, cells come in rows of six, and index 2 of each row is the IR
            // model. Collected across all pages, the models must be X00 to X59 in order, so no row
            // may be lost or repeated at a page break.
            Assert.Equal(Enumerable.Range(0, 60).Select(i => "X" + i.ToString("00")),
                pages.SelectMany(p => p.Skip(6).Where((t, i) => i % 6 == 2)));
        }
    }
}
