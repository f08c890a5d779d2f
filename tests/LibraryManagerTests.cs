/*
 * Exercises the library manager's form end to end. Each test builds a scratch working directory
 * with the resource lists and empty library folders and writes the library files it needs. It then
 * drives pages, buttons and menus on an STA thread through Run. Drive answers modal dialogs from a
 * UI-thread timer and returns their texts, with Press and Enter building the answering steps. Get,
 * Click, Menu and Page act on the form by control name. Saved files are read back with the
 * library's own importers. The last test calls the template and synonym lists directly, without a
 * form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DravaNor.Communication.Serial;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;
using IRCapture;
using LorvoTia.XmlLibraryUtilities;
using PriroBex;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Both test classes in this collection change the process working directory and the form's
    /// static instance, so none of their tests may run in parallel.
    /// </summary>
    [CollectionDefinition("Library manager", DisableParallelization = true)]
    public class LibraryManagerCollection { }

    /// <summary>
    /// LibraryManager.exe's jobs (004), driven through IRCaptureForm's pages, buttons and menus in
    /// a scratch working directory that holds the program's Resources and empty library folders.
    /// Every test starts its own form behind the capture-station probe's message, and answers the
    /// dialogs a job opens as a user would.
    /// </summary>
    [Collection("Library manager")]
    public class LibraryManagerTests : IDisposable
    {
        // An NEC code (address 04, command 08) in Pronto hex: 34 pairs once, 2 repeated.
        const string ProntoHex =
            "0000 006D 0022 0002 0157 00AB 0015 0015 0015 0015 0015 0040 0015 0015 0015 0015 0015 0015 0015 0015 " +
            "0015 0015 0015 0040 0015 0040 0015 0015 0015 0040 0015 0040 0015 0040 0015 0040 0015 0040 0015 0015 " +
            "0015 0015 0015 0015 0015 0040 0015 0015 0015 0015 0015 0015 0015 0015 0015 0040 0015 0040 0015 0040 " +
            "0015 0015 0015 0040 0015 0040 0015 0040 0015 0040 0015 0689 0157 0055 0015 0E47";

        /// <summary>
        /// Saved so Dispose can restore the process-wide working directory that the constructor
        /// replaces.
        /// </summary>
        readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// A GUID in the name keeps each test's scratch directory separate.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "LibraryManagerTests_" + Guid.NewGuid().ToString("N"));
        IRCaptureForm form;

        /// <summary>
        /// Copies only these five resource files; if one is missing next to the assembly, File.Copy
        /// throws and the test fails before any form starts.
        /// </summary>
        public LibraryManagerTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "Resources"));
            foreach (string name in new[] { "Synonyms.txt", "AudioClipMap.txt", "Default Functions.txt", "Library Template.txt", "Library Template Synonyms.txt" })
                File.Copy(Path.Combine(Path.GetDirectoryName(typeof(IRCaptureForm).Assembly.Location), "Resources", name), Path.Combine(dir, "Resources", name));
            foreach (string folder in new[] { "IR Files", "RS232 Files", "Lin Files" })
                Directory.CreateDirectory(Path.Combine(dir, folder));
            // Set last, so the program's relative library and resource paths resolve inside dir
            // from here on.
            Environment.CurrentDirectory = dir;
        }

        /// <summary>
        /// Restores the old directory before deleting dir, so the process never stands in a removed
        /// directory.
        /// </summary>
        public void Dispose()
        {
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        // Runs body on an STA thread with a new form started in the scratch directory; closes the
        // form afterwards, answering No to a save prompt.
        void Run(Action body)
        {
            // The program builds every path with backslashes (cwd + "\\Resources\\..."); without
            // the mapping its start would stop at a "does not exist" message box.
            Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
            // Set on the STA thread and rethrown after Join, so a failure inside a job fails the
            // test.
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try
                {
                    // Clears the private static field behind Instance(), so that the next line
                    // builds this test's own form.
                    typeof(IRCaptureForm).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                    // Instance() opens a modal message while it builds the form and does not
                    // return until that message is closed.
                    Drive(() => form = IRCaptureForm.Instance(), f => f.Close());   // "no serial port" from the probe
                    form.Show();
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // The form can already be disposed, as after the exit test, and then no close
                    // is attempted.
                    if (form != null && !form.IsDisposed)
                    {
                        // Closing can open up to two modal windows: No answers the save prompt,
                        // and the second step closes whatever window follows. Steps left without a
                        // window simply go unused.
                        Drive(() => form.Close(), Press("No"), f => f.Close());
                        form.Dispose();
                    }
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            if (failure != null)
                throw new Exception("LibraryManager job failed", failure);
        }

        // Runs act; each modal window it opens is handled by the next step. Returns the texts of
        // the windows handled (a message box's message, else the title).
        static List<string> Drive(Action act, params Action<Form>[] steps)
        {
            // One entry per window handled; its count is also the index of the next step to run.
            List<string> texts = new List<string>();
            List<Form> seen = new List<Form>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 150 };
            timer.Tick += delegate
            {
                // ToList takes a copy, because a step can close or open forms while OpenForms is
                // being walked. The return after a handled window limits each tick to one step.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f.Modal && f.Visible && !seen.Contains(f) && texts.Count < steps.Length)
                    {
                        seen.Add(f);
                        // A form that has a private msgbox_text field yields that field's value;
                        // any other form, a file dialog for example, yields its Text.
                        FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        texts.Add(message != null ? (string)message.GetValue(f) : f.Text);
                        steps[texts.Count - 1](f);
                        return;
                    }
                }
            };
            timer.Start();
            try { act(); } finally { timer.Dispose(); }
            return texts;
        }

        /// <summary>
        /// Compares captions with the &amp; mnemonic markers removed, so "&amp;Yes" matches "Yes".
        /// If no button matches, Find returns null and PerformClick throws.
        /// </summary>
        static Action<Form> Press(string text)
        {
            return f => Find<Button>(f, b => b.Text.Replace("&", "") == text).PerformClick();
        }

        // Types text into a dialog's box (a file dialog's name box, or the dialog's text box) and
        // presses the button.
        static Action<Form> Enter(string text, string button)
        {
            return f =>
            {
                // An editable combo box is looked for first; only when the dialog has none is its
                // first text box used.
                Control box = Find<ComboBox>(f, c => c.DropDownStyle == ComboBoxStyle.DropDown) ?? (Control)Find<TextBox>(f, c => true);
                box.Text = text;
                Press(button)(f);
            };
        }

        /// <summary>
        /// Depth-first search that checks a control before its children and returns the first match
        /// in Controls order, or null if nothing matches.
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

        T Get<T>(string name) where T : Control
        {
            // Searches the whole form, nested controls included; indexing [0] throws when no
            // control has the name.
            return (T)form.Controls.Find(name, true)[0];
        }

        void Click(string button)
        {
            Get<Button>(button).PerformClick();
        }

        /// <summary>
        /// Searches the whole menu tree by item Name, so nested items are found without naming
        /// their parents. The stack pops the last top-level item first, the first match found is
        /// clicked, and an unknown name throws ArgumentException.
        /// </summary>
        void Menu(string name)
        {
            Stack<ToolStripItem> items = new Stack<ToolStripItem>(form.MainMenuStrip.Items.Cast<ToolStripItem>());
            while (items.Count > 0)
            {
                ToolStripItem item = items.Pop();
                if (item.Name == name)
                {
                    item.PerformClick();
                    return;
                }
                if (item is ToolStripMenuItem)
                    foreach (ToolStripItem sub in ((ToolStripMenuItem)item).DropDownItems)
                        items.Push(sub);
            }
            throw new ArgumentException(name);
        }

        string Page
        {
            // Single throws unless exactly one UserControl sits directly on the form, so it also
            // catches a page swap that left the old page behind.
            get { return form.Controls.Cast<Control>().Single(c => c is UserControl).Name; }
        }

        string Lib(params string[] path)
        {
            // Lib("IR Files", "A.NIR") gives dir/IR Files/A.NIR.
            return Path.Combine(new[] { dir }.Concat(path).ToArray());
        }

        // An IR library file with the given keys, codes 1, 2, ...; the first one holds the Pronto code.
        void WriteNir(string name, params string[] keys)
        {
            // Key codes follow the argument order, starting at 1. Only the first key gets the
            // Pronto code; the others are written without one.
            RemoteControl rc = new RemoteControl();
            for (int i = 0; i < keys.Length; i++)
            {
                IRKey key = new IRKey();
                key.Name = keys[i];
                key.KeyCode = i + 1;
                if (i == 0)
                    Assert.True(key.ImportFromHexCode(ProntoHex));
                rc.IRList.Add(key);
            }
            FileImport.WriteRemoteControlFile(Lib("IR Files", name), ref rc);
        }

        /// <summary>
        /// Fills an empty RemoteControl through the importer passed in, so the same helper reads
        /// both NIR and RS232 files.
        /// </summary>
        static RemoteControl Read(FileImport file)
        {
            RemoteControl rc = new RemoteControl();
            file.Import(ref rc);
            return rc;
        }

        // Device type page -> New IR / New RS232 -> brand, type and model -> Create.
        List<string> NewComponent(string button, string brand, string type, string model, params Action<Form>[] steps)
        {
            // Brand and type are set before Drive starts, so only the model entry and the Create
            // click are watched for dialogs. The returned list is empty when Create opens none.
            Click(button);
            Get<ComboBox>("comboBoxBrand").Text = brand;
            Get<ComboBox>("comboBoxType").Text = type;
            return Drive(() =>
            {
                Get<ComboBox>("comboBoxModel").Text = model;
                Click("buttonCreate");
            }, steps);
        }

        // On the commands page: every command of a group into the template.
        void PickGroup(int group)
        {
            // Selecting the group fills listBoxItems; every item in it is then selected and all
            // are added with one click.
            Get<ListBox>("listBoxGroups").SelectedIndex = group;
            ListBox items = Get<ListBox>("listBoxItems");
            for (int i = 0; i < items.Items.Count; i++)
                items.SetSelected(i, true);
            Click("nilesButtonAddList");
        }

        void OpenIrPage()
        {
            // No component is chosen here, so Modify opens whatever the component page has
            // selected by itself; the tests using this helper write a single IR file.
            Click("buttonEditIR");
            Click("buttonModify");
        }

        [Fact]
        public void StartShowsTheDeviceTypePageListingTheLibrary()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            File.WriteAllText(Lib("RS232 Files", "Denon_Receiver_AVR1.NR2"), "<NIRFile/>");
            Run(() =>
            {
                Assert.Equal("SelectDeviceTypePage", Page);
                ListView list = Get<ListView>("listViewLibrary");
                // Each row joins its subitem texts: the interface column first, then brand, type
                // and model.
                Assert.Equal(new[] { "IR Acme TV X1", "RS232 Denon Receiver AVR1" },
                    list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            });
        }

        [Fact]
        public void EditIrOpensTheFileChosenByBrandTypeAndModel()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            WriteNir("Acme_TV_X2.NIR", "Power On");
            Run(() =>
            {
                Click("buttonEditIR");
                Assert.Equal("SelectComponentPage", Page);
                // With two models in the library, X2 is chosen so the page has to follow the
                // selection rather than open the first file.
                Get<ListBox>("listBoxModel").SelectedItem = "X2";
                Click("buttonModify");

                Assert.Equal("IRPage", Page);
                Assert.Equal("X2", Get<Label>("labelIRModel").Text);
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("grdGrid");
                Assert.Equal("Power On", grid.GetItemText(0, 2));
                // Column 4 shows the carrier frequency that importing the Pronto code gave the
                // key.
                Assert.Equal("38028Hz", grid.GetItemText(0, 4));
            });
        }

        [Fact]
        public void NewIrRefusesABrandTypeAndModelAlreadyInTheLibrary()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            Run(() =>
            {
                // Two steps are given because Create may open up to two windows; the check looks
                // only for the refusal message among the texts returned.
                List<string> texts = NewComponent("buttonNewIR", "Acme", "TV", "X1", f => f.Close(), f => f.Close());
                Assert.Contains(texts, t => t.Contains("Model:X1 already exist in the library database."));
                // After the refusal the user stays on the new-component page with brand and type
                // still filled in, so only the model is changed next.
                Assert.Equal("SelectNewComponentPage", Page);

                Get<ComboBox>("comboBoxModel").Text = "X2";
                Click("buttonCreate");
                Assert.Equal("SelectKeyCodesByGroupsPage", Page);
                Assert.Equal("X2", Get<Label>("labelNewModel").Text);
            });
        }

        [Fact]
        public void NewIrTakesTheCommandsPickedByGroupAndACustomOne()
        {
            Run(() =>
            {
                NewComponent("buttonNewIR", "Acme", "TV", "X1");
                PickGroup(0);
                Get<TextBox>("textBoxCustomKC").Text = "Sleep";
                Click("nilesButtonNewCommand");
                // Adding group 0 a second time must not give its commands a second set of rows in
                // the grid checked below.
                PickGroup(0);
                PickGroup(1);
                Click("buttonNewNext");

                Assert.Equal("IRNewPage", Page);
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("gridNewIR");
                Assert.Equal(new[] { "Power On", "Power Off", "Power Toggle", "Sleep", "", "Volume Up", "Volume Down", "Mute" },
                    Enumerable.Range(0, 8).Select(r => grid.GetItemText(r, 2)));
                // Row 3, the custom command, gets key code 210. That is the same code a custom key
                // gets from Add New Command, and the code the conversion gives an unknown name.
                Assert.Equal(210, ((IRDrawItem)grid.GetItemObject(3)).IRKey.KeyCode);
            });
        }

        [Fact]
        public void LearnWithoutAStationLeavesTheGridEnabled()
        {
            Run(() =>
            {
                NewComponent("buttonNewIR", "Acme", "TV", "X1");
                PickGroup(0);
                Click("buttonNewNext");
                Get<ZalvazoXGrid>("gridNewIR").SelectedIndex = 0;
                // The learn attempt ends at the probe's message; the assertion checks that the
                // grid is not left disabled after the failed attempt.
                Drive(() => Click("buttonNewLearn"), f => f.Close());   // "no serial port" from the probe
                Assert.True(Get<ZalvazoXGrid>("gridNewIR").Enabled);
            });
        }

        [Fact]
        public void IrCodesAreImportedFromHexRenamedClearedAndDeleted()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On", "Power Off");
            Run(() =>
            {
                OpenIrPage();
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("grdGrid");

                grid.SelectedIndex = 2;   // Power Toggle: no code yet
                // Enter fills the dialog's text box with the Pronto string and presses Import.
                Drive(() => Click("buttonImportHex"), Enter(ProntoHex, "Import"));
                IRKey imported = ((IRDrawItem)grid.GetItemObject(2)).IRKey;
                // The name and key code come from the selected row. The 34 pairs sent once and 2
                // repeated come from the Pronto string, and the single-repeat flag is the whole
                // flags number.
                Assert.Equal("Power Toggle|3|38028Hz|34|2|" + (int)IRKey.EnFlagBits.FB_SINGLE_REPEAT, imported.Name + "|" + imported.KeyCode + "|" + imported.CarrieFrequency + "|" + imported.Code.Count + "|" + imported.RepeatCode.Count + "|" + imported.FormatFlagsNumber);

                // Setting column 2 and then marking it modified renames the key object itself, as
                // the next assertion checks.
                grid.SetItemText(0, 2, "Power");
                grid.SetTextBoxModified(0, 2);
                Assert.Equal("Power", ((IRDrawItem)grid.GetItemObject(0)).IRKey.Name);

                // Moving the selection away and back makes row 2 the current row for Clear.
                grid.SelectedIndex = 1;
                grid.SelectedIndex = 2;
                Click("buttonClear");
                // Clear keeps the row but drops its key.
                Assert.Null(((IRDrawItem)grid.GetItemObject(2)).IRKey);

                grid.SelectedIndex = 1;
                // Calls the grid's key handler directly with Delete, as a key press on its list
                // box would.
                grid.listBox_KeyDown(grid.m_ListBox, new KeyEventArgs(Keys.Delete));
                Assert.Null(((IRDrawItem)grid.GetItemObject(1)).IRKey);

                Menu("saveToolStripMenuItem");
                RemoteControl saved = Read(new FileNIR(Lib("IR Files", "Acme_TV_X1.NIR")));
                // Only Power is written: row 1 was deleted, row 2 was cleared, and rows without a
                // key are not saved.
                Assert.Equal(new[] { "Power|1" }, saved.IRList.Cast<IRKey>().Select(k => k.Name + "|" + k.KeyCode));
            });
        }

        [Fact]
        public void WaveformEditorDeletesTheSelectedPulses()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            Run(() =>
            {
                OpenIrPage();
                Menu("enableGraphicEditorToolStripMenuItem");
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("grdGrid");
                grid.SelectedIndex = 0;
                IRKey key = ((IRDrawItem)grid.GetItemObject(0)).IRKey;

                Click("nilesButton3");   // Select
                Label wave = Get<Label>("labelWaveformIR");
                MethodInfo mouse = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                // Down at (150,30), then move and up at (300,90), drag a selection across the
                // waveform. The protected mouse handlers are invoked through reflection because
                // Control has no public way to raise them.
                mouse.Invoke(wave, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 150, 30, 0) });
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(wave, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 300, 90, 0) });
                typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(wave, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 300, 90, 0) });
                Click("nilesButton2");   // Delete

                // After the delete the key keeps fewer than its 34 imported pairs, but at least
                // one.
                Assert.InRange(key.Code.Count, 1, 33);
                // The title suffix marks unsaved changes.
                Assert.EndsWith(" - Modified", form.Text);
            });
        }

        [Fact]
        public void AddNewCommandAddsACustomKeyToTheIrFile()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            Run(() =>
            {
                OpenIrPage();
                // The menu item opens a name prompt; Enter types the name and presses OK.
                Drive(() => Menu("addNewCommandToolStripMenuItem"), Enter("Netflix", "OK"));
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("grdGrid");
                // The new key is looked up by name among the rows that hold a key; Single also
                // fails if that name appears twice.
                IRKey key = Enumerable.Range(0, grid.Count).Select(r => grid.GetItemObject(r) as IRDrawItem)
                    .Where(d => d != null && d.IRKey != null).Select(d => d.IRKey).Single(k => k.Name == "Netflix");
                // A key added from the menu takes code 210, like a custom command added on the
                // new-component page.
                Assert.Equal(210, key.KeyCode);
            });
        }

        [Fact]
        public void Rs232SettingsAndDataFormatAreSavedAndReadBack()
        {
            Run(() =>
            {
                NewComponent("buttonNewRS232", "Denon", "Receiver", "AVR1");
                PickGroup(0);
                Click("buttonNewNext");
                Assert.Equal("RS232Page", Page);

                Get<ComboBox>("comboBoxBaudrate").SelectedItem = "19200";
                Get<ComboBox>("comboBoxParity").SelectedItem = "Even";
                Get<ComboBox>("comboBoxStopbits").SelectedItem = "2";
                Get<RadioButton>("radioButtonFormatHEX").PerformClick();
                ZalvazoXGrid grid = Get<ZalvazoXGrid>("gridRS232");
                grid.SetItemText(0, 3, "50 57 4F 4E 0D");
                grid.SetTextBoxModified(0, 3);
                // The file read below is named from the brand, type and model given at creation,
                // in the RS232 folder.
                Menu("saveToolStripMenuItem");

                RemoteControl saved = Read(new FileRS232(Lib("RS232 Files", "Denon_Receiver_AVR1.NR2")));
                Assert.Equal(EnBaud.Baud_19200, saved.BaudRate);
                Assert.Equal(EnParity.Even, saved.Parity);
                Assert.Equal(EnStopBits.Two, saved.StopBits);
                Assert.Equal(IRPulseStream.EnStringFormat.STR_FORMAT_HEX, saved.StringFormat);
                // Only the first command is checked; it carries the hex string exactly as typed.
                Assert.Equal("Power On|1|50 57 4F 4E 0D", saved.IRList.Cast<IRKey>().Select(k => k.Name + "|" + k.KeyCode + "|" + k.RS232String).First());
            });
        }

        [Fact]
        public void SaveAsWritesANirFileThatReadsBack()
        {
            Run(() =>
            {
                NewComponent("buttonNewIR", "Acme", "TV", "X1");
                PickGroup(0);
                Click("buttonNewNext");
                Get<ZalvazoXGrid>("gridNewIR").SelectedIndex = 0;
                // On the new-component grid the Pronto string goes into the page's own hex box
                // instead of a dialog.
                Get<TextBox>("textBoxNewHexCode").Text = ProntoHex;
                Click("buttonNewImportHex");
                // A cleared row takes a code again.
                Get<ZalvazoXGrid>("gridNewIR").SelectedIndex = 1;
                // Clears the selected row's key, so the next import gives that row a code again.
                Click("buttonClear");
                Get<TextBox>("textBoxNewHexCode").Text = ProntoHex;
                Click("buttonNewImportHex");

                // Save As opens a file dialog; Enter types the full path into its name box and
                // presses Save.
                Drive(() => Menu("saveAsToolStripMenuItem"), Enter(Lib("IR Files", "Acme_TV_X9.NIR"), "Save"));

                RemoteControl saved = Read(new FileNIR(Lib("IR Files", "Acme_TV_X9.NIR")));
                // Power Off, the row cleared and given the code again, is read back last, after
                // Power Toggle, which never got a code and is saved with an empty carrier and no
                // pulses.
                Assert.Equal(new[] { "Power On|1|38028Hz|34", "Power Toggle|3||0", "Power Off|2|38028Hz|34" },
                    saved.IRList.Cast<IRKey>().Select(k => k.Name + "|" + k.KeyCode + "|" + k.CarrieFrequency + "|" + k.Code.Count));
                // A completed Save As removes the unsaved-changes mark from the title.
                Assert.DoesNotContain(" - Modified", form.Text);
            });
        }

        [Fact]
        public void ConvertIrFilesRenumbersTheKeysOfOldFiles()
        {
            // A version 2.0 file whose IDs, 5, 7 and 9, the conversion has to replace with codes
            // chosen from the key names.
            File.WriteAllText(Lib("IR Files", "Old_TV_A.NIR"),
                "<?xml version=\"1.0\"?>\r\n<NIRFile version=\"2.0\">\r\n\t<KeyList>\r\n" +
                "\t\t<Key>\r\n\t\t\t<Name>VOL+</Name>\r\n\t\t\t<ID>5</ID>\r\n\t\t</Key>\r\n" +
                "\t\t<Key>\r\n\t\t\t<Name>power on</Name>\r\n\t\t\t<ID>7</ID>\r\n\t\t</Key>\r\n" +
                "\t\t<Key>\r\n\t\t\t<Name>Karaoke</Name>\r\n\t\t\t<ID>9</ID>\r\n\t\t</Key>\r\n" +
                "\t</KeyList>\r\n</NIRFile>\r\n");
            WriteNir("Acme_TV_X1.NIR", "Power On");
            // Kept to check that the conversion leaves a file already written by the current
            // writer unchanged.
            string current = File.ReadAllText(Lib("IR Files", "Acme_TV_X1.NIR"));
            Run(() =>
            {
                // The single step presses OK on the one window that the conversion opens.
                Drive(() => Menu("convertIRFilesToolStripMenuItem4"), Press("OK"));

                RemoteControl converted = Read(new FileNIR(Lib("IR Files", "Old_TV_A.NIR")));
                // Codes follow the names: VOL+ gets 16, power on gets 1, and Karaoke, with no
                // match, gets 210. These are the same values the last test's lookup gives: 0x10,
                // 0x01 and none.
                Assert.Equal(new[] { "VOL+|16", "power on|1", "Karaoke|210" }, converted.IRList.Cast<IRKey>().Select(k => k.Name + "|" + k.KeyCode));
                Assert.Contains("<NIRFile version=\"3.0\">", File.ReadAllText(Lib("IR Files", "Old_TV_A.NIR")));
                // The original files go to exactly one backup folder whose name starts with
                // OriginalIRFile; Single fails if there are none or several.
                string backup = Directory.GetDirectories(Lib("IR Files"), "OriginalIRFile*").Single();
                Assert.Contains("<ID>5</ID>", File.ReadAllText(Path.Combine(backup, "Old_TV_A.NIR")));
                Assert.Equal(current, File.ReadAllText(Lib("IR Files", "Acme_TV_X1.NIR")));
            });
        }

        [Fact]
        public void FileNewGoesBackToTheDeviceTypePage()
        {
            WriteNir("Acme_TV_X1.NIR", "Power On");
            Run(() =>
            {
                OpenIrPage();
                Assert.Equal("IRPage", Page);
                // This menu item leaves the editor and returns to the device type page.
                Menu("openToolStripMenuItem");
                Assert.Equal("SelectDeviceTypePage", Page);
            });
        }

        [Fact]
        public void ExitAsksToSaveANewIrFileAndSavesIt()
        {
            Run(() =>
            {
                NewComponent("buttonNewIR", "Acme", "TV", "X1");
                PickGroup(1);
                Click("buttonNewNext");

                // Exit asks whether to save. Yes is pressed, then the full path is typed into the
                // file dialog and Save is pressed, which writes the file before the form closes.
                List<string> texts = Drive(() => Menu("exitToolStripMenuItem"), Press("Yes"), Enter(Lib("IR Files", "Acme_TV_X1.NIR"), "Save"));

                Assert.Equal("You have new IR Data. Do you want to save?", texts[0]);
                // The form closed itself, so Run's cleanup skips closing it again.
                Assert.True(form.IsDisposed);
                RemoteControl saved = Read(new FileNIR(Lib("IR Files", "Acme_TV_X1.NIR")));
                // Group 1 alone supplies the three volume keys, in the order they were listed.
                Assert.Equal(new[] { "Volume Up", "Volume Down", "Mute" }, saved.IRList.Cast<IRKey>().Select(k => k.Name));
            });
        }

        [Fact]
        public void LibraryTemplateSynonymsGiveTheTemplateKeyCodeOfAKeyName()
        {
            // Loaded straight from the scratch directory without a form, so this test needs
            // neither Run nor an STA thread.
            FileParamsStrNumStr template = new FileParamsStrNumStr(dir, "Library Template.txt");
            FileParamsStrStrStr synonyms = new FileParamsStrStrStr(dir, "Library Template Synonyms.txt");
            Assert.True(template.Load() && synonyms.Load());

            // Names are matched through the synonym list: Vol Up and POWER ON in capitals both
            // give their template codes, while a name with no entry gives 0.
            Assert.Equal(0x10, synonyms.GetZalvazoKeyCodeUsingSynonyms("Vol Up", template));
            Assert.Equal(0x01, synonyms.GetZalvazoKeyCodeUsingSynonyms("POWER ON", template));
            Assert.Equal(0, synonyms.GetZalvazoKeyCodeUsingSynonyms("Karaoke", template));

            RemoteControl remote = new RemoteControl();
            remote.IRList.Add(new IRKey { KeyCode = 0x10 });
            IRKey taken = new IRKey { Name = "VOL+", KeyCode = 99 };
            IRKey free = new IRKey { Name = "CH+", KeyCode = 98 };
            // VOL+ maps to 0x10, which the remote already holds, so the lookup fails and the key
            // keeps 99. CH+ maps to a free code, and its key takes 0x18.
            Assert.False(synonyms.FindKeyCodeRespectLabelName(remote, ref taken, template));
            Assert.True(synonyms.FindKeyCodeRespectLabelName(remote, ref free, template));
            Assert.Equal(99, taken.KeyCode);
            Assert.Equal(0x18, free.KeyCode);
        }
    }
}
