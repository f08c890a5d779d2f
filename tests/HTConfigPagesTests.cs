/*
 * Drives the HTConfig wizard end to end on a dedicated STA thread, inside a throwaway working
 * directory holding a small IR library and the master key label lists. RunWizard owns the setup,
 * the thread, the timeout and the cleanup, and it rethrows any failure on the test thread. The
 * small helpers find pages and controls by name, raise protected Control events through reflection
 * and simulate mouse presses, cell clicks and file-dialog answers. The route helpers (RouteTo,
 * ToLabelMasterKeys, LabelAndAssign, ChooseExtended) chain those helpers to reach a page in a
 * known state. Each test then asserts on page names and on the key data in f.m_pMSU.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IntelliFile4;
using JalviNo.IC2;
using PriroBex;
using Xunit;

namespace Tests
{
    // HTConfig.exe's master key, sequence, extended programming and review pages, driven through
    // foMainForm as a user does: answers, Next and Back, clicks and double clicks in the lists and
    // grids (at the mouse position the pages read), the sequence editor and the file dialogs.
    [Collection("HTConfig wizard")]
    public class HTConfigPagesTests
    {
        // An IR library file with one key; {0} {1} {2}: brand, type, model.
        internal const string Nir =
            "<?xml version=\"1.0\"?>\r\n<NIRFile version=\"3.0\"><Brand>{0}</Brand><Type>{1}</Type><Model>{2}</Model><KeyList>\r\n" +
            "<Key><Name>Power</Name><ID>1</ID><Format>Pulsed</Format><FormatFlags>Single</FormatFlags>" +
            "<CarrierFrequency>38000Hz</CarrierFrequency><CarrierDutyCycle>33%</CarrierDutyCycle><MinBlasts>1</MinBlasts>" +
            "<MaxBlasts>3</MaxBlasts><Options></Options>" +
            "<Code><PulseStream><Comment>on</Comment><Data>(1000, 500) (400,100)(25000,0)</Data></PulseStream></Code></Key>\r\n" +
            "</KeyList></NIRFile>\r\n";

        // Runs body on a UI thread, in a working directory holding a TV and a receiver in the IR
        // library and the master key label lists that ship with HTConfig.
        static void RunWizard(Action<foMainForm> body, string start = "ZALVAZO_IF4_NEW_DONGLE")
        {
            // On .NET the Mono.Runtime type is absent, so the check passes; on Mono the run is
            // refused unless MONO_IOMAP=all is set.
            Assert.True(Type.GetType("Mono.Runtime") == null || Environment.GetEnvironmentVariable("MONO_IOMAP") == "all",
                        "run the tests with MONO_IOMAP=all");
            string oldDir = Environment.CurrentDirectory;
            string bin = Path.GetDirectoryName(typeof(foMainForm).Assembly.Location);
            // A random folder name keeps leftovers from an aborted run from clashing with the next
            // run.
            string dir = Path.Combine(Path.GetTempPath(), "htconfig-pages-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "IR Files"));
            Directory.CreateDirectory(Path.Combine(dir, "RS232 Files"));
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            // The files are named Brand_Type_Model and both carry the single Power key with ID 1,
            // which the tests later see as key code 1.
            File.WriteAllText(Path.Combine(dir, "IR Files", "Acme_TV_X1.NIR"), string.Format(Nir, "Acme", "TV", "X1"));
            File.WriteAllText(Path.Combine(dir, "IR Files", "Sonora_Receiver_R1.NIR"), string.Format(Nir, "Sonora", "Receiver", "R1"));
            // Only the "MK *.txt" label lists are copied from the build output's Resources folder;
            // the other folders start empty.
            foreach (string file in Directory.GetFiles(Path.Combine(bin, "Resources"), "MK *.txt"))
                File.Copy(file, Path.Combine(dir, "Resources", Path.GetFileName(file)));

            // An exception thrown on the UI thread would not reach xUnit, so it is stored here and
            // rethrown after Join.
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                foMainForm f = null;
                try
                {
                    // start is passed to the form unchanged; the TS test supplies a different
                    // value.
                    f = new foMainForm(start);
                    f.Location = new Point(0, 0);
                    f.Show();
                    // DoEvents lets the form finish showing its first page before the body starts
                    // looking for controls.
                    Application.DoEvents();
                    body(f);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // The modified flag is static, so it is cleared here so that the next test
                    // does not inherit it, whether the body passed or failed.
                    MSU.m_bModify = false;
                    if (f != null)
                        f.Dispose();
                }
            });
            // WinForms drag-and-drop and the common dialogs require a single-threaded apartment.
            t.SetApartmentState(ApartmentState.STA);
            // The working directory belongs to the whole process, so it is set before the thread
            // starts and restored afterwards; the Collection attribute keeps the tests in this
            // class from running in parallel with one another.
            Environment.CurrentDirectory = dir;
            try
            {
                t.Start();
                // A modal window that nobody answers blocks the body for good, so after 120 s the
                // thread is aborted, given 10 s to unwind, and reported as a timeout.
                if (!t.Join(120000))
                {
                    t.Abort();
                    t.Join(10000);
                    failure = new TimeoutException("the wizard stopped (a window left open?)");
                }
            }
            finally
            {
                // Deletion happens only after the thread has ended, so the form no longer holds
                // any of the files open.
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
            }
            // The original exception becomes the inner exception, which keeps its stack trace.
            if (failure != null)
                throw new Exception("wizard failed", failure);
        }

        static Control Page(foMainForm f)
        {
            // The current wizard page is the first child of panelPage. Indexing [0] throws if the
            // panel is not found.
            return f.Controls.Find("panelPage", true)[0].Controls[0];
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all descendants. A missing name throws IndexOutOfRangeException, and a
            // wrong T throws InvalidCastException.
            return (T)parent.Controls.Find(name, true)[0];
        }

        // an item of a page's context menu
        static ToolStripMenuItem MenuItem(Control page, string name)
        {
            // Context menu items are private fields of the page, so they are read by field name.
            // An unknown name yields a null FieldInfo and a NullReferenceException.
            return (ToolStripMenuItem)page.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(page);
        }

        static void Raise(Control c, string on, EventArgs e)
        {
            // The protected On* method is looked up by the exact runtime type of e, so passing
            // MouseEventArgs selects OnMouseDown(MouseEventArgs) rather than an EventArgs
            // overload.
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { e.GetType() }, null)
                           .Invoke(c, new object[] { e });
            Application.DoEvents();
        }

        static void Press(Control c)
        {
            // CheckBox has no PerformClick, so OnClick is raised instead, which toggles the box
            // once; pressing the same box twice therefore leaves it as it was. Any control that is
            // not a radio button or check box must be a Button, or the cast throws.
            if (c is RadioButton)
                ((RadioButton)c).PerformClick();
            else if (c is CheckBox)
                Raise(c, "OnClick", EventArgs.Empty);
            else
                ((Button)c).PerformClick();
            Application.DoEvents();
        }

        // Answers each page with the listed controls it holds and goes Next up to the page named
        // stop (or while it can); returns the pages passed, in order.
        static string RouteTo(foMainForm f, string stop, params string[] answers)
        {
            // The page name is recorded before the stop check, so the stop page ends the returned
            // list. The list starts with the page that was current at the call.
            List<string> pages = new List<string>();
            while (true)
            {
                Control page = Page(f);
                pages.Add(page.Name);
                if (page.Name == stop)
                    return string.Join(" ", pages);
                // Answer names missing from a page are skipped, so one answer list can serve every
                // page along the route.
                foreach (string answer in answers)
                {
                    Control[] found = page.Controls.Find(answer, true);
                    if (found.Length > 0)
                        Press(found[0]);
                }
                // A disabled Next ends the route early. Callers that need the stop page check the
                // last name themselves (see ToLabelMasterKeys); a route that never stops and never
                // disables Next is caught only by the 120 s timeout.
                if (!f.ButtonNext.Enabled)
                    return string.Join(" ", pages);
                Press(f.ButtonNext);
            }
        }

        // Presses a mouse button on a control at a point and lets it go. The pages start a drag
        // on each press; Mono's drag loop waits for a real button release, so the drag is sent
        // Escape until it ends, as when the user lets go without moving.
        static void MouseDown(Control c, Point at, MouseButtons button)
        {
            // The pages read the mouse position rather than the event arguments, so the cursor is
            // placed on the point first.
            Cursor.Position = c.PointToScreen(at);
            Application.DoEvents();
            // The handle is read here on the UI thread, because the helper thread must not touch
            // the control itself.
            IntPtr handle = c.Handle;
            ManualResetEvent done = new ManualResetEvent(false);
            Thread escape = new Thread(() =>
            {
                Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
                Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
                // XplatUI.PostMessage is internal to Mono's WinForms, so it is reached by
                // reflection; PostMessage queues the message and does not wait, so the blocked UI
                // thread does not stall the helper.
                MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                                                  new Type[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
                // Escape is posted as a key-down message every 200 ms until OnMouseDown returns.
                // If no drag starts, OnMouseDown returns at once and the loop stops at its next
                // wait.
                while (!done.WaitOne(200))
                    post.Invoke(null, new object[] { handle, Enum.ToObject(msg, 0x100), (IntPtr)0x1b, IntPtr.Zero });
            });
            escape.Start();
            Raise(c, "OnMouseDown", new MouseEventArgs(button, 1, at.X, at.Y, 0));
            done.Set();
            escape.Join();
            // The release is raised only after the drag has ended, matching a press and release
            // without movement.
            Raise(c, "OnMouseUp", new MouseEventArgs(button, 1, at.X, at.Y, 0));
        }

        // Clicks a cell of a grid (row 0 is the header row where the grid has one).
        static void ClickCell(ZalvazoXGrid grid, int row, int col, MouseButtons button = MouseButtons.Left)
        {
            // The grid draws its rows in a ListBox, its first child. The row's rectangle gives the
            // vertical middle of the row.
            ListBox rows = (ListBox)grid.Controls[0];
            Rectangle r = rows.GetItemRectangle(row);
            // The row's middle is scanned every 2 pixels, and the grid is asked which cell each
            // point falls in; the first point it maps to (row, col) is pressed. For example,
            // ClickCell(grid, 1, 1) presses the leftmost scanned point of column 1 on the first
            // data row under a header.
            for (int x = 1; x < rows.Width; x += 2)
            {
                Point screen = rows.PointToScreen(new Point(x, r.Y + r.Height / 2));
                int cellRow = -1, cellCol = -1;
                grid.GetRowColumnFromPoint(screen, ref cellRow, ref cellCol);
                if (cellRow == row && cellCol == col)
                {
                    MouseDown(rows, rows.PointToClient(screen), button);
                    return;
                }
            }
            throw new Exception("no cell " + row + "," + col + " in " + grid.Name);
        }

        static void DoubleClickCell(ZalvazoXGrid grid, int row, int col)
        {
            ClickCell(grid, row, col);
            // The double click is raised on the row ListBox after the cell has been selected by
            // the preceding press.
            Raise(grid.Controls[0], "OnDoubleClick", EventArgs.Empty);
        }

        static void DoubleClickItem(ListBox list, string item)
        {
            // IndexOf returns -1 for an item that is not listed, and GetItemRectangle then throws.
            Rectangle r = list.GetItemRectangle(list.Items.IndexOf(item));
            Point at = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
            MouseDown(list, at, MouseButtons.Left);
            // Both double-click events are raised so that handlers attached to either one run.
            Raise(list, "OnDoubleClick", EventArgs.Empty);
            Raise(list, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, at.X, at.Y, 0));
        }

        // Runs act and answers the file dialogs it opens with the paths given, in turn. Mono's
        // dialog refuses any name while the folder it starts on (the desktop) does not exist:
        // the desktop is the working directory meanwhile.
        static void AnsweringFileDialogs(Action act, params string[] paths)
        {
            string desktop = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            // The old value is kept, even if it is null, and restored in finally, so later tests
            // see the environment unchanged.
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", Environment.CurrentDirectory);
            int answered = 0;
            // The Forms timer ticks on the UI thread. It keeps ticking while act is blocked in a
            // modal dialog, because the dialog's loop pumps messages.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += delegate
            {
                // OpenForms is copied with ToList, because the answered dialog may close while the
                // loop is still walking the forms.
                foreach (Form w in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Each visible Mono file dialog takes the next path until all the paths have
                    // been used.
                    if (w.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && w.Visible && answered < paths.Length)
                    {
                        // the file name box is the combo box that does not list the file types
                        w.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(")).Text = paths[answered++];
                        Button ok = w.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
                        // The click is queued with BeginInvoke so that it runs after this tick
                        // returns, not inside the timer handler.
                        w.BeginInvoke((Action)(() => ok.PerformClick()));
                    }
                }
            };
            timer.Start();
            try
            {
                act();
            }
            finally
            {
                timer.Dispose();
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", desktop);
            }
            // Fails the test if act opened fewer dialogs than there were paths.
            Assert.Equal(paths.Length, answered);
        }

        // An iC2 with one TV (direct inputs) and, if asked, a receiver (input sequences, direct
        // surround modes), up to the master key labels.
        static void ToLabelMasterKeys(foMainForm f, bool receiver, string product = "radioButtonMsuBBR")
        {
            // The product radio is passed in, so the TS test can take the same route as the BBR
            // tests.
            RouteTo(f, "SingleTVBTMSetup", product, "radioButtonSharingSourceNo", "radioButtonNo");
            ChooseFromLibrary(f, "Acme");
            Press(f.ButtonNext);
            // With receiver false the route does not stop at ReceiverBTMSetup, so the next RouteTo
            // simply carries on from wherever this one ended.
            RouteTo(f, "ReceiverBTMSetup", "radioButtonTVInputInquiryYes", receiver ? "radioButtonRecYes" : "radioButtonRecNo");
            if (receiver)
            {
                ChooseFromLibrary(f, "Sonora");
                Press(f.ButtonNext);
            }
            // Checking the last page name catches a route that ended early at a disabled Next.
            Assert.Equal("LabelMasterKeys", RouteTo(f, "LabelMasterKeys", "radioButtonRecInputInquiryNo", "radioButtonRecSurroundInquiryYes").Split(' ').Last());
        }

        static void ChooseFromLibrary(foMainForm f, string brand)
        {
            ComboBox brands = Find<ComboBox>(Page(f), "comboBoxBrand");
            // SelectedIndex is set from the brand's position in the combo box; an unlisted brand
            // gives -1, which clears the selection.
            brands.SelectedIndex = brands.Items.IndexOf(brand);
            Application.DoEvents();
            Press(Find<Button>(Page(f), "buttonAssign"));
        }

        // Labels master keys 1, 2, ... from the components list and assigns each the device on
        // the given port (7 the TV, 8 the receiver); ends on the page after AssignMasterKeys.
        static void LabelAndAssign(foMainForm f, params object[] labelsAndPorts)
        {
            Control page = Page(f);
            // Selecting row 0 first makes the first double click label key 1; each later double
            // click labels the next key.
            Find<ZalvazoXGrid>(page, "nilesXGridLabelMK").SelectedIndex = 0;
            for (int i = 0; i < labelsAndPorts.Length; i += 2)
                DoubleClickItem(Find<ListBox>(page, "listBoxComp"), (string)labelsAndPorts[i]);
            Press(f.ButtonNext);

            page = Page(f);
            Assert.Equal("AssignMasterKeys", page.Name);
            // labelsAndPorts alternates label and port. The port is used as the row index in the
            // available devices grid; for example, ("DVD", 7, "CD", 8) assigns rows 7 and 8 to
            // keys 1 and 2.
            for (int i = 0; i < labelsAndPorts.Length; i += 2)
            {
                // Next stays disabled until every labelled key has a device, and only then is it
                // enabled.
                Assert.False(f.ButtonNext.Enabled);
                Find<ZalvazoXGrid>(page, "zalvazoXGridAvaiDevs").SelectedIndex = (int)labelsAndPorts[i + 1];
                Press(Find<Button>(page, "buttonAssign"));
            }
            Assert.True(f.ButtonNext.Enabled);
            Press(f.ButtonNext);
        }

        // From BasicProgrammingInquiry: extended programming with the options given.
        static void ChooseExtended(foMainForm f, params string[] options)
        {
            Press(Find<RadioButton>(Page(f), "radioButtonAdvanced"));
            Press(f.ButtonNext);
            Assert.Equal("ExtendedProgChoiceInquiryQuickConfig", Page(f).Name);
            // Each option is toggled once from its state on arrival; the routes here always reach
            // this page with every option unticked.
            foreach (string option in options)
                Press(Find<CheckBox>(Page(f), option));
            Press(f.ButtonNext);
        }

        /// <summary>
        /// Each item is written as type, port and key code, and items are joined with ", ". For
        /// example, a 2.0 s delay followed by the Power code gives "DELAY 7 20, IR 7 1". An empty
        /// sequence gives "".
        /// </summary>
        static string Items(Sequence seq)
        {
            List<string> items = new List<string>();
            for (int i = 0; i < seq.Count; i++)
                items.Add(seq[i].SeqDataType + " " + seq[i].Port + " " + seq[i].KeyCode);
            return string.Join(", ", items);
        }

        [Fact]
        public void MasterKeysAreLabelledAssignedAndGivenInputsAndVolume()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, true);
                LabelAndAssign(f, "DVD", 7, "CD", 8);
                // Keys are indexed from 1 in m_pMSU.
                Assert.Equal("DVD", f.m_pMSU[1].Label);
                Assert.Equal(EnPortType.IR, f.m_pMSU[1].ComponentPortType);
                Assert.Equal(8, f.m_pMSU[2].ComponentPort);

                // TV and receiver power: a new key turns both on
                Assert.Equal("AssignMKTVRecPowerSetting", Page(f).Name);
                // The page has already been shown here, so the default of turning the TV on is set
                // before any answer is given.
                Assert.Equal(EnComponentState.COMPONENT_TURN_ON, f.m_pMSU[1].Event8.TVPowerEvent);
                Press(f.ButtonNext);

                // the TV's direct input for DVD: its code, double-clicked in the TV's codes
                Control page = Page(f);
                Assert.Equal("MKTVDirectInput", page.Name);
                // Row 0 of this grid is the header, so row 1 is DVD, key 1.
                ClickCell(Find<ZalvazoXGrid>(page, "nilesXGridMKTVDirectInput"), 1, 1);
                DoubleClickCell(Find<ZalvazoXGrid>(page, "zalvazoXGridDeviceFunctions"), 0, 0);
                // "IR 7 1" is an IR item on the TV's port 7 with code 1, which is the Power key's
                // ID in Nir.
                Assert.Equal("IR 7 1", Items(f.m_pMSU[1].Event8.TV1InputSeq));
                Press(f.ButtonNext);

                // The list starts with MKRecSequenceInput, the page shown after MKTVDirectInput.
                Assert.Equal("MKRecSequenceInput MKRecSurroundInput MKVolumeControl", RouteTo(f, "MKVolumeControl"));
                // DVD's volume goes to the TV
                ClickCell(Find<ZalvazoXGrid>(Page(f), "nilesXGridVolumeControl"), 1, 1);
                // The click alone sets the value; no Next is needed.
                Assert.Equal(EnMKVolumeControl.TV, f.m_pMSU[1].VolumeControl);

                Assert.Equal("MKVolumeControl EditFunctionKeyMapBBR MKFavorites BasicProgrammingInquiry", RouteTo(f, "BasicProgrammingInquiry"));
            });
        }

        [Fact]
        public void ExtendedChoicesAddTheirPagesToTheSequence()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false);
                LabelAndAssign(f, "DVD", 7);
                RouteTo(f, "BasicProgrammingInquiry");
                ChooseExtended(f, "checkBoxMKFuncKeySeq", "checkBoxTVInitEndSeq", "checkBoxMKEndingSeq", "checkBoxSysOnOffSeq",
                               "checkBoxFlasherOutput", "checkBoxPODTime", "checkBox12Volt");
                // The checked options add these pages in this order, IRPassing and GlobalIRRouting
                // included, before ending on ExtendedProgrammingInquiry.
                Assert.Equal("EditFunctionKeySequenceBBR MKTVInitialSequence MKTVEndingSequence MKEndingSequence SystemOnSequence " +
                             "SystemOffSequence FlashOutput IRPassing GlobalIRRouting PowerOnDeadTimeSetup TwelveVoltSetup ExtendedProgrammingInquiry",
                             RouteTo(f, "ExtendedProgrammingInquiry"));

                // Back to the choices: an option taken back takes its pages out
                while (Page(f).Name != "ExtendedProgChoiceInquiryQuickConfig")
                    Press(f.ButtonPrev);
                // Each of these boxes is checked at this point, so one press unticks it.
                foreach (string option in new string[] { "checkBoxMKFuncKeySeq", "checkBoxSysOnOffSeq", "checkBoxFlasherOutput", "checkBox12Volt" })
                    Press(Find<CheckBox>(Page(f), option));
                // The flag is cleared as soon as the box is unticked, before Next is pressed.
                Assert.False(f.m_pMSU.CreateSystemOnOffSeq);
                Press(f.ButtonNext);
                Assert.Equal("MKTVInitialSequence MKTVEndingSequence MKEndingSequence PowerOnDeadTimeSetup ExtendedProgrammingInquiry",
                             RouteTo(f, "ExtendedProgrammingInquiry"));

                Press(Find<RadioButton>(Page(f), "radioButtonReview"));
                Press(f.ButtonNext);
                Assert.Equal("ReviewMKAdvanced", Page(f).Name);
            });
        }

        [Fact]
        public void SequenceEditorPutsAnEditedMasterKeySequenceInTheConfiguration()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false);
                LabelAndAssign(f, "DVD", 7);
                RouteTo(f, "BasicProgrammingInquiry");
                ChooseExtended(f, "checkBoxMKEndingSeq");
                Control page = Page(f);
                Assert.Equal("MKEndingSequence", page.Name);

                // DVD's ending sequence, in the editor: a 2 s delay, then the TV's power code
                ClickCell(Find<ZalvazoXGrid>(page, "nilesXGridMK"), 0, 1);
                MenuItem(page, "toolStripMenuItem_EditSeq").PerformClick();
                Assert.True(f.m_SeqEditor.Visible);
                // The 2.0 listed in the delay list is stored as a DELAY item with key code 20, as
                // the assertion after OK shows.
                DoubleClickItem(Find<ListBox>(page, "listBoxDelay"), "2.0");
                DoubleClickCell(Find<ZalvazoXGrid>(page, "nilesXGridDevFunc"), 0, 0);
                // Edits stay in the editor, and the key's sequence stays empty until OK is
                // pressed.
                Assert.Equal("", Items(f.m_pMSU[1].Event8.MkEndSeq));
                Press(Find<Button>(f.m_SeqEditor, "buttonOK"));

                Assert.False(f.m_SeqEditor.Visible);
                Assert.Equal("DELAY 7 20, IR 7 1", Items(f.m_pMSU[1].Event8.MkEndSeq));
                // The grid cell shows the committed sequence as its item names, with the delay
                // written as Delay-2.
                Assert.Equal("Delay-2,Power", Find<ZalvazoXGrid>(page, "nilesXGridMKEndSeq").GetItemText(0, 0));
            });
        }

        [Fact]
        public void SavedSequenceCopiesAMasterKeySequenceToAnother()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false);
                // Both keys use the TV on port 7, so a sequence copied between them refers to the
                // same device.
                LabelAndAssign(f, "DVD", 7, "CD", 7);
                RouteTo(f, "BasicProgrammingInquiry");
                ChooseExtended(f, "checkBoxMKEndingSeq");
                Control page = Page(f);
                ZalvazoXGrid keys = Find<ZalvazoXGrid>(page, "nilesXGridMK");

                // DVD ends with the TV's power code (double-clicked straight into its sequence)
                ClickCell(keys, 0, 1);
                // Without the editor, a double-clicked code goes straight into the selected key's
                // sequence.
                DoubleClickCell(Find<ZalvazoXGrid>(page, "nilesXGridDevFunc"), 0, 0);
                Assert.Equal("IR 7 1", Items(f.m_pMSU[1].Event8.MkEndSeq));

                MenuItem(page, "toolStripMenuItem_CopySeq").PerformClick();
                Assert.Equal("IR 7 1", Items(f.m_SavedSequence));
                ClickCell(keys, 1, 1);
                MenuItem(page, "toolStripMenuItem_PasteSeq").PerformClick();
                Assert.Equal("IR 7 1", Items(f.m_pMSU[2].Event8.MkEndSeq));

                // Delete keeps what it took in the saved sequence, for a later paste
                ClickCell(keys, 0, 1);
                // Delete empties the key's sequence but leaves its items in m_SavedSequence, so
                // the paste that follows restores them.
                MenuItem(page, "toolStripMenuItem_DeleteSeq").PerformClick();
                Assert.Equal("", Items(f.m_pMSU[1].Event8.MkEndSeq));
                MenuItem(page, "toolStripMenuItem_PasteSeq").PerformClick();
                Assert.Equal("IR 7 1", Items(f.m_pMSU[1].Event8.MkEndSeq));
                // Each paste creates its own items, so changing one key's sequence cannot alter
                // the other's.
                Assert.NotSame(f.m_pMSU[1].Event8.MkEndSeq[0], f.m_pMSU[2].Event8.MkEndSeq[0]);
            });
        }

        [Fact]
        public void ReviewEditButtonsGoBackToTheirPages()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false);
                LabelAndAssign(f, "DVD", 7);
                RouteTo(f, "BasicProgrammingInquiry");
                Press(Find<RadioButton>(Page(f), "radioButtonReview"));
                Press(f.ButtonNext);
                Assert.Equal("ReviewMK", Page(f).Name);
                Press(Find<Button>(Page(f), "buttonEditMKLabel"));
                Assert.Equal("LabelMasterKeys", Page(f).Name);
                // The review Edit button leaves both navigation buttons enabled.
                Assert.True(f.ButtonPrev.Enabled && f.ButtonNext.Enabled);

                // The keys are already assigned, so AssignMasterKeys lets Next through this time
                // without any answer.
                RouteTo(f, "BasicProgrammingInquiry");
                ChooseExtended(f, "checkBoxMKEndingSeq");
                RouteTo(f, "ExtendedProgrammingInquiry");
                Press(Find<RadioButton>(Page(f), "radioButtonReview"));
                Press(f.ButtonNext);
                Assert.Equal("ReviewMKAdvanced", Page(f).Name);
                // TV beginning sequences were not chosen: that Edit stays here
                Press(Find<Button>(Page(f), "buttonEditTvBegSeq"));
                Assert.Equal("ReviewMKAdvanced", Page(f).Name);
                Press(Find<Button>(Page(f), "buttonEditMKEndingSeq"));
                Assert.Equal("MKEndingSequence", Page(f).Name);
                // After an edit from the review, Next returns to ExtendedProgrammingInquiry
                // instead of walking the remaining pages.
                Press(f.ButtonNext);
                Assert.Equal("ExtendedProgrammingInquiry", Page(f).Name);
            });
        }

        [Fact]
        public void FavouritesListIsSavedAndLoaded()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false);
                LabelAndAssign(f, "SAT", 7);
                Assert.Equal("MKFavorites", RouteTo(f, "MKFavorites").Split(' ').Last());
                Control page = Page(f);
                ZalvazoXGrid favourites = Find<ZalvazoXGrid>(page, "nilesXGridSeq");

                // favourite 1 of SAT: typed in as CNN, with the TV's power code double-clicked in
                ClickCell(favourites, 0, 1);
                TextBox label = Find<TextBox>(favourites, "txtBox");
                label.Text = "CNN";
                Raise(label, "OnKeyPress", new KeyPressEventArgs('\r'));
                DoubleClickCell(Find<ZalvazoXGrid>(page, "nilesXGridDevFunc"), 0, 0);
                Assert.Equal("CNN", f.m_pMSU[1].Favorites[1].Label);
                Assert.Equal("IR 7 1", Items(f.m_pMSU[1].Favorites[1].Sequence));

                // The file lies in the working directory, which RunWizard deletes afterwards.
                string file = Path.Combine(Environment.CurrentDirectory, "SAT favourites.icf");
                AnsweringFileDialogs(() => Press(Find<Button>(page, "nilesButtonSave")), file);

                // the row removed, then the list loaded back
                ClickCell(favourites, 0, 2, MouseButtons.Right);
                MenuItem(page, "toolStripMenuItem_DeleteRow").PerformClick();
                Assert.Equal("", favourites.GetItemText(0, 1));
                // Loading reads back the label and the sequence, and it also refreshes both grid
                // cells.
                AnsweringFileDialogs(() => Press(Find<Button>(page, "nilesButtonLoad")), file);
                Assert.Equal("CNN", f.m_pMSU[1].Favorites[1].Label);
                Assert.Equal("IR 7 1", Items(f.m_pMSU[1].Favorites[1].Sequence));
                Assert.Equal("CNN", favourites.GetItemText(0, 1));
                Assert.Equal("Power", favourites.GetItemText(0, 2));
            });
        }

        [Fact]
        public void TSMasterKeysGetTheirScreensBeforeTheirKeyMap()
        {
            RunWizard(f =>
            {
                ToLabelMasterKeys(f, false, "radioButtonMsuTS");
                LabelAndAssign(f, "DVD", 7, "SAT", 7);
                Assert.EndsWith("MKVolumeControl ScreenSelectionTS", RouteTo(f, "ScreenSelectionTS"));
                Control page = Page(f);
                // Next stays disabled until every key has at least one screen and a main screen.
                Assert.False(f.ButtonNext.Enabled);

                // DVD: the keypad and control screens, opening on control; SAT: favourites only
                Press(Find<CheckBox>(page, "checkBoxScreen1_1"));
                Press(Find<CheckBox>(page, "checkBoxScreen1_3"));
                // Index 2 in DVD's combo box is recorded as main screen 3, as asserted below.
                Find<ComboBox>(page, "comboBoxMainScreen1").SelectedIndex = 2;
                Find<ComboBox>(page, "comboBoxMainScreen2").SelectedIndex = 1;
                // SAT has no screen ticked yet, so choosing its main screen alone does not enable
                // Next.
                Assert.False(f.ButtonNext.Enabled);
                Press(Find<CheckBox>(page, "checkBoxScreen2_4"));
                Find<ComboBox>(page, "comboBoxMainScreen2").SelectedIndex = 3;
                Assert.True(f.ButtonNext.Enabled);
                Press(f.ButtonNext);
                // One entry per screen: the ticked screens 1 and 3 hold their numbers, and the
                // unticked ones hold -1.
                Assert.Equal(new[] { 1, -1, 3, -1 }, f.m_pMSU[1].SelectedContactScreens);
                Assert.Equal(3, f.m_pMSU[1].MainScreen);

                // the key map shows DVD's two screens; Next once SAT's screens are shown too
                page = Page(f);
                Assert.Equal("EditFunctionKeyMapTS", page.Name);
                // Only the shapes enabled for DVD's screens are listed, by their text.
                Assert.Equal("123... Control", string.Join(" ", new[] { "nilesShape123", "nilesShapeXtras", "nilesShapeControl", "nilesShapeFavs" }
                    .Select(n => Find<ZalvazoShape>(page, n)).Where(b => b.Enabled).Select(b => b.Text)));
                Assert.False(f.ButtonNext.Enabled);
                // Row 1 of this grid is SAT. Showing it enables the Favs shape, and that enables
                // Next.
                ClickCell(Find<ZalvazoXGrid>(page, "nilesXGridMK"), 1, 0);
                Assert.Equal("Favs", Find<ZalvazoShape>(page, "nilesShapeFavs").Text);
                Assert.True(f.ButtonNext.Enabled);

                // the splash screen, picked in Picture Files
                string bin = Path.GetDirectoryName(typeof(foMainForm).Assembly.Location);
                // The relative path resolves in the working directory that RunWizard set, where
                // the wizard expects the folder.
                Directory.CreateDirectory("Picture Files");
                File.Copy(Path.Combine(bin, "Picture Files", "DefaultSplashIC2.jpg"), Path.Combine("Picture Files", "DefaultSplashIC2.jpg"));
                Assert.Equal("EditFunctionKeyMapTS MKFavorites SetTSSplashScreen", RouteTo(f, "SetTSSplashScreen"));
                // The dialog is answered with the bare file name.
                AnsweringFileDialogs(() => Press(Find<Button>(Page(f), "buttonBrowser")), "DefaultSplashIC2.jpg");
                // Once the picture is loaded, the preview's background image measures 320 by 240.
                Assert.Equal(new Size(320, 240), Find<PictureBox>(Page(f), "pictureBox2").BackgroundImage.Size);
                Press(f.ButtonNext);
                Assert.Equal("BasicProgrammingInquiry", Page(f).Name);
            }, "ICS_IF4_NEW_DONGLE");
        }
    }
}
