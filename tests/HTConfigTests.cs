using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using IntelliFile4;
using JalviNo.IC2;
using Xunit;

namespace Tests
{
    // HTConfig.exe's wizard: foMainForm and its pages, driven as a user does (answers, Next, Back).
    // The pages read the library and data files from the working directory, so each test runs in
    // a temporary one holding an IR library file.
    [Collection("HTConfig wizard")]
    public class HTConfigTests
    {
        static void RunWizard(Action<foMainForm> body)
        {
            // The pages name files with backslashes; under Mono only MONO_IOMAP=all finds them (a
            // missing library file would stop the run behind a message box).
            Assert.True(Type.GetType("Mono.Runtime") == null || Environment.GetEnvironmentVariable("MONO_IOMAP") == "all",
                        "run the tests with MONO_IOMAP=all");
            string oldDir = Environment.CurrentDirectory;
            string dir = Path.Combine(Path.GetTempPath(), "htconfig-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "IR Files"));
            Directory.CreateDirectory(Path.Combine(dir, "RS232 Files"));
            File.WriteAllText(Path.Combine(dir, "IR Files", "Acme_TV_X1.NIR"), string.Format(HTConfigPagesTests.Nir, "Acme", "TV", "X1"));

            Exception failure = null;
            Thread t = new Thread(() =>
            {
                foMainForm f = null;
                try
                {
                    f = new foMainForm("ZALVAZO_IF4_NEW_DONGLE");
                    f.Show();
                    Application.DoEvents();
                    body(f);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    MSU.m_bModify = false;
                    if (f != null)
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
            }
            if (failure != null)
                throw new Exception("wizard failed", failure);
        }

        static Control Page(foMainForm f)
        {
            return f.Controls.Find("panelPage", true)[0].Controls[0];
        }

        static void Press(Control c)
        {
            if (c is RadioButton)
                ((RadioButton)c).PerformClick();
            else
                ((Button)c).PerformClick();
            Application.DoEvents();
        }

        // Answers each page with the listed controls it holds and goes Next while it can;
        // returns the pages passed, in order.
        static string Route(foMainForm f, params string[] answers)
        {
            List<string> pages = new List<string>();
            while (true)
            {
                Control page = Page(f);
                pages.Add(page.Name);
                foreach (string answer in answers)
                {
                    Control[] found = page.Controls.Find(answer, true);
                    if (found.Length > 0)
                        Press(found[0]);
                }
                if (!f.ButtonNext.Enabled)
                    return string.Join(" ", pages);
                Press(f.ButtonNext);
            }
        }

        [Fact]
        public void WizardSequenceFollowsTheAnswers()
        {
            RunWizard(f =>
            {
                // iC2, no shared sources, one TV: the route stops at the TV page, which waits for a TV.
                Assert.Equal("ProductSelection2 ClientInformation RFChannelSetup SharingSourceInquiry UsingRFGInquiry " +
                             "ConnectMSUToZRInquiry SensorConnectedToMSUInquiry TVModeInquiry SingleTVBTMSetup",
                             Route(f, "radioButtonMsuBBR", "radioButtonSharingSourceNo", "radioButtonNo"));

                // Back to the sharing question; other answers give another route from there.
                while (Page(f).Name != "SharingSourceInquiry")
                    Press(f.ButtonPrev);
                Assert.Equal("SharingSourceInquiry UsingMSUAsRepeaterInquiry UsingRFGInquiry ConnectMSUToZRInquiry " +
                             "SensorConnectedToMSUInquiry TVModeInquiry SelectTVOrTVArray DualTVBTMSetup",
                             Route(f, "radioButtonSharingSourceYes", "radioButtonYes", "radioButtonDualTV"));
                Assert.True(f.m_pMSU.ICSPresent);
                Assert.Equal(EnMSUTvSetup.DUAL_TV, f.m_pMSU.TvSetup);

                // A top TV with a master key on its port: TV Array drops the key with the TV, and
                // Yes again on the TV question keeps the TV Array.
                Component top = f.m_pMSU.GetTVRecComponentByPortNumAndTVTecType(1, EnTVRecType.TV2);
                top.Brand = "Acme"; top.Type = "TV"; top.Model = "X1";
                f.m_pMSU[1].Label = "Watch"; f.m_pMSU[1].ComponentPort = 1; f.m_pMSU[1].ComponentPortType = EnPortType.IR;
                Press(f.ButtonPrev);
                Press(Page(f).Controls.Find("radioButtonTVArray", true)[0]);
                Assert.Equal("", f.m_pMSU[1].Label);
                Press(f.ButtonPrev);
                Press(Page(f).Controls.Find("radioButtonYes", true)[0]);
                Assert.Equal(EnMSUTvSetup.TV_ARRAY, f.m_pMSU.TvSetup);
            });
        }

        [Fact]
        public void TVPageKeepsNextDisabledUntilATVIsChosenFromTheLibrary()
        {
            RunWizard(f =>
            {
                Route(f, "radioButtonMsuBBR", "radioButtonSharingSourceNo", "radioButtonNo");
                Control page = Page(f);
                Assert.Equal("SingleTVBTMSetup", page.Name);
                Assert.False(f.ButtonNext.Enabled);

                // Choose the TV from the IR library and assign it.
                ComboBox brand = (ComboBox)page.Controls.Find("comboBoxBrand", true)[0];
                brand.SelectedIndex = brand.Items.IndexOf("Acme");
                Application.DoEvents();
                // Another method of control drops the pick, so Assign has nothing to assign.
                Press(page.Controls.Find("radioButtonRS232", true)[0]);
                Press(page.Controls.Find("buttonAssign", true)[0]);
                Assert.False(f.ButtonNext.Enabled);
                Press(page.Controls.Find("radioButtonIR", true)[0]);
                brand.SelectedIndex = brand.Items.IndexOf("Acme");
                Application.DoEvents();
                Assert.Equal("X1", ((ComboBox)page.Controls.Find("comboBoxModel", true)[0]).SelectedItem);
                Press(page.Controls.Find("buttonAssign", true)[0]);
                Assert.True(f.ButtonNext.Enabled);

                // The next question waits for an answer too.
                Press(f.ButtonNext);
                Assert.Equal("TVVideoInputsInquiry", Page(f).Name);
                Assert.False(f.ButtonNext.Enabled);
                Press(Page(f).Controls.Find("radioButtonTVInputInquiryYes", true)[0]);
                Press(f.ButtonNext);
                Assert.Equal("RecAvailableInquiry", Page(f).Name);

                Component tv = f.m_pMSU.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
                Assert.Equal("Acme TV X1", tv.Brand + " " + tv.Type + " " + tv.Model);
                Assert.Equal(EnTVHasDirectVideoInput.YES, f.m_pMSU.TVHasDirectVideoInput);
            });
        }
    }
}
