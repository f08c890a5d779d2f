// Stand-in for the HT-MSU (main system unit, product 61) on the network, as 005 CiNetProtocol and
// 003 IC2FirmwareUpdate speak to it: CiNet over UDP on its own address, port 6001. It answers the
// enumeration with its MAC, address, product ID and the versions of its three processors; on a
// firmware-update request for the main or Zigbee processor it pulls the named file from the PC by
// TFTP and takes the version that the image carries; for the IR processor it opens its RS232 bridge
// to the IR chip's ISP boot loader (LpcIspStandIn) and, at the end request, runs what was flashed.
// Every answer is computed from what it was sent and what it holds. Commands it does not know are
// left unanswered; Dispatch is the place to add more.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using DravaNor.Communication.Protocol;

namespace StandIns
{
    public partial class HtMsuStandIn : IDisposable
    {
        public const byte PRODUCT_ID = 61;
        public const int CINET_PORT = 6001;

        // Firmware-update request processor bytes (CiNetProtocol.RequestHT_MSU_FirmwareUpdate)
        private const byte FU_MAIN = 0, FU_ZIGBEE = 1, FU_IR = 2, FU_END = 0xFF;
        private const byte FU_TYPE_HTMSU = 2, FU_READY = 1, FU_NOT_READY = 0;
        // RS232 bridge requests (SendHT_MSU_RS232_Device)
        private const byte RS232_CLOSE = 0, RS232_OPEN = 1, RS232_REOPEN = 2, RS232_OFF = 3, RS232_ON = 4;
        private const byte RS232_DONE = 1;

        private readonly object m_Lock = new object();
        private readonly string m_strIP;
        private readonly int m_iPort;
        private Socket m_Sock;
        private Thread m_Thread;
        private volatile bool m_bRunning;

        private readonly byte[] m_IrFlash = new byte[LpcIspStandIn.FLASH_SIZE];
        private LpcIspStandIn m_Isp;            // set while the IR chip is held in its boot loader
        private bool m_bBridgeOpen, m_bIrPower = true;

        /// <summary>Port of the PC's TFTP server the firmware is pulled from.</summary>
        public int TftpPort = 69;
        public byte[] MainVersion = { 1, 0, 0, 1 };
        public byte[] ZigbeeVersion = { 1, 0, 0, 1 };
        /// <summary>Four characters; "" reads as a blank IR processor (all zero bytes).</summary>
        public string IrVersion = "0101";
        public byte Zone = 0;
        /// <summary>Lines of what happened (requests, transfers), for the console run.</summary>
        public event Action<string> Log;

        public HtMsuStandIn(string strIP, int iPort = CINET_PORT)
        {
            m_strIP = strIP;
            m_iPort = iPort;
            for (int i = 0; i < m_IrFlash.Length; i++)
                m_IrFlash[i] = 0xFF;
        }

        public string Address { get { return m_strIP; } }

        public void Start()
        {
            m_Sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            m_Sock.Bind(new IPEndPoint(IPAddress.Parse(m_strIP), m_iPort));
            m_Sock.ReceiveTimeout = 200;
            m_bRunning = true;
            m_Thread = new Thread(Run) { IsBackground = true, Name = "HT-MSU stand-in" };
            m_Thread.Start();
        }

        public void Stop()
        {
            m_bRunning = false;
            if (m_Thread != null)
                m_Thread.Join();
            m_Thread = null;
            if (m_Sock != null)
                m_Sock.Close();
            m_Sock = null;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Say(string s)
        {
            Action<string> log = Log;
            if (log != null)
                log(s);
        }

        private void Run()
        {
            byte[] buf = new byte[2048];
            while (m_bRunning)
            {
                EndPoint from = new IPEndPoint(IPAddress.Any, 0);
                int n;
                try
                {
                    n = m_Sock.ReceiveFrom(buf, ref from);
                }
                catch (SocketException)
                {
                    continue;
                }
                CiNetFrame f = CiNetFrame.Parse(buf, n);
                if (f != null)
                {
                    lock (m_Lock)
                        Dispatch(f, (IPEndPoint)from);
                }
            }
        }

        protected void Send(CiNetFrame reply, IPEndPoint to)
        {
            byte[] b = reply.ToBytes();
            m_Sock.SendTo(b, to);
        }

        /// <summary>
        /// One request, by its command byte.
        /// </summary>
        protected virtual void Dispatch(CiNetFrame f, IPEndPoint from)
        {
            switch (f.Cmd)
            {
                case (byte)Cimd_cmd.CIC_ENUM_SLAVES:
                    Send(f.Reply(0, Enumeration()), from);
                    break;
                case (byte)Cimd_cmd.CIE_HT_MSU_FW_DOWNLOAD:
                    FirmwareUpdate(f, from);
                    break;
                case (byte)Cimd_cmd.CIE_CONTROL_C_LOADING:
                    Rs232Device(f, from);
                    break;
                case (byte)Cimd_cmd.CIE_CNTRL_C_DATA:
                    Rs232Transfer(f, from);
                    break;
                default:
                    // configuration tables and system test: HtMsuStandIn.Config.cs
                    DispatchConfiguration(f, from);
                    break;
            }
        }

        /// <summary>
        /// MAC(6) IP(4) product(1) zone(1) main version(4) Zigbee version(4) 0(1) IR version(4
        /// characters).
        /// </summary>
        protected byte[] Enumeration()
        {
            byte[] ip = IPAddress.Parse(m_strIP).GetAddressBytes();
            byte[] p = new byte[25];
            p[0] = 0x00; p[1] = 0x13; p[2] = 0x51;
            p[3] = ip[1]; p[4] = ip[2]; p[5] = ip[3];
            Array.Copy(ip, 0, p, 6, 4);
            p[10] = PRODUCT_ID;
            p[11] = Zone;
            Array.Copy(MainVersion, 0, p, 12, 4);
            Array.Copy(ZigbeeVersion, 0, p, 16, 4);
            p[20] = 0;
            for (int i = 0; i < 4 && i < IrVersion.Length; i++)
                p[21 + i] = (byte)IrVersion[i];
            return p;
        }

        /// <summary>
        /// Main/Zigbee: processor, PC address (4 bytes, first octet first), file name, 0; the
        /// request gets no reply, the device pulls the file. IR and end: a reply [type, ready].
        /// </summary>
        private void FirmwareUpdate(CiNetFrame f, IPEndPoint from)
        {
            byte proc = f.Payload.Length > 0 ? f.Payload[0] : (byte)0xFE;
            switch (proc)
            {
                case FU_MAIN:
                case FU_ZIGBEE:
                    if (f.Payload.Length < 6)
                        return;
                    IPAddress pc = new IPAddress(new byte[] { f.Payload[1], f.Payload[2], f.Payload[3], f.Payload[4] });
                    int end = Array.IndexOf(f.Payload, (byte)0, 5);
                    string file = Encoding.ASCII.GetString(f.Payload, 5, (end < 0 ? f.Payload.Length : end) - 5);
                    Say("firmware update of the " + (proc == FU_MAIN ? "main" : "Zigbee") + " processor: TFTP " + pc + " " + file);
                    new Thread(() => PullFirmware(proc, pc, file)) { IsBackground = true }.Start();
                    break;
                case FU_IR:
                    Say("firmware update of the IR processor: boot loader on the RS232 bridge");
                    m_Isp = new LpcIspStandIn(m_IrFlash);
                    m_bBridgeOpen = true;
                    Send(f.Reply(0, new byte[] { FU_TYPE_HTMSU, FU_READY }), from);
                    break;
                case FU_END:
                    if (m_Isp != null)
                    {
                        m_Isp = null;
                        IrVersion = FirmwareImage.VersionLine(m_IrFlash, 4) ?? "";
                        Say("IR processor restarted, version \"" + IrVersion + "\"");
                    }
                    Send(f.Reply(0, new byte[] { FU_TYPE_HTMSU, FU_READY }), from);
                    break;
                default:
                    Send(f.Reply(0, new byte[] { FU_TYPE_HTMSU, FU_NOT_READY }), from);
                    break;
            }
        }

        private void PullFirmware(byte proc, IPAddress pc, string file)
        {
            string strError;
            byte[] image = TftpClient.Read(m_strIP, pc, TftpPort, file, out strError);
            byte[] version = FirmwareImage.DottedVersion(image);
            lock (m_Lock)
            {
                if (image == null)
                    Say("TFTP " + file + " failed: " + strError);
                else if (version == null)
                    Say("TFTP " + file + ": " + image.Length + " bytes, no version line; image refused");
                else
                {
                    if (proc == FU_MAIN)
                        MainVersion = version;
                    else
                        ZigbeeVersion = version;
                    Say("TFTP " + file + ": " + image.Length + " bytes, now running " + string.Join(".", version));
                }
            }
        }

        private void Rs232Device(CiNetFrame f, IPEndPoint from)
        {
            byte type = f.Payload.Length > 0 ? f.Payload[0] : (byte)0xFE;
            switch (type)
            {
                case RS232_CLOSE:  m_bBridgeOpen = false; break;
                case RS232_OPEN:
                case RS232_REOPEN: m_bBridgeOpen = true; break;
                case RS232_OFF:    m_bIrPower = false; break;
                case RS232_ON:
                    // A power cycle restarts the chip: in the boot loader if the update holds it there.
                    if (!m_bIrPower && m_Isp != null)
                        m_Isp = new LpcIspStandIn(m_IrFlash);
                    m_bIrPower = true;
                    break;
                default:
                    return;
            }
            Send(f.Reply(0, new byte[] { RS232_DONE }), from);
        }

        /// <summary>
        /// Bytes for the IR chip's UART. A line sent as object 1 is acknowledged by the bridge
        /// itself (reply from object 1); what the chip sends back goes in a reply from object 0.
        /// </summary>
        private void Rs232Transfer(CiNetFrame f, IPEndPoint from)
        {
            string strOut = "";
            if (!m_bBridgeOpen)
                return;
            if (m_bIrPower && m_Isp != null)
                strOut = m_Isp.Feed(f.Payload);
            if (f.SrcObject == 1)
                Send(f.Reply(1, null), from);
            if (strOut.Length > 0)
                Send(f.Reply(0, Encoding.ASCII.GetBytes(strOut)), from);
        }
    }
}
