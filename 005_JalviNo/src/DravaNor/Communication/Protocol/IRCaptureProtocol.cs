/*
 * Drives an IR capture station over a serial CommApi port using short ASCII commands and replies
 * that end in a newline. Every command goes through BuildAndSend, which first empties the port and
 * the 4096-byte receive buffer. Replies come back through ReadMessage, which either returns the
 * first complete line and keeps any later bytes buffered, or waits out the timeout and returns
 * everything received. HasDongle identifies the station from its banner and latches its type, and
 * DownloadKeyToIRCaptureStation runs it before each attempt. Blasting is split into BeginBlast and
 * EndBlast, which must be called in that order. SerialPort must be assigned before any command or
 * read.
 */
using System;
using System.Collections.Generic;
using DravaNor.Communication.Serial;
using LorvoTia.Common;
using DravaNor.RemoteControl.IR;

namespace DravaNor.Communication.Protocol
{
    public class IRCaptureProtocol
    {
        #region IRCaptureBoxType
        /// <summary>
        /// HasDongle sets this type. It stays NONE until a banner is recognised for the first time.
        /// </summary>
        public enum EnIRCaptureBoxType
        {
            IR_CAPTURE_STATION_NONE = 0,
            IR_CAPTURE_STATION_IC2 = 1,
            IR_CAPTURE_STATION_ICS = 2
        };
        #endregion // IRCaptureBoxType

        #region IRCaptureEvent
        public enum EnIRCaptureEvent
        {
            NIR_NONE = 1,
            NIR_ABORT_CAPTURE = 2,
            NIR_BLAST_CODE = 3,
            NIR_BLAST_TOGGLE = 4,
            NIR_CAPTURE_WAVE = 5,
            NIR_CAPTURE_TOGGLE = 6,
            NIR_CAPTURE_RAW = 7,
            NIR_SET_FREQUENCY = 8,
            NIR_DOWNLOAD_DATA = 9,
            NIR_UPLOAD_DATA = 10,
            NIR_UPLOAD_RAW = 11,
            NIR_UPDATE_FIRMWARE = 12,
            NIR_SPACE_CHARACTER = 13,
            NIR_SCAPE_CHARACTER = 14,
            ISP_SYNCRONIZATION = 15
        };
        #endregion // IRCaptureEvent

        #region VARIABLES
        // SUCCESS MESSAGES
        private const string UPLOAD_DATA_SUCCESS = "UD AK\n";
        /// <summary>
        /// Acknowledgements include the trailing newline because ReadMessage keeps it, so the
        /// equality checks in the download and blast methods compare whole reply lines.
        /// </summary>
        private const string DOWNLOAD_DATA_SUCCESS = "DD AK\n";
        private const string BLAST_CODE_SUCCESS = "BC AK\n";
        private const string BLAST_TOGGLE_SUCCESS = "BT AK\n";
        private const string SET_FREQUENCY_SUCCESS = "SF AK\n";
        /// <summary>
        /// The wave and toggle capture replies have identical text, so the reply alone does not
        /// show which capture command it answered.
        /// </summary>
        public const string CAPTURE_WAVE_SUCCESS = "CC AK\n";
        public const string CAPTURE_TOGGLE_SUCCESS = "CC AK\n";
        public const string CAPTURE_WAVE_FAILURE = "CC NK";
        private CommApi m_pPort;
        /// <summary>
        /// Holds received bytes that ReadMessage has not yet returned, and m_iBuffer counts them.
        /// FlushBuffer clears both before every send.
        /// </summary>
        private byte[] m_pBuffer;
        private int m_iBuffer;
        /// <summary>
        /// Only HasDongle sets this field, and nothing in this class sets it back to NONE, so a
        /// later identification of the other station kind fails.
        /// </summary>
        private EnIRCaptureBoxType m_IRCaptureStationType;
        #endregion // VARIABLES

        #region CONSTRUCTORS
        public IRCaptureProtocol()
        {
            m_pPort = null;
            m_pBuffer = new byte[4096];
            m_iBuffer = 0;
            m_IRCaptureStationType = EnIRCaptureBoxType.IR_CAPTURE_STATION_NONE;
            return;
        }

        /// <summary>
        /// After this call, ReadMessage has no buffer to store received bytes in, so it must be the
        /// last use of the object.
        /// </summary>
        public void Dispose()
        {
            m_pBuffer = null;
            GC.Collect();
            return;
        }
        #endregion // CONSTRUCTORS


        #region PROPERTIES
        /// <summary>
        /// FlushBuffer and ReadMessage use this port directly, so it has to be set before any
        /// command or read.
        /// </summary>
        public CommApi SerialPort
        {
            get
            {
                return m_pPort;
            }
            set
            {
                m_pPort = value;
            }
        }

        /// <summary>
        /// Maps the latched type to display text. NONE, or any other value, gives the not-found
        /// message.
        /// </summary>
        public string IRCaptureStrType
        {
            get
            {
                if (this.m_IRCaptureStationType == EnIRCaptureBoxType.IR_CAPTURE_STATION_IC2)
                {
                    return "IC2";
                }
                else
                {
                    if (this.m_IRCaptureStationType == EnIRCaptureBoxType.IR_CAPTURE_STATION_ICS)
                    {
                        return "ICS";
                    }
                }
                return "NO IR CAPTURE STATION  FOUND";
            }
        }

        public EnIRCaptureBoxType IRCaptureType
        {
            get
            {
                return m_IRCaptureStationType;
            }
        }
        #endregion // PROPERTIES

        #region COMMON METHODS
        private void BuildAndSend(string strData)
        {
            byte[] strBuff;
            int i;
            int iTotal = 0;

            strBuff = new byte[strData.Length];
            // Flushing first discards stale replies, so the next ReadMessage sees only the answer
            // to this command.
            this.FlushBuffer();
            // Each char is cast to a single byte, so characters up to U+00FF are sent unchanged
            // and higher ones keep only their low byte.
            for (i = 0; i < strData.Length; i++)
            {
                strBuff[iTotal++] = (byte)strData[i];
            }
            if (m_pPort != null)
            {
                m_pPort.Send(strBuff, iTotal);
            }
            strBuff = null;
            GC.Collect();
            return;
        }
        #endregion

        /// <summary>
        /// Sends ESC followed by a carriage return. HasDongle sends this before reading the station
        /// banner.
        /// </summary>
        public void PerformIdentification()
        {
            string strData = "";
            strData += (char)0x1B;
            strData += '\r';
            this.BuildAndSend(strData);
            return;
        }

        /// <summary>
        /// Makes up to three attempts, each reading one reply line for up to 800. The first
        /// recognised banner sets the station type. If a type is already latched and the other
        /// banner answers, the result is false and no retry follows, because i is set to 3 in both
        /// banner branches. An unrecognised, empty or partial reply leads to the next attempt.
        /// </summary>
        public bool HasDongle()
        {
            int i = 0;
            bool bidentified = false;
            string strData = "";

            for (i = 0; i < 3; i++)
            {
                this.PerformIdentification();
                this.ReadMessage(ref strData, 800, true);
                if (strData.Contains("# Bam IR Capture Unit"))
                {
                    i = 3;
                    bidentified = true;
                    if (m_IRCaptureStationType == EnIRCaptureBoxType.IR_CAPTURE_STATION_NONE)
                    {
                        m_IRCaptureStationType = EnIRCaptureBoxType.IR_CAPTURE_STATION_ICS;
                    }
                    else
                    {
                        if (m_IRCaptureStationType != EnIRCaptureBoxType.IR_CAPTURE_STATION_ICS)
                        {
                            bidentified = false;
                        }
                    }
                }
                else
                {
                    if (strData.Contains("# ZALVAZO IRCS"))
                    {
                        i = 3;
                        bidentified = true;
                        if (m_IRCaptureStationType == EnIRCaptureBoxType.IR_CAPTURE_STATION_NONE)
                        {
                            m_IRCaptureStationType = EnIRCaptureBoxType.IR_CAPTURE_STATION_IC2;
                        }
                        else
                        {
                            if (m_IRCaptureStationType != EnIRCaptureBoxType.IR_CAPTURE_STATION_IC2)
                            {
                                bidentified = false;
                            }
                        }
                    }
                    else
                    {
                        bidentified = false;
                    }
                }
            }
            return bidentified;
        }
        /// <summary>
        /// Only re-runs identification; no separate reset command is sent.
        /// </summary>
        public bool ResetIRCaptureStation()
        {
            bool bResult = this.HasDongle();
            return bResult;
        }
        /// <summary>
        /// Sends UD, then gathers text in timed 200-long reads until 400 has passed since the last
        /// read that returned data. A long transfer therefore keeps the loop going for as long as
        /// data keeps arriving.
        /// </summary>
        public bool UploadKeyFromIRCaptureStation(IRKey key)
        {
            bool bResult = false;
            string strReceived = "";
            string strdata = "";
            uint dwStart;
            uint dwNow;

            this.BuildAndSend("UD");
            dwStart = Win32.GetTickCount();
            do
            {
                this.ReadMessage(ref strReceived, 200, false);
                if (strReceived != "")
                {
                    dwStart = Win32.GetTickCount();
                    strdata += strReceived;
                }
                dwNow = Win32.GetTickCount();
            } while ((long)(dwNow - dwStart) <= 400);
            if (strdata.Contains(IRCaptureProtocol.UPLOAD_DATA_SUCCESS))
            {
                // is success ==> get the data correctly
                string strDataSuccess = IRCaptureProtocol.UPLOAD_DATA_SUCCESS;
                int iPos = strdata.IndexOf(IRCaptureProtocol.UPLOAD_DATA_SUCCESS);
                // For collected text "\nUD AK\n<data>", iPos is 1, so removing 1 + 6 characters
                // leaves only <data>. The key parses that text, and its result becomes the return
                // value.
                strdata = strdata.Remove(0, iPos + strDataSuccess.Length);
                bResult = key.ImportIRFromIRCaptureStation(strdata);
            }
            else
            {
                bResult = false;
            }
            return bResult;
        }

        /// <summary>
        /// Makes up to three attempts. Each one re-identifies the station, sends DD, expects
        /// exactly "DD AK\n", sends the key's raw data and expects the same acknowledgement again.
        /// Any mismatch or timeout moves on to the next attempt, and so does a reply with a
        /// carriage return before its newline, since ReadMessage keeps '\r'.
        /// </summary>
        public bool DownloadKeyToIRCaptureStation(IRKey key)
        {
            bool bResult = false;
            string strReceived = "";
            int iRetry;
            bool bSuccess = false;

            iRetry = 3;
            do
            {
                if (this.ResetIRCaptureStation())
                {
                    this.BuildAndSend("DD");
                    this.ReadMessage(ref strReceived, 400, true);
                    if (IRCaptureProtocol.DOWNLOAD_DATA_SUCCESS == strReceived)
                    {
                        // BuildAndSend flushes again here, so any bytes after the first
                        // acknowledgement line are dropped before the data goes out.
                        BuildAndSend(key.BuildRawData());
                        this.ReadMessage(ref strReceived, 400, true);
                        if (IRCaptureProtocol.DOWNLOAD_DATA_SUCCESS == strReceived)
                        {
                            bSuccess = true;
                            // Setting iRetry to 1 lets the decrement below reach 0, which ends the
                            // loop along with bSuccess.
                            iRetry = 1;
                            bResult = true;
                        }
                    }
                }
                iRetry--;
            } while (iRetry > 0 && (!bSuccess));
            return bResult;
        }

        /// <summary>
        /// A key counts as toggling when either toggle code list is non-empty. Such keys alternate
        /// commands by flipping key.Toggle: with Toggle false it sends BC and leaves Toggle true,
        /// so the next call sends BT. Other keys always send BC. No reply is read here, because
        /// EndBlast collects it.
        /// </summary>
        public void BeginBlast(IRKey key)
        {
            bool bIsToggle = false;
            string strCommand = "";
            bIsToggle = (key.CodeToggle.Count > 0) || (key.RepeatCodeToggle.Count > 0);
            if (bIsToggle)
            {
                if (key.Toggle)
                {
                    strCommand = "BT";
                }
                else
                {
                    strCommand = "BC";
                }
                key.Toggle = !key.Toggle;
            }
            else
            {
                strCommand = "BC";
            }
            BuildAndSend(strCommand);
            return;
        }

        /// <summary>
        /// Waits up to 5000 for one reply line and accepts either blast acknowledgement, whichever
        /// command BeginBlast sent. Any other reply, or a timeout, gives false.
        /// </summary>
        public bool EndBlast() // this method wait for the blast code AK message
        {
            string strReceived = "";
            bool bResult = false;

            this.ReadMessage(ref strReceived, 5000, true);
            if (strReceived == IRCaptureProtocol.BLAST_CODE_SUCCESS)
            {
                bResult = true;
            }
            else
            {
                if (strReceived == IRCaptureProtocol.BLAST_TOGGLE_SUCCESS)
                {
                    bResult = true;
                }
            }
            return bResult;
        }

        /// <summary>
        /// Sends a lone space and reads no reply.
        /// </summary>
        public void SendSpace()
        {
            this.BuildAndSend(" ");
            return;
        }

        /// <summary>
        /// A two-step exchange: SF and its reply, then the carrier value in decimal followed by
        /// "\n\r", so 36000 is sent as "36000\n\r". Each ReadMessage clears strData first, so
        /// strData ends up holding only the second reply.
        /// </summary>
        public void SetFrequency(ref string strData, int iCarrierCapture)
        {
            this.BuildAndSend("SF");
            this.ReadMessage(ref strData, 200, true);
            this.BuildAndSend(Convert.ToString(iCarrierCapture) + "\n\r"); // give the specified command to the station
            this.ReadMessage(ref strData, 200, true);
            return;
        }

        /// <summary>
        /// Sends CW and returns the station's first reply line in strData; the caller interprets
        /// it.
        /// </summary>
        public void SetCaptureCodeCommand(ref string strData)
        {
            this.BuildAndSend("CW");
            this.ReadMessage(ref strData, 200, true);
            return;
        }

        /// <summary>
        /// Same exchange as SetCaptureCodeCommand, but with CT.
        /// </summary>
        public void SetCaptureToggleCommand(ref string strData)
        {
            this.BuildAndSend("CT");
            this.ReadMessage(ref strData, 200, true);
            return;
        }

        /// <summary>
        /// Empties the port and zeroes the whole receive buffer. After Dispose the buffer is null,
        /// so only the count is reset.
        /// </summary>
        private void FlushBuffer()
        {
            this.m_pPort.Flush();
            if (m_pBuffer != null)
            {
                Array.Clear(m_pBuffer, 0, 4096);
            }
            m_iBuffer = 0;
            return;
        }

        /// <summary>
        /// Each received chunk is appended after any bytes left over from earlier reads. With
        /// bFirstGotExit true, it returns once a full line is buffered, giving that line with its
        /// newline and keeping the later bytes. With false, it always waits the full timeout, then
        /// returns and clears everything buffered. strData is cleared on entry, so after a
        /// line-read timeout it holds at most a partial line.
        /// </summary>
        public void ReadMessage(ref string strData, int iTimeout, bool bFirstGotExit)
        {
            uint dwCurTick;
            uint dwStartTick;
            bool bNotGotExit = false;
            byte[] byteData = null;
            int iRet = 0;
            int i;

            dwStartTick = Win32.GetTickCount();
            strData = "";
            do
            {
                int j;
                if (byteData != null)
                {
                    byteData = null;
                }

                iRet = (int)m_pPort.Recv(out byteData);
                if ((iRet != 0) && (byteData.Length != 0))
                {
                    Array.Copy(byteData, 0, m_pBuffer, m_iBuffer, byteData.Length);
                    m_iBuffer = m_iBuffer + (int)byteData.Length;
                    if (bFirstGotExit == true)
                    {
                        bool bFound = false;
                        // The line is rebuilt from the start of the buffer after every chunk, so a
                        // line split across chunks is assembled once its newline arrives.
                        strData = "";
                        // skip leading line feeds
                        for (i = 0; i < m_iBuffer; i++)
                        {
                            if ((int)m_pBuffer[i] != '\n')
                            {
                                break;
                            }
                        }
                        // For example, with the 9-byte buffer "\nDD AK\nXY", the leading newline
                        // is skipped, "DD AK" is copied and the newline at index 6 is appended. i
                        // then becomes 7, "XY" is shifted to the front and m_iBuffer becomes 2.
                        while (i < this.m_iBuffer && !bFound)
                        {
                            if ((int)m_pBuffer[i] == '\n')
                            {
                                strData += '\n';
                                i++;
                                for (j = i; j < m_iBuffer; j++)
                                {
                                    m_pBuffer[j - i] = m_pBuffer[j];
                                    m_pBuffer[j] = 0;
                                }
                                m_iBuffer = m_iBuffer - i;
                                if (m_iBuffer < 0)
                                {
                                    m_iBuffer = 0;
                                }
                                bFound = true;
                            }
                            else
                            {
                                strData += (char)m_pBuffer[i];
                            }
                            i++;
                        }
                        if (strData.Contains("\n"))
                        {
                            bNotGotExit = true;
                        }
                    }
                }
                if (byteData != null)
                {
                    byteData = null;
                }
                System.GC.Collect();
                Win32.ReleaseMessages();
                dwCurTick = Win32.GetTickCount();
            } while ((dwCurTick - dwStartTick) < iTimeout && (!bNotGotExit));
            // Timed reads return everything buffered, including bytes left over from earlier line
            // reads, and leave the buffer empty.
            if (bFirstGotExit == false)
            {
                for (i = 0; i < this.m_iBuffer; i++)
                {
                    strData += (char)this.m_pBuffer[i];
                    m_pBuffer[i] = 0;
                }
                m_iBuffer = 0;
            }
            return;
        }

        /// <summary>
        /// Timed form: waits the whole timeout and returns all received text.
        /// </summary>
        public void ReadMessage(ref string strData, int iTimeout)
        {
            this.ReadMessage(ref strData, iTimeout, false);
            return;
        }
    }
}
