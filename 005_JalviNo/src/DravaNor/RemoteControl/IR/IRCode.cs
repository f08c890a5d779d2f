/*
 * Holds an ordered list of IRPulseStream entries, each a High/Low pair, that can be built from
 * text, copied, measured and written back out as text. ParseData reads "(high,low)" groups, and
 * ParseRS232Data hands each parenthesised group to an IRPulseStream constructor with a chosen
 * format; both append to the existing list without clearing it. TotalBytesUsage and
 * TotalTimeInMicroseconds sum over all entries. GetPulseStream and GetStream render the list
 * inside newline and indent framing.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace DravaNor.RemoteControl.IR
{
    [Serializable]
    public class IRCode : IDisposable
    {
        private string m_strComment;

        private ArrayList m_aPulseStream;

        public IRCode()
        {
            m_strComment = "";
            m_aPulseStream = new ArrayList();
        }

        /// <summary>
        /// Deep copy: each pulse stream is rebuilt through the IRPulseStream copy constructor, so
        /// editing the copy leaves pObj unchanged.
        /// </summary>
        public IRCode(IRCode pObj)
        {
            m_strComment = pObj.m_strComment;

            m_aPulseStream = new ArrayList();
            for (int index = 0; index < pObj.m_aPulseStream.Count; index++)
            {
                IRPulseStream pPulseObj = new IRPulseStream((IRPulseStream)pObj.m_aPulseStream[index]);
                if (pPulseObj != null)
                    m_aPulseStream.Add(pPulseObj);
            }

            
        }

        #region IDisposable Members

        /// <summary>
        /// After Dispose the list reference is null, so any later call that touches the list throws
        /// NullReferenceException.
        /// </summary>
        public void Dispose()
        {
            m_aPulseStream.Clear();
            m_aPulseStream = null;
            GC.Collect();
        }

        #endregion

        public string Comment
        {
            get
            {
                return m_strComment;
            }
            set
            {
                m_strComment = value;
            }
        }

        /// <summary>
        /// Collects the text between each '(' and the next unescaped ')' and turns it into one
        /// IRPulseStream. Text outside parentheses is skipped, and a group still open at the end of
        /// data is dropped.
        /// </summary>
        public void ParseRS232Data(string data, IRPulseStream.EnStringFormat format)
        {
            bool bStart = false;
            int index;
            string strTemp = "";

            data = data.Trim();

            for (index = 0; index < data.Length; index++)
            {
                if (bStart == true)
                {
                    if (data[index] == ')')
                    {
                        bStart = false;
                        IRPulseStream pPulseStream = new IRPulseStream(format, strTemp);

                        m_aPulseStream.Add(pPulseStream);
                        
                    }
                    else
                    {
                        switch (format)
                        {
                            case IRPulseStream.EnStringFormat.STR_FORMAT_ASCII:
                                // In ASCII format a backslash and the character after it are
                                // copied together, so an escaped ')' does not end the group; e.g.
                                // "(a\)b)" yields the text a\)b.
                                if (data[index] == '\\')
                                {
                                    strTemp += data[index];
                                    index++;
                                    if (index < data.Length)
                                    {
                                        strTemp += data[index];
                                    }
                                }
                                else
                                {
                                    strTemp += data[index];
                                }
                                break;

                            case IRPulseStream.EnStringFormat.STR_FORMAT_HEX:
                                strTemp += data[index];
                                break;
                        }
                    
                    }
                }
                else if (data[index] == '(')
                {
                    strTemp = "";
                    bStart = true;
                }
            }
        }

        /// <summary>
        /// Only the first two comma-separated numbers of each group are kept, as High and Low, and
        /// spaces are skipped; e.g. "(1000,500,400,100)" gives High 1000 and Low 500.
        /// </summary>
        public void ParseData(string data)
        {
            //IR data can be like following format
            // (1000,500,400,100)(25000,0)
            // (1000, 500, 400, 100) (25000, 0)
            // (800,1200,27200,0)

            bool   bStart = false;
            int   index;
            int   count;
            string strHigh;
            string strLow;

            data = data.Trim();

            index = 0;
            count = 0;
            strHigh = "";
            strLow = "";

            for (index = 0; index < data.Length; index++)
            {
                if (bStart == true)
                {
                    if (data[index] == ',')
                    {
                        count++;
                    }
                    else if (data[index] == ')')
                    {
                        bStart = false;
                        IRPulseStream pPulseStream = new IRPulseStream();
                        // A group with fewer than two numbers, such as "(5)", leaves a field
                        // empty, so Convert.ToInt32 throws FormatException; entries added before
                        // that group stay in the list.
                        pPulseStream.High = Convert.ToInt32(strHigh);
                        pPulseStream.Low = Convert.ToInt32(strLow);
                        m_aPulseStream.Add(pPulseStream);
                    }
                    else if (data[index] == ' ')
                    {
                        //ignore
                    }
                    else
                    {
                        switch (count)
                        {
                            case 0:
                                strHigh += data[index];
                                break;

                            case 1:
                                strLow += data[index];

                                
                                break;

                            default:
                                //ignore
                                break;
                        }
                    
                    }
                }
                else if (data[index] == '(')
                {
                    // Each new group starts with empty fields and count reset, so values never
                    // carry over from the previous group.
                    bStart = true;
                    strHigh = "";
                    strLow = "";
                    count = 0;
                }
            }
        }

        public void AddPulseStream(int iHigh, int iLow)
        {
            IRPulseStream PulseStream = new IRPulseStream();

            PulseStream.High = iHigh;
            PulseStream.Low  = iLow;

            m_aPulseStream.Add(PulseStream);
        }

        public int Count
        {
            get
            {
                return m_aPulseStream.Count;
            }
        }

        /// <summary>
        /// Returns the live list, so changes a caller makes to it change this object's pulse
        /// streams.
        /// </summary>
        public ArrayList PulseStream
        {
            get
            {
                return (m_aPulseStream);
            }
        }

        public IRPulseStream this[int index]
        {
            get
            {
                return ((IRPulseStream)m_aPulseStream[index]);
            }
        }

        public int TotalBytesUsage()
        {
            int totalBytes = 0;

            foreach (IRPulseStream pulseStream in m_aPulseStream)
            {
                totalBytes += pulseStream.TotalBytes();
            }

            return totalBytes;
        }

        /// <summary>
        /// Sums every High and Low and divides by 10, truncating; e.g. (1000,500)(25000,0) gives
        /// 26500 / 10 = 2650. The sum is uint, so very large totals wrap.
        /// </summary>
        public uint TotalTimeInMicroseconds()
        {
            uint ticks = 0;

            foreach (IRPulseStream pulseStream in m_aPulseStream)
            {
                ticks += (uint)pulseStream.High;
                ticks += (uint)pulseStream.Low;
            }
            return (uint)ticks/10;
        }

        /// <summary>
        /// Indents by iDeepIndent copies of strIndent, starts a fresh indented line after every
        /// four pairs, and ends with a newline indented one level less. For example, with depth 2
        /// and "\t", five pairs give "\r\n\t\t", then four pairs, then "\r\n\t\t", then one pair,
        /// then "\r\n\t".
        /// </summary>
        public string GetPulseStream(int iDeepIndent, string strIndent)
        {
            string strTemp1 = "\r\n";    //Add these two line to facilitate user copy and paste
            string strTemp2 = "\r\n";
            string strTemp3 = "";
            string strIndenting = "";
            int index = 0;

            for (int i = 0; i < iDeepIndent; i++)
            {
                strTemp1 += strIndent;
                if (i < iDeepIndent - 1)
                {
                    strTemp2 += strIndent;
                }
            }

            strIndenting = strTemp1;

            strTemp3 = strIndenting;

            foreach (IRPulseStream pulseStream in m_aPulseStream)
            {
                if (index != 0)
                {
                    if (index % 4 == 0)
                    {
                        strTemp3 += strIndenting;
                    }
                }

                // Each pair is written as "(" + 7-wide High + "," + 7-wide Low + ") ", so columns
                // line up from line to line.
                strTemp3 = strTemp3 + "(" + FixDigitsWithSpaces(7, pulseStream.High) + "," + FixDigitsWithSpaces(7, pulseStream.Low) + ") ";
                index++;
            }
            strTemp3 = strTemp3 + strTemp2;

            return strTemp3;
        }

        /// <summary>
        /// Left-pads with spaces to iDigit characters and never truncates; e.g. 500 with iDigit 7
        /// becomes four spaces then "500", while an 8-digit value comes back unpadded.
        /// </summary>
        private string FixDigitsWithSpaces(int iDigit, int iDigitToSet)
        {
            string strTemp = "";
            string strTempNum;
            strTempNum = iDigitToSet.ToString();
            for (int index = strTempNum.Length; index < iDigit; index++)
            {
                strTemp += " ";
            }
            strTemp += strTempNum;
            return strTemp;
        }

        /// <summary>
        /// Writes the single entry's own GetStream text in parentheses only when the list holds
        /// exactly one entry. With zero or several entries it writes "()", inside the same newline
        /// and indent framing as GetPulseStream.
        /// </summary>
        public string GetStream(int iDeepIndent, string strIndent)
        {
            string strTemp1 = "\r\n";    //Add these two line to facilitate user copy and paste
            string strTemp2 = "\r\n";
            string strTemp3 = "";
            for (int i = 0; i < iDeepIndent; i++)
            {
                strTemp1 += strIndent;

                if (i < iDeepIndent - 1)
                {
                    strTemp2 += strIndent;
                }
            }

            string strIndenting = strTemp1;

            strTemp3 = strIndenting;

            if (m_aPulseStream.Count == 1)
            {
                strTemp3 = strTemp3 + "(" + ((IRPulseStream)m_aPulseStream[0]).GetStream() + ")";
            }
            else
            {
                strTemp3 += "()";
            }

            strTemp3 += strTemp2;

            return strTemp3;
        }

        /// <summary>
        /// Returns High + Low of the removed entry; an index outside the list throws
        /// ArgumentOutOfRangeException from ArrayList.
        /// </summary>
        public int RemovePulseStream(int index)
        {
            int len;
            len = ((IRPulseStream)m_aPulseStream[index]).High + ((IRPulseStream)m_aPulseStream[index]).Low;
            m_aPulseStream.RemoveAt(index);
            return len;
        }

        /// <summary>
        /// Adds amount to the Low of the last entry and does nothing when the list is empty.
        /// </summary>
        public void AdjustFinalLow(int amount)
        {
            if (m_aPulseStream.Count > 0)
            {
                ((IRPulseStream)m_aPulseStream[m_aPulseStream.Count - 1]).Low += amount;
            }
        }
    }
}
