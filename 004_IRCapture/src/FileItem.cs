/*
 * Holds one parsed record: three string parameters, an id, two flags and a list that only ever
 * gets created here. Strings start empty and the id starts at -1. Param1Hex2Int reads the first
 * two characters of Param1 as a two-digit hexadecimal byte.
 */
using System;
using System.Collections;

namespace IRCapture
{
	public class FileItem
	{
        private String m_strParam1;
        private String m_strParam2;
        private String m_strParam3;
        private int m_iID;
        private bool m_bShowInList;
        private bool m_bCustom;
        private ArrayList m_aList;

		public FileItem()
		{
            m_strParam1 = "";
            m_strParam2 = "";
            m_strParam3 = "";
            m_iID = -1;
            m_bShowInList = false;
            m_bCustom = false;
            m_aList = new ArrayList();
		}

        public int Id
        {
            get { return m_iID; }
            set { m_iID = value; }
        }

        public String Param1
        {
            get { return m_strParam1; }
            set { m_strParam1 = value; }
        }

        public String Param2
        {
            get { return m_strParam2; }
            set { m_strParam2 = value; }
        }

        public String Param3
        {
            get { return m_strParam3; }
            set { m_strParam3 = value; }
        }

        public bool ShowInList
        {
            get { return m_bShowInList; }
            set { m_bShowInList = value; }
        }

        public bool Custom
        {
            get { return m_bCustom; }
            set { m_bCustom = value; }
        }

        public ArrayList List
        {
            get{ return m_aList;}
        }


        /// <summary>
        /// Needs Param1 to have at least two characters, or the indexing throws. For example "1F"
        /// gives 1 * 16 + 15 = 31.
        /// </summary>
        public int Param1Hex2Int()
        {
            int iHexHigh;
            int iHexLow;
            int iHexValue;

            iHexHigh = Hex2Int(m_strParam1[0]);
            iHexLow = Hex2Int(m_strParam1[1]);
            iHexValue = iHexHigh * 16 + iHexLow;
            return iHexValue;
        }

        /// <summary>
        /// Characters that are not hexadecimal digits give 0 and raise no error.
        /// </summary>
        private int Hex2Int(char value)
        {
            int iHexValue = 0;
            if ('0' <= value && value <= '9')
            {
                iHexValue = value - '0';
            }
            else if ('A' <= value && value <= 'F')
            {
                // 'A' is 65, so 'A' maps to 10 and 'F' maps to 15.
                iHexValue = value - 55;
            }
            else if ('a' <= value && value <= 'f')
            {
                // 'a' is 97, so lowercase digits map to the same values as uppercase ones.
                iHexValue = value - 87;
            }
            return iHexValue;
        }

    }

}
