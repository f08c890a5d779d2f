/*
 * Holds one handheld remote's configuration: up to 256 function keys indexed by key code, a
 * 1-based list of favorite keys, four contact screens, and volume and scene settings, all read
 * from and written back to XML. Each key is a HandheldKey whose sequence points at a component
 * found through the shared MSU by port type and port. InitializeMasterkey sets the sizes and then
 * allocates the arrays from them, and every Clear variant frees the references and runs it again.
 * InitializeFunctionKeys fills the key table from the handheld type and port type, and ReadXML
 * expects HandheldType to come before the touch-screen elements.
 */
using System;
using System.Collections;
using System.Xml;
using LorvoTia.Common;
using LorvoTia.Dialog;

namespace JalviNo.IC2
{
    [Serializable]public class MasterKey : IDisposable
    {
        #region Fields

        private EnHandheldType			m_enHandheldType;
        private string					m_strLabel;
        private EnPortType				m_enPortType;
        private int						m_enPort;
        private int						m_iMaxKeys;
        /// <summary>
        /// Indexed directly by key code. It is allocated once at MaximumKeys entries, and most
        /// methods accept only slots 1 through MaximumKeys - 1.
        /// </summary>
        private HandheldKey[]			m_pKey;

        private bool					m_bShowIcons;
        private int						m_iMaxFavs;
        /// <summary>
        /// Allocated with m_iMaxFavs + 1 entries, so favorites use slots 1 through MaximumFavorites
        /// and slot 0 stays unused.
        /// </summary>
        private HandheldKey[]			m_pFav;

        private bool					m_bAutomationBypass;
        private Scene8Events			m_SceneMasterKey;

        private int						m_iMainScreen;
        /// <summary>
        /// Four screen numbers set to -1 by initialization; SelectedScreens counts only entries
        /// above zero.
        /// </summary>
        private int[]					m_iSelectedContactScreens;
        private Screen[]				m_pContactScreens;
        private EnMKVolumeControl		m_VolumeControl;
        private MSU						m_pMSU;
        private int                     m_iTVInputMethod;

        #endregion

        #region Class Member Functions

        /// <summary>
        /// Builds an empty masterkey with no handheld type and no port, so it has no component to
        /// map keys to until the type and port are set.
        /// </summary>
        public MasterKey(MSU pMSU)
        {
            InitializeMasterkey(pMSU, EnHandheldType.NONE, EnPortType.NONE, 0);
        }

        public MasterKey(MSU pMSU, EnHandheldType enHandheldType, EnPortType enPortType, int enPort)
        {
            InitializeMasterkey(pMSU, enHandheldType, enPortType, enPort);
        }

        #region IDisposable Members

        public void Dispose()
        {
            FreeMemory();
        }

        #endregion

        /// <summary>
        /// Only drops the array and event references without calling Dispose on the keys;
        /// InitializeMasterkey must run afterwards before the instance is used again.
        /// </summary>
        private void FreeMemory()
        {
            if (m_iSelectedContactScreens != null)
                SelectedContactScreens = null;

            if (m_pContactScreens != null)
            {
                m_pContactScreens = null;
            }

            m_SceneMasterKey = null;
            m_pKey = null;
            m_pFav = null;
        }

        /// <summary>
        /// The order matters here: MaximumKeys and MaximumFavorites are set before the arrays are
        /// sized from them, and ContactScreens is allocated before InitializeContactScreens fills
        /// it.
        /// </summary>
        private void InitializeMasterkey(MSU pMSU, EnHandheldType enHandheldType, EnPortType enPortType, int enPort)
        {
            HandheldType		= enHandheldType;
            ComponentPort		= enPort;
            ComponentPortType	= enPortType;
            m_pMSU				= pMSU;

            m_strLabel			= "";
            ShowIcons			= true;
            MaximumKeys			= 256;
            MaximumFavorites	= 20;

            MainScreen			= -1;
            // Four entries set to -1; GetSelectedContactScreens, SetSelectedContactScreens and
            // WriteXML all index exactly four.
            SelectedContactScreens = new int[4];
            for (int i = 0; i < 4; ++i) {
                SelectedContactScreens[i] = -1;
            }
            ContactScreens = new Screen[4];
            InitializeContactScreens();

            m_pKey				= new HandheldKey[MaximumKeys];
            // With MaximumFavorites at 20 this gives 21 slots, so CreateFavoriteKey(20) stays in
            // range.
            m_pFav				= new HandheldKey[m_iMaxFavs + 1];

            AutomationBypass	= false;
            m_SceneMasterKey	= new Scene8Events();
            VolumeControl		= EnMKVolumeControl.REC;

            TVInputMethod       = 0;
        }

        public void Clear()
        {
            // Has to preserve the handheld type, the NetStation port type, the NetStation
            // port num and the MSU. Since InitializeMasterkey() resets them they have to
            // be saved here and then restored afterwards.
            
            EnHandheldType	HH		= HandheldType;
            EnPortType		type	= ComponentPortType;
            int				port	= ComponentPort;
            MSU				p		= m_pMSU;

            FreeMemory();
            InitializeMasterkey(p, HH, type, port);

        }

        /// <summary>
        /// Keeps the label, the MSU and the handheld type, but sets the port type to NONE and the
        /// port number to 0, so InitializeFunctionKeys has no component until the port is set
        /// again.
        /// </summary>
        public void ClearKeepLabel()
        {
            string strLabel;
            
            MSU p		= m_pMSU;
            strLabel	= Label;

            // HH type doesn't change. Port type and num are reset.
            EnHandheldType HH = HandheldType;

            FreeMemory();
            InitializeMasterkey(p, HH, EnPortType.NONE, 0);

            Label				= strLabel;
        }

        // Same as ClearKeepLabel, but clears label too.
        public void ClearAllFields()
        {
            ClearKeepLabel();
            Label = "";
        }

        /// <summary>
        /// No range check is made, so iKeyCode must be an index inside the key array (0 to
        /// MaximumKeys - 1).
        /// </summary>
        public void DeleteFunctionKey(int iKeyCode)
        {
            if (m_pKey[iKeyCode] != null)
                m_pKey[iKeyCode].Dispose();

            m_pKey[iKeyCode] = null;
        }

        /// <summary>
        /// Rebuilds the key table in three passes: mapped hard keys from the CommonMsg tables, then
        /// touch-screen keys for IREMOTE_TS types, then on CiNet every slot still empty. Any other
        /// handheld type gets no hard keys.
        /// </summary>
        public void InitializeFunctionKeys()
        {
            int				iMaxKeysBpl = 0;
            int				i = 0, iKeyCode = (-1);
            string			szStr = "";
            // The component is looked up by the current port type and port, so those must be set
            // before this call.
            Component		pComp = m_pMSU.GetComponentByTypeAndPort(ComponentPortType, ComponentPort);
            EnSeqDataType	seqDataType = EnSeqDataType.NONE;

            // Port types other than IR, RS232 and CiNet leave the data type as NONE for every
            // sequence built below.
            switch (ComponentPortType)
            {
                case EnPortType.IR:
                    seqDataType = EnSeqDataType.IR;
                    break;
                case EnPortType.RS232:
                    seqDataType = EnSeqDataType.RS232;
                    break;
                case EnPortType.CiNet:
                    seqDataType = EnSeqDataType.CINET;

                    break;
            }

            // Existing keys are disposed first, so any custom label or sequence is lost.
            ClearFunctionKeyList();

            // The count picks how many entries of the matching CommonMsg code and label tables are
            // read: 36 for HT_MSU_ONLY and OBI, 14 for the IREMOTE_TS types.
            if (HandheldType == EnHandheldType.HT_MSU_ONLY || HandheldType == EnHandheldType.OBI)
            {
                iMaxKeysBpl = 36;
            }
            else if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
            {
                iMaxKeysBpl = 14;
            }

            for (i = 0; i < iMaxKeysBpl; ++i)
            {
                if (HandheldType == EnHandheldType.HT_MSU_ONLY || HandheldType == EnHandheldType.OBI)
                {
                    iKeyCode = CommonMsg.BBRKeyCodes[i];
                    szStr = CommonMsg.BBRKeyLabels[i];
                }
                else if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                {
                    iKeyCode = CommonMsg.TSHardKeyCodes[i];
                    szStr = CommonMsg.TSHardKeyLabels[i];
                }

                AddMappedFunctionKey(iKeyCode, pComp, szStr, seqDataType);
            }

            if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
            {
                // Add all TS Touch Screen Keys
                for (i = 0; i < 38; i++)
                {
                    iKeyCode = CommonMsg.TSTouchScreenKeyCodes[i];

                    // Touch-key table entries 30 through 36 keep their default label only on
                    // CiNet; on other port types they get an empty label.
                    if (i >= 30 && i < 37 && ComponentPortType != EnPortType.CiNet)
                        szStr = "";
                    else
                        szStr = CommonMsg.TSTouchScreenKeyDefaultLabels[i];

                    // Touch keys are created unconditionally here, without the component label
                    // check that AddMappedFunctionKey applies to hard keys.
                    if (1 <= iKeyCode && iKeyCode < MaximumKeys)
                    {
                        m_pKey[iKeyCode]				= new HandheldKey(HandheldType, iKeyCode, false);
                        m_pKey[iKeyCode].Label			= szStr;
                        m_pKey[iKeyCode].Sequence.AddItem(seqDataType, (byte)ComponentPort, (byte)iKeyCode);

                        if (ComponentPortType == EnPortType.CiNet) // Default TSTouch keys for CiNET to show as Text
                            m_pKey[iKeyCode].DisplayMode = DisplayMode.TEXT;
                    }
                }
            }

            // Runs last so it fills only the slots the two passes above left empty.
            if (ComponentPortType == EnPortType.CiNet)
            {
                // For CiNet, we can add all.
                AddAllAvailableCiNetKeys();
            }
        }
        #region "Contact Screen" functions

        private void InitializeContactScreens()
        {
            for (int i = 0; i < 4; ++i)
            {
                Screen sc = new Screen();
                ContactScreens[i] = sc;
            }
        }

        #endregion "Contact Screen" functions

        /// <summary>
        /// Redirects the volume keys 11, 12 and 13 to a TV or receiver component chosen by
        /// VolumeControl. It returns that component's label for the key, or "" when no component is
        /// found or the key is not a volume key. Only when the label is non-empty are the sequence
        /// item's data type and port rewritten in place through the ref parameter.
        /// </summary>
        public string UseVolumePunchThrough(ref SeqItem seqItem)
        {
            string		strLabel	= "";
            Component	pComp		= null;
            int			iKeyCode	= seqItem.KeyCode;

            if (VolumeControl == EnMKVolumeControl.TV)
                pComp = m_pMSU.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
            else if (VolumeControl == EnMKVolumeControl.REC)
                pComp = m_pMSU.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);

            // With VolumeControl set to anything other than TV or REC, pComp stays null and the
            // method returns "".
            if (pComp != null && (iKeyCode == 11 || iKeyCode == 12 || iKeyCode == 13))
            {
                strLabel = pComp.GetkeyCodeLabel(iKeyCode);
                if (strLabel != "")
                {
                    seqItem.SeqDataType	= (EnSeqDataType)pComp.PortType;
                    seqItem.Port		= (byte)pComp.PortNumber;
                }
            }

            return strLabel;
        }

        /// <summary>
        /// Returns the existing key or creates an empty one for the slot; for a code outside 1 to
        /// MaximumKeys - 1 it returns null.
        /// </summary>
        public HandheldKey CreateFunctionKey(int keycode)
        {
            if (1 <= keycode && keycode < MaximumKeys)
            {
                if (m_pKey[keycode] == null)
                    m_pKey[keycode] = new HandheldKey(HandheldType, keycode, false);

                return m_pKey[keycode];
            }
            return null;
        }

        /// <summary>
        /// A key is created only if the component has a non-empty label for the code, or if the
        /// port is CiNet; otherwise the slot is left as ClearFunctionKeyList left it. An existing
        /// key in the slot is replaced without being disposed.
        /// </summary>
        public void AddMappedFunctionKey(int iKeyCode, Component comp, string strKeyLabel, EnSeqDataType enSeqDataType)
        {
            if (1 <= iKeyCode && iKeyCode < MaximumKeys)
            {
                if (comp.GetkeyCodeLabel(iKeyCode) != "" || ComponentPortType == EnPortType.CiNet)
                {
                    m_pKey[iKeyCode]		= new HandheldKey(HandheldType, iKeyCode, false);
                    m_pKey[iKeyCode].Label	= strKeyLabel;
                    m_pKey[iKeyCode].Sequence.AddItem(enSeqDataType, (byte)ComponentPort, (byte)iKeyCode);

                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                        m_pKey[iKeyCode].DisplayMode = DisplayMode.TEXT;
                }
            }
        }

        /// <summary>
        /// Fills every still-empty slot from 0 through 255 with an unlabeled CiNet key whose
        /// sequence sends its own slot number as the code.
        /// </summary>
        private void AddAllAvailableCiNetKeys()
        {
            for (int i = 0; i < 256; ++i)
            {
                if (m_pKey[i] == null)
                {
                    m_pKey[i]		= new HandheldKey(HandheldType, i, false);
                    m_pKey[i].Label	= "";
                    m_pKey[i].Sequence.AddItem(EnSeqDataType.CINET, (byte)ComponentPort, (byte)i);

                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                        m_pKey[i].DisplayMode = DisplayMode.TEXT;
                }
            }
        }

        /// <summary>
        /// Stores the key only when the slot is empty, so a key already present is kept and the new
        /// one is not stored.
        /// </summary>
        public void AddFunctionKey(int keycode, HandheldKey handheld)
        {
            if (1 <= keycode && keycode < MaximumKeys && m_pKey[keycode] == null)
                m_pKey[keycode] = handheld;
        }

        /// <summary>
        /// Disposes each key from slot 0 through MaximumKeys - 1 and leaves all of them null.
        /// </summary>
        public void ClearFunctionKeyList()
        {
            for (int i = 0; i < MaximumKeys; ++i)
                ClearFunctionKey(i);
        }

        public void ClearFunctionKey(int iIndex)
        {
            if (m_pKey[iIndex] != null)
            {
                m_pKey[iIndex].Dispose();
                m_pKey[iIndex] = null;
            }
        }

        /// <summary>
        /// Favorites are always created with the OBI handheld type, whatever this masterkey's type
        /// is. The range check includes MaximumFavorites itself, which the extra array slot allows.
        /// </summary>
        public HandheldKey CreateFavoriteKey(int keycode)
        {
            if (1 <= keycode && keycode <= MaximumFavorites)
            {
                if (m_pFav[keycode] == null)
                    m_pFav[keycode] = new HandheldKey(EnHandheldType.OBI, keycode, false);

                return m_pFav[keycode];
            }
            return null;
        }

        /// <summary>
        /// Like AddFunctionKey, it never overwrites an occupied slot; LoadFavoriteKeys depends on
        /// this to place keys in order.
        /// </summary>
        private void AddFavoriteKey(int keycode, HandheldKey handheld)
        {
            if (1 <= keycode && keycode <= MaximumFavorites && m_pFav[keycode] == null)
                m_pFav[keycode] = handheld;
        }

        /// <summary>
        /// A favorite with an empty label counts as free, the same rule compaction uses; it returns
        /// -1 when slots 1 through MaximumFavorites are all labeled.
        /// </summary>
        public int GetIndexOfFirstEmptyFavoriteSequence()
        {
            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                if (m_pFav[i] == null || m_pFav[i].Label == "")
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Compacts the labeled favorites and opens an empty slot at favNum. For example, with A, B
        /// and C labeled in slots 1, 2 and 4 and favNum 2, the result is A, a new empty key, B, C
        /// in slots 1 to 4. Unlabeled favorites are dropped without Dispose.
        /// </summary>
        public void InsertSequence(int favNum)
        {
            ArrayList list = new ArrayList();

            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                if (m_pFav[i] != null && m_pFav[i].Label.Length > 0)
                    list.Add(m_pFav[i]);
            }

            for (int i = 1; i <= MaximumFavorites; ++i)
                m_pFav[i] = null;

            int iPos = 1;
            foreach (HandheldKey key in list)
            {
                // The blank is inserted only while keys remain, so a favNum past the last
                // compacted key adds nothing.
                if (iPos == favNum)
                    CreateFavoriteKey(iPos++);

                // When the list is full, the key that would land past MaximumFavorites is dropped.
                if (iPos > MaximumFavorites)
                    break;

                m_pFav[iPos++] = key;

                if (iPos > MaximumFavorites)
                    break;
            }
        }

        /// <summary>
        /// Moves labeled favorites to slots 1, 2, 3 and so on in their existing order; favorites
        /// that are null or unlabeled are dropped without Dispose.
        /// </summary>
        public void CompactFavoriteSequenceList()
        {
            ArrayList list = new ArrayList();

            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                if (m_pFav[i] != null && m_pFav[i].Label.Length > 0)
                    list.Add(m_pFav[i]);
            }

            for (int i = 1; i <= MaximumFavorites; ++i)
                m_pFav[i] = null;

            int iPos = 1;
            foreach (HandheldKey key in list)
                m_pFav[iPos++] = key;
        }

        /// <summary>
        /// Disposes and clears slots 1 through m_iMaxFavs.
        /// </summary>
        public void ClearFavoriteList()
        {
            for (int i = 1; i <= m_iMaxFavs; ++i)
            {
                if (m_pFav[i] != null)
                {
                    m_pFav[i].Dispose();
                    m_pFav[i] = null;
                }
            }
        }

        /// <summary>
        /// Compacts the source masterkey's list as a side effect, then deep-copies each favorite
        /// with a new HandheldKey, a copied sequence, and the same label and icon path, so the two
        /// lists share no key objects.
        /// </summary>
        public void CopyFavoriteList(MasterKey mk)
        {
            ClearFavoriteList();
            mk.CompactFavoriteSequenceList();

            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                if (mk.m_pFav[i] != null)
                {
                    m_pFav[i] = new HandheldKey(mk.m_pFav[i].HandheldType, mk.m_pFav[i].KeyCode, false);
                    m_pFav[i].Sequence.Copy(mk.m_pFav[i].Sequence);
                    m_pFav[i].Label		= mk.m_pFav[i].Label;
                    m_pFav[i].IconPath	= mk.m_pFav[i].IconPath;
                }
            }
        }

        /// <summary>
        /// Same as the overload above, except that Port is passed through to Sequence.Copy for each
        /// copied sequence.
        /// </summary>
        public void CopyFavoriteList(MasterKey mk, byte Port)
        {
            ClearFavoriteList();
            mk.CompactFavoriteSequenceList();

            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                if (mk.m_pFav[i] != null)
                {
                    m_pFav[i] = new HandheldKey(mk.m_pFav[i].HandheldType, mk.m_pFav[i].KeyCode, false);
                    m_pFav[i].Sequence.Copy(mk.m_pFav[i].Sequence, Port);
                    m_pFav[i].Label		= mk.m_pFav[i].Label;
                    m_pFav[i].IconPath	= mk.m_pFav[i].IconPath;
                }
            }
        }

        /// <summary>
        /// iKeyNum is a position in CommonMsg.TSTouchScreenKeyCodes (0 to 37 as used above), not a
        /// key code; the table turns it into the key slot whose label is changed.
        /// </summary>
        public void UpdateTouchKeyLabel(int iKeyNum, string strLabel)
        {
            int iKeyCode = CommonMsg.TSTouchScreenKeyCodes[iKeyNum];
            if (m_pKey[iKeyCode] != null)
                m_pKey[iKeyCode].Label = strLabel;
        }

        /// <summary>
        /// Copies element by element into the caller's array, which must already hold at least four
        /// entries.
        /// </summary>
        public void GetSelectedContactScreens(ref int[] SelectedScreens)
        {
            for (int i = 0; i < 4; ++i)
                SelectedScreens[i] = SelectedContactScreens[i];
        }

        public void SetSelectedContactScreens(int[] SelectedScreens)
        {
            for (int i = 0; i < 4; ++i)
                SelectedContactScreens[i] = SelectedScreens[i];
        }

        /// <summary>
        /// A linear scan is used because AddFunctionKey can store a key in a slot that differs from
        /// its KeyCode; it returns the first match from slot 1 up, or null.
        /// </summary>
        public HandheldKey SearchKeyByKeyCode(int iMKKeyCode)
        {
            HandheldKey pKey = null;
            for (int i = 1; i < MaximumKeys; ++i)
            {
                if (m_pKey[i] != null && m_pKey[i].KeyCode == iMKKeyCode)
                {
                    pKey = m_pKey[i];
                    break;
                }
            }
            return pKey;
        }

        /// <summary>
        /// Exact, case-sensitive string comparison; the first key in slot order wins when labels
        /// repeat.
        /// </summary>
        public HandheldKey SearchKeyByLabel(string strMKLabel)
        {
            HandheldKey pKey = null;
            for (int i = 1; i < MaximumKeys; ++i)
            {
                if (m_pKey[i] != null && m_pKey[i].Label == strMKLabel)
                {
                    pKey = m_pKey[i];
                    break;
                }
            }
            return pKey;
        }

        /// <summary>
        /// Scans favorite slots 1 through m_iMaxFavs and returns the first key with that KeyCode,
        /// or null.
        /// </summary>
        public HandheldKey SearchFavoriteByKeyCode(int iFavKeyCode)
        {
            HandheldKey pKey = null;
            for (int i = 1; i <= m_iMaxFavs; ++i)
            {
                if (m_pFav[i] != null && m_pFav[i].KeyCode == iFavKeyCode)
                {
                    pKey = m_pFav[i];
                    break;
                }
            }
            return pKey;
        }

        public HandheldKey SearchFavoriteByLabel(string strFavLabel)
        {
            HandheldKey pKey = null;
            for (int i = 1; i <= m_iMaxFavs; ++i)
            {
                if (m_pFav[i] != null && m_pFav[i].Label == strFavLabel)
                {
                    pKey = m_pFav[i];
                    break;
                }
            }
            return pKey;
        }

        #endregion Class Member Functions

        #region Properties

        public EnHandheldType HandheldType
        {
            get { return m_enHandheldType; }
            set { m_enHandheldType = value; }
        }

        public string Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value; }
        }

        public EnPortType ComponentPortType
        {
            get { return m_enPortType; }
            set { m_enPortType = value; }
        }

        public int ComponentPort
        {
            get { return m_enPort; }
            set { m_enPort = value; }
        }

        public EnMKVolumeControl VolumeControl
        {
            get { return m_VolumeControl; }
            set { m_VolumeControl = value; }
        }

        /// <summary>
        /// Changing this after construction does not resize m_pKey, but the loops and range checks
        /// that use it do change.
        /// </summary>
        public int MaximumKeys
        {
            get { return m_iMaxKeys; }
            set { m_iMaxKeys = value; }
        }

        public bool ShowIcons
        {
            get { return m_bShowIcons; }
            set { m_bShowIcons = value; }
        }

        // iKeyType 0 selects the function keys, 1 the favorites.
        public HandheldKey this[int iKeyType, int iKeyIndex]
        {
            get
            {
                HandheldKey		pKey	= null;
                HandheldKey[]	pList	= null;
                int				iMax	= 0;

                // A key type other than 0 or 1 leaves iMax at 0, so the range check fails and null
                // is returned without touching the null list.
                if (iKeyType == 0)
                {
                    pList	= m_pKey;
                    iMax	= m_iMaxKeys;
                }
                else if (iKeyType == 1)
                {
                    pList	= m_pFav;
                    iMax	= m_iMaxFavs + 1;
                }

                // Slot 0 is never returned, so WriteXML's loop starting at 0 writes nothing for
                // it.
                if (iKeyIndex >= 1 && iKeyIndex < iMax)
                    pKey = pList[iKeyIndex];

                return pKey;
            }
        }

        /// <summary>
        /// Like MaximumKeys, this does not resize m_pFav after initialization.
        /// </summary>
        public int MaximumFavorites
        {
            get { return m_iMaxFavs; }
            set { m_iMaxFavs = value; }
        }

        public bool AutomationBypass
        {
            get { return m_bAutomationBypass; }
            set { m_bAutomationBypass = value; }
        }

        public Scene8Events Event8
        {
            get { return m_SceneMasterKey; }
            set { m_SceneMasterKey = value; }
        }

        public int MainScreen
        {
            get { return m_iMainScreen; }
            set { m_iMainScreen = value; }
        }

        public int[] SelectedContactScreens
        {
            get { return m_iSelectedContactScreens; }
            set { m_iSelectedContactScreens = value; }
        }

        public Screen[] ContactScreens
        {
            get { return m_pContactScreens; }
            set { m_pContactScreens = value; }
        }

        /// <summary>
        /// Returns the live array, slot 0 included, so changes made by callers show up in this
        /// masterkey.
        /// </summary>
        public HandheldKey[] Favorites
        {
            get { return m_pFav; }
        }

        /// <summary>
        /// Returns null for an index outside 0 to 3; within range it can still be null after
        /// ReadXML recreates the array.
        /// </summary>
        public Screen this[int iScreenIndex]
        {
            get
            {
                if (iScreenIndex >= 0 && iScreenIndex < 4)
                    return ContactScreens[iScreenIndex];

                return null;
            }
        }

        public int TVInputMethod
        {
            get { return m_iTVInputMethod; }
            set { m_iTVInputMethod = value; }
        }

        /// <summary>
        /// Builds a bit mask with one bit per selected screen number. For example, entries {2, -1,
        /// 3, 0} set bits 2 and 3, giving 12; -1 and 0 add nothing.
        /// </summary>
        public byte SelectedScreens
        {
            get
            {
                byte bySelected = 0;
                for (int i = 0; i < 4; ++i)
                {
                    if (SelectedContactScreens[i] > 0)
                        bySelected |= (byte)(1 << SelectedContactScreens[i]);
                }
                return bySelected;
            }
        }

        #endregion Properties

        #region XML

        /// <summary>
        /// Applies child elements in document order. MainScreen, SelectedContactScreens and
        /// ContactScreens are read only if HandheldType has already been set to an IREMOTE_TS type,
        /// which holds for WriteXML output because it writes HandheldType first.
        /// </summary>
        public void ReadXML(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "HandheldType")
                {
                    HandheldType = (EnHandheldType)Convert.ToInt32(pChild.InnerText);
                    // The new arrays hold zeros and null screens rather than the -1 and empty
                    // Screen objects from initialization; the later elements fill them.
                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                    {
                        MainScreen				= -1;
                        SelectedContactScreens	= new int[4];
                        ContactScreens			= new Screen[4];
                    }
                }
                else if (pChild.Name == "Label")
                {
                    Label = pChild.InnerText;
                }
                else if (pChild.Name == "PortType")
                {
                    ComponentPortType = (EnPortType)Convert.ToInt32(pChild.InnerText);
                }
                else if (pChild.Name == "PortNumber")
                {
                    ComponentPort = Convert.ToInt32(pChild.InnerText);
                }
                else if (pChild.Name == "FunctionKeys")
                {
                    LoadFunctionKeys(dlgPrgs, pChild);
                }
                else if (pChild.Name == "ShowIcons")
                {
                    ShowIcons = Convert.ToByte(pChild.InnerText) == 1;
                }
                else if (pChild.Name == "FavoriteKeys")
                {
                    LoadFavoriteKeys(dlgPrgs, pChild);
                }
                else if (pChild.Name == "AutomationBypass")
                {
                    AutomationBypass = Convert.ToByte(pChild.InnerText) == 1;
                }
                else if (pChild.Name == "Scene8Events")
                {
                    Event8.ReadXML(null, pChild);
                }
                else if (pChild.Name == "MainScreen")
                {
                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                        MainScreen = Convert.ToInt32(pChild.InnerText);
                }
                else if (pChild.Name == "SelectedContactScreens")
                {
                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                        LoadSelectedContactScreens(pChild);
                }
                else if (pChild.Name == "ContactScreens")
                {
                    if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                        LoadContactScreens(pChild);
                }
                else if (pChild.Name == "VolumeControl")
                {
                    VolumeControl = (EnMKVolumeControl)Convert.ToInt32(pChild.InnerText);
                }
                else if (pChild.Name == "TVInputMethod")
                {
                    TVInputMethod = Convert.ToInt32(pChild.InnerText);
                }
            }
        }

        /// <summary>
        /// dlgPrgs is used without a null check here, so callers must pass a form. Keys are placed
        /// by their own KeyCode through AddFunctionKey, so a slot already filled keeps its existing
        /// key.
        /// </summary>
        public void LoadFunctionKeys(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            int iMaxKeys;

            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "MaxFunctionKeys")
                {
                    iMaxKeys = Convert.ToInt32(pChild.InnerText);
                    dlgPrgs.SetPartialProgress("Handheld Key", iMaxKeys);
                }
                else if (pChild.Name == "HandheldKey")
                {
                    HandheldKey pKey = new HandheldKey(EnHandheldType.NONE, 0, false);
                    pKey.ReadXML(pChild);
                    AddFunctionKey(pKey.KeyCode, pKey);
                    dlgPrgs.IncrementPartial();
                }
            }
        }

        /// <summary>
        /// Favorites are placed by their order in the document, not by KeyCode. The index starts at
        /// 1 only after MaxFavoriteKeys has been read; a key before that element gets index 0,
        /// which AddFavoriteKey rejects.
        /// </summary>
        public void LoadFavoriteKeys(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            int iMaxFavs;
            int iIndex = 0;

            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "MaxFavoriteKeys")
                {
                    iMaxFavs = Convert.ToInt32(pChild.InnerText);
                    if (dlgPrgs != null)
                        dlgPrgs.SetPartialProgress("Handheld Key", iMaxFavs);
                    iIndex = 1;
                }
                else if (pChild.Name == "HandheldKey")
                {
                    HandheldKey pKey = new HandheldKey(EnHandheldType.NONE, 0, false);
                    pKey.ReadXML(pChild);
                    AddFavoriteKey(iIndex, pKey);
                    if (dlgPrgs != null)
                        dlgPrgs.IncrementPartial();
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Loads only the icon flag and the favorites, matching what WriteXMLFavorites writes.
        /// </summary>
        public void ReadXMLFavorites(XmlNode pNode)
        {
            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "ShowIcons")
                    ShowIcons = Convert.ToInt32(pChild.InnerText) == 1;

                if (pChild.Name == "FavoriteKeys")
                    LoadFavoriteKeys(null, pChild);
            }
        }

        /// <summary>
        /// Expects SelContactScreen0, SelContactScreen1 and so on in sequence; a child whose suffix
        /// does not match the next index is skipped, and the count element resets the index to 0.
        /// </summary>
        public void LoadSelectedContactScreens(XmlNode pNode)
        {
            int iIndex = 0;

            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "MaxSelectedContactScreens")
                {
                    Convert.ToInt32(pChild.InnerText);
                    iIndex = 0;
                }
                else if (pChild.Name == "SelContactScreen" + Convert.ToString(iIndex))
                {
                    m_iSelectedContactScreens[iIndex] = Convert.ToInt32(pChild.InnerText);
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Screens go into slots 0, 1, 2 and 3 in document order, so the document must list at most
        /// four Screen elements.
        /// </summary>
        public void LoadContactScreens(XmlNode pNode)
        {
            int iIndex = 0;

            for (XmlNode pChild = pNode.FirstChild; pChild != null; pChild = pChild.NextSibling)
            {
                if (pChild.Name == "MaxContactScreens")
                {
                    Convert.ToInt32(pChild.InnerText);
                    iIndex = 0;
                }
                else if (pChild.Name == "Screen")
                {
                    Screen sc = new Screen();
                    sc.ReadXML(pChild);
                    m_pContactScreens[iIndex] = sc;
                    iIndex++;
                }
            }
        }

        /// <summary>
        /// Each nested element raises iDeepIndent before it starts and lowers it after it ends, so
        /// the value is the same on exit as on entry.
        /// </summary>
        public void WriteXML(XmlWriter writer, ref int iDeepIndent)
        {
            int i;

            iDeepIndent++;
            writer.WriteStartElement("Masterkey");
            writer.WriteElementString("HandheldType", Convert.ToString((int)HandheldType));
            writer.WriteElementString("Label", Label);
            writer.WriteElementString("PortType", Convert.ToString((int)ComponentPortType));
            writer.WriteElementString("PortNumber", Convert.ToString(ComponentPort));

            iDeepIndent++;
            writer.WriteStartElement("FunctionKeys");
            writer.WriteElementString("MaxFunctionKeys", Convert.ToString(MaximumKeys));
            for (i = 0; i < MaximumKeys; ++i)
            {
                HandheldKey pKey = this[0, i];
                if (pKey != null)
                    pKey.WriteXML(writer, ref iDeepIndent);
            }
            iDeepIndent--;
            writer.WriteEndElement();

            writer.WriteElementString("ShowIcons", ShowIcons ? "1" : "0");

            iDeepIndent++;
            writer.WriteStartElement("FavoriteKeys");
            writer.WriteElementString("MaxFavoriteKeys", Convert.ToString(MaximumFavorites));
            // Writes favorites in slot order, and LoadFavoriteKeys reassigns slots in that same
            // order.
            for (i = 1; i <= MaximumFavorites; ++i)
            {
                HandheldKey pFav = this[1, i];
                if (pFav != null)
                    pFav.WriteXML(writer, ref iDeepIndent);
            }
            iDeepIndent--;
            writer.WriteEndElement();

            writer.WriteElementString("AutomationBypass", AutomationBypass ? "1" : "0");
            Event8.WriteXML(writer, ref iDeepIndent);

            // Contact screen data is written only for the touch-screen handheld types, matching
            // the checks in ReadXML.
            if (HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
            {
                writer.WriteElementString("MainScreen", Convert.ToString(MainScreen));

                iDeepIndent++;
                writer.WriteStartElement("SelectedContactScreens");
                writer.WriteElementString("MaxSelectedContactScreens", Convert.ToString(4));
                for (i = 0; i < 4; ++i)
                {
                    writer.WriteElementString("SelContactScreen" + Convert.ToString(i), Convert.ToString(m_iSelectedContactScreens[i]));
                }
                iDeepIndent--;
                writer.WriteEndElement();

                iDeepIndent++;
                writer.WriteStartElement("ContactScreens");
                writer.WriteElementString("MaxContactScreens", Convert.ToString(4));
                for (i = 0; i < 4; ++i)
                {
                    Screen sc = m_pContactScreens[i];
                    if (sc != null)
                        sc.WriteXML(writer, ref iDeepIndent);
                }
                iDeepIndent--;
                writer.WriteEndElement();
            }

            writer.WriteElementString("VolumeControl", Convert.ToString((int)VolumeControl));
            writer.WriteElementString("TVInputMethod", Convert.ToString(TVInputMethod));

            iDeepIndent--;
            writer.WriteEndElement();
        }

        /// <summary>
        /// The increment at the start is matched by the decrement before the end element is closed,
        /// so iDeepIndent is the same on exit as on entry.
        /// </summary>
        public void WriteXMLFavorites(XmlWriter writer, ref int iDeepIndent)
        {
            iDeepIndent++;
            writer.WriteElementString("ShowIcons", Convert.ToString(ShowIcons ? 1 : 0));
            writer.WriteStartElement("FavoriteKeys");
            writer.WriteElementString("MaxFavoriteKeys", Convert.ToString(MaximumFavorites));
            for (int i = 1; i <= MaximumFavorites; ++i)
            {
                HandheldKey pFav = this[1, i];
                if (pFav != null)
                    pFav.WriteXML(writer, ref iDeepIndent);
            }
            iDeepIndent--;
            writer.WriteEndElement();
        }

        #endregion XML
    }
}
