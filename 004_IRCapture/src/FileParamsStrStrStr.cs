using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

using LorvoTia.Common;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using IRCapture;

namespace LorvoTia.XmlLibraryUtilities
{
    /// <summary>
    /// Holds quoted value triples read from a resource file: the template group, the template
    /// command and another label for that command, e.g. "Power" "Power On" "PWR ON". Each triple
    /// becomes one FileItem in file order.
    /// </summary>
    public class FileParamsStrStrStr
    {
        private string m_strPath;
        private string m_strFilename;
        private ArrayList m_aItems;

        public FileParamsStrStrStr(string strCurDir, string strFilename)
        {
            m_strFilename = strFilename;
            m_strPath = strCurDir + "\\Resources\\" + m_strFilename;
            m_aItems = new ArrayList();
        }

        public bool Load()
        {
            if (FindFile.ExistFile(m_strPath))
            {
                FileStream oStream = File.Open(m_strPath, FileMode.Open, FileAccess.Read, FileShare.None);
                long iLength = oStream.Length;
                byte[] bytes = new byte[iLength];
                oStream.Read(bytes, 0, (int)iLength);
                oStream.Close();

                // Counts the quotes of the current triple; text outside quotes is ignored.
                int iQuote = 0;
                string[] str = new string[3];
                for (long iPos = 0; iPos < iLength; iPos++)
                {
                    if (bytes[iPos] == '\"')
                    {
                        if (iQuote % 2 == 0)
                            str[iQuote / 2] = "";
                        iQuote++;
                        if (iQuote == 6)
                        {
                            FileItem fileItem = new FileItem();
                            fileItem.Param1 = str[0];
                            fileItem.Param2 = str[1];
                            fileItem.Param3 = str[2];
                            m_aItems.Add(fileItem);
                            iQuote = 0;
                        }
                    }
                    else if (iQuote % 2 == 1)
                    {
                        str[iQuote / 2] += (char)bytes[iPos];
                    }
                }
                return true;
            }
            MessageBox.Show("File " + m_strPath + " does not exist.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        public ArrayList Data
        {
            get { return m_aItems; }
        }

        /// <summary>
        /// Key code of the template command a key name stands for: the name is compared, upper-cased
        /// and without spaces, first with the template commands themselves, then with the labels
        /// of this file. 0 when nothing matches.
        /// </summary>
        public int GetZalvazoKeyCodeUsingSynonyms(string strKeyName, FileParamsStrNumStr template)
        {
            string strName = ToUpperWithoutSpace(strKeyName);

            foreach (FileItem group in template.Data)
            {
                foreach (FileItem command in group.List)
                {
                    if (ToUpperWithoutSpace(command.Param2) == strName)
                        return command.Id;
                }
            }

            foreach (FileItem synonym in m_aItems)
            {
                if (ToUpperWithoutSpace(synonym.Param3) == strName)
                {
                    FileItem command = template.FindItem(synonym);
                    if (command != null)
                        return command.Id;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gives the key the template key code its name stands for, unless dst already holds a key
        /// with that code. False leaves the key unchanged.
        /// </summary>
        public bool FindKeyCodeRespectLabelName(RemoteControl dst, ref IRKey key, FileParamsStrNumStr template)
        {
            int iKeyCode = GetZalvazoKeyCodeUsingSynonyms(key.Name, template);

            if (iKeyCode == 0 || dst.FindKeyCode(iKeyCode))
                return false;

            key.KeyCode = iKeyCode;
            return true;
        }

        private string ToUpperWithoutSpace(string data)
        {
            return data.ToUpper().Replace(" ", "");
        }
    }
}
