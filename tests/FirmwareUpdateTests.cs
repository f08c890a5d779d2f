using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DravaNor.Communication.Protocol;
using IC2FirmwareUpdate;
using LorvoTia.Common;
using StandIns;
using Xunit;

namespace Tests
{
    // The firmware updates bind the CiNet port, the TFTP server (one per process) and DHCP: they run
    // apart from the other tests.
    [CollectionDefinition("Firmware update", DisableParallelization = true)]
    public class FirmwareUpdateCollection
    {
    }

    /// <summary>
    /// 003 IC2FirmwareUpdate's jobs, run through its own updaters against the device stand-ins of
    /// stubs/devices: the HT-MSU on 127.0.0.2:6001 (tests/App.config points the program there) and
    /// the iC2 Remote on a pty. Release data is made here by SampleRelease.
    /// </summary>
    [Collection("Firmware update")]
    public class FirmwareUpdateTests
    {
        public FirmwareUpdateTests()
        {
            // xUnit builds a new instance for every test, so the settings are loaded again before
            // each one.
            TestSettings.Load();
        }

        static string NewRelease(string name)
        {
            // A random name gives each test its own release folder, so tests never read another
            // test's images.
            string dir = Path.Combine(Path.GetTempPath(), name + "-" + Path.GetRandomFileName());
            SampleRelease.Write(dir, "1.0.0.2", "0102");
            return dir;
        }

        // The page wzdMain hands to the updaters, with the grid rows its Search* methods make.
        static wzdMain NewPage(string dir, int rows)
        {
            ReleaseFile release = new ReleaseFile(dir);
            // The page gets no parent form (null); the release is passed by reference, as the
            // constructor requires.
            wzdMain page = new wzdMain(null, dir, ref release);
            // The tests read rows 1 to rows after adding that many.
            for (int i = 0; i < rows; i++)
                page.Grid.AddRow();
            return page;
        }

        static string[] Messages(Control page)
        {
            // Items are turned into strings, so Assert.Contains must match a whole status line
            // exactly, leading spaces included.
            return ((ListBox)page.Controls["listboxStatus"]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        static string[] Row(wzdMain page, int row)
        {
            return new[] { page.Grid.GetItemText(row, 1), page.Grid.GetItemText(row, 2) };
        }

        static UpdateMSU FindHtMsu(wzdMain page, string dir)
        {
            UpdateMSU update = new UpdateMSU();
            update.Parent = page;
            update.CurDir = dir;
            // StartCommunication must succeed before UpdateFirmware; on failure the status lines
            // become the assertion message.
            Assert.True(update.StartCommunication(), string.Join("\n", Messages(page)));
            return update;
        }

        /// <summary>
        /// row is the processor's grid row, after the version expected in both columns, done the
        /// completion line.
        /// </summary>
        static void UpdateHtMsuProcessor(CiNetProtocol.EnProcesor processor, int row, string after, string done)
        {
            string dir = NewRelease("htmsu");
            wzdMain page = NewPage(dir, 3);
            using (HtMsuStandIn msu = new HtMsuStandIn("127.0.0.2"))
            {
                msu.Start();
                UpdateMSU update = FindHtMsu(page, dir);
                try
                {
                    // The HT-MSU tests pass MASTER as the Zigbee type for every processor.
                    Assert.True(update.UpdateFirmware(processor, CiNetProtocol.EnZigbeeType.MASTER), string.Join("\n", Messages(page)));
                    Assert.Contains(done, Messages(page));
                    // The version the device reports after its restart, beside the release's.
                    Assert.Equal(new[] { after, after }, Row(page, row));
                }
                finally
                {
                    update.Dispose();
                }
            }
        }

        [Fact]
        public void HtMsuSearchShowsDeviceVersionsBesideRelease()
        {
            string dir = NewRelease("htmsu");
            wzdMain page = NewPage(dir, 3);
            using (HtMsuStandIn msu = new HtMsuStandIn("127.0.0.2"))
            {
                msu.MainVersion = new byte[] { 1, 0, 0, 1 };
                msu.ZigbeeVersion = new byte[] { 1, 0, 3, 0 };
                msu.IrVersion = "0102";
                msu.Start();
                UpdateMSU update = FindHtMsu(page, dir);
                try
                {
                    Assert.Contains("Found HT-MSU", Messages(page));
                    Assert.Equal("127.0.0.2", update.Dev.m_strIP);
                    Assert.Equal(new[] { "1.0.0.1", "1.0.0.2" }, Row(page, 1));
                    Assert.Equal(new[] { "1.0.3.0", "1.0.0.2" }, Row(page, 2));
                    Assert.Equal(new[] { "0102", "0102" }, Row(page, 3));
                }
                finally
                {
                    update.Dispose();
                }
            }
        }

        [Fact]
        public void HtMsuMainProcessorIsUpdatedByTftp()
        {
            UpdateHtMsuProcessor(CiNetProtocol.EnProcesor.MAIN_PROCESSOR, 1, "1.0.0.2", "Main Processor Update Completed.");
        }

        [Fact]
        public void HtMsuZigbeeProcessorIsUpdatedByTftp()
        {
            UpdateHtMsuProcessor(CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR, 2, "1.0.0.2", "Zigbee Processor Update Completed.");
        }

        [Fact]
        public void HtMsuIrProcessorIsFlashedThroughTheRs232Bridge()
        {
            // The IR row compares against the IR version string 0102, not 1.0.0.2.
            UpdateHtMsuProcessor(CiNetProtocol.EnProcesor.IR_PROCESSOR, 3, "0102", "IR Processor Update Completed.");
        }

        [Fact]
        public void HtMsuUpdateWithMissingImageLeavesRowUnticked()
        {
            string dir = NewRelease("htmsu");
            // Removing the Zigbee image makes the Zigbee update fail with a file-not-found status.
            File.Delete(Path.Combine(dir, "Bins", "MasterRadio.bin"));
            wzdMain page = NewPage(dir, 3);
            using (HtMsuStandIn msu = new HtMsuStandIn("127.0.0.2"))
            {
                msu.Start();
                UpdateMSU update = FindHtMsu(page, dir);
                try
                {
                    // Without the image, UpdateFirmware returns false.
                    Assert.False(update.UpdateFirmware(CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR, CiNetProtocol.EnZigbeeType.MASTER));
                    Assert.Contains("   STATUS: File not found (MasterRadio.bin)", Messages(page));
                    // Column 3 (Done) holds "1" when ticked.
                    Assert.Equal("", page.Grid.GetItemText(2, 3));
                }
                finally
                {
                    update.Dispose();
                }
            }
        }

        [Fact]
        public void NoDeviceEndsInCannotFind()
        {
            // The HT-MSU chosen on the entry page, with no device on the network: the main page
            // says so and the entry page takes the choice again.
            IC2FUForm form = IC2FUForm.Instance();
            form.SelectScreen(Win32_Msg_App1.WM_SELECT_MAIN, Win32_Msg_App1.WM_SELECT_HTMSU);

            // The main page is looked up by control name and reused for the iC2 Remote check
            // below.
            Control page = form.Controls["wzdMain"];
            Assert.Equal("CANNOT FIND A HT-MSU", Messages(page).Last());
            // After the failed search, the entry page's button is enabled again, so the user can
            // choose again.
            Assert.True(form.Controls["wzdEntry"].Controls["buttonHTMSU"].Enabled);

            // The iC2 Remote: Mono's port probe finds no serial port here.
            form.SelectScreen(Win32_Msg_App1.WM_SELECT_MAIN, Win32_Msg_App1.WM_SELECT_IC2REMOTE);
            Assert.Equal("CANNOT FIND A iC2Remote", Messages(page).Last());
            Assert.True(form.Controls["wzdEntry"].Controls["buttonIC2Remote"].Enabled);
        }

        [Fact]
        public void Ic2RemoteIsUpdatedOverRs232()
        {
            // Behind the port probe (Mono's SerialPort finds no port here): the port the probe
            // would have found, COM14 in the working directory, is the remote stand-in's pty.
            string dir = NewRelease("remote");
            wzdMain page = NewPage(dir, 2);
            string link = Path.Combine(Environment.CurrentDirectory, "COM14");
            using (Ic2RemoteStandIn remote = new Ic2RemoteStandIn(link))
            {
                remote.Start();
                UpdateBBR update = new UpdateBBR();
                update.Parent = page;
                update.CurDir = dir;
                // Reflection sets the private m_WorkPort field on Update, skipping the port probe;
                // port 14 matches the COM14 link.
                typeof(Update).GetField("m_WorkPort", BindingFlags.Instance | BindingFlags.NonPublic)
                    .SetValue(update, new Hardware(14, JalviNo.ICS.Device.IC2_OBI88));
                try
                {
                    // The port must have opened before the search runs.
                    Assert.True(update.GetWorkPort.Initialized);
                    Assert.True(update.FindOBiOrBlackBoxPlugInSerialPort(), string.Join("\n", Messages(page)));
                    Assert.Equal(new[] { "1.0.0.1", "1.0.0.2" }, Row(page, 1));
                    Assert.Equal(new[] { "1.0.0.1", "1.0.0.2" }, Row(page, 2));

                    // wzdMain.UpdateDevice's order: Zigbee, then main.
                    Assert.True(update.UpdateFirmware(CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR, CiNetProtocol.EnZigbeeType.END_POINT), string.Join("\n", Messages(page)));
                    Assert.True(update.UpdateFirmware(CiNetProtocol.EnProcesor.MAIN_PROCESSOR, CiNetProtocol.EnZigbeeType.END_POINT), string.Join("\n", Messages(page)));
                    Assert.Contains("Zigbee Processor Update Completed.", Messages(page));
                    Assert.Contains("Main Processor Update Completed.", Messages(page));
                    // After both updates, column 1 of each row shows the version the remote
                    // reports, 1.0.0.2.
                    Assert.Equal("1.0.0.2", page.Grid.GetItemText(1, 1));
                    Assert.Equal("1.0.0.2", page.Grid.GetItemText(2, 1));
                }
                finally
                {
                    update.Dispose();
                }
            }
        }
    }
}
