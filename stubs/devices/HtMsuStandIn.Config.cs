// Stand-in for the HT-MSU (continued; not the product): its configuration memory and its system
// test side, as 002 HTConfig's TransferData and SystemTest speak to it.
// - SET (command 4): records [tag, length, length bytes of data] ended by 0xFF. Each record is kept
//   under its tag and its leading key bytes (component, master key, slot...), replacing the one it
//   was sent before; the answer is [tag, pages written (low, high)].
// - GET (command 3): [tag] or [tag, n, n key bytes, 0xFF]; the answer is the record kept under them,
//   or [tag, 0] when nothing was sent for them.
// - IR and RS232 code images (tags 24, 72) come in numbered pages [tag, length, last, port, page,
//   codes]; they are read back in entries [tag, length, entry/port...], entry 0 starting with the
//   number of entries after it (the image's first byte is the unused key-code-0 slot).
// - A transport key (command 6) starts a master key's scene or System OFF (key 10) and is acknowledged
//   [key, 0] (command 0x80); the status (command 69) is computed from the active master key and the
//   tables it was sent: [sources, off = bit set][relays, 12V outputs][last master key].
using System;
using System.Collections.Generic;
using System.Net;
using DravaNor.Communication.Protocol;
using LorvoTia.Common;

namespace StandIns
{
    public partial class HtMsuStandIn
    {
        private const byte CMD_GET = 3;                                     // CiNetProtocol.GetMSUConfiguration
        private const byte CMD_HT_TRANSPORT = (byte)CiNetObjects.Cio_OBJECTS.CIO_MSU;
        private const byte TAG_IR_CODES = CiNet_Commands.TAG_PARM_IR_MEM;
        private const byte TAG_RS232_CODES = CiNet_Commands.TAG_PARM_RS232_MEM;
        private const byte KEY_SYSTEM_OFF = 10;
        private const int CODE_ENTRY_LEN = 128;

        private readonly List<byte[]> m_Records = new List<byte[]>();
        private readonly Dictionary<int, List<byte>> m_Codes = new Dictionary<int, List<byte>>();
        private readonly Dictionary<int, int> m_CodePage = new Dictionary<int, int>();
        private int m_iPagesWritten;

        /// <summary>Key code of the master key whose scene runs; 0 when the system is off.</summary>
        public byte ActiveMasterKey;
        public byte LastFunctionKey;

        private void DispatchConfiguration(CiNetFrame f, IPEndPoint from)
        {
            switch (f.Cmd)
            {
                case (byte)Cimd_cmd.CIE_SLAVE_CHASSIS:
                    SetConfiguration(f, from);
                    break;
                case CMD_GET:
                    if (f.Payload.Length > 0)
                        Send(f.Reply(0, GetConfiguration(f.Payload)), from);
                    break;
                case (byte)Cimd_cmd.CIC_RESET_SLAVE:
                    Say("reset");
                    Send(f.Reply(0, null), from);
                    break;
                case (byte)Cimd_cmd.CIC_FACTORY_SETTING:
                    Say("factory settings: configuration cleared");
                    m_Records.Clear();
                    m_Codes.Clear();
                    m_CodePage.Clear();
                    ActiveMasterKey = 0;
                    Send(f.Reply(0, null), from);
                    break;
                case CMD_HT_TRANSPORT:
                    TransportKey(f, from);
                    break;
                case (byte)Cimd_cmd.CIE_MSU_STATUS:
                    Send(f.Reply(0, Status()), from);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Leading data bytes that name a record of this tag: component and port type, master key
        /// (zone in the top three bits), master key and key, slot, port.
        /// </summary>
        private static int KeyLength(byte tag)
        {
            switch (tag)
            {
                case CiNet_Commands.TAG_PARM_MSU_PORT_SETUP:
                case CiNet_Commands.TAG_PARM_BBR_FUNC_KEY:
                case CiNet_Commands.TAG_PARM_BBR_FAV_KEY:
                    return 2;
                case CiNet_Commands.TAG_PARM_MSU_MKEY:
                case CiNet_Commands.TAG_PARM_GXR2_SOURCE_SETUP:
                case CiNet_Commands.TAG_PARM_RS232G_CONFIG:
                    return 1;
                default:
                    return tag >= CiNet_Commands.TAG_PARM_MKEY_INIT_SCENE && tag <= CiNet_Commands.TAG_PARM_MKEY_SCENE_END ? 1 : 0;
            }
        }

        private byte[] FindRecord(byte tag, byte[] key)
        {
            foreach (byte[] r in m_Records)
            {
                if (r[0] != tag || r.Length < 2 + key.Length)
                    continue;
                int i = 0;
                while (i < key.Length && r[2 + i] == key[i])
                    i++;
                if (i == key.Length)
                    return r;
            }
            return null;
        }

        private void SetConfiguration(CiNetFrame f, IPEndPoint from)
        {
            byte[] p = f.Payload;
            int i = 0;
            byte tag = p.Length > 0 ? p[0] : (byte)0xFF;
            int iPage = -1;

            while (i + 1 < p.Length && p[i] != 0xFF && i + 2 + p[i + 1] <= p.Length)
            {
                byte[] r = new byte[2 + p[i + 1]];
                Array.Copy(p, i, r, 0, r.Length);
                i += r.Length;
                if ((r[0] == TAG_IR_CODES || r[0] == TAG_RS232_CODES) && r.Length >= 5)
                {
                    // [tag, length, last, port, page, codes]; both pages of one packet carry its number
                    int code = (r[0] << 8) | r[3];
                    if (iPage < 0)
                    {
                        iPage = r[4];
                        if (iPage == 0)
                        {
                            m_Codes[code] = new List<byte>();
                            m_CodePage[code] = -1;
                        }
                        else if (!m_Codes.ContainsKey(code) || iPage <= m_CodePage[code])
                            break;              // a packet sent again, or no first page
                        m_CodePage[code] = iPage;
                    }
                    for (int j = 5; j < r.Length; j++)
                        m_Codes[code].Add(r[j]);
                    if (r[2] == 1)
                        Say((r[0] == TAG_IR_CODES ? "IR" : "RS232") + " codes of port " + r[3] + ": " + m_Codes[code].Count + " bytes");
                    continue;
                }
                if (r[0] == CiNet_Commands.TAG_PARM_MSU_ENVIRONMENT && r.Length >= 6)
                    Zone = r[5];
                byte[] key = new byte[Math.Min(KeyLength(r[0]), r.Length - 2)];
                Array.Copy(r, 2, key, 0, key.Length);
                byte[] old = FindRecord(r[0], key);
                if (old != null)
                    m_Records.Remove(old);
                m_Records.Add(r);
            }
            m_iPagesWritten++;
            Send(f.Reply(0, new byte[] { tag, (byte)m_iPagesWritten, (byte)(m_iPagesWritten >> 8) }), from);
        }

        private byte[] GetConfiguration(byte[] p)
        {
            byte tag = p[0];
            byte[] key = new byte[0];
            byte[] r;

            if (p.Length > 2 && 2 + p[1] <= p.Length)
            {
                key = new byte[p[1]];
                Array.Copy(p, 2, key, 0, key.Length);
            }
            if (tag == TAG_IR_CODES || tag == TAG_RS232_CODES)
                return CodeEntry(tag, key.Length > 0 ? key[0] : (byte)0, key.Length > 1 ? key[1] : 0);
            if (tag == CiNet_Commands.TAG_PARM_MSU_MKEY && key.Length > 0)
                key = new byte[] { (byte)(((key.Length > 1 ? key[0] : Zone) << 5) | (key[key.Length - 1] & 0x1F)) };
            r = FindRecord(tag, key);
            return r ?? new byte[] { tag, 0 };
        }

        /// <summary>
        /// Entry n of a port's code image, CODE_ENTRY_LEN bytes each; in entry 0 the first byte
        /// gives the number of entries after it.
        /// </summary>
        private byte[] CodeEntry(byte tag, byte port, int entry)
        {
            List<byte> image;
            if (!m_Codes.TryGetValue((tag << 8) | port, out image))
                image = new List<byte>();
            int entries = (image.Count + CODE_ENTRY_LEN - 1) / CODE_ENTRY_LEN;
            int start = entry * CODE_ENTRY_LEN;
            int n = Math.Max(0, Math.Min(CODE_ENTRY_LEN, image.Count - start));
            byte[] r = new byte[4 + n];
            r[0] = tag;
            r[1] = (byte)(n + 2);
            r[2] = tag == TAG_IR_CODES ? (byte)entry : port;
            r[3] = tag == TAG_IR_CODES ? (byte)n : (byte)entry;
            image.CopyTo(start, r, 4, n);
            if (entry == 0 && n > 0)
                r[4] = (byte)(entries - 1);
            return r;
        }

        /// <summary>
        /// [key, state, 0xFF]: master keys 1-8 and 80-83 start their scene, 10 is System OFF, the
        /// others are function keys for the active source.
        /// </summary>
        private void TransportKey(CiNetFrame f, IPEndPoint from)
        {
            if (f.Payload.Length < 1)
                return;
            byte key = f.Payload[0];
            if ((key >= 1 && key <= 8) || (key >= 80 && key <= 83))
            {
                ActiveMasterKey = key;
                Say("master key " + key);
            }
            else if (key == KEY_SYSTEM_OFF)
            {
                ActiveMasterKey = 0;
                Say("system off");
            }
            else
            {
                LastFunctionKey = key;
                Say("function key " + key);
            }
            CiNetFrame ack = f.Reply(0, new byte[] { key, 0 });
            ack.Cmd = (byte)Cimd_cmd.CIE_MSU_CMD_ACK;
            Send(ack, from);
        }

        /// <summary>
        /// With a scene running: its master key's source port, and the TV and receiver ports of the
        /// TV/receiver setup, are on (bit clear); the 12V outputs set to turn on with the system are on.
        /// </summary>
        private byte[] Status()
        {
            byte sources = 0xFF, outputs = 0;
            if (ActiveMasterKey != 0)
            {
                int mk = ActiveMasterKey >= 80 ? ActiveMasterKey - 80 + 9 : ActiveMasterKey;
                byte[] r = FindRecord(CiNet_Commands.TAG_PARM_MSU_MKEY, new byte[] { (byte)((Zone << 5) | mk) });
                if (r != null && r.Length > 4)
                    sources &= SourceOff(r[3]);
                r = FindRecord(CiNet_Commands.TAG_PARM_MSU_TVREC_SETUP, new byte[0]);
                if (r != null && r.Length >= 8)
                {
                    sources &= SourceOff(r[2]);
                    sources &= SourceOff(r[4]);
                }
                r = FindRecord(CiNet_Commands.TAG_PARM_MSU_INIT_SETUP, new byte[0]);
                if (r != null && r.Length >= 8)
                    outputs = (byte)((r[6] == 1 ? 1 << 3 : 0) | (r[7] == 1 ? 1 << 4 : 0));
            }
            return new byte[] { sources, outputs, ActiveMasterKey };
        }

        private static byte SourceOff(byte port)
        {
            return port >= 1 && port <= 8 ? (byte)~(1 << (port - 1)) : (byte)0xFF;
        }
    }
}
