/*
 * Reads a release list from Bins\release.txt under a given folder and answers version lookups by
 * product ID. The constructor builds the path and calls LoadReleases only when the file exists;
 * otherwise the list stays empty. LoadReleases reads the whole file as bytes. It uses GetLine to
 * take a date-time line, then a build line, then one tab-separated entry per line. GetVersion
 * searches the entries in file order.
 */
namespace LorvoTia.Common
{
    using System;
    using System.Collections;
    using System.IO;

    public class ReleaseFile
    {
        private ArrayList m_List;
        private string m_strBuild;
        private string m_strDateTime;
        private string m_strPath;

        public ReleaseFile(string path)
        {
            this.m_strPath = path + @"\Bins\release.txt";
            this.m_List = new ArrayList();
            if (File.Exists(this.m_strPath))
            {
                this.LoadReleases();
            }
        }

        /// <summary>
        /// Returns the version of the first entry with this product ID, or an empty string when
        /// none matches.
        /// </summary>
        public string GetVersion(short productID)
        {
            string str = "";
            bool flag = false;
            int count = this.m_List.Count;
            for (int i = 0; (i < count) && !flag; i++)
            {
                StRelease release;
                release = (StRelease) this.m_List[i];
                if (release.iProductID == productID)
                {
                    str = release.strVersion;
                    flag = true;
                }
            }
            return str;
        }

        /// <summary>
        /// Like the other overload, but the filename must also match exactly, including case.
        /// </summary>
        public string GetVersion(short productID, string filename)
        {
            string str = "";
            bool flag = false;
            int count = this.m_List.Count;
            for (int i = 0; (i < count) && !flag; i++)
            {
                StRelease release;
                release = (StRelease) this.m_List[i];
                if ((release.iProductID == productID) && (filename == release.strFilename))
                {
                    str = release.strVersion;
                    flag = true;
                }
            }
            return str;
        }

        /// <summary>
        /// Appends characters from buff[pos] up to max onto line, so the caller must empty line
        /// first. CR, LF, CR LF and LF CR each end a line, and pos moves past the terminator. For
        /// example, "ab\r\ncd" from pos 0 gives "ab" with pos 4, then "cd" with pos 6 and true,
        /// then false. Returns true for a terminated line, even an empty one, or for leftover text
        /// with no terminator.
        /// </summary>
        public bool GetLine(ref byte[] buff, ref int pos, int max, ref string line)
        {
            bool flag = false;
            int num = pos;
            int num2 = 0;
            while ((num < max) && !flag)
            {
                bool flag2 = true;
                if (buff[num] == 0x0A)
                {
                    num++;
                    // If the terminator is the last byte, the line ends there and pos moves to max.
                    if (num >= max)
                    {
                        pos = num;
                        flag = true;
                        break;
                    }
                    if (buff[num] != 0x0D)
                    {
                        num--;
                    }
                    num++;
                    pos = num;
                    flag = true;
                    flag2 = false;
                }
                else if (buff[num] == 0x0D)
                {
                    num++;
                    if (num >= max)
                    {
                        pos = num;
                        flag = true;
                        break;
                    }
                    if (buff[num] != 0x0A)
                    {
                        num--;
                    }
                    num++;
                    pos = num;
                    flag = true;
                    flag2 = false;
                }
                if (flag2)
                {
                    // Each byte becomes one char directly, so multi-byte UTF-8 text is not
                    // decoded.
                    line = line + (char) buff[num];
                    num2++;
                }
                num++;
            }
            if (!flag && (num2 > 0))
            {
                pos = max;
                flag = true;
            }
            return flag;
        }

        public void LoadReleases()
        {
            // Any read or parse error, such as a non-numeric product ID, ends loading silently.
            // Entries added before the error stay in the list.
            try
            {
                FileStream stream = new FileStream(this.m_strPath, FileMode.Open, FileAccess.Read);
                int count = (int)stream.Length;
                byte[] buff = new byte[count];
                stream.Read(buff, 0, count);
                stream.Close();
                int pos = 0;
                // The first two lines are header values; GetLine appends their text onto these
                // fields, which start as null.
                this.GetLine(ref buff, ref pos, count, ref this.m_strDateTime);
                this.GetLine(ref buff, ref pos, count, ref this.m_strBuild);
                string line = "";
                // Each entry line is "ID<TAB>version<TAB>filename<TAB>type", and a field is stored
                // only when a tab follows it. The text after the third tab becomes iType, with "?"
                // mapped to -1. For example, "12\t1.0\tapp.exe\t3" gives 12, "1.0", "app.exe" and
                // 3. With fewer than three tabs, the last field is dropped; with fewer or more
                // than three, iType stays 0.
                while (this.GetLine(ref buff, ref pos, count, ref line))
                {
                    string str2 = "";
                    StRelease release;
                    release = new StRelease();
                    int length = line.Length;
                    int num5 = 0;
                    int num6 = 0;
                    while (num5 < length)
                    {
                        if (line[num5] == 9)
                        {
                            switch (num6)
                            {
                                case 0:
                                    release.iProductID = Convert.ToInt16(str2);
                                    break;

                                case 1:
                                    release.strVersion = str2;
                                    break;

                                case 2:
                                    release.strFilename = str2;
                                    break;
                            }
                            str2 = "";
                            num6++;
                        }
                        else
                        {
                            str2 = str2 + line[num5];
                        }
                        num5++;
                    }
                    if (num6 == 3)
                    {
                        if (str2 == "?")
                        {
                            release.iType = -1;
                        }
                        else
                        {
                            release.iType = Convert.ToInt32(str2);
                        }
                    }
                    // Every line is added, so an empty line yields an entry with ID 0 and null
                    // strings.
                    this.m_List.Add(release);
                    line = "";
                }
            }
            catch (Exception)
            {
            }
        }

        public struct StRelease
        {
            public short iProductID;
            public string strVersion;
            public string strFilename;
            public int iType;
        }
    }
}
