using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using IntelliFile4;
using JalviNo.IC2;
using LorvoTia.Common;
using StandIns;
using Xunit;

namespace Tests
{
    // They bind the CiNet port 6001 and set the network settings of the process: run apart.
    [CollectionDefinition("HT-MSU transfer", DisableParallelization = true)]
    public class TransferCollection
    {
    }

    /// <summary>
    /// 002 HTConfig's transfer to and from the HT-MSU and its system test, against the HT-MSU stand-in
    /// on its own loopback address, port 6001. They begin behind the Transfer page's licence check
    /// (the IR capture station on a serial port), which stays in force: TransferData and SystemTest
    /// are called directly.
    /// </summary>
    [Collection("HT-MSU transfer")]
    public class TransferTests
    {
        // Loopback addresses of their own, apart from those of the programs' settings (127.0.0.1 and
        // 127.0.0.2), so that no other run on this machine answers or listens in.
        const string PC = "127.0.0.11", UNIT = "127.0.0.12";

        static void OnForm(Action<foMainForm> body)
        {
            // Load is empty, but calling it runs the static constructor first, so the tests'
            // App.config values are in place before the old values are read below.
            TestSettings.Load();
            string[] keys = { "LocalAddress", "BroadcastAddress", "MulticastAddress" };
            // A key with no setting gives null here, and restoring null through Set removes the
            // key again.
            string[] old = keys.Select(k => ConfigurationManager.AppSettings[k]).ToArray();
            TestSettings.Set("LocalAddress", PC);
            TestSettings.Set("BroadcastAddress", UNIT);
            TestSettings.Set("MulticastAddress", "232.0.0.1");
            // An exception thrown on the form thread would not reach xunit, so it is kept here and
            // rethrown after Join, wrapped, with the original as inner exception.
            Exception failure = null;
            Thread t = new Thread(() =>
            {
                foMainForm f = null;
                try
                {
                    f = new foMainForm("ZALVAZO_IF4_NEW_DONGLE");
                    body(f);
                }
                catch (Exception e)
                {
                    failure = e;
                }
                finally
                {
                    // This static flag is cleared whether the body passed or failed, before the
                    // form is disposed, so the next test does not inherit it.
                    MSU.m_bModify = false;
                    if (f != null)
                        f.Dispose();
                }
            });
            // Windows Forms controls need a single-threaded apartment; the test runner's own
            // thread is not assumed to be one.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            t.Join();
            // Restoring happens after Join and before the rethrow, so a failing test still leaves
            // the settings as it found them.
            for (int i = 0; i < keys.Length; i++)
                TestSettings.Set(keys[i], old[i]);
            if (failure != null)
                throw new Exception("failed", failure);
        }

        static string Xml(MSU msu)
        {
            StringWriter sw = new StringWriter();
            // Disposing the writer flushes it into sw before ToString; fixed settings make equal
            // MSUs give equal text.
            using (XmlWriter w = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true }))
            {
                int indent = 0;
                msu.WriteXML(w, ref indent);
            }
            return sw.ToString();
        }

        static string[] Messages(Transfer page)
        {
            // The search goes through nested controls; if the list box is not found, [0] throws
            // rather than returning an empty list.
            return ((ListBox)page.Controls.Find("listBox_Transfer", true)[0]).Items.Cast<object>().Select(o => o.ToString()).ToArray();
        }

        static void Run(Transfer page, EnTransferType type)
        {
            // Dispose in finally frees the transfer's resources even when an assertion fails,
            // before the next Run or test starts.
            TransferData data = new TransferData(PC, page);
            try
            {
                Assert.True(data.Initialized);
                // On failure the page's transfer log is shown, one entry per line.
                Assert.True(data.DiscoverHTMSUorIREMOTETS(EnTransferToDevice.HT_MSU), string.Join("\n", Messages(page)));
                Assert.Equal(1, data.MSUCounter);
                data.Transfer(type, EnTransferToDevice.HT_MSU);
            }
            finally
            {
                data.Dispose();
            }
        }

        static void Sequence(Sequence seq, params byte[] keys)
        {
            // Each key becomes one IR item; for example Sequence(seq, 20, 23) adds two items, in
            // that order.
            foreach (byte k in keys)
                seq.AddItem(EnSeqDataType.IR, 3, k);
        }

        // A configuration as the wizard leaves it (an OBi handheld, 8 master keys), with something
        // set in each table the transfer carries.
        static MSU Configuration()
        {
            MSU msu = new MSU(EnHandheldType.OBI, false, true);
            msu.MaxMasterKeys = 8;
            msu.Zone = 2;
            msu.Client.FirstName = "Ada";
            msu.Client.LastName = "Lovelace";
            msu.Client.City = "London";
            msu.Client.InstallerName = "Zalvazo";
            msu.TvSetup = EnMSUTvSetup.DUAL_TV;
            msu.Output12Volt1.OnWhenDeviceTurnOn = true;
            msu.Output12Volt1.Duration = 5;
            msu.HandheldConfiguration.RFChannel = 15;
            msu.HandheldConfiguration.NetworkID = 7;
            msu.IRFlasherPorts[2] = EnIRFlasher.DO_NOT_PASS;
            msu.IRComponent(3).PowerMgmt.AdjustPowerOnDeadTime = 4;
            Sequence(msu.IRComponent(3).PowerMgmt.SeqPowerON, 1, 2);
            msu.IRComponent(3).TVRecType = EnTVRecType.TV1;
            msu.CiNetComponent(2).Type = "Tuner";
            // Master keys 1 to 3 are filled and only key 2 gets AutomationBypass; for i = 3 the
            // TV1 initial sequence holds key 13 and the end sequence 20 then 23.
            for (int i = 1; i <= 3; i++)
            {
                MasterKey mk = msu.GetMasterKeyByNum(i);
                mk.Label = "Scene " + i;
                mk.ComponentPort = i;
                mk.ComponentPortType = EnPortType.IR;
                mk.VolumeControl = EnMKVolumeControl.TV;
                mk.AutomationBypass = i == 2;
                mk.TVInputMethod = i;
                mk.Event8.TVPowerEvent = EnComponentState.COMPONENT_TURN_ON;
                Sequence(mk.Event8.TV1InitialSeq, (byte)(10 + i));
                Sequence(mk.Event8.MkEndSeq, 20, (byte)(20 + i));
                HandheldKey fk = new HandheldKey(EnHandheldType.OBI, 4, false);
                fk.Label = "Play";
                Sequence(fk.Sequence, 30);
                mk.AddFunctionKey(4, fk);
                HandheldKey fav = mk.CreateFavoriteKey(1);
                fav.Label = "News";
                Sequence(fav.Sequence, 31, 32);
            }
            Sequence(msu.SystemOnSequence, 40);
            Sequence(msu.EndingSystemOffSequence, 41);
            msu.VolumeResetDecrease = 3;
            msu.MuteManager = true;
            msu.SplashScreeniReomteTS = CommonMsg.IconPath + "DefaultSplashIC2.jpg";
            msu.RecHasDirectInput = EnRecHasDirectInput.YES;
            msu.CreateTVInputManager = true;
            msu.TVInputManager.EnableToUseTVInputManager = true;
            msu.TVInputManager.TotalInputs = 2;
            msu.TVInputManager.TVInputNames[1] = "HDMI 2";
            return msu;
        }

        [Fact]
        public void ConfigurationWrittenToTheHtMsuIsReadBackIntoANewMsuEqualToIt()
        {
            using (HtMsuStandIn unit = new HtMsuStandIn(UNIT))
            {
                unit.Start();
                OnForm(f =>
                {
                    MSU written = Configuration();
                    // Captured before any transfer, so it records exactly what was written.
                    string before = Xml(written);
                    f.m_pMSU = written;
                    Transfer page = new Transfer(f);

                    Run(page, EnTransferType.TRANSFER_TO);
                    Assert.True(Messages(page).Contains("***  SUCCESSFUL TRANSFER TO HT MSU  ***"), string.Join("\n", Messages(page)));

                    Run(page, EnTransferType.TRANSFER_FROM);
                    Assert.True(Messages(page).Contains("***  SUCCESSFUL READING FROM HT MSU  ***"), string.Join("\n", Messages(page)));
                    // Reading must put a new MSU into m_pMSU; without this check an unchanged
                    // m_pMSU would make the XML comparison pass trivially.
                    Assert.NotSame(written, f.m_pMSU);
                    // Comparing the serialized text checks every written value at once rather than
                    // field by field.
                    Assert.Equal(before, Xml(f.m_pMSU));
                });
            }
        }

        static object Call(object o, string method, params object[] args)
        {
            // GetMethod returns null for an unknown name, which fails here as a
            // NullReferenceException; an overloaded name throws an ambiguous-match exception.
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        static Control Field(object o, string name)
        {
            // Like Call, this reaches private fields; the cast assumes the field holds a Control.
            return (Control)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void SystemTestMasterKeyReachesTheHtMsuAndItsStatusComesBack()
        {
            using (HtMsuStandIn unit = new HtMsuStandIn(UNIT))
            {
                unit.Start();
                OnForm(f =>
                {
                    f.m_pMSU = Configuration();
                    SystemTest test = new SystemTest(f);
                    Call(test, "DevicePresent");
                    Assert.Equal("00.13.51.00.00.0C", Field(test, "label1MacID").Text);
                    // The master-key number is passed boxed as the method's only argument.
                    Call(test, "SendMasterKey", 3);
                    test.FreeMemory();
                    Assert.Equal(3, unit.ActiveMasterKey);

                    // A new page learns the running master key from the unit's status alone.
                    SystemTest again = new SystemTest(f);
                    // Checked first so that the later assertion proves DevicePresent moved the
                    // marker, not the page's initial layout.
                    Assert.NotEqual(112, Field(again, "pictureBoxMKPressed").Location.Y);
                    Call(again, "DevicePresent");
                    again.FreeMemory();
                    Assert.Equal(112, Field(again, "pictureBoxMKPressed").Location.Y);

                    // Master keys 9 to 12 come back in the status as codes 80 to 83.
                    unit.ActiveMasterKey = 80;
                    SystemTest nine = new SystemTest(f);
                    Call(nine, "DevicePresent");
                    nine.FreeMemory();
                    Assert.Equal(322, Field(nine, "pictureBoxMKPressed").Location.Y);
                });
            }
        }
    }
}
