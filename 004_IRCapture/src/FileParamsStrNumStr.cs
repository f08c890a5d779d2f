/*
 * Loads a text resource of key-code lines into named groups, then lets callers add custom codes
 * and look entries up. Load reads the whole file into a byte buffer, and GetLine cuts it into
 * lines. Each line is split into a name, a hex code that becomes Id, and a description. Entries
 * that share a name go into the List of one group FileItem in m_aItems, which Data exposes.
 * AddCustomKeyCode and FindItem walk that grouping, so they see file entries only after Load
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LorvoTia;
using System.IO;
using System.Windows.Forms;

namespace IRCapture
{
    public class FileParamsStrNumStr
    {
        private string m_strPath;
        private string m_strFilename;
        /// <summary>
        /// Holds group FileItems: each group's Param1 is the shared name and its List holds the
        /// entries.
        /// </summary>
        private ArrayList m_aItems;
        /// <summary>
        /// Next Id given to a custom entry; it starts at 210 and rises by one per added code,
        /// separately for each instance.
        /// </summary>
        private int m_iCustomKeyCode;

        public FileParamsStrNumStr(string strCurDir,string strFilename)
        {
            m_strFilename = strFilename;
            // Resolves to strCurDir\Resources\filename; nothing is read until Load.
            m_strPath = strCurDir + "\\Resources\\" + m_strFilename;
            m_aItems = new ArrayList();
            m_iCustomKeyCode = 210;

        }
        public bool Load()
        {
            if (LorvoTia.Common.FindFile.ExistFile(m_strPath) == true)
            {
                System.IO.FileStream stream = null;
                // FileShare.None blocks other opens of the file until the Close below.
                stream = System.IO.File.Open(m_strPath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.None);
                if (stream != null)
                {
                    long len = stream.Length;
                    byte[] pBuff = new byte[len];
                    stream.Read(pBuff, 0, (int)len);
                    stream.Close();

                    // lPos is the scan position kept across GetLine calls; lCount is the length of
                    // the line just returned.
                    long lPos = 0;
                    long lCount = 0;
                    string strLine = "";
                    while (GetLine(ref strLine, pBuff, ref lPos, ref lCount, len) == true)
                    {
                        // Blank lines and lines starting with '#' are skipped.
                        if (strLine.Length > 0 && strLine[0] != '#')
                        {
                            string str1 = "";
                            string str2 = "";
                            string str3 = "";
                            long n = 0;
                            int m = 0;
                            // The first space or tab ends the name, the next tab ends the code,
                            // and the rest, tabs included, is the description. For example "POWER
                            // 0C\tPower On" gives "POWER", "0C" and "Power On"; a second space
                            // after POWER would become part of the code field.
                            while (n < lCount)
                            {
                                char c = (char)strLine[(int)n];
                                if (m == 0 && (c == 0x09 || c == 0x20))
                                {
                                    if (m == 0 && c == 0x20) m++;
                                    else if (c == 0x09) m++;
                                }
                                else if (m == 1 && c == 0x09)
                                {
                                    m++;
                                }
                                else
                                {
                                    switch (m)
                                    {
                                        case 0: str1 += c; break;
                                        case 1: str2 += c; break;
                                        case 2: str3 += c; break;
                                    }
                                }
                                n++;
                            }
                            // A code shorter than two characters drops the line; strLine is
                            // cleared before continue because GetLine appends to it.
                            if (str2.Length < 2)
                            {
                                strLine = "";
                                lCount = 0;
                                continue;
                            }
                            bool bAddFirst = true;
                            FileItem item = new FileItem();

                            // Param1 briefly holds the code text so Param1Hex2Int can fill Id,
                            // then it is overwritten with the name.
                            item.Param1 = str2;
                            item.Id = item.Param1Hex2Int();
                            item.Param1 = str1;
                            item.Param2 = str3;

                            int i = 0;
                            // Linear search for a group with the same name; the entry joins the
                            // first match.
                            while (i < m_aItems.Count && bAddFirst == true)
                            {
                                FileItem compare = m_aItems[i] as FileItem;
                                if (compare.Param1 == item.Param1)
                                {
                                    compare.List.Add(item);
                                    bAddFirst = false;
                                }
                                i++;
                            }
                            if (bAddFirst == true)
                            {
                                // With no matching group, a new group holding only the name is
                                // created with this entry as its first member.
                                FileItem aaa = new FileItem();
                                aaa.Param1 = str1;
                                aaa.List.Add(item);
                                m_aItems.Add(aaa);
                            }
                        }
                        // This reset is required because GetLine appends to strLine rather than
                        // replacing it.
                        strLine = "";
                        lCount = 0;
                    }
                    // Returns true even when every line was skipped.
                    return true;
                }
                else
                {
                    MessageBox.Show("Cannot open file " + m_strPath, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
            }
            MessageBox.Show("File " + m_strPath + " does not exist.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        /// <summary>
        /// Copies one line from pBuff starting at lPos, casting each byte straight to a char with
        /// no text decoding, and moves lPos past the CR, LF or CRLF that ends it. With "A 1\r\nB",
        /// the first call yields "A 1" with lCount 3 and lPos 5, the second yields "B" with lPos 6,
        /// and the third returns false.
        /// </summary>
        private bool GetLine(ref string strLine, byte[] pBuff, ref long lPos, ref long lCount, long llen)
        {
            bool bSate = false;

            long pTemp = lPos;
            long lenBefor = 0;

            // Text after the last break with no trailing CR or LF is returned by the check after
            // the loop.
            while (pTemp < llen)
            {
                // A break in mid-buffer with no text before it still returns true with an empty
                // line, which Load skips.
                if (pBuff[pTemp] == 0x0d || pBuff[pTemp] == 0x0a)
                {
                    pTemp++;
                    if (pTemp < llen)
                    {
                        if (pBuff[pTemp - 1] == 0x0d && pBuff[pTemp] == 0x0a)
                        {
                            pTemp++;
                            // At the very end of the buffer, pTemp steps back onto the final
                            // break. The next call then finds only that break and returns false,
                            // which ends Load's loop.
                            if (pTemp >= llen)
                            {
                                pTemp--;
                                if (lenBefor == 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        pTemp--;
                        if (lenBefor == 0)
                        {
                            break;
                        }
                    }
                    lPos = pTemp;
                    lCount = lenBefor;
                    bSate = true;
                    break;
                }

                strLine += (char)(pBuff[pTemp]);
                lenBefor++;

                pTemp++;
            }
            // Handles a last line that has no trailing break.
            if (bSate == false && lenBefor > 0)
            {
                lPos = pTemp;
                lCount = lenBefor;
                bSate = true;
            }
            return bSate;
        }
        public ArrayList Data
        {
            // Returns the live list, so changes made by callers alter this instance's groups.
            get { return m_aItems; }
        }
        /// <summary>
        /// index must be a valid position in m_aItems, or ArrayList throws. The new name is first
        /// checked against the descriptions in all groups.
        /// </summary>
        public bool AddCustomKeyCode(int index,string name)
        {
            int i;
            bool bFound = false;
            string strName = "";
            for (i = 0; i < m_aItems.Count; i++)
            {
                FileItem item = m_aItems[i] as FileItem;
                for (int j = 0; j < item.List.Count && bFound == false; j++)
                {
                    FileItem item2 = item.List[j] as FileItem;
                    // The match ignores case here, while FindItem compares exactly.
                    if (name.ToLower() == item2.Param2.ToLower())
                    {
                        strName = item.Param1;
                        bFound = true;
                    }
                }
                // Stops at the first match so strName keeps that group's name.
                if (bFound == true) break;
            }
            if (bFound == false)
            {
                FileItem item = m_aItems[index] as FileItem;
                FileItem newitem = new FileItem();
                newitem.Param1 = item.Param1;
                // Custom Ids come from the counter rather than the file, giving 210, 211 and so
                // on.
                newitem.Id = m_iCustomKeyCode;
                newitem.Param2 = name;
                newitem.Custom = true;

                item.List.Add(newitem);
                m_iCustomKeyCode++;
                return true;
            }
            // For a duplicate, the group holding the existing name is reported and nothing is
            // added.
            MessageBox.Show("The Custom KeyCode='" + name + "' exist in the Group " + strName, "Dupplicate data",MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return false;
        }
        /// <summary>
        /// Finds the group by Param1, then the entry by Param2, both compared exactly; returns null
        /// when either is absent.
        /// </summary>
        public FileItem FindItem(FileItem pObj)
        {
            for (int i = 0; i < m_aItems.Count ; i++)
            {
                FileItem item = m_aItems[i] as FileItem;
                if (item.Param1 == pObj.Param1)
                {
                    for (int j = 0; j < item.List.Count; j++)
                    {
                        FileItem item2 = item.List[j] as FileItem;
                        if (item2.Param2 == pObj.Param2)
                        {
                            return item2;
                        }
                    }
                }
            }
            return null;
        }

    }
}
