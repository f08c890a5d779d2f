/*
 * Holds a byte buffer for a serial transmission together with a text format, ASCII or HEX, used to
 * read it in and write it out. ChangeStream parses a string into bytes according to that format:
 * escape sequences for ASCII, space-separated two-digit values for HEX. StringStream and GetStream
 * render the used bytes back to text in the current format. ChangeFormat switches only the
 * rendering format, so the same bytes can be shown either way. High and Low are plain integers
 * kept beside the buffer and take no part in parsing.
 */
using System;

namespace DravaNor.RemoteControl.IR
{
    [Serializable]
    public class IRPulseStream : IDisposable
    {
        #region Public Enumerations

        /// <summary>
        /// The different FIRE serial transmission formats
        /// </summary>
        public enum EnStringFormat
        {
            /// <summary>
            /// With this format ChangeStream keeps no bytes, and GetRS232Data appends nothing for
            /// any byte.
            /// </summary>
            STR_FORMAT_NONE = 0,
            STR_FORMAT_ASCII = 1,
            STR_FORMAT_HEX = 2
        }

        #endregion
        #region Public Members

        public IRPulseStream()
        {
            m_iHigh = 0;
            m_iLow = 0;
            m_enStrFormat = EnStringFormat.STR_FORMAT_NONE;
            m_byStream = null;
            m_iLength = 0;
        }

        /// <summary>
        /// The buffer is copied element by element, so the two objects never share an array; a null
        /// buffer gives length 0.
        /// </summary>
        public IRPulseStream(IRPulseStream pObj)
        {
            m_iHigh = pObj.m_iHigh;
            m_iLow = pObj.m_iLow;
            m_enStrFormat = pObj.m_enStrFormat;
            if (pObj.m_byStream != null)
            {
                m_iLength = pObj.m_iLength;
                m_byStream = new byte[pObj.m_byStream.Length];
                for (int i = 0; i < pObj.m_byStream.Length; i++)
                {
                    m_byStream[i] = pObj.m_byStream[i];
                }
            }
            else
            {
                m_byStream = null;
                m_iLength = 0;
            }
        }

        /// <summary>
        /// Format, buffer and length are all set by ChangeStream, which reads data.Length, so data
        /// must not be null.
        /// </summary>
        public IRPulseStream(EnStringFormat enStrFormat, string data)
        {
            m_iHigh = 0;
            m_iLow = 0;
            ChangeStream(enStrFormat, data);
        }

        /// <summary>
        /// Drops the buffer reference and forces a collection; Length keeps its value.
        /// </summary>
        public void Dispose()
        {
            if (m_byStream != null)
            {
                m_byStream = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// The high integer of the pulse
        /// </summary>
        public int High
        {
            get { return m_iHigh; }
            set { m_iHigh = value; }
        }

        /// <summary>
        /// The low integer of the pulse
        /// </summary>
        public int Low
        {
            get { return m_iLow; }
            set { m_iLow = value; }
        }
        /// <summary>
        /// Returns the constant 4 whatever the buffer holds.
        /// </summary>
        public int TotalBytes()
        {
            return 4;
        }

        /// <summary>
        /// The Stream of bytes
        /// </summary>
        public byte[] Stream
        {
            get { return m_byStream; }
        }

        /// <summary>
        /// The Length of the Stream
        /// </summary>
        public int Length { get { return m_iLength; } }

        /// <summary>
        /// The Stream of bytes Converted in String Format
        /// </summary>
        public string StringStream
        {
            get { return GetRS232Data(); }
        }

        /// <summary>
        /// Change the any remaining Stream as ASCII or HEX format 
        /// </summary>
        /// <param name="newFmt">The new format</param>
        public void ChangeFormat(EnStringFormat newFmt)
        {
            // Only the format changes; the bytes and Length stay, so the next rendering shows the
            // same bytes in the new format.
            if (newFmt != m_enStrFormat)
            {
                m_enStrFormat = newFmt;
            }
        }

        /// <summary>
        /// Change the any remaining Stream into byte format with the given string format
        /// </summary>
        /// <param name="newFmt">The current string format</param>
        /// <param name="data">The data in string format</param>
        public void ChangeStream(EnStringFormat newFmt, string data)
        {
            int i;
            string strData = "";

            m_iLength = 0;
            if (m_byStream != null)
            {
                m_byStream = null;
            }
            GC.Collect();

            m_enStrFormat = newFmt;
            // The buffer is sized to the input length, which is an upper bound. Each ASCII
            // character yields at most one byte, an unknown escape turns two characters into two
            // bytes, and HEX takes at least two characters per byte. Only the first Length bytes
            // of Stream are meaningful.
            m_byStream = new byte[data.Length];
            if (m_byStream != null)
            {
                for (i = 0, m_iLength = 0, strData = ""; i < data.Length; i++)
                {
                    if (m_enStrFormat == EnStringFormat.STR_FORMAT_ASCII)
                    {
                        // A backslash starts an escape: \r, \n, \(, \) and \\ become 0x0D, 0x0A,
                        // 0x28, 0x29 and 0x5C, so "A\r" gives 0x41 0x0D. A backslash as the last
                        // character is dropped.
                        if (data[i] == '\\')
                        {
                            i++;
                            if (i < data.Length)
                            {
                                if (data[i] == 'r')
                                    m_byStream[m_iLength++] = 0x0d;
                                else if (data[i] == 'n')
                                    m_byStream[m_iLength++] = 0x0a;
                                else if (data[i] == '(')
                                    m_byStream[m_iLength++] = 0x28;
                                else if (data[i] == ')')
                                    m_byStream[m_iLength++] = 0x29;
                                else if (data[i] == '\\')
                                    m_byStream[m_iLength++] = 0x5c;
                                else
                                {
                                    // Any other escaped character keeps its backslash, so "\q"
                                    // stores 0x5C 0x71.
                                    m_byStream[m_iLength++] = 0x5c;
                                    m_byStream[m_iLength++] = (byte)data[i];
                                }
                            }
                        }
                        else
                        {
                            // Each character is cast straight to byte, so only the low 8 bits of
                            // its UTF-16 code unit are kept.
                            m_byStream[m_iLength++] = (byte)data[i];
                        }
                    }
                    else if (m_enStrFormat == EnStringFormat.STR_FORMAT_HEX)
                    {
                        // Each space ends a token, which is converted at once. A token that is not
                        // exactly two characters long, including the empty one between two spaces,
                        // becomes 0x00 through StringToByte.
                        if (data[i] == ' ')
                        {
                            m_byStream[m_iLength++] = StringToByte(strData);
                            strData = "";
                        }
                        else
                        {
                            strData += data[i];
                        }
                    }
                }
            }
            // The last token has no trailing space, so it is added here, but only if it has
            // exactly two characters. "1A FF" yields 0x1A 0xFF with Length 2, while "1A F" yields
            // only 0x1A.
            if ((m_enStrFormat == EnStringFormat.STR_FORMAT_HEX) && (strData.Length == 2))
            {
                m_byStream[m_iLength++] = StringToByte(strData);
            }
        }
        
        public string GetStream()
        {
            return GetRS232Data();
        }

        /// <summary>
        /// Get the Stream of bytes Converted in String Format
        /// </summary>
        /// <returns>The Stream in string format</returns>
        private string GetRS232Data()
        {
            string strData = "";
            // A stream holding a single zero byte renders as one space, whatever the format.
            if ((m_iLength == 1) && (m_byStream[0] == 0))
            {
                strData = " ";
            }
            else
            {
                for (int i = 0; i < m_iLength; i++)
                {
                    // Only 0x0D and 0x0A are escaped back. Other bytes, including 0x5C, 0x28 and
                    // 0x29, are written as raw characters, so parsing "\(" and rendering it again
                    // gives "(".
                    if (m_enStrFormat == EnStringFormat.STR_FORMAT_ASCII)
                    {
                        if (m_byStream[i] == 0x0d)
                            strData += "\\r";
                        else if (m_byStream[i] == 0x0a)
                            strData += "\\n";
                        else
                            strData += (char)m_byStream[i];
                    }
                    else if (m_enStrFormat == EnStringFormat.STR_FORMAT_HEX)
                    {
                        // HEX output is uppercase two-digit values separated by single spaces,
                        // with none after the last. For example, 0x1A 0xFF gives "1A FF", which
                        // ChangeStream parses back to the same bytes.
                        strData += ByteToString(m_byStream[i]);
                        if (i < m_iLength - 1)
                        {
                            strData += " ";
                        }
                    }
                }
            }
            return strData;
        }

        public static byte StringToByte(string strData)
        {
            byte byData = 0x00;
            if (strData.Length == 2)
            {
                byte byHigh = HexStrToNumeric(strData[0]);
                byte byLow = HexStrToNumeric(strData[1]);
                // For "1a", high is 1 and low is 10, so (1 << 4) | 10 = 0x1A; a string of any
                // other length returns 0x00.
                byData = (byte)(((byHigh << 4) & 0xf0) | (byLow & 0x0f));
            }
            return byData;
        }

        public static byte HexStrToNumeric(char data)
        {
            if (('A' <= data) && (data <= 'F'))
            {
                return (byte)(data - 'A' + 10);
            }
            else if (('a' <= data) && (data <= 'f'))
            {
                return (byte)(data - 'a' + 10);
            }
            else if (('0' <= data) && (data <= '9'))
            {
                return (byte)(data - '0');
            }
            // Non-hex characters map to 0, so "G1" parses as 0x01.
            return 0x00;
        }

        public static string ByteToString(byte byData)
        {
            string str = "";
            // For example, 0xA7 splits into high 0x0A and low 0x07, which renders as "A7".
            byte byHigh = (byte)((byData >> 4) & 0x0f);
            byte byLow = (byte)((byData) & 0x0f);
            str += NumericToHexStr(byHigh);
            str += NumericToHexStr(byLow);
            return str;
        }

        public static char NumericToHexStr(byte data)
        {
            if ((0x0a <= data) && (data <= 0x0f))
            {
                return (char)(data - 0x0a + 'A');
            }
            else if ((0x00 <= data) && (data <= 0x09))
            {
                return (char)(data - 0x00 + '0');
            }
            // Values above 0x0F give '0', but ByteToString masks each nibble to 0..15 before
            // calling this.
            return '0';
        }
        #endregion

        #region Private Variables 
        private int m_iHigh;
        private int m_iLow;
        private EnStringFormat m_enStrFormat;
        private byte[] m_byStream;
        private int m_iLength;
        #endregion
    }
}
