// Stand-in for the IR capture station (the "dongle", banner "# ZALVAZO IRCS") on its serial line,
// as 005 IRCaptureProtocol speaks to it, on a pty. ESC CR gets the banner. SF then a line
// "<Hz>\n\r" sets the capture carrier (0: the station measures the remote's own carrier). CW / CT
// arm a capture of a code / of the toggled code (the next press of the same button): after the
// press (PressDelay) it answers "CC AK" and holds the pulse train of the remote it holds, counted
// in periods of that carrier ("CC NK" when nothing can be counted). UD sends the captured key as
// the hex words IRKey reads (header, burst pairs in carrier periods, 24-bit checksum). DD then a
// key in IRKey.BuildRawData's words (checksum over 16 bits) keeps that key. BC / BT blast its code
// / toggle code; every space while a blast runs repeats it; when no space has come for two frames
// and 200 ms, it acknowledges the blast. Every command is acknowledged "XX AK\n" (or "XX NK\n").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Threading;

namespace StandIns
{
    public class CaptureStationStandIn : IDisposable
    {
        public const string BANNER = "# ZALVAZO IRCS";
        private const int HEADER_WORDS = 16;

        private enum EnMode { Command, Frequency, Download }

        private readonly Pty m_Pty;
        private Thread m_Thread;
        private volatile bool m_bRunning;
        private readonly StringBuilder m_Rx = new StringBuilder();
        private EnMode m_Mode = EnMode.Command;
        private int m_iCarrier;                 // 0: measure
        private int m_iCapturedCarrier;
        private List<int[]>[] m_Captured;       // code, repeat, toggle code, toggle repeat: periods
        private string m_strPendingCapture;     // "CW" / "CT" while waiting for the press
        private int m_iPressDue;
        private readonly List<uint> m_Words = new List<uint>();
        private int m_iDownloadTick;
        private string m_strBlast;              // "BC" / "BT" while a blast runs
        private int m_iBlastEnd;

        // The remote held to the station: its carrier and (high, low) pairs in microseconds.
        public int RemoteCarrier = 36000;
        public List<int[]> Code = Rc5(0, 12, false);
        public List<int[]> Repeat = new List<int[]>();
        public List<int[]> ToggleCode = Rc5(0, 12, true);
        public List<int[]> ToggleRepeat = new List<int[]>();
        public int PressDelay = 300;

        // What the station was sent: the key of the last good download and the bursts blasted.
        public uint[] Downloaded;
        public readonly List<string> Bursts = new List<string>();
        public event Action<string> Log;

        /// <summary>
        /// strLink: a name to link the pty as (e.g. "COM20" in the working directory), or null.
        /// </summary>
        public CaptureStationStandIn(string strLink)
        {
            m_Pty = new Pty(strLink);
        }

        public string SlavePath { get { return m_Pty.SlavePath; } }

        public void Start()
        {
            m_bRunning = true;
            m_Thread = new Thread(Run) { IsBackground = true, Name = "IR capture station stand-in" };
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

        /// <summary>
        /// An RC5 frame (Manchester, 889 us halves, 114 ms frame time) as (mark, space) pairs.
        /// </summary>
        public static List<int[]> Rc5(int address, int command, bool toggle)
        {
            List<bool> halves = new List<bool>();
            int bits = (3 << 12) | ((toggle ? 1 : 0) << 11) | ((address & 0x1F) << 6) | (command & 0x3F);
            List<int[]> pairs = new List<int[]>();
            int total = 0;

            for (int i = 13; i >= 0; i--)
            {
                bool one = ((bits >> i) & 1) != 0;
                halves.Add(!one);
                halves.Add(one);
            }
            halves.RemoveAt(0);     // the idle space before the first mark
            for (int i = 0; i < halves.Count; )
            {
                int mark = 0, space = 0;
                while (i < halves.Count && halves[i]) { mark += 889; i++; }
                while (i < halves.Count && !halves[i]) { space += 889; i++; }
                pairs.Add(new[] { mark, space });
                total += mark + space;
            }
            pairs[pairs.Count - 1][1] += 114000 - total;
            return pairs;
        }

        private void Say(string s)
        {
            Action<string> log = Log;
            if (log != null)
                log(s);
        }

        private void Answer(string s)
        {
            m_Pty.Write(Encoding.ASCII.GetBytes(s));
        }

        private void Run()
        {
            while (m_bRunning)
            {
                byte[] data = m_Pty.Read(20);
                foreach (byte b in data)
                    m_Rx.Append((char)b);
                Parse();
                Timers();
            }
        }

        private void Timers()
        {
            int now = Environment.TickCount;

            if (m_strPendingCapture != null && now - m_iPressDue >= 0)
            {
                bool toggle = m_strPendingCapture == "CT";
                m_strPendingCapture = null;
                Answer(Capture(toggle) ? "CC AK\n" : "CC NK\n");
            }
            if (m_Mode == EnMode.Download && now - m_iDownloadTick > 1000)
            {
                Say("download incomplete: " + m_Words.Count + " words");
                m_Mode = EnMode.Command;
                Answer("DD NK\n");
            }
            if (m_strBlast != null && now - m_iBlastEnd >= 0)
            {
                Answer(m_strBlast + " AK\n");
                m_strBlast = null;
            }
        }

        private void Parse()
        {
            while (m_Rx.Length > 0)
            {
                string rx = m_Rx.ToString();
                switch (m_Mode)
                {
                    case EnMode.Frequency:
                        {
                            int end = rx.IndexOfAny(new[] { '\n', '\r' });
                            if (end < 0)
                                return;
                            m_Rx.Remove(0, end + 1);
                            int hz;
                            m_Mode = EnMode.Command;
                            if (int.TryParse(rx.Substring(0, end).Trim(), out hz) && hz >= 0)
                            {
                                m_iCarrier = hz;
                                Say("carrier " + (hz == 0 ? "measured" : hz + " Hz"));
                                Answer("SF AK\n");
                            }
                            else
                                Answer("SF NK\n");
                            continue;
                        }
                    case EnMode.Download:
                        if (!TakeWord(rx))
                            return;
                        continue;
                }
                if (rx[0] == 0x1B)
                {
                    if (rx.Length < 2)
                        return;
                    m_Rx.Remove(0, rx[1] == '\r' ? 2 : 1);
                    if (rx[1] == '\r')
                        Answer(BANNER + "\n");
                    continue;
                }
                if (rx[0] == ' ')
                {
                    m_Rx.Remove(0, 1);
                    if (m_strBlast != null)
                        Blast(m_strBlast, true);
                    continue;
                }
                if (!char.IsLetter(rx[0]))
                {
                    m_Rx.Remove(0, 1);
                    continue;
                }
                if (rx.Length < 2)
                    return;
                string cmd = rx.Substring(0, 2);
                m_Rx.Remove(0, 2);
                Command(cmd);
            }
        }

        private void Command(string cmd)
        {
            switch (cmd)
            {
                case "SF":
                    m_Mode = EnMode.Frequency;
                    Answer("SF AK\n");
                    break;
                case "CW":
                case "CT":
                    m_strPendingCapture = cmd;
                    m_iPressDue = Environment.TickCount + PressDelay;
                    break;
                case "UD":
                    if (m_Captured == null)
                        Answer("UD NK\n");
                    else
                        Answer("UD AK\n" + UploadWords() + "\n");
                    break;
                case "DD":
                    m_Words.Clear();
                    m_Mode = EnMode.Download;
                    m_iDownloadTick = Environment.TickCount;
                    Answer("DD AK\n");
                    break;
                case "BC":
                case "BT":
                    if (Downloaded == null)
                        Answer(cmd + " NK\n");
                    else
                        Blast(cmd, false);
                    break;
                default:
                    Say("unknown command " + cmd);
                    break;
            }
        }

        /// <summary>
        /// Counts the held remote's pulses in periods of the capture carrier. A toggle capture
        /// keeps the code captured before it and adds the toggled press.
        /// </summary>
        private bool Capture(bool toggle)
        {
            int carrier = m_iCarrier > 0 ? m_iCarrier : RemoteCarrier;
            List<int[]>[] trains = toggle ? new[] { ToggleCode, ToggleRepeat } : new[] { Code, Repeat };
            List<int[]>[] counted = new List<int[]>[2];

            if (trains[0].Count == 0 || (toggle && (m_Captured == null || m_iCapturedCarrier != carrier)))
                return false;
            for (int t = 0; t < 2; t++)
            {
                counted[t] = new List<int[]>();
                foreach (int[] pair in trains[t])
                {
                    int high = (int)Math.Round(pair[0] * (double)carrier / 1000000);
                    int low = (int)Math.Round(pair[1] * (double)carrier / 1000000);
                    if (high == 0 || low == 0)
                        return false;
                    counted[t].Add(new[] { high, low });
                }
            }
            if (toggle)
            {
                m_Captured[2] = counted[0];
                m_Captured[3] = counted[1];
            }
            else
            {
                m_Captured = new[] { counted[0], counted[1], new List<int[]>(), new List<int[]>() };
                m_iCapturedCarrier = carrier;
            }
            Say((toggle ? "toggle code" : "code") + " captured at " + carrier + " Hz: " + counted[0].Count + "+" + counted[1].Count + " pairs");
            return true;
        }

        private string UploadWords()
        {
            List<uint> w = new List<uint>();
            uint period = (uint)Math.Round(10000000.0 / m_iCapturedCarrier);
            uint pairs = 0;
            uint sum = 0;

            foreach (List<int[]> seg in m_Captured)
                pairs += (uint)seg.Count;
            w.Add(HEADER_WORDS + 2 * pairs);
            w.Add(0x1000);                          // pulsed
            w.Add(0);                               // flags: single / single repeat, as read
            w.Add((uint)m_iCapturedCarrier / 100);
            w.Add(period);
            w.Add((period + 1) / 2);                // 50 % duty
            w.Add(1);                               // min blasts
            w.Add(1);                               // max blasts
            w.AddRange(new uint[4]);
            foreach (List<int[]> seg in m_Captured)
                w.Add((uint)seg.Count);
            foreach (List<int[]> seg in m_Captured)
                foreach (int[] pair in seg)
                {
                    w.Add((uint)pair[0]);
                    w.Add((uint)pair[1]);
                }
            StringBuilder sb = new StringBuilder();
            foreach (uint v in w)
            {
                sum += v;
                sb.Append(v.ToString("X4")).Append(' ');
            }
            sb.Append((sum & 0xFFFFFF).ToString("X6"));
            return sb.ToString();
        }

        /// <summary>
        /// Takes the download's 4-digit hex words up to the size word's count and the checksum.
        /// Returns false when more bytes are needed.
        /// </summary>
        private bool TakeWord(string rx)
        {
            int i = 0;
            while (i < rx.Length && rx[i] == ' ')
                i++;
            if (rx.Length - i < 4)
            {
                m_Rx.Remove(0, i);
                return false;
            }
            uint v;
            if (!uint.TryParse(rx.Substring(i, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
            {
                m_Rx.Remove(0, i + 1);
                return true;
            }
            m_Rx.Remove(0, i + 4);
            m_iDownloadTick = Environment.TickCount;
            m_Words.Add(v);
            if (m_Words.Count < m_Words[0] + 1)
                return true;

            uint sum = 0;
            for (int k = 0; k < m_Words.Count - 1; k++)
                sum += m_Words[k];
            m_Mode = EnMode.Command;
            bool ok = m_Words[0] >= HEADER_WORDS && (sum & 0xFFFF) == m_Words[m_Words.Count - 1]
                && m_Words[0] == HEADER_WORDS + 2 * (m_Words[12] + m_Words[13] + m_Words[14] + m_Words[15]);
            if (ok)
            {
                Downloaded = m_Words.ToArray();
                Say("key downloaded: " + (Downloaded.Length - 1) + " words, carrier period " + Downloaded[4]);
            }
            Answer(ok ? "DD AK\n" : "DD NK\n");
            return true;
        }

        /// <summary>
        /// Blasts a segment of the downloaded key: the code (or toggle code) first, then on each
        /// space its repeat segment, or the code again when it has none.
        /// </summary>
        private void Blast(string cmd, bool repeat)
        {
            int first = cmd == "BT" ? 2 : 0;
            int seg = first;
            if (repeat && Downloaded[12 + first + 1] > 0)
                seg = first + 1;
            if (Downloaded[12 + seg] == 0)
            {
                Answer(cmd + " NK\n");
                m_strBlast = null;
                return;
            }
            int start = HEADER_WORDS;
            for (int s = 0; s < seg; s++)
                start += 2 * (int)Downloaded[12 + s];
            long frame = 0;
            for (int k = 0; k < 2 * Downloaded[12 + seg]; k++)
                frame += Downloaded[start + k];
            // periods * period (0.1 us) -> ms
            int ms = (int)(frame * Downloaded[4] / 10000);
            string[] names = { "code", "repeat", "toggle code", "toggle repeat" };
            lock (Bursts)
                Bursts.Add(names[seg]);
            Say("blast " + names[seg] + ": " + Downloaded[12 + seg] + " pairs, " + ms + " ms");
            m_strBlast = cmd;
            m_iBlastEnd = Environment.TickCount + 2 * ms + 200;
        }
    }
}
