// Stand-in for the HT-MSU's IR processor, an NXP (Philips) LPC2xxx, while it runs its ISP boot
// loader: the text dialogue 003 IRPhilipsTransfer speaks through the HT-MSU's RS232 bridge. "?"
// gives "Synchronized", then the Synchronized line and the clock line, then the commands U
// (unlock), P (prepare), E (erase), W (write to RAM, UU-encoded lines with a decimal checksum every
// 20 lines), C (copy RAM to flash), M (compare), J (part ID) and A (echo), answered with the ISP
// return codes. Flash and RAM are kept, so the flashed image is what it was sent.
using System;
using System.Collections.Generic;
using System.Text;

namespace StandIns
{
    /// <summary>
    /// Parses the bytes fed to it as the boot loader's text dialogue: Feed waits for the '?' sync
    /// character, then gathers lines, and Line routes each one by state through the sync and clock
    /// handshakes to Command. A W command switches it to taking UU-encoded data lines and checksum
    /// lines in turn until the count is written. Flash is the array handed to the constructor and
    /// is changed in place, RAM lives in the instance, and the prepared-sector flags set by P are
    /// cleared by the E or C that follows.
    /// </summary>
    public class LpcIspStandIn
    {
        public const uint RAM_BASE = 0x40000000;
        public const int RAM_SIZE = 32 * 1024;
        public const int FLASH_SIZE = 512 * 1024;
        public const uint PART_ID = 0x0402FF25;       // LPC2148
        private const string UNLOCK_CODE = "23130";

        // ISP return codes
        private const int CMD_SUCCESS = 0, INVALID_COMMAND = 1, SRC_ADDR_ERROR = 2, DST_ADDR_ERROR = 3,
            COUNT_ERROR = 6, INVALID_SECTOR = 7, SECTOR_NOT_PREPARED = 9, COMPARE_ERROR = 10,
            PARAM_ERROR = 12, ADDR_ERROR = 13, CMD_LOCKED = 15, INVALID_CODE = 16;

        private enum EnState { Unsynced, SyncLine, ClockLine, Command, Data, Checksum }

        private EnState m_State = EnState.Unsynced;
        private readonly List<byte> m_Line = new List<byte>();
        private bool m_bEcho = true;
        private bool m_bLocked = true;
        private readonly bool[] m_abPrepared = new bool[SectorCount];
        private readonly byte[] m_Ram = new byte[RAM_SIZE];
        private readonly byte[] m_Flash;

        // W command in progress
        private uint m_uiWriteAddr;
        private int m_iWriteLeft, m_iLines, m_iGroupStart;
        private ulong m_ulSum;

        public LpcIspStandIn(byte[] flash)
        {
            m_Flash = flash;
        }

        /// <summary>
        /// Counts 23 sectors, eight of 4 kB and then 32 kB ones to the end of flash; the real
        /// LPC2148 has 27, its last five being 4 kB again.
        /// </summary>
        public static int SectorCount
        {
            get { return 8 + (FLASH_SIZE - 8 * 4096) / 32768; }
        }

        private static int SectorStart(int sector)
        {
            return sector < 8 ? sector * 4096 : 8 * 4096 + (sector - 8) * 32768;
        }

        private static int SectorOf(int address)
        {
            return address < 8 * 4096 ? address / 4096 : 8 + (address - 8 * 4096) / 32768;
        }

        /// <summary>
        /// Takes the bytes that reached the chip's UART and returns what it sends back ("" when
        /// nothing).
        /// </summary>
        public string Feed(byte[] data)
        {
            StringBuilder output = new StringBuilder();

            foreach (byte b in data)
            {
                if (m_State == EnState.Unsynced)
                {
                    // Auto-baud: the chip answers the '?' character.
                    if (b == (byte)'?')
                    {
                        output.Append("Synchronized\r\n");
                        m_State = EnState.SyncLine;
                    }
                    continue;
                }
                if (b != (byte)'\n')
                {
                    m_Line.Add(b);
                    continue;
                }
                string strLine = Encoding.ASCII.GetString(m_Line.ToArray()).TrimEnd('\r');
                m_Line.Clear();
                Line(strLine, output);
            }
            return output.ToString();
        }

        private void Line(string strLine, StringBuilder output)
        {
            switch (m_State)
            {
                case EnState.SyncLine:
                    Echo(strLine, output);
                    if (strLine == "Synchronized")
                    {
                        output.Append("OK\r\n");
                        m_State = EnState.ClockLine;
                    }
                    else
                    {
                        m_State = EnState.Unsynced;
                    }
                    break;
                case EnState.ClockLine:
                    Echo(strLine, output);
                    int kHz;
                    if (int.TryParse(strLine, out kHz) && kHz > 0)
                    {
                        output.Append("OK\r\n");
                        m_State = EnState.Command;
                    }
                    break;
                case EnState.Data:
                    DataLine(strLine);
                    break;
                case EnState.Checksum:
                    ChecksumLine(strLine, output);
                    break;
                default:
                    Echo(strLine, output);
                    Command(strLine, output);
                    break;
            }
        }

        private void Echo(string strLine, StringBuilder output)
        {
            if (m_bEcho)
                output.Append(strLine).Append("\r\n");
        }

        private static void Code(int code, StringBuilder output)
        {
            output.Append(code).Append("\r\n");
        }

        private void Command(string strLine, StringBuilder output)
        {
            string[] a = strLine.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            long[] n = new long[a.Length];

            if (a.Length == 0)
                return;
            for (int i = 1; i < a.Length; i++)
                if (!long.TryParse(a[i], out n[i]))
                {
                    Code(PARAM_ERROR, output);
                    return;
                }
            switch (a[0])
            {
                case "U":
                    if (a.Length != 2) { Code(PARAM_ERROR, output); return; }
                    m_bLocked = a[1] != UNLOCK_CODE;
                    Code(m_bLocked ? INVALID_CODE : CMD_SUCCESS, output);
                    return;
                case "A":
                    if (a.Length != 2 || n[1] > 1) { Code(PARAM_ERROR, output); return; }
                    m_bEcho = n[1] == 1;
                    Code(CMD_SUCCESS, output);
                    return;
                case "J":
                    Code(CMD_SUCCESS, output);
                    output.Append(PART_ID).Append("\r\n");
                    return;
                case "P":
                case "E":
                    if (a.Length != 3) { Code(PARAM_ERROR, output); return; }
                    if (n[1] > n[2] || n[2] >= SectorCount) { Code(INVALID_SECTOR, output); return; }
                    if (a[0] == "P")
                    {
                        for (long s = n[1]; s <= n[2]; s++)
                            m_abPrepared[s] = true;
                        Code(CMD_SUCCESS, output);
                        return;
                    }
                    if (m_bLocked) { Code(CMD_LOCKED, output); return; }
                    for (long s = n[1]; s <= n[2]; s++)
                        if (!m_abPrepared[s]) { Code(SECTOR_NOT_PREPARED, output); return; }
                    for (long s = n[1]; s <= n[2]; s++)
                    {
                        int end = s + 1 < SectorCount ? SectorStart((int)s + 1) : FLASH_SIZE;
                        for (int i = SectorStart((int)s); i < end; i++)
                            m_Flash[i] = 0xFF;
                        m_abPrepared[s] = false;
                    }
                    Code(CMD_SUCCESS, output);
                    return;
                case "W":
                    if (a.Length != 3) { Code(PARAM_ERROR, output); return; }
                    if (m_bLocked) { Code(CMD_LOCKED, output); return; }
                    if (n[1] % 4 != 0) { Code(ADDR_ERROR, output); return; }
                    if (n[1] < RAM_BASE || n[1] + n[2] > RAM_BASE + RAM_SIZE) { Code(DST_ADDR_ERROR, output); return; }
                    if (n[2] % 4 != 0 || n[2] <= 0) { Code(COUNT_ERROR, output); return; }
                    Code(CMD_SUCCESS, output);
                    m_uiWriteAddr = (uint)n[1];
                    m_iWriteLeft = (int)n[2];
                    m_iLines = 0;
                    m_ulSum = 0;
                    m_iGroupStart = (int)(m_uiWriteAddr - RAM_BASE);
                    m_State = EnState.Data;
                    return;
                case "C":
                    if (a.Length != 4) { Code(PARAM_ERROR, output); return; }
                    if (m_bLocked) { Code(CMD_LOCKED, output); return; }
                    if (n[1] % 256 != 0 || n[1] < 0 || n[1] >= FLASH_SIZE) { Code(DST_ADDR_ERROR, output); return; }
                    if (n[2] % 4 != 0 || n[2] < RAM_BASE || n[2] + n[3] > RAM_BASE + RAM_SIZE) { Code(SRC_ADDR_ERROR, output); return; }
                    if (n[3] != 256 && n[3] != 512 && n[3] != 1024 && n[3] != 4096) { Code(COUNT_ERROR, output); return; }
                    for (int s = SectorOf((int)n[1]); s <= SectorOf((int)(n[1] + n[3] - 1)); s++)
                        if (!m_abPrepared[s]) { Code(SECTOR_NOT_PREPARED, output); return; }
                    // Programming can only clear bits of erased flash.
                    for (int i = 0; i < n[3]; i++)
                        m_Flash[n[1] + i] &= m_Ram[n[2] - RAM_BASE + i];
                    for (int s = SectorOf((int)n[1]); s <= SectorOf((int)(n[1] + n[3] - 1)); s++)
                        m_abPrepared[s] = false;
                    Code(CMD_SUCCESS, output);
                    return;
                case "M":
                    if (a.Length != 4) { Code(PARAM_ERROR, output); return; }
                    if (n[1] % 4 != 0 || n[2] % 4 != 0) { Code(ADDR_ERROR, output); return; }
                    if (n[3] % 4 != 0) { Code(COUNT_ERROR, output); return; }
                    for (int i = 0; i < n[3]; i++)
                    {
                        int x = Peek(n[1] + i), y = Peek(n[2] + i);
                        if (x < 0) { Code(SRC_ADDR_ERROR, output); return; }
                        if (y < 0) { Code(DST_ADDR_ERROR, output); return; }
                        if (x != y)
                        {
                            Code(COMPARE_ERROR, output);
                            output.Append(n[1] + i).Append("\r\n");
                            return;
                        }
                    }
                    Code(CMD_SUCCESS, output);
                    return;
                // Commands such as R (read memory), G (go) and B (baud rate) are not handled here
                // and give INVALID_COMMAND, unlike the real boot loader, which accepts them.
                default:
                    Code(INVALID_COMMAND, output);
                    return;
            }
        }

        private int Peek(long address)
        {
            if (address >= 0 && address < FLASH_SIZE)
                return m_Flash[address];
            if (address >= RAM_BASE && address < RAM_BASE + RAM_SIZE)
                return m_Ram[address - RAM_BASE];
            return -1;
        }

        /// <summary>
        /// One UU-encoded line: a length character (count + 0x20), then 4 characters per 3 bytes,
        /// each 6 bits + 0x20 (0x60 for 0).
        /// </summary>
        private void DataLine(string strLine)
        {
            int count = strLine.Length > 0 ? (strLine[0] - 0x20) & 0x3F : 0;
            int i = 1;

            while (count > 0 && i + 3 < strLine.Length)
            {
                uint v = 0;
                for (int k = 0; k < 4; k++)
                    v = (v << 6) | (uint)((strLine[i + k] - 0x20) & 0x3F);
                i += 4;
                for (int k = 2; k >= 0 && count > 0; k--, count--)
                {
                    byte b = (byte)(v >> (8 * k));
                    if (m_iWriteLeft > 0)
                    {
                        m_Ram[m_uiWriteAddr - RAM_BASE] = b;
                        m_uiWriteAddr++;
                        m_iWriteLeft--;
                    }
                    m_ulSum += b;
                }
            }
            if (++m_iLines == 20 || m_iWriteLeft == 0)
                m_State = EnState.Checksum;
        }

        private void ChecksumLine(string strLine, StringBuilder output)
        {
            ulong ulSum;
            if (ulong.TryParse(strLine.Trim(), out ulSum) && ulSum == m_ulSum)
            {
                output.Append("OK\r\n");
                m_iGroupStart = (int)(m_uiWriteAddr - RAM_BASE);
            }
            else
            {
                // The lines since the last good checksum are to be sent again.
                output.Append("RESEND\r\n");
                m_iWriteLeft += (int)(m_uiWriteAddr - RAM_BASE) - m_iGroupStart;
                m_uiWriteAddr = (uint)(RAM_BASE + m_iGroupStart);
            }
            m_iLines = 0;
            m_ulSum = 0;
            m_State = m_iWriteLeft > 0 ? EnState.Data : EnState.Command;
        }
    }
}
