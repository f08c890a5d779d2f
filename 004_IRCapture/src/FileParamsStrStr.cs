/*
 * Reads a file from the Resources subfolder of a given directory and parses it into FileItem
 * records made of quoted string pairs. Callers build the object, call Load, and then read Data or
 * look up items by either string. Each "first" "second" pair becomes one FileItem. Any text
 * outside the quotes is skipped. Load appends to the same list each time, so calling it twice
 * keeps the items from both passes.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using LorvoTia.Common;

namespace IRCapture
{
    public class FileParamsStrStr
    {
        private string m_strPath;
        private string m_strFilename;
        private ArrayList m_aItems;

        public FileParamsStrStr(string strCurDir, string strFilename)
        {
            m_strFilename = strFilename;
            // The path uses a backslash separator.
            m_strPath = strCurDir + "\\Resources\\" + m_strFilename;
            m_aItems = new ArrayList();
        }

        /// <summary>
        /// Returns false and shows an error box when the file is missing. Otherwise it reads the
        /// whole file in one pass and parses it byte by byte.
        /// </summary>
        public bool Load()
        {
            if (FindFile.ExistFile(m_strPath))
            {
                FileStream oStream = null;
                bool bInside = false;
                String str = "";
                String str2 = "";

                oStream = File.Open(m_strPath, FileMode.Open, FileAccess.Read, FileShare.None);
                if (oStream != null)
                {
                    long iLength = oStream.Length;
                    byte[] bytes = new byte[iLength];
                    // Each byte is later cast straight to a char, so every byte becomes one
                    // character and there is no multi-byte text decoding.
                    oStream.Read(bytes, 0, (int)iLength);

                    oStream.Close();

                    // iQuote counts the quotes seen after the opening one. At 0 it is inside the
                    // first string, at 1 it is between the two strings, and at 2 it is inside the
                    // second string. For example, the input "ab" "cd" gives Param1 "ab" and Param2
                    // "cd".
                    int iQuote = 0;
					for (long iPos = 0; iPos < iLength; iPos++)
					{
						if (bInside == true)
						{
							if (bytes[iPos] == '\"')
							{
                                switch (iQuote)
                                {
                                    case 0:
                                        iQuote++;
                                        break;
                                    case 1:
                                        iQuote++;
                                        break;
                                    // The fourth quote closes the pair and stores it. A pair that
                                    // is not closed by the end of the file is dropped.
                                    case 2:
                                        // end of param
                                        FileItem fileItem = new FileItem();
                                        fileItem.Param1 = str;
                                        fileItem.Param2 = str2;
                                        m_aItems.Add(fileItem);
                                        bInside = false;
                                        iQuote = 0;
                                        break;
                                }
							}
							else
							{
                                // Characters between the two strings, at iQuote 1, are ignored.
                                switch (iQuote)
                                {
                                    case 0:
                                        str = str + (char)bytes[iPos];
                                        break;
                                    case 2:
                                        str2 = str2 + (char)bytes[iPos];
                                        break;
                                }
							}
						}
                        else
                        {
                            // Everything between pairs is skipped until a quote opens the next
                            // pair.
                            if (bytes[iPos] == '\"')
                            {
                                // find -\" start of param
                                bInside = true;
                                // init string
                                str = "";
                                str2 = "";
                                iQuote = 0;
                                continue;
                            }
                        }
					}
                    return true;
                }
                else
                {
                    MessageBox.Show("Cannot open file " + m_strPath, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                MessageBox.Show("File " + m_strPath + " does not exist.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        public ArrayList Data
        {
            get { return m_aItems; }
        }


        /// <summary>
        /// A linear scan that returns the first item whose Param1 matches exactly, or null when
        /// none match.
        /// </summary>
        public FileItem GetItemByParam1(String strParam1)
        {
            for (int i = 0; i < m_aItems.Count; i++)
            {
                FileItem fileItem = (FileItem)m_aItems[i];
                if (fileItem.Param1 == strParam1)
                {
                    return (FileItem)m_aItems[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Works the same way as GetItemByParam1, but compares against Param2.
        /// </summary>
        public FileItem GetItemByParam2(String strParam2)
        {
            for (int i = 0; i < m_aItems.Count; i++)
            {
                FileItem fileItem = (FileItem)m_aItems[i];
                if (fileItem.Param2 == strParam2)
                {
                    return (FileItem)m_aItems[i];
                }
            }
            return null;
        }

    }
}
