using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IntelliFile4;
using JalviNo.IC2;
using Xunit;

namespace Tests
{
    // HTConfig.exe's File menu: Save / Save As / Open / New, the save prompt of the modified flag,
    // and the print of the system configuration. The forms run on an STA thread in a temporary
    // working directory holding an IR library file; the file dialogs and the prompt are answered
    // by a timer as a user would.
    [Collection("HTConfig wizard")]
    public class HTConfigFileTests
    {
        static void Run(Action<string> body)
        {
            Assert.True(Type.GetType("Mono.Runtime") == null || Environment.GetEnvironmentVariable("MONO_IOMAP") == "all",
                        "run the tests with MONO_IOMAP=all");
            string oldDir = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "htconfig-file-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "IR Files"));
            Directory.CreateDirectory(Path.Combine(dir, "RS232 Files"));
            File.WriteAllText(Path.Combine(dir, "IR Files", "Acme_TV_X1.NIR"), string.Format(HTConfigPagesTests.Nir, "Acme", "TV", "X1"));

            // Mono's file dialogs start in the last folder used (kept in ~/.mono/mwf_config): this
            // one while the test runs.
            Type mwfConfig = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
            BindingFlags statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
            object lastFolder = null;
            if (mwfConfig != null)
            {
                lastFolder = mwfConfig.GetMethod("GetValue", statics, null, new[] { typeof(string), typeof(string) }, null)
                    .Invoke(null, new object[] { "FileDialog", "LastFolder" });
                mwfConfig.GetMethod("SetValue", statics).Invoke(null, new object[] { "FileDialog", "LastFolder", dir });
            }

            Exception failure = null;
            Thread t = new Thread(() =>
            {
                try { body(dir); }
                catch (Exception e) { failure = e; }
                finally
                {
                    MSU.m_bModify = false;
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        f.Dispose();
                }
            });
            t.SetApartmentState(ApartmentState.STA);
            Environment.CurrentDirectory = dir;
            try
            {
                t.Start();
                t.Join();
            }
            finally
            {
                Environment.CurrentDirectory = oldDir;
                Directory.Delete(dir, true);
                if (mwfConfig != null)
                    mwfConfig.GetMethod("SetValue", statics).Invoke(null, new object[] { "FileDialog", "LastFolder", lastFolder ?? oldDir });
            }
            if (failure != null)
                throw new Exception("HTConfig failed", failure);
        }

        static foMainForm Start(string arg)
        {
            foMainForm f = new foMainForm(arg);
            f.Show();
            Application.DoEvents();
            return f;
        }

        static Control Page(foMainForm f)
        {
            return f.Controls.Find("panelPage", true)[0].Controls[0];
        }

        static T Find<T>(foMainForm f, string name) where T : Control
        {
            return (T)Page(f).Controls.Find(name, true)[0];
        }

        // File > New, beside File > Open
        static ToolStripItem MenuNew(foMainForm f)
        {
            return ((ToolStripMenuItem)f.OpenMenu.OwnerItem).DropDownItems["menuNew"];
        }

        static void Press(Control c)
        {
            if (c is RadioButton)
                ((RadioButton)c).PerformClick();
            else
                ((Button)c).PerformClick();
            Application.DoEvents();
        }

        // Runs act and answers the modal windows it opens in turn: a message box by the button of
        // that text, a file dialog by the path to type in (null cancels). Returns what each window
        // showed (the message, or the dialog's title).
        static List<string> Answering(Action act, params string[] answers)
        {
            List<string> shown = new List<string>();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                foreach (Form w in Application.OpenForms.Cast<Form>().ToList())
                {
                    string answer = shown.Count < answers.Length ? answers[shown.Count] : null;
                    FieldInfo text = w.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                    {
                        shown.Add((string)text.GetValue(w));
                        w.Controls.OfType<Button>().First(b => b.Text == (answer ?? "Cancel")).PerformClick();
                    }
                    else if (w.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
                    {
                        shown.Add(w.Text);
                        if (answer == null)
                        {
                            w.Controls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
                            continue;
                        }
                        // the file name box is the combo box that does not list the file types
                        w.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(")).Text = answer;
                        Button ok = w.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open");
                        w.BeginInvoke((Action)(() => ok.PerformClick()));
                    }
                }
            };
            timer.Start();
            try { act(); }
            finally { timer.Dispose(); }
            return shown;
        }

        // The wizard up to the receiver question: an iC2 with the client's name, RF channel 5 on
        // network 10, no shared sources, one TV (Acme TV X1 from the library) with direct inputs.
        static string MakeConfiguration(foMainForm f)
        {
            List<string> pages = new List<string>();
            Press(Find<RadioButton>(f, "radioButtonMsuBBR"));
            pages.Add(Page(f).Name);
            Press(f.ButtonNext);
            pages.Add(Page(f).Name);
            Find<TextBox>(f, "textBoxFirstName").Text = "Ada";
            Find<TextBox>(f, "textBoxLastName").Text = "Lovelace";
            Find<TextBox>(f, "textBoxCity").Text = "London";
            Find<TextBox>(f, "textBoxInstallerName").Text = "Ivy Installer";
            Press(f.ButtonNext);
            pages.Add(Page(f).Name);
            Find<ComboBox>(f, "comboBoxChannel").SelectedIndex = 4;
            Find<ComboBox>(f, "comboBoxNetID").SelectedIndex = 9;
            Press(f.ButtonNext);
            while (Page(f).Name != "SingleTVBTMSetup")
            {
                pages.Add(Page(f).Name);
                foreach (string answer in new[] { "radioButtonSharingSourceNo", "radioButtonNo" })
                    foreach (Control c in Page(f).Controls.Find(answer, true))
                        Press(c);
                Press(f.ButtonNext);
            }
            pages.Add(Page(f).Name);
            ComboBox brand = Find<ComboBox>(f, "comboBoxBrand");
            brand.SelectedIndex = brand.Items.IndexOf("Acme");
            Application.DoEvents();
            Press(Find<Button>(f, "buttonAssign"));
            Press(f.ButtonNext);
            pages.Add(Page(f).Name);
            Press(Find<RadioButton>(f, "radioButtonTVInputInquiryYes"));
            Press(f.ButtonNext);
            pages.Add(Page(f).Name);
            return string.Join(" ", pages);
        }

        // Walks the same pages again with Next, noting the answers each shows.
        static string ShownAnswers(foMainForm f)
        {
            List<string> seen = new List<string>();
            while (true)
            {
                Control page = Page(f);
                List<string> answers = new List<string>();
                foreach (Control c in All(page))
                {
                    if (c is RadioButton && ((RadioButton)c).Checked)
                        answers.Add(c.Name);
                    else if (c is TextBox && c.Text != "")
                        answers.Add(c.Name + "=" + c.Text);
                    else if (c is ComboBox && ((ComboBox)c).SelectedIndex >= 0)
                        answers.Add(c.Name + "=" + ((ComboBox)c).SelectedItem);
                }
                answers.Sort();
                seen.Add(page.Name + "[" + string.Join(",", answers) + "]");
                if (page.Name == "RecAvailableInquiry" || !f.ButtonNext.Enabled)
                    return string.Join(" ", seen);
                Press(f.ButtonNext);
            }
        }

        static IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                    yield return grandChild;
            }
        }

        [Fact]
        public void SavedConfigurationOpensWithTheSameAnswersAfterARestart()
        {
            Run(dir =>
            {
                string file = Path.Combine(dir, "Lovelace");
                foMainForm first = Start("ZALVAZO_IF4_NEW_DONGLE");
                Assert.Equal("ProductSelection2 ClientInformation RFChannelSetup SharingSourceInquiry UsingRFGInquiry " +
                             "ConnectMSUToZRInquiry SensorConnectedToMSUInquiry TVModeInquiry SingleTVBTMSetup " +
                             "TVVideoInputsInquiry RecAvailableInquiry", MakeConfiguration(first));
                Assert.True(MSU.m_bModify);

                // Save As asks for the name and writes <name>.xml, an MSU document.
                Assert.Equal(new[] { "Save As" }, Answering(() => first.MenuSaveAs.PerformClick(), file));
                Assert.False(MSU.m_bModify);
                XmlDocument doc = new XmlDocument();
                doc.Load(file + ".xml");
                Assert.Equal("MSU", doc.DocumentElement.Name);
                Assert.Equal("Ada", doc.SelectSingleNode("/MSU/ClientInformation/FirstName").InnerText);
                Assert.Equal("5", doc.SelectSingleNode("/MSU/HandheldConfiguration/RFChannel").InnerText);

                // Save writes to the same file without asking.
                Assert.Empty(Answering(() => first.MenuSave.PerformClick()));

                // Back to the first page to note what each page shows, then close: nothing changed
                // since the save, so there is no prompt.
                while (first.ButtonPrev.Enabled)
                    Press(first.ButtonPrev);
                string answersMade = ShownAnswers(first);
                Assert.Contains("ClientInformation[textBoxCity=London,textBoxFirstName=Ada,textBoxInstallerName=Ivy Installer,textBoxLastName=Lovelace]", answersMade);
                Assert.Contains("RFChannelSetup[comboBoxChannel=5,comboBoxNetID=10]", answersMade);
                MSU.m_bModify = false;
                Assert.Empty(Answering(() => first.ButtonExit.PerformClick()));
                Assert.True(first.IsDisposed || !first.Visible);
                first.Dispose();

                // Started again with EXISTING: the Open dialog comes at start and the pages show
                // the saved answers.
                foMainForm again = null;
                Assert.Equal(new[] { "Open" }, Answering(() => again = Start("ZALVAZO_IF4_EXISTING_DONGLE"), file + ".xml"));
                Assert.False(MSU.m_bModify);
                Assert.Equal("ProductSelection2", Page(again).Name);
                Assert.Equal(answersMade, ShownAnswers(again));
                Component tv = again.m_pMSU.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
                Assert.Equal("Acme TV X1", tv.Brand + " " + tv.Type + " " + tv.Model);

                // File > New empties it; File > Open brings it back.
                Assert.Empty(Answering(() => MenuNew(again).PerformClick()));
                Assert.Equal("", again.m_pMSU.Client.FirstName);
                Assert.Equal(EnHandheldType.NONE, again.m_pMSU.HandheldType);
                Assert.False(Find<RadioButton>(again, "radioButtonMsuBBR").Checked);
                Assert.Equal(new[] { "Open" }, Answering(() => again.OpenMenu.PerformClick(), file + ".xml"));
                Assert.Equal(answersMade, ShownAnswers(again));
            });
        }

        [Fact]
        public void ModifiedConfigurationAsksToSaveOnExitNewAndOpen()
        {
            Run(dir =>
            {
                const string prompt = "Save the changes to the configuration?";
                string file = Path.Combine(dir, "asked");
                foMainForm f = Start("ZALVAZO_IF4_NEW_DONGLE");
                ToolStripItem menuNew = MenuNew(f);
                Press(Find<RadioButton>(f, "radioButtonMsuBBR"));
                Press(f.ButtonNext);
                Find<TextBox>(f, "textBoxFirstName").Text = "Ada";
                Press(f.ButtonNext);
                Assert.True(MSU.m_bModify);

                // Cancel keeps everything as it is: the form stays, no Open dialog, no new configuration.
                Assert.Equal(new[] { prompt }, Answering(() => f.ButtonExit.PerformClick(), "Cancel"));
                Assert.False(f.IsDisposed);
                Assert.True(f.Visible);
                Assert.Equal(new[] { prompt }, Answering(() => f.OpenMenu.PerformClick(), "Cancel"));
                Assert.Equal(new[] { prompt }, Answering(() => menuNew.PerformClick(), "Cancel"));
                Assert.Equal("Ada", f.m_pMSU.Client.FirstName);
                Assert.True(MSU.m_bModify);

                // Yes saves first (asking for a name, as nothing was saved yet), then opens.
                Assert.Equal(new[] { prompt, "Save As", "Open" }, Answering(() => f.OpenMenu.PerformClick(), "Yes", file, null));
                Assert.True(File.Exists(file + ".xml"));
                Assert.False(MSU.m_bModify);

                // Not modified: New asks nothing.
                Assert.Empty(Answering(() => menuNew.PerformClick()));
                Assert.Equal("", f.m_pMSU.Client.FirstName);

                // No drops the changes: New starts a fresh configuration.
                Press(Find<RadioButton>(f, "radioButtonMsuBBR"));
                Press(f.ButtonNext);
                Find<TextBox>(f, "textBoxFirstName").Text = "Bob";
                Press(f.ButtonNext);
                Assert.True(MSU.m_bModify);
                Assert.Equal(new[] { prompt }, Answering(() => menuNew.PerformClick(), "No"));
                Assert.Equal("", f.m_pMSU.Client.FirstName);
                Assert.Equal("ProductSelection2", Page(f).Name);
                Assert.False(MSU.m_bModify);

                // Exit with changes, Yes: saved (under a new name, as New forgot the file), then closed.
                MSU.m_bModify = true;
                Assert.Equal(new[] { prompt, "Save As" }, Answering(() => f.ButtonExit.PerformClick(), "Yes", file + " again.xml"));
                Assert.True(File.Exists(file + " again.xml"));
                Assert.True(f.IsDisposed || !f.Visible);
            });
        }

        [Fact]
        public void FileThatIsNotAConfigurationGivesAMessageAndIsNotSavedOver()
        {
            Run(dir =>
            {
                string text = Path.Combine(dir, "notes.xml");
                File.WriteAllText(text, "not a configuration");
                string library = Path.Combine(dir, "IR Files", "Acme_TV_X1.NIR");
                string before = File.ReadAllText(library);

                // at the EXISTING start and from File > Open: a message, and the program goes on
                foMainForm f = null;
                List<string> shown = Answering(() => f = Start("ZALVAZO_IF4_EXISTING_DONGLE"), text, "OK");
                Assert.Equal(2, shown.Count);
                Assert.Equal(new[] { "Open", library + " is not a configuration file." }, Answering(() => f.OpenMenu.PerformClick(), library, "OK"));
                Assert.True(f.Visible);

                // neither became the current file: Save asks for a name
                Assert.Equal(new[] { "Save As" }, Answering(() => f.MenuSave.PerformClick()));
                Assert.Equal(before, File.ReadAllText(library));
                Assert.Equal("not a configuration", File.ReadAllText(text));
            });
        }

        // Prints the wiring diagram page's document into pages in memory: one page.
        static Image PrintPage(foMainForm f)
        {
            SystemConnections page = new SystemConnections(f);
            page.GetInfoFromMSU();
            Assert.True(f.PrintSysConfig.Enabled);
            PrintDocument doc = (PrintDocument)typeof(SystemConnections)
                .GetField("m_Print", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            PreviewPrintController preview = new PreviewPrintController();
            doc.PrintController = preview;
            doc.Print();
            PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
            Assert.Single(pages);
            page.SetInfoInMSU();
            page.Dispose();
            return pages[0].Image;
        }

        // Where a box of the 1024 x 768 diagram lands on the page: the diagram fills the margins'
        // width, centred, from the top margin.
        static Rectangle OnPage(Image image, Rectangle box)
        {
            PageSettings ps = new PrintDocument().DefaultPageSettings;
            float px = image.Width / (float)ps.PaperSize.Width;
            float width = ps.PaperSize.Width - ps.Margins.Left - ps.Margins.Right;
            float left = ps.PaperSize.Width / 2 - width / 2, scale = width / 1024;
            return Rectangle.Round(new RectangleF((left + box.X * scale) * px, (ps.Margins.Top + box.Y * scale) * px,
                                                  box.Width * scale * px, box.Height * scale * px));
        }

        // Count of the dark pixels in a box of the page.
        static int Ink(Image image, Rectangle box)
        {
            Bitmap bmp = new Bitmap(image);
            int ink = 0;
            for (int y = box.Top; y < box.Bottom; y++)
                for (int x = box.Left; x < box.Right; x++)
                    if (bmp.GetPixel(x, y).A > 128 && bmp.GetPixel(x, y).GetBrightness() < 0.5f)
                        ink++;
            bmp.Dispose();
            return ink;
        }

        [Fact]
        public void PrintedSystemConfigurationShowsTheClientAndTheComponents()
        {
            Run(dir =>
            {
                // On the diagram: the client's name at (382, 43), the installer at (662, 43), the
                // row of IR slot 7 (the TV) at y 260 from x 85.
                Rectangle name = new Rectangle(382, 40, 280, 20), installer = new Rectangle(662, 40, 222, 20);
                Rectangle tvRow = new Rectangle(85, 258, 4 * 93, 20);
                foMainForm f = Start("ZALVAZO_IF4_NEW_DONGLE");
                Image before = PrintPage(f);

                f.m_pMSU.Client.FirstName = "Ada";
                f.m_pMSU.Client.LastName = "Lovelace";
                f.m_pMSU.Client.InstallerName = "Ivy Installer";
                Component tv = f.m_pMSU.IRComponent(7);
                tv.Brand = "Acme";
                tv.Type = "TV";
                tv.Model = "X1";
                Image after = PrintPage(f);

                Assert.Equal(0, Ink(before, OnPage(before, name)));
                Assert.True(Ink(after, OnPage(after, name)) > 50, "client's name printed");
                Assert.Equal(0, Ink(before, OnPage(before, installer)));
                Assert.True(Ink(after, OnPage(after, installer)) > 50, "installer printed");
                Assert.Equal(0, Ink(before, OnPage(before, tvRow)));
                Assert.True(Ink(after, OnPage(after, tvRow)) > 30, "TV row printed");
            });
        }
    }
}
