/*
 * Parses two text formats for list columns: a '!'-separated column definition string into
 * ColumnItem objects, and a tab-separated data row into a fixed number of strings. Both rely on
 * GetNextData overloads that read one field starting at a position and move that position past its
 * separator.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PriroBex
{
    public class UtilColumn
    {
        /// <summary>
        /// Expects height!check!count! followed by name!type!header!width! for each column. For
        /// example, 20!1!1!Name!0!Title!100! gives height 20, check 1 and one column with type code
        /// 0 and width 100. An empty or non-numeric number field makes Convert.ToInt32 throw a
        /// FormatException.
        /// </summary>
        public static ArrayList GetColumnList(String sItems,  ref int height, ref int check)
        {
            ArrayList alColumn = new ArrayList();

            int iOld = 0;
            height = Convert.ToInt32(GetNextData(sItems, ref iOld));
            check = Convert.ToInt32(GetNextData(sItems, ref iOld));

            int nCount = Convert.ToInt32(GetNextData(sItems, ref iOld));

            for (int i = 0; i < nCount; i++)
            {
                ColumnItem item = new ColumnItem();
                item.m_strName = GetNextData(sItems, ref iOld);
                
                item.SetType(ColumnItem.GetTypeStr(Convert.ToInt32(GetNextData(sItems, ref iOld))));
                
                item.m_strHeader = GetNextData(sItems, ref iOld);
                
                item.m_iWidth = Convert.ToInt32(GetNextData(sItems, ref iOld));

                alColumn.Add(item);
            }
            return alColumn;
        }

        /// <summary>
        /// Always returns exactly maxColumn entries: missing fields become empty strings, and
        /// fields beyond maxColumn are ignored.
        /// </summary>
        public static ArrayList GetDataList(string sData, int maxColumn)
        {
            ArrayList alData = new ArrayList();
            int iOldPos = 0;

            for (int i = 0; i < maxColumn; i++)
            {
                string str = "";
                str = GetNextData(sData, ref iOldPos, '\t');
                alData.Add(str);
            }
            return alData;
        }

        /// <summary>
        /// Char 33 is '!'. When no separator remains, iPos is left unchanged, so calling again
        /// returns the same last field.
        /// </summary>
        private static string GetNextData(string strSrc, ref int iPos)
        {
            string str = "";

            for (int i = iPos; i < strSrc.Length; i++)
            {
                if (strSrc[i] == (char)33)
                {
                    iPos = i + 1;
                    break;
                }
                str += strSrc[i];
            }
            return str;
        }

        /// <summary>
        /// Unlike the other overload, iPos advances with every character, so at the end of the
        /// string it reaches the length and further calls return empty strings.
        /// </summary>
        private static string GetNextData(string strSrc, ref int iPos, char chr)
        {
            string str = "";

            for (int i = iPos; i < strSrc.Length; i++)
            {
                if (strSrc[i] == chr)
                {
                    iPos = i + 1;
                    break;
                }
                else
                {
                    str += strSrc[i];
                    iPos = i + 1;
                }
            }
            return str;
        }
    }
}
