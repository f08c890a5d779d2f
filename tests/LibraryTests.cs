/*
 * Exercises the shared library pieces one test at a time. Device files (NIR and RS232) are
 * imported, written back by FileImport and imported again, with Describe and Codes turning each
 * RemoteControl into text so that two readings compare as strings. An MSU configuration goes
 * through WriteXML and ReadXML and back. The network side is checked by playing the device's part
 * on loopback sockets against CiNetProtocol, TFTPDriver and DHCPServer. The tests write their
 * files under fresh temporary folders, except the MSU test, which must put its device file in
 * CommonMsg.IRPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Network;
using DravaNor.Communication.Protocol;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;
using JalviNo.IC2;
using LorvoTia.Common;
using Xunit;

namespace Tests
{
    // Alone: the tests bind the DHCP/TFTP ports and read files under the working directory.
    [CollectionDefinition("Library", DisableParallelization = true)]
    public class LibraryCollection { }

    [Collection("Library")]
    public class LibraryTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the settings are loaded again before every
        /// one.
        /// </summary>
        public LibraryTests()
        {
            TestSettings.Load();
        }

        /// <summary>
        /// One device file with two keys, where {0} takes the model. Power has a repeat code and
        /// Mute has none, so Mute's repeat field in Describe is empty. The pairs "(1000, 500)
        /// (400,100)(25000,0)" are written both with and without spaces, and they come back as
        /// "1000,500 400,100 25000,0".
        /// </summary>
        const string NirText =
            "<?xml version=\"1.0\"?>\r\n<!DOCTYPE NIRFile SYSTEM \"NIRFile.dtd\">\r\n<NIRFile version=\"3.0\">\r\n" +
            "<Brand>B&K</Brand><Type>TV</Type><Model>{0}</Model><KeyList>\r\n" +
            "<Key><Name>Power</Name><ID>1</ID><Format>Pulsed</Format><FormatFlags>Single</FormatFlags>" +
            "<CarrierFrequency>38000Hz</CarrierFrequency><CarrierDutyCycle>33%</CarrierDutyCycle><MinBlasts>1</MinBlasts>" +
            "<MaxBlasts>3</MaxBlasts><Options></Options>" +
            "<Code><PulseStream><Comment>on</Comment><Data>(1000, 500) (400,100)(25000,0)</Data></PulseStream></Code>" +
            "<RepeatCode><PulseStream><Comment>rep</Comment><Data>(800,1200)</Data></PulseStream></RepeatCode></Key>\r\n" +
            "<Key><Name>Mute</Name><ID>12</ID><Format>Pulsed</Format><FormatFlags>Single</FormatFlags>" +
            "<CarrierFrequency>36000Hz</CarrierFrequency><CarrierDutyCycle>50%</CarrierDutyCycle><MinBlasts>2</MinBlasts>" +
            "<MaxBlasts>2</MaxBlasts><Options></Options>" +
            "<Code><PulseStream><Comment></Comment><Data>(600,600)(600,1800)</Data></PulseStream></Code></Key>\r\n" +
            "</KeyList></NIRFile>\r\n";

        static string NewTempDir(string name)
        {
            // The random suffix keeps tests and runs from sharing a folder.
            string dir = Path.Combine(Path.GetTempPath(), name + "-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Codes(IRCode code)
        {
            // Each pulse stream is either a high/low pair, printed "high,low", or a byte stream,
            // printed as dash-separated hex of its first Length bytes. For example, seven bytes
            // print as "50-57-52-20-4F-4E-0D". The streams are joined with spaces.
            return string.Join(" ", code.PulseStream.Cast<IRPulseStream>().Select(p =>
                p.Stream == null ? p.High + "," + p.Low : BitConverter.ToString(p.Stream, 0, p.Length)));
        }

        // Everything a device file holds, one line per key.
        static string Describe(RemoteControl rc)
        {
            StringBuilder sb = new StringBuilder(rc.Brand + "|" + rc.Type + "|" + rc.Model + "\n");
            // Serial settings appear only for RS232 files, so a NIR description has just the
            // header line and the key lines.
            if (rc.IsRS232File)
                sb.Append(rc.BaudRate + "|" + rc.DataBits + "|" + rc.Parity + "|" + rc.StopBits + "|" + rc.FlowControl + "|" + rc.StringFormat + "\n");
            // Fields are joined with "|", so an empty field still shows, as in "||" for a key with
            // no options. The code's comment comes before its streams, after a colon.
            foreach (IRKey k in rc.IRList)
                sb.Append(k.Name + "|" + k.KeyCode + "|" + k.Format + "|" + k.FormatFlags + "|" + k.CarrieFrequency + "|" + k.CarrieDutyCycle + "|" +
                    k.MinBlasts + "|" + k.MaxBlasts + "|" + k.Options + "|" + k.Code.Comment + ":" + Codes(k.Code) + "|" +
                    Codes(k.RepeatCode) + "|" + Codes(k.CodeToggle) + "|" + Codes(k.RepeatCodeToggle) + "\n");
            return sb.ToString();
        }

        static RemoteControl Import(FileImport file)
        {
            RemoteControl rc = new RemoteControl();
            // Import fills the RemoteControl passed by reference.
            file.Import(ref rc);
            return rc;
        }

        [Fact]
        public void ReleaseFileReadsVersionsFromBinsReleaseTxt()
        {
            string dir = Path.Combine(Path.GetTempPath(), "release-" + Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Bins"));
            // Two leading lines, then tab-separated rows holding a number, a version, a file name
            // and a final field.
            File.WriteAllText(Path.Combine(dir, "Bins", "release.txt"),
                "2026-12-14 10:00\r\n17\r\n61\t2.1.0\thtmsu.bin\t0\r\n57\t1.4.2\tMasterRadio.bin\t1\r\n");

            ReleaseFile release = new ReleaseFile(dir);

            // Looked up by number alone, 61 gives the version on its row.
            Assert.Equal("2.1.0", release.GetVersion(61));
            Assert.Equal("1.4.2", release.GetVersion(57, "MasterRadio.bin"));
            // With a file name, the row must match that name too. Row 57 belongs to
            // MasterRadio.bin, so asking for 57 with htmsu.bin gives an empty string.
            Assert.Equal("", release.GetVersion(57, "htmsu.bin"));
        }

        [Fact]
        public void NirFileWrittenByFileImportReadsBackEqual()
        {
            string dir = NewTempDir("nir");
            string src = Path.Combine(dir, "in.NIR"), copy = Path.Combine(dir, "out.NIR");
            File.WriteAllText(src, string.Format(NirText, "RC-1"));

            RemoteControl rc = Import(new FileNIR(src));
            // The same RemoteControl goes to a second file. The first assertion pins what was
            // read, and the second checks that the written file reads back identically.
            FileImport.WriteRemoteControlFile(copy, ref rc);

            Assert.Equal("B&K|TV|RC-1\n" +
                "Power|1|Pulsed|Single|38000Hz|33%|1|3||on:1000,500 400,100 25000,0|800,1200||\n" +
                "Mute|12|Pulsed|Single|36000Hz|50%|2|2||:600,600 600,1800|||\n", Describe(rc));
            Assert.Equal(Describe(rc), Describe(Import(new FileNIR(copy))));
        }

        [Theory]
        [InlineData("ASCII", "(PWR ON\\r)")]
        [InlineData("HEX", "(50 57 52 20 4F 4E 0D)")]
        public void Rs232FileWrittenByFileImportReadsBackEqual(string format, string data)
        {
            string dir = NewTempDir("nr2");
            string src = Path.Combine(dir, "in.NR2"), copy = Path.Combine(dir, "out.NR2");
            // A minimal RS232 device file: serial settings given as numbers, a DataFormat saying
            // how Data is to be read, and one key.
            File.WriteAllText(src, "<?xml version=\"1.0\"?>\r\n<NIRFile version=\"3.0\"><Brand>Acme</Brand><Type>Projector</Type><Model>P1</Model>" +
                "<SerialConfiguration><BPS>19200</BPS><DataBits>7</DataBits><Parity>2</Parity><StopBits>2</StopBits><FlowControl>1</FlowControl></SerialConfiguration>" +
                "<DataFormat>" + format + "</DataFormat><KeyList><Key><Name>Power On</Name><ID>5</ID>" +
                "<Code><PulseStream><Comment>on</Comment><Data>" + data + "</Data></PulseStream></Code></Key></KeyList></NIRFile>");

            RemoteControl rc = Import(new FileRS232(src));
            FileImport.WriteRemoteControlFile(copy, ref rc);

            // The numbers map to names: BPS 19200 gives Baud_19200, DataBits 7 gives Seven, Parity
            // 2 gives Even, StopBits 2 gives Two, FlowControl 1 gives CtsRts, and DataFormat X
            // gives STR_FORMAT_X. StartsWith leaves the key line to the next assertions.
            Assert.StartsWith("Acme|Projector|P1\nBaud_19200|Seven|Even|Two|CtsRts|STR_FORMAT_" + format + "\n", Describe(rc));
            // Both formats yield the same seven bytes: the text with its escaped \r and the
            // space-separated hex produce one identical stream.
            Assert.Equal("50-57-52-20-4F-4E-0D", Codes(rc.IRKey.Code));
            Assert.Equal(Describe(rc), Describe(Import(new FileRS232(copy))));
        }

        static string WriteMsu(MSU msu)
        {
            StringWriter text = new StringWriter();
            // Writing into a StringWriter keeps the XML in memory, so it can be compared as a
            // whole string.
            XmlTextWriter writer = new XmlTextWriter(text);
            writer.Formatting = Formatting.Indented;
            writer.WriteStartDocument();
            // WriteXML takes the indent depth by reference, starting at zero for the root.
            int iDeepIndent = 0;
            msu.WriteXML(writer, ref iDeepIndent);
            writer.WriteEndDocument();
            writer.Close();
            return text.ToString();
        }

        [Fact]
        public void MsuConfigurationWrittenByWriteXmlReadsBackEqual()
        {
            // A component's key labels come from its device file under CommonMsg.IRPath.
            string model = "T" + Path.GetRandomFileName().Replace(".", "");
            // IRPath is shared, so the random model name keeps this file apart from others there.
            // The finally block deletes it even when an assertion fails.
            Directory.CreateDirectory(CommonMsg.IRPath);
            string nir = CommonMsg.IRPath + "Acme_TV_" + model + ".NIR";
            File.WriteAllText(nir, string.Format(NirText, model));
            try
            {
                MSU msu = new MSU(EnHandheldType.IREMOTE_TS, false, false);
                msu.Client.FirstName = "Ada";
                msu.Client.City = "Lyon";
                msu.Client.InstallerName = "Bob";
                msu.HandheldConfiguration.RFChannel = 11;
                msu.HandheldConfiguration.NetworkID = 7;
                msu.FavShowIcons = true;
                // Slot 1 holds an IR TV whose key labels come back from the NIR file written
                // above; slot 2 holds a CiNet component.
                Component tv = msu.IRComponent(1);
                tv.Brand = "Acme"; tv.Type = "TV"; tv.Model = model; tv.TVRecType = EnTVRecType.TV1;
                Component keypad = msu.CiNetComponent(2);
                keypad.Brand = "Zalvazo"; keypad.Type = "Keypad"; keypad.Model = "KP6";
                string xml = WriteMsu(msu);

                MSU read = new MSU();
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                using (Form owner = new Form())
                {
                    owner.Show();
                    read.ReadXML(owner, doc.DocumentElement);
                }

                Assert.Equal("Ada|Lyon|Bob|11|7", read.Client.FirstName + "|" + read.Client.City + "|" + read.Client.InstallerName + "|" +
                    read.HandheldConfiguration.RFChannel + "|" + read.HandheldConfiguration.NetworkID);
                Assert.Equal("Acme TV " + model + " TV1", read.IRComponent(1).Brand + " " + read.IRComponent(1).Type + " " + read.IRComponent(1).Model + " " + read.IRComponent(1).TVRecType);
                Assert.Equal("KP6", read.CiNetComponent(2).Model);
                // The labels are those of the NIR file's keys, in file order. This shows ReadXML
                // loaded the device file named by brand, type and model.
                Assert.Equal(new[] { "Power", "Mute" }, read.IRComponent(1).KeyCodeLabelList.Cast<KeyCodeLabel>().Select(l => l.Label));
                // Writing the read configuration again must give the same text, so nothing is lost
                // or changed in the round trip.
                Assert.Equal(xml, WriteMsu(read));
            }
            finally
            {
                File.Delete(nir);
            }
        }

        [Fact]
        public void CiNetFirmwareRequestIsBuiltAndParsed()
        {
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 0)))
            {
                int port = ((IPEndPoint)device.Client.LocalEndPoint).Port;
                MessageList list = new MessageList();
                UDPComm udp = new UDPComm("127.0.0.1", "127.0.0.1", "232.0.0.1", port, 528, ref list);
                try
                {
                    new CiNetProtocol(ref udp).RequestFirmwareUpdate("127.0.0.2", "127.0.0.1", "htmsu.bin");
                    // Receive blocks, so the timeout turns a missing packet into a SocketException
                    // instead of a hung test.
                    device.Client.ReceiveTimeout = 5000;
                    IPEndPoint from = null;
                    byte[] got = device.Receive(ref from);

                    CiNet.StCiNetPacket packet = CiNet.GetCiNetPacket(got, got.Length);
                    Assert.Equal((byte)Cimd_cmd.CIE_DOWNLOAD_FIRMWARE, packet.stHeader.byCmd);
                    // The length field is in network byte order. It counts the header, 4 address
                    // bytes, the 9 bytes of htmsu.bin and 2 trailing bytes, and it also equals the
                    // datagram's size.
                    Assert.Equal(CiNet.HDR_LEN + 4 + 9 + 2, (int)Win32.ntohs(packet.stHeader.wPacketLen));
                    Assert.Equal(got.Length, (int)Win32.ntohs(packet.stHeader.wPacketLen));
                    // The PC's address (where the device fetches the file by TFTP), then the file name.
                    Assert.Equal(new byte[] { 127, 0, 0, 1 }, packet.pData.Take(4));
                    // Code page 28591 (ISO-8859-1) maps each byte to one char, so the zero byte
                    // and the 0xFF byte compare as written.
                    Assert.Equal("htmsu.bin\0\xFF", Encoding.GetEncoding(28591).GetString(packet.pData, 4, 11));
                }
                finally
                {
                    // Closing in finally frees the socket even when an assertion failed.
                    udp.CloseConnection();
                }
            }
        }

        [Fact]
        public void FindFileListsTheMatchingFilesOfAFolder()
        {
            string dir = NewTempDir("find");
            // Two files match the pattern and one does not; the text file must be left out.
            foreach (string name in new[] { "Acme_TV_A.NIR", "Acme_TV_B.NIR", "notes.txt" })
                File.WriteAllText(Path.Combine(dir, name), "x");

            List<string> found = new List<string>();
            FindData data = new FindData();
            // FindFirstFile already fills data with the first match, which is why the loop is
            // do-while. It returns -1 (INVALID_HANDLE_VALUE) when nothing matches.
            IntPtr hFind = FindFile.FindFirstFile(dir + "\\*.NIR", data);
            Assert.NotEqual(new IntPtr(-1), hFind);
            do
            {
                // Only entries with the archive attribute are kept; the test expects both newly
                // written files to carry it.
                if ((data.fileAttributes & FindFile.FILE_ATTRIBUTE_ARCHIVE) != 0)
                    found.Add(data.fileName);
            } while (FindFile.FindNextFile(hFind, data));
            FindFile.FindClose(hFind);

            // The files are sorted because the find order is not guaranteed.
            found.Sort();
            Assert.Equal(new[] { "Acme_TV_A.NIR", "Acme_TV_B.NIR" }, found);
        }

        // What a device does after a firmware request: a TFTP read request, acknowledging each block.
        static byte[] TftpRead(string file)
        {
            using (UdpClient client = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0)))
            {
                client.Client.ReceiveTimeout = 5000;
                // The read request is opcode 1, then the file name, a zero byte, the mode "octet"
                // and a zero byte, sent to TFTP port 69.
                byte[] rrq = new byte[] { 0, 1 }.Concat(Encoding.ASCII.GetBytes(file + "\0octet\0")).ToArray();
                client.Send(rrq, rrq.Length, new IPEndPoint(IPAddress.Loopback, 69));
                MemoryStream received = new MemoryStream();
                for (int block = 1; ; block++)
                {
                    IPEndPoint server = null;
                    byte[] data = client.Receive(ref server);
                    // Each data packet carries opcode 3 and the expected block number, big-endian
                    // in bytes 2 and 3.
                    Assert.Equal(new byte[] { 0, 3, (byte)(block >> 8), (byte)block }, data.Take(4));
                    received.Write(data, 4, data.Length - 4);
                    // The acknowledgement, opcode 4, echoes the block number so the server sends
                    // the next block.
                    client.Send(new byte[] { 0, 4, data[2], data[3] }, 4, server);
                    // A block shorter than 512 bytes ends the transfer. For example, 1300 bytes
                    // arrive as 512, 512 and 276.
                    if (data.Length < 4 + 512)
                        return received.ToArray();
                }
            }
        }

        [Fact]
        public void TftpServerSendsTheRequestedFile()
        {
            string dir = NewTempDir("tftp");
            // 1300 bytes span three blocks, the last one short. The i*7 pattern varies the
            // content, so a misplaced block changes the result.
            byte[] firmware = Enumerable.Range(0, 1300).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(dir, "htmsu.bin"), firmware);
            // The variable is set before the driver is built and cleared in finally, so it does
            // not reach other tests.
            Environment.SetEnvironmentVariable("ZALVAZO_TFTP_BIND", "127.0.0.1");

            TFTPDriver tftp = new TFTPDriver("127.0.0.1");
            try
            {
                Assert.True(tftp.Start(dir));
                tftp.SetPath(dir);
                // The device runs on another task because this thread is waiting in
                // WaitForTFTPTransfer while the transfer runs.
                Task<byte[]> device = Task.Run(() => TftpRead("htmsu.bin"));

                Assert.True(tftp.WaitForTFTPTransfer(new ProgressBar()));
                Assert.False(tftp.TransferHadError());
                Assert.Equal(firmware, device.Result);
            }
            finally
            {
                tftp.Stop();
                Environment.SetEnvironmentVariable("ZALVAZO_TFTP_BIND", null);
            }
        }

        [Fact]
        public void DhcpServerOffersAnAddressFromItsPool()
        {
            // Its replies go to the DhcpBroadcastAddress setting, 127.0.0.1 in tests/App.config.
            Assert.Equal("127.0.0.1", System.Configuration.ConfigurationManager.AppSettings["DhcpBroadcastAddress"]);
            DHCPServer dhcp = new DHCPServer("127.0.0.1", "255.255.255.255", "127.0.0.10", "127.0.0.20", new byte[6]);
            // Port 68 is the DHCP client port, where the reply is expected. It is bound before
            // Start so that no reply is missed.
            using (UdpClient device = new UdpClient(new IPEndPoint(IPAddress.Loopback, 68)))
            {
                Assert.True(dhcp.Start());
                try
                {
                    byte[] discover = new byte[300];
                    // BOOTP header: op 1 (request), hardware type 1 and address length 6. Bytes 4
                    // to 7 hold the transaction ID, and the client hardware address starts at byte
                    // 28.
                    discover[0] = 1; discover[1] = 1; discover[2] = 6;
                    new byte[] { 0x12, 0x34, 0x56, 0x78 }.CopyTo(discover, 4);
                    new byte[] { 0x02, 0x13, 0x51, 0, 0, 1 }.CopyTo(discover, 28);
                    // At offset 236 comes the DHCP magic cookie, then option 53 (message type)
                    // with length 1 and value 1, which is DHCPDISCOVER, then 255 to end the
                    // options.
                    new byte[] { 99, 130, 83, 99, 53, 1, 1, 255 }.CopyTo(discover, 236);
                    device.Send(discover, discover.Length, new IPEndPoint(IPAddress.Loopback, 67));

                    device.Client.ReceiveTimeout = 5000;
                    IPEndPoint from = null;
                    byte[] offer = device.Receive(ref from);

                    // The offer echoes the transaction ID, and bytes 16 to 19 hold the offered
                    // address.
                    Assert.Equal(new byte[] { 0x12, 0x34, 0x56, 0x78 }, offer.Skip(4).Take(4));
                    Assert.Equal(new byte[] { 127, 0, 0 }, offer.Skip(16).Take(3));
                    Assert.InRange(offer[19], 10, 20);
                    Dictionary<int, byte[]> options = new Dictionary<int, byte[]>();
                    // Options start after the cookie, at 240, as code, length and value. For
                    // example, option 53 with length 1 advances i by 3. The loop stops at end
                    // option 255 or at the end of the packet.
                    for (int i = 240; i < offer.Length && offer[i] != 255; i += offer[i + 1] + 2)
                        options[offer[i]] = offer.Skip(i + 2).Take(offer[i + 1]).ToArray();
                    // Option 53 with value 2 marks a DHCPOFFER. Option 54, the server identifier,
                    // must be the server's 127.0.0.1.
                    Assert.Equal(new byte[] { 2 }, options[53]);
                    Assert.Equal(new byte[] { 127, 0, 0, 1 }, options[54]);
                }
                finally
                {
                    dhcp.Stop();
                }
            }
        }
    }
}
