// Stand-in for the iC2 Remote (OBi88, product 60) on its RS232 line, as 003 UpdateBBR and 005
// OBiProtocol speak to it: CiNet frames (8-byte header, length in network order) on a pty. It
// answers the enumeration with its product ID and the versions of its main and Zigbee processors,
// and takes firmware for either processor in numbered blocks ([frame][data][sum of both mod 256]),
// acknowledging each good block with the next frame number. When it is enumerated after an update
// it has restarted: it runs the received image, whose first line is its version.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using LorvoTia.Common;

namespace StandIns
{
    public class Ic2RemoteStandIn : IDisposable
    {
        public const byte PRODUCT_ID = 60;

        private enum EnTarget { None, Main, Zigbee }

        private readonly Pty m_Pty;
        private Thread m_Thread;
        private volatile bool m_bRunning;
        private readonly List<byte> m_Rx = new List<byte>();

        private EnTarget m_Target = EnTarget.None;
        private byte m_byNextFrame;
        private MemoryStream m_Image;

        public byte[] MainVersion = { 1, 0, 0, 1 };
        public byte[] ZigbeeVersion = { 1, 0, 0, 1 };
        public event Action<string> Log;

        /// <summary>
        /// strLink: the port name the program opens, e.g. "COM7" in its working directory.
        /// </summary>
        public Ic2RemoteStandIn(string strLink)
        {
            m_Pty = new Pty(strLink);
        }

        public string SlavePath { get { return m_Pty.SlavePath; } }

        public void Start()
        {
            m_bRunning = true;
            m_Thread = new Thread(Run) { IsBackground = true, Name = "iC2 Remote stand-in" };
            m_Thread.Start();
        }

        public void Stop()
        {
            m_bRunning = false;
            if (m_Thread != null)
                m_Thread.Join();
            m_Thread = null;
        }

        public void Dispose()
        {
            Stop();
            m_Pty.Dispose();
        }

        private void Say(string s)
        {
            Action<string> log = Log;
            if (log != null)
                log(s);
        }

        private void Run()
        {
            while (m_bRunning)
            {
                byte[] data = m_Pty.Read(200);
                m_Rx.AddRange(data);
                for (;;)
                {
                    byte[] rx = m_Rx.ToArray();
                    int len = CiNetFrame.AnnouncedLength(rx, rx.Length);
                    if (len < 0)
                        break;
                    if (len < CiNetFrame.HEADER_LEN || len > 528)
                    {
                        // Not a frame start: resynchronise on the next byte.
                        m_Rx.RemoveAt(0);
                        continue;
                    }
                    if (rx.Length < len)
                        break;
                    m_Rx.RemoveRange(0, len);
                    CiNetFrame f = CiNetFrame.Parse(rx, len);
                    CiNetFrame reply = Dispatch(f);
                    if (reply != null)
                        m_Pty.Write(reply.ToBytes());
                }
            }
        }

        protected virtual CiNetFrame Dispatch(CiNetFrame f)
        {
            switch (f.Cmd)
            {
                case CiNet_Commands.CMD_ENUMERATION:
                    Restart();
                    return f.Reply(0, Enumeration());
                case CiNet_Commands.CMD_BBR_FWUPDATE:
                    return BeginUpdate(f, EnTarget.Main);
                case CiNet_Commands.CMD_BBR_RADIO_FWUPDATE:
                    return BeginUpdate(f, EnTarget.Zigbee);
                case CiNet_Commands.CMD_BBR_FWBLOCK:
                    return Block(f, EnTarget.Main);
                case CiNet_Commands.CMD_BBR_RADIO_FWBLOCK:
                    return Block(f, EnTarget.Zigbee);
                default:
                    return null;
            }
        }

        /// <summary>
        /// MAC(6) IP(4, none on RS232) product(1) main version(4) Zigbee version(4).
        /// </summary>
        private byte[] Enumeration()
        {
            byte[] p = new byte[19];
            p[0] = 0x00; p[1] = 0x13; p[2] = 0x51; p[3] = 0x00; p[4] = 0x00; p[5] = PRODUCT_ID;
            p[10] = PRODUCT_ID;
            Array.Copy(MainVersion, 0, p, 11, 4);
            Array.Copy(ZigbeeVersion, 0, p, 15, 4);
            return p;
        }

        private CiNetFrame BeginUpdate(CiNetFrame f, EnTarget target)
        {
            m_Target = target;
            m_byNextFrame = 0;
            m_Image = new MemoryStream();
            Say("firmware update of the " + target + " processor");
            return f.Reply(0, null);
        }

        private CiNetFrame Block(CiNetFrame f, EnTarget target)
        {
            byte[] p = f.Payload;
            byte sum = 0;

            if (m_Target != target || p.Length < 2)
                return f.Reply(0, new byte[] { m_byNextFrame });
            for (int i = 0; i < p.Length - 1; i++)
                sum += p[i];
            // A block out of order or with a bad checksum is not taken: the answer repeats the
            // frame number still expected.
            if (p[0] == m_byNextFrame && sum == p[p.Length - 1])
            {
                m_Image.Write(p, 1, p.Length - 2);
                m_byNextFrame++;
            }
            return f.Reply(0, new byte[] { m_byNextFrame });
        }

        /// <summary>
        /// After an update the remote resets and runs the new image, if it carries a version.
        /// </summary>
        private void Restart()
        {
            if (m_Target == EnTarget.None)
                return;
            byte[] image = m_Image.ToArray();
            byte[] version = FirmwareImage.DottedVersion(image);
            if (version != null)
            {
                if (m_Target == EnTarget.Main)
                    MainVersion = version;
                else
                    ZigbeeVersion = version;
            }
            Say(m_Target + " processor restarted: " + image.Length + " bytes, version " + (version == null ? "none (image refused)" : string.Join(".", version)));
            m_Target = EnTarget.None;
            m_Image = null;
        }
    }
}
