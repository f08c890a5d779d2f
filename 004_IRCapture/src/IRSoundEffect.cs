using LorvoTia;
using LorvoTia.Common;
using System;
using System.Windows.Forms;
using System.Media;
using System.IO;
using System.Collections;


namespace IRCapture
{
    public class Sound : IDisposable
    {
        private string m_strCurDir;
        FileParamsStrStr m_AudioClipMap;
        public Sound(string strCurDir, FileParamsStrStr AudioClipMap)
        {
            m_strCurDir = strCurDir;

            m_AudioClipMap = AudioClipMap;
        }


        public void Dispose()
        {
        }
        public void RequestToggleInput()
        {
            // This plays synchronously, so the call returns only after "GoodWait" ends. The
            // one-second pause then comes before "Again".
            PlayingSoundNoAsync("GoodWait");
            Win32.SleepInSec(1);
            PlayingSound("Again");
        }

        /// <summary>
        /// Spaces are removed before lookup, and only the lookup is upper-cased. For example "Vol
        /// Up" becomes "VolUp" and is looked up as "VOLUP". If there is no mapping, "VolUp" itself
        /// is used as the clip name.
        /// </summary>
        public void PlaySound(string strUsage, string strFunction)
        {
            int i;
            string strP1 = "";
            FileItem Item;
            for (i = 0; i < strFunction.Length; i++)
            {
                if (strFunction[i] == ' ')
                    continue;

                strP1 += strFunction[i];
            }

            // if have mapped it, then replace it with mapped item
            Item = (FileItem)m_AudioClipMap.GetItemByParam1(strP1.ToUpper());
            if (Item != null)
                strP1 = Item.Param2;

            if (FindFile.ExistFile(m_strCurDir + "\\Resources\\Audio\\" + strP1 + ".wav"))
                PlayingSound(strP1);
            else
            {
                // The recursive call passes an empty usage, so it goes at most one level deep. It
                // ends in either the usage clip or "UnMapped".
                if (strUsage != "")
                {
                    PlayingSoundNoAsync("MappedTo");
                    PlaySound("", strUsage);
                }
                else
                {
                    PlayingSound("UnMapped");
                }
            }
        }
        public void KillSound()
        {
            // A null sound with Purge stops any sound currently playing.
            Win32.PlayingSound(null, Win32.EnPlaySoundFlags.SND_PURGE);
        }

        public void PlayingSound(string strFilename)
        {
            string strPath = "";
            strPath = m_strCurDir + "\\Resources\\Audio\\" + strFilename + ".wav";
            // NoStop means this clip does not interrupt a sound that is already playing. Call
            // KillSound first if a new prompt must cut in.
            Win32.PlayingSound(strPath, Win32.EnPlaySoundFlags.SND_FILENAME | Win32.EnPlaySoundFlags.SND_NOSTOP | Win32.EnPlaySoundFlags.SND_ASYNC);
        }
        private void PlayingSoundNoAsync(string strFilename)
        {
            string strPath = "";
            strPath = m_strCurDir + "\\Resources\\Audio\\" + strFilename + ".wav";
            Win32.PlayingSound(strPath, Win32.EnPlaySoundFlags.SND_FILENAME | Win32.EnPlaySoundFlags.SND_NOSTOP);
        }
    }



    //#####################################################################################################
    public class FileParamsNumStr//search till the first space
    {
        private string m_strPath;
        private string m_strFilename;
        ArrayList m_aItems;
        public FileParamsNumStr(string strCurDir, string strFilename)
        {
            m_strFilename = strFilename;
            m_strPath = strCurDir + "\\Resources\\"+ m_strFilename;
            m_aItems = new ArrayList();

        }
        public bool Load()
        {
            FileStream file1 = null;
            byte[] bBuffer;
            long llen;
            long lSupport;
            long lPos = 0;
            long lCount = 0;
            string strLine = "";
            int i;
            byte ch;
            string strP1, strP2;
            FileItem NewFileItem;
            if (!FindFile.ExistFile(m_strPath))
            {
                MessageBox.Show("File " + m_strPath + " does not exist.", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            file1 = null;

            // open in read only because visual studio will not run write when target file is readonly
            file1 = File.Open(m_strPath, FileMode.Open, FileAccess.Read, FileShare.None);
            if (file1 == null)
            {//shouldn't happen as we already found it
                MessageBox.Show("Cannot open file " + m_strPath, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            llen = file1.Length;
            bBuffer = new byte[llen];

            // The whole file is read in one call into a buffer sized from its length.
            file1.Read(bBuffer, 0, (int)llen);
            file1.Close();



            lPos = 0;
            lSupport = 0;
            strLine = "";

            // lSupport holds the character count of the line just read. It is reset after every
            // line because GetLine only writes it when it returns true.
            while (GetLine(ref strLine, bBuffer, ref lPos, ref lSupport, llen))
            {
                // Lines produced by blank lines in the file come back with zero length and are
                // dropped here, along with comment lines.
                if (strLine.Length == 0 || strLine[0] == '#') //ignore commented ones
                {
                    strLine = "";
                    lSupport = 0;
                    continue;
                }

                strP1 = "";
                strP2 = "";
                lCount = 0; i = 0;
                while (lCount < lSupport)
                {
                    ch = (byte)strLine[(int)lCount];

                    // The first space or tab ends column one. After that, spaces stay inside
                    // column two and a tab ends it. Anything after that tab is dropped. For
                    // example "POWER\tPower On\tx" gives "POWER" and "Power On".
                    if (i == 0 && (ch == 9 || ch == 32)) //to the first space or tab
                    {
                        if (i == 0 && ch == 32) i++;
                        else if (ch == 9) i++;
                        lCount++;
                        continue;
                    }

                    else if (i == 1 && ch == 9)
                    {
                        i++;
                        lCount++;
                        continue;
                    }

                    switch (i)
                    {
                        case 0:
                            strP1 += (char)ch;
                            break;
                        case 1:
                            strP2 += (char)ch;
                            break;
                    }


                    lCount++;
                }
                // A line with no separator still adds an item, with an empty Param2.
                NewFileItem = new FileItem();

                NewFileItem.Param1 = strP1;
                NewFileItem.Param2 = strP2;
                m_aItems.Add(NewFileItem);
                strLine = "";
                lSupport = 0;
            }

            return true;
        }


        /// <summary>
        /// This returns one line without its line break and moves lPos past a CR, an LF or a CR LF
        /// pair. A final line with no trailing line break is returned as well, and a break at the
        /// very end of the buffer with nothing before it returns false.
        /// </summary>
        bool GetLine(ref string strLine, byte[] pBuff, ref long lPos, ref long lCount, long llen)
        {
            bool fRet = false;

            long l = lPos;

            long lLoc = 0;
            while (l < llen)
            {
                if (pBuff[l] == 13 || pBuff[l] == 10) //end  of the line
                {
                    //may be windows files so check 13 and 10. skip reading the next one.
                    l++;
                    if (l < llen)
                    {
                        if (pBuff[l - 1] == 13)
                            if (pBuff[l] == 10)
                            {
                                l++; // now its scanning one beyond the size of the length, so we need to restore the lenght
                                if (l >= llen)
                                {
                                    l--;
                                    if (lLoc == 0)
                                        break;
                                }
                            }
                    }
                    else
                    {
                        l--; // now its scanning one beyond the size of the length, so we need to restore the lenght
                        if (lLoc == 0)
                            break;
                    }


                    lPos = l;
                    lCount = lLoc;
                    fRet = true;

                    break;
                }

                strLine += (char)pBuff[l];
                lLoc++;
                l++;
            }

            if (!fRet && lLoc > 0)
            {
                lPos = l;
                lCount = lLoc;
                fRet = true;
            }

            return fRet;
        }
        public ArrayList Data
        {
            get { return m_aItems; }
        }
    }

}
