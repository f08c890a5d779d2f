using System;
using LorvoTia.Common;
using LorvoTia.Dialog;
using System.Collections;
using System.Xml;
using System.Windows.Forms;

namespace JalviNo.IC2 {
	[Serializable]
	public class MSU {

        private const int MAX_BUFFER_ICONS = 4096;
        private const int MAX_ICONS_INDEX = 256;
        private const int MAX_ICONS_DWORD_BYTES = 1024;
        private const int MAX_SPLASH_SCREEN_DWORD_BYTE = 4;

        /// <summary>
        /// Static, so every MSU instance shares one modify flag through the Modify property.
        /// </summary>
        public static bool m_bModify = false;
        public static bool m_bEnableModfiyDetection = false;
		private EnHandheldType m_enHandheldType;
		private bool m_bDevOutsideEnvironment;
		private bool m_bICSPresent;
		private ClientInfo m_ClientInfo;
		private EnMSUTvSetup m_enTvSetup;
		private EnFlasherMode m_enGlobalIROutput;
		private EnFlasherMode m_enTVIROutput;
		private EnFlasherMode m_enSource1Output;
		private Output12Volts m_Output12Volt1;
		private Output12Volts m_Output12Volt2;
		private HandheldConfig m_HandheldConfig;
		private int m_iMaxIRComponent;
		//Component Index 0 is not use.  
		//Array index start at 1 to represent actual  hardware port number
		private Component[] m_pIRComponent;
		private int m_iMaxRS232Component;
		private Component[] m_pRS232Component;
		private int m_iMaxCiNetComponent;
		private Component[] m_pCiNetComponent;
		private int m_iMaxMasterKeys;
		//MasterKeys Index 0 is not use.  
		//Array index start at 1 to represent actual MasterKey number
		private MasterKey[] m_pMasterKey;
		private Sequence m_SystemONSeq;
		private Sequence m_SystemOFFInitialSeq;
		private Sequence m_SystemOFFEndingSeq;
		private int m_iVolResetDecrease;
		private int m_iVolResetIncrease;
		private bool m_bMuteManager;
		private EnPreampState m_enAfterIROnOff;
		private EnPreampState m_enAfterPowerFailure;
		private bool m_bUsingZalvazoRFG;
		private bool m_bUsingHTMSUAsRepeaterForICS;
		private string m_strSplashScreenFilename;
		private EnTVInputMethod m_enTVInputMethod;
		private EnTVHasDirectVideoInput m_enTVHasDirectVideoInput;
		private EnTVHasDirectVideoInput m_enTV2HasDirectVideoInput;
		private EnRecHasDirectInput m_enRecHasDirectInput;
		private EnRecHasDirectSurroundInput m_enRecHasDirectSurroundInput;
		private EnBasicProgrammingInquiry m_enBasicProgrammingInquiry;
		private EnBasicProgrammingInquiry m_enAdvancedProgrammingInquiry;
		private bool m_bConnectMSUToZR;
		private bool m_bRecAvailable;
		private bool m_bSensorConnectedToMSU;
		private bool m_bCreate12VoltOutputs;				//5.4.1716.16071
		private bool m_bCreateMKFunctionKeySeq;				//5.4.1716.16071
		private bool m_bCreateTVInitEndSeq;					//5.4.1716.16071
		private bool m_bCreateMKEndingSeq;					//5.4.1716.16071
		private bool m_bCreateSystemOnOffSeq;				//5.4.1716.16071
		private bool m_bCreateFlasherOutputs;				//5.4.1716.16071 
		private bool m_bCreateLineOfSight;					//5.4.1716.16071
		private bool m_bCreateTVInputManager;				//5.4.1716.16071
		private bool m_bChangePowerOnDeadTime;				//5.4.1716.16071
		private EnIRFlasher [] m_enIRFlasherPorts;			//5.4.1716.16071
		private byte m_byZoneNumber;
		private TVInputManager m_TVInputManager;
        private ArrayList m_aIconsList;
        private bool m_bFavShowIcons;
        private PegDriver m_PegDrv;
        private bool m_bUsingTSForICS;
	
        /// <summary>
        /// Constructor #1 for MSU data store.  Initializes all values.
        ///	</summary>
        /// 
        public MSU ()
		{
			InitializeMSU (IC2.EnHandheldType.NONE, false, false);
		}

		/// <summary>
		/// Constructor #2 for MSU data store.  Initializes all values.
        /// This is called by IC2.
		///	</summary>
		/// <param name="enHandheldType">Value representing the IC2 interface hardware<BR></param>
		/// <param name="bDevOutsideEnvironment">Where the MSU is external (true) or inside NSA (false)<BR></param>
		/// <param name="bICSPresent">Is an ICS sensor attached (true) or not (false)<BR></param>
		/// 
		public MSU (EnHandheldType enHandheldType, bool bDevOutsideEnvironment, bool bICSPresent)
		{
            InitializeMSU (enHandheldType, bDevOutsideEnvironment, bICSPresent);
		}

		/// <summary>
		/// Initializes MSU including within it HandHeld types, TV options,
		/// IR component properties, RS232 component properties, all 12 master keys, and more
		///	</summary>
		/// <param name="enHandheldType">Value representing the IC2 hardware type<BR></param>
		/// <param name="bDevOutsideEnvironment">If the MSU is external (true) or inside NSA (false)<BR></param>
		/// <param name="bICSPresent">If an ICS sensor is connected (true) or not (false)<BR></param>
		/// 
        public void InitializeMSU(EnHandheldType enHandheldType,bool bDevOutsideEnvironment,bool bICSPresent)
		{
			int i;

			HandheldType = enHandheldType;
			DeviceOutsideEnvironment = bDevOutsideEnvironment;
			ICSPresent = bICSPresent;

			// An existing client info is kept across a re-initialization. A new one is created
			// only after FreeMemory has cleared it.
			if (Client == null)
			{
				Client = new ClientInfo();
			}

            TvSetup = EnMSUTvSetup.SINGLE_TV;
			GlobalIROutput = EnFlasherMode.NORMAL ;
			TvIROutput = EnFlasherMode.NORMAL ;
			Source1IROutput = EnFlasherMode.NORMAL ;
			Output12Volt1 = new Output12Volts();
			Output12Volt2 = new Output12Volts();
			HandheldConfiguration = new HandheldConfig();

			MaxIRComponent = 8;
			// The array is one larger than the port count because slot 0 is unused and ports are
			// numbered from 1. Slot 0 is still filled and written to XML, which keeps positional
			// reading aligned.
			m_pIRComponent = new Component[MaxIRComponent + 1];
			// Ports 7 and 8 are then forced to IR. The TV/receiver lookup uses them as the TV2 and
			// surround ports.
			InitIRComponents();
            m_pIRComponent[7].PortType = EnPortType.IR;
            m_pIRComponent[8].PortType = EnPortType.IR;

			MaxRS232Component = 8;
			m_pRS232Component = new Component[MaxRS232Component + 1];
			InitRS232Components();

			MaxCiNetComponent = 6;
			m_pCiNetComponent = new Component[MaxCiNetComponent + 1];
			InitCiNetComponents();


			MaxMasterKeys = 12;
			// Allocated for MaxMasterKeysFuture keys rather than MaxMasterKeys, so ReadXML can
			// raise or lower the active key count without reallocating. InitMasterKeys fills every
			// slot from 0 through 24.
			m_pMasterKey = new MasterKey[MaxMasterKeysFuture + 1];
			InitMasterKeys();

			SystemOnSequence = new Sequence();
			InitialSystemOffSequence = new Sequence();
			EndingSystemOffSequence = new Sequence();

			//Dialog_Ic2_System_Options
			VolumeResetDecrease = 0;
			VolumeResetIncrease = 0;
			MuteManager = false;
			m_enAfterIROnOff = EnPreampState.STILL_MUTE;
			m_enAfterPowerFailure  = EnPreampState.STILL_MUTE;
			m_bUsingZalvazoRFG = false;
			m_bUsingHTMSUAsRepeaterForICS = false;
			m_strSplashScreenFilename = "";
			TVInputMethod = EnTVInputMethod.NONE;
			TVHasDirectVideoInput = EnTVHasDirectVideoInput.NONE;
			TV2HasDirectVideoInput = EnTVHasDirectVideoInput.NONE;
			RecHasDirectInput = EnRecHasDirectInput.NONE;
			RecHasDirectSurroundInput = EnRecHasDirectSurroundInput.NONE;
			BasicProgrammingInquiry = EnBasicProgrammingInquiry.REVIEW;
			AdvancedProgrammingInquiry = EnBasicProgrammingInquiry.NONE;
			m_bCreate12VoltOutputs = false;
			m_bCreateMKFunctionKeySeq = false;
			m_bCreateTVInitEndSeq = false;
			m_bCreateMKEndingSeq = false;
			m_bCreateSystemOnOffSeq = false;
			m_bCreateFlasherOutputs = false;
			m_bCreateLineOfSight = false;
			m_bCreateTVInputManager = false;
			m_bChangePowerOnDeadTime = false;
			ConnectMSUToZR = false;
			RecAvailable = true;
			SensorConnectedToMSU = false;
			m_byZoneNumber = 1;
			// Holds 9 entries. Indexes 0..7 are flasher ports 1..8 and index 8 is the global
			// setting, which matches the XML names written in WriteXML.
			m_enIRFlasherPorts = new EnIRFlasher [MaxIRComponent+1];
			for (i=0; i < (MaxIRComponent + 1);i++)
			{
				m_enIRFlasherPorts[i] = EnIRFlasher.PASS;
			}
            TVInputManager = new TVInputManager();

            m_aIconsList = new ArrayList();
            m_bFavShowIcons = false;
            m_PegDrv = new PegDriver();
            UsingTSForICS = false;
		}

        /// <summary>
        /// Releases everything, including the client info.
        /// </summary>
        public void Dispose()
        {
            FreeMemory(true);
        }

        /// <summary>
        /// Drops every part. After this the object cannot be used until InitializeMSU runs again.
        /// Passing false keeps the client info.
        /// </summary>
        public void FreeMemory(bool bClearClientInfo)
        {
            if (bClearClientInfo)
            {
                m_ClientInfo = null;
            }

            m_Output12Volt1 = null;
            m_Output12Volt2 = null;
            m_HandheldConfig = null;
            m_pIRComponent = null;
            m_pRS232Component = null;
            m_pCiNetComponent = null;
            m_pMasterKey = null;
            SystemOnSequence = null;
            InitialSystemOffSequence = null;
            EndingSystemOffSequence = null;
            TVInputManager = null;

            // The icons and the PEG driver are disposed explicitly, not just dereferenced.
            foreach (Icon myIcon in m_aIconsList)
            {
                myIcon.Dispose();
            }

            m_aIconsList.Clear();
            m_aIconsList = null;

            m_PegDrv.Dispose();
            m_PegDrv = null;

            GC.Collect();
        }

        /// <summary>
        /// Setting this to false turns off ShowIcons on every master key. Setting it to true leaves
        /// each master key's own setting, and in both cases copies the master key's setting to its
        /// first-row favorite keys.
        /// </summary>
        public bool FavShowIcons
        {
            get
            {
                return m_bFavShowIcons;
            }

            set
            {
                m_bFavShowIcons = value;
                SetFlagShowIconsInFavorites(m_bFavShowIcons);
            }
        }

        /// <summary>
        /// Rebuilds the icon list from the first-row favorites of every master key that shows
        /// icons. A path is added once, however many keys use it. Files that do not exist are
        /// skipped, so list positions, and with them the icon indexes, depend on which files are
        /// present.
        /// </summary>
        public void PrepareiRemoteTsFavoriteKeysIconsList()
        {
            int i, j;

            // Clear icons arraylist
            foreach (Icon myIcon in m_aIconsList)
            {
                myIcon.Dispose();
            }

            m_aIconsList.Clear();
            m_aIconsList = null;
            m_aIconsList = new ArrayList();

            for (i = 1; i <= MaxMasterKeys; i++)
            {
                MasterKey masterKey = GetMasterKeyByNum(i);
                if (masterKey != null)
                {
                    for (j = 1; j <= masterKey.MaximumFavorites; j++)
                    {
                        HandheldKey hhkkey = masterKey[1, j];
                        if (hhkkey != null && masterKey.ShowIcons)
                        {
                            // We have to check if it doesnt already exists
                            // in ArrayList and also it's validity.
                            bool bFound = false;
                            int k = 0;
                            bFound = false;
                            for (; k < m_aIconsList.Count && !bFound; k++)
                            {
                                Icon tmpIcon = m_aIconsList[k] as Icon;
                                if (tmpIcon.Path == hhkkey.IconPath)
                                {
                                    bFound = true;
                                }
                            }

                            if (!bFound && System.IO.File.Exists(hhkkey.IconPath))
                            {
                                Icon myIcon = new Icon();
                                myIcon.Path = hhkkey.IconPath;
                                // The raw icon bytes are read through the shared PEG driver. That
                                // is why the driver must still exist when the list is prepared.
                                myIcon.GetRawData(ref m_PegDrv);
                                m_aIconsList.Add(myIcon);
                            }
                        }// if hhkkey != null && masterKey.ShowIcons
                    }
                }

            }
        }

        /// <summary>
        /// Returns the 1-based position of the icon with this path, which is the same number used
        /// as its table entry in the icon buffer. Returns 0 when the path is not in the list.
        /// </summary>
        public int GetFavoriteIconIndex(string icon_path)
        {
            int i = 0, index = 0;

            for (bool bFound = false; i < m_aIconsList.Count && !bFound; i++)
            {
                Icon myIcon = m_aIconsList[i] as Icon;

                if (myIcon.Path == icon_path)
                {
                    index = i + 1;
                    bFound = true;
                }
            }
            return index;
        }
        private void SetFlagShowIconsInFavorites(bool bShow)
        {
            int mk;
            for (mk = 1; mk <= MaxMasterKeys; mk++)
            {
                MasterKey masterKey = GetMasterKeyByNum(mk);
                if (masterKey != null)
                {
                    if (!bShow) masterKey.ShowIcons = false;
                    int numKey;
                    for (numKey = 1; numKey <= masterKey.MaximumFavorites; numKey++)
                    {
                        HandheldKey hhkkey = masterKey[1, numKey];
                        if (hhkkey != null)
                        {
                            hhkkey.ShowIcons = masterKey.ShowIcons;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the favorite icon block sent to the touchscreen. The first MAX_ICONS_DWORD_BYTES
        /// bytes are a table of 4-byte little-endian offsets, and entry n sits at byte n*4. The
        /// icon at list position i goes into entry i+1, so entry 0 stays zero. The records follow
        /// the table in list order. Each record holds a 4-byte icon size, the icon bytes, a 2-byte
        /// filename size counted in 2-byte units, the filename padded with zeros to that many
        /// units, a 2-byte blank size of 10, and 20 bytes of 0xFF.
        /// </summary>
        public void PrepareIconBufferToSendiRemoteTS(out byte[] buffer, out long len)
        {
            byte[] bigBuff;
            int bigMaxLength = MAX_BUFFER_ICONS;
            bigBuff = new byte[bigMaxLength];
            int i;

            int position = MAX_ICONS_DWORD_BYTES;

            for (i = 0; i < m_aIconsList.Count; i++)
            {
                Icon iconObj = m_aIconsList[i] as Icon;
                if (iconObj != null)
                {
                    int j;
                    // Worked example: a 500-byte icon named "fav.peg" (7 characters) rounds up to
                    // 4 units, so it writes 8 filename bytes. Its record is 4+500+2+8+2+20 = 536
                    // bytes.
                    int lIconSize = (int)iconObj.BufferSize;
                    int lFilenameSize = iconObj.Filename.Length;
                    // An odd character count is rounded up so the filename always fills whole
                    // 2-byte units. The padding byte is written as zero.
                    if (lFilenameSize % 2 != 0)
                    {
                        lFilenameSize++;
                    }
                    lFilenameSize /= 2;

                    // This checks whether the next record fits, with headroom. When it does not,
                    // the buffer grows in MAX_BUFFER_ICONS steps until it does, and the bytes
                    // already written are copied across. The 20 is extra room beyond the 20-byte
                    // 0xFF tail plus the 10 counted for the size fields.
                    if ((lIconSize + (2 * lFilenameSize) + position + (2 * 5)+20) > bigMaxLength)
                    {
                        byte[] auxBig = null;
                        auxBig = new byte[position];
                        for (j = 0; j < position; j++)
                        {
                            auxBig[j] = bigBuff[j];
                        }

                        bigBuff = null;
                        System.GC.Collect();

                        do
                        {
                            bigMaxLength += MAX_BUFFER_ICONS;
                        } while ((lIconSize + (2 * lFilenameSize) + position + (2 * 5)+20) > bigMaxLength);

                        bigBuff = new byte[bigMaxLength];
                        for (j = 0; j < position; j++)
                        {
                            bigBuff[j] = auxBig[j];
                        }

                        auxBig = null;
                        System.GC.Collect();
                    }

                    // The table entry is written before position advances, so it records where
                    // this record starts.
                    SetIconPosition(ref bigBuff, i + 1, position);

                    // Set Icon Size
                    bigBuff[position++] = (byte)(lIconSize & 0x000000FF);
                    bigBuff[position++] = (byte)((lIconSize & 0x0000FF00) >> 8);
                    bigBuff[position++] = (byte)((lIconSize & 0x00FF0000) >> 16);
                    bigBuff[position++] = (byte)((lIconSize & 0xFF000000) >> 24);

                    // Set Icon Buffer
                    for (j = 0; j < lIconSize; j++, position++)
                    {
                        bigBuff[position] = iconObj.Buffer[j];
                    }

                    // Set Filename Size inb bytes
                    bigBuff[position++] = (byte)(lFilenameSize & 0x00FF);
                    bigBuff[position++] = (byte)((lFilenameSize & 0xFF00) >> 8);

                    // Set Filename buffer
                    for (j = 0; j < lFilenameSize * 2; j++, position++)
                    {
                        if (j < iconObj.Filename.Length)
                        {
                            // Each character is cut to its low byte, so only single-byte
                            // characters keep their value.
                            bigBuff[position] = (byte)iconObj.Filename[j];
                        }
                        else
                        {
                            bigBuff[position] = 0;
                        }
                    }

                    int blankIconSize = 10; //x[4x][5y]
                    bigBuff[position++] = (byte)(blankIconSize & 0x00FF);
                    bigBuff[position++] = (byte)((blankIconSize & 0xFF00) >> 8);
                    for (j = 0; j < blankIconSize * 2; j++, position++)
                    {
                        bigBuff[position] = 0xFF;
                    }
                }
            }

            // The result is trimmed to the bytes actually written. With no icons it is just the
            // zeroed offset table.
            len = position;
            buffer = new byte[len];
            Array.Copy(bigBuff, buffer, len);
            bigBuff = null;
            System.GC.Collect();
        }

        /// <summary>
        /// Writes the little-endian offset for this key code at byte keycode*4 of the table. Key
        /// code 1 goes to bytes 4..7.
        /// </summary>
        private void SetIconPosition(ref byte[] buff, int keycode, int position)
        {
            int pos = keycode * 4;
            buff[pos] = (byte)(position & 0x000000FF);
            buff[pos + 1] = (byte)((position & 0x0000FF00) >> 8);
            buff[pos + 2] = (byte)((position & 0x00FF0000) >> 16);
            buff[pos + 3] = (byte)((position & 0xFF000000) >> 24);
        }

        /// <summary>
        /// Builds a 9-byte line-of-sight block. Byte 0 is 1 only for the touchscreen-only handheld,
        /// and bytes 1..8 are the per-IR-port flags. The fixed size assumes at most 8 IR ports.
        /// </summary>
        public void PrepareIRLOSBufferToSendiRemoteTS(out byte[] buffer, out long len)
        {
            buffer = new byte[9];
            buffer[0] = (byte)((HandheldType == EnHandheldType.IREMOTE_TS_ONLY) ? 0x01 : 0x00);
            int i;
            for (i = 1; i <= MaxIRComponent; i++)
            {
                buffer[i] = (byte)((m_pIRComponent[i].LineOfSight) ? 0x01 : 0x00);
            }
            len = 9;
        }

        /// <summary>
        /// Builds the splash-screen block. The first MAX_SPLASH_SCREEN_DWORD_BYTE bytes stay zero.
        /// After them come a 4-byte little-endian PEG length, the PEG bytes, a 2-byte filename
        /// length counted in characters, the filename followed by the same number of zero bytes, a
        /// 2-byte blank size of 10, and 20 bytes of 0xFF. Returns a null buffer and a length of 0
        /// when the PEG file cannot be loaded.
        /// </summary>
        public void PrepareSplashScreenBufferToSendiRemoteTS(out byte[] buffer, out long len)
        {
            if (m_PegDrv.GetPEG(m_strSplashScreenFilename))
            {
                byte[] input;
                long lenght;
                string strFilename = m_PegDrv.GetFilename;
                m_PegDrv.GetOutputFile(out input, out lenght, false);

                // example
                // C:\test.peg /// strFilename
                // 72 00 = 114 /// lenght

                // 00 00 04 00 /// 4 bytes before peg file
                // so 72 00 00 04 00 00 00....

                byte[] buff;
                int i, position;

                int lenBuff = strFilename.Length;
                // The allocation is larger than the bytes written: len+2*name+74 is allocated
                // against len+2*name+32 used. With a 114-byte PEG and an 11-character name, 210
                // bytes are allocated and 168 are written, and the result is trimmed to position.
                long total = lenght + 20 + (2 * lenBuff) + 50;

                buff = new byte[total];

                if (buff != null)
                {

                    // 4 bytes position 0x0004
                    position = MAX_SPLASH_SCREEN_DWORD_BYTE;

                    // peg filename length
                    buff[position++] = (byte)((lenght & 0x000000FF));
                    buff[position++] = (byte)((lenght & 0x0000FF00) >> 8);
                    buff[position++] = (byte)((lenght & 0x00FF0000) >> 16);
                    buff[position++] = (byte)((lenght & 0xFF000000) >> 24);

                    // set buffer
                    for (i = 0; i < lenght; i++, position++)
                    {
                        buff[position] = input[i];
                    }

                    // Set Filename Size inb bytes
                    buff[position++] = (byte)((lenBuff & 0x00FF));
                    buff[position++] = (byte)((lenBuff & 0xFF00) >> 8);

                    // Set Filename buffer
                    for (i = 0; i < lenBuff * 2; i++, position++)
                    {
                        if (i < lenBuff)
                        {
                            buff[position] = (byte)strFilename[i];
                        }
                        else
                        {
                            buff[position] = 0;
                        }
                    }

                    int blankIconSize = 10; //x[4x][5y]
                    buff[position++] = (byte)(blankIconSize & 0x00FF);
                    buff[position++] = (byte)((blankIconSize & 0xFF00) >> 8);
                    for (i = 0; i < blankIconSize * 2; i++, position++)
                    {
                        buff[position] = 0xFF;
                    }

                    len = position;

                    buffer = new byte[len];
                    Array.Copy(buff, buffer, len);

                    input = null;
                    buff = null;

                    GC.Collect();
                }
                else
                {
                    buffer = null;
                    len = 0;
                }
            }
            else
            {
                buffer = null;
                len = 0;
            }
        }

		/// <summary>
		/// Master Key index property
		///	</summary>
		/// <value>Read/write MasterKey at setting from 1 to 12<BR></value>
		/// 
		public MasterKey this [int iMKIndex]
		{
			get{
				if (iMKIndex <=0 || iMKIndex > MaxMasterKeys)
				{
					return null;
				}
				return m_pMasterKey[iMKIndex];
			}
			set{
				if (iMKIndex <=0 || iMKIndex > MaxMasterKeys)
				{
					return;
				}
				m_pMasterKey[iMKIndex] = value;
			}
		}

		/// <summary>
		/// MasterKeys property returns an array of 12 Masterkys
		///	</summary>
		/// <value>Index 0 is unused and index 1 to 12 contains the 12 different Masterkeys<BR></value>
		/// 
		public MasterKey[] MasterKeys
		{
			get{
				return m_pMasterKey;
			}
		}

		/// <summary>
		/// Which interface is being used as defined by the enumerated type EnHandheldType.
        /// This is used internally by the ICS and probably should not be fooled with!
		///	</summary>
		/// <value>Read/write current hand held type property<BR></value>
		/// 
		public EnHandheldType HandheldType
		{
			get{
				return m_enHandheldType;
			}
			set{
				m_enHandheldType = value;
			}
		}

		/// <summary>
		/// Indicates if the device is in or out of Zalvazo Systems Assembly
		///	</summary>
		/// <value>Read/write true if the device is external or false if internal<BR></value>
		/// 
		public bool DeviceOutsideEnvironment
		{
			get{
				return m_bDevOutsideEnvironment;
			}
			set{
				m_bDevOutsideEnvironment = value;
			}
		}

		/// <summary>
		/// Indicates if an ICS sensor is connected to the joystick (true) or not (false)
		///	</summary>
		/// <value>Read/write property<BR></value>
		/// 
		public bool ICSPresent
		{
			get{
				return m_bICSPresent;
			}
			set{
				m_bICSPresent = value;
			}
		}

		/// <summary>
		/// Client information is the name of the installer and the model of the system 
		/// being installed.  This property is used by the IC2 Main Dialog.
		///	</summary>
		/// <value>Read/write Client info object<BR></value>
		/// 
		public ClientInfo Client
		{
			get{
				return m_ClientInfo;
			}
			set{
				m_ClientInfo = value;
			}
		}

		/// <summary>
		/// This gets or sets the TV setup used.
		///	</summary>
		/// <value>Read/write TV setup property<BR></value>
		/// 
		public EnMSUTvSetup TvSetup
		{
			get{
				return m_enTvSetup;
			}
			set{
				m_enTvSetup = value;
			}
		}

		/// <summary>
		/// Indicates the global IR flasher output mode
		///	</summary>
		/// <value>Read/write global IR flasher mode property<BR></value>
		/// 
		public EnFlasherMode GlobalIROutput
		{
			get{
				return m_enGlobalIROutput;
			}
			set{
				m_enGlobalIROutput = value;
			}
		}

		/// <summary>
		/// Indicates the TV IR flasher output mode
		///	</summary>
		/// <value>Read/write TV IR flasher output property<BR></value>
		/// 
		public EnFlasherMode TvIROutput
		{
			get{
				return m_enTVIROutput;
			}
			set{
				m_enTVIROutput = value;
			}
		}

		/// <summary>
		/// Indicates the source1 IR flasher output mode
		///	</summary>
		/// <value>Read/write source 1 IR flasher output mode<BR></value>
		/// 
		public EnFlasherMode Source1IROutput
		{
			get{
				return m_enSource1Output;
			}
			set{
				m_enSource1Output = value;
			}
		}
		
		/// <summary>
		/// This is one of two 12 volt output connectors.  Each connector
		/// contains 4 pairs of high/low output pins and one red LED.
		///	</summary>
		/// <value>Read/write the number one 12 volt output pin pair configuration<BR></value>
		/// 
		public Output12Volts Output12Volt1
		{
			get{
				return m_Output12Volt1;
			}
			set{
				m_Output12Volt1 = value;
			}
		}

		/// <summary>
		/// This is one of two 12 volt output connectors.  Each connector
		/// contains 4 pairs of high/low output pins and one red LED.
		///	</summary>
		/// <value>Read/write the number two 12 volt output pin pair configuration<BR></value>
		/// 
		public Output12Volts Output12Volt2
		{
			get{
				return m_Output12Volt2;
			}
			set{
				m_Output12Volt2 = value;
			}
		}
		
		/// <summary>
		/// This identifies the number of devices controlled by your MSU.  
		/// It identifies what number devices are under which Master Keys
		/// and vice versa.
		///	</summary>
		/// <value>Read/write this configuration information for devices/master keys<BR></value>
		/// 
		public HandheldConfig HandheldConfiguration
		{
			get{
				return m_HandheldConfig;
			}
			set{
				m_HandheldConfig = value;
			}
		}

		/// <summary>
		/// This property references a specific 
		/// IR output device configuration for 1 through 8 devices.
		///	</summary>
		/// <value>Read only information about out device #<BR></value>
		///
        public Component IRComponent(int index)
        {
            if (m_pIRComponent != null)
                return m_pIRComponent[index];
            return null;
        }

		/// <summary>
		/// This property defines the number of IR components used.
		///	</summary>
		/// <value>Read/write number of IR outputs property depending on the hand held type<BR></value>
		/// 
		public int MaxIRComponent
		{
			get{
				return m_iMaxIRComponent;
			}
			set{
				m_iMaxIRComponent = value;
			}
		}

		/// <summary>
		/// Using this property for serial devices from port 1 through 8.
		///	</summary>
		/// <value>Read only information for RS232 properties<BR></value>
		///
        public Component RS232Component(int index)
        {
            if (m_pRS232Component != null)
                return m_pRS232Component[index];
            return null;
        }

		/// <summary>
		/// This property defines the max number of RS232 components used.
		///	</summary>
		/// <value>Read/write number of RS232 ports
		/// property depending on the hand held type<BR></value>
		/// 
		public int MaxRS232Component
		{
			get{
				return m_iMaxRS232Component;
			}
			set{
				m_iMaxRS232Component = value;
			}
		}

		/// <summary>
		/// Using this property for CiNet devices from slot 1 through 6.
		///	</summary>
		/// <value>Read only information for CiNet properties<BR></value>
		///
        public Component CiNetComponent(int index)
        {
            if (m_pCiNetComponent != null)
                return m_pCiNetComponent[index];
            return null;
        }

		/// <summary>
		/// This property defines the max number of CiNet components used.
		///	</summary>
		/// <value>Read/write number of CiNet properties
		/// depending on the hand held type<BR></value>
		/// 
		public int MaxCiNetComponent
		{
			get{
				return m_iMaxCiNetComponent;
			}
			set{
				m_iMaxCiNetComponent = value;
			}
		}

		/// <summary>
		/// This returns the current maximum number of Master Keys used as defined by the hand held model number.
		///	</summary>
		/// <value>Read/write MaxMasterKeys number property depending on the master key number
		/// ie. Bottom Master Key = 1 and Top Master Key = 12<BR></value>
		/// 
		public int MaxMasterKeys
		{
			get{
				return m_iMaxMasterKeys;
			}
			set{
				m_iMaxMasterKeys = value;
			}
		}

		/// <summary>
		/// This returns the current maximum number of Master Keys tiny as defined by the hand held model number.
		///	</summary>
		/// <value>Read only number of 12 maximum master keys for hand held TINY<BR></value>
		/// 
        public int MaxMasterKeysTiny
		{
			get{
				return 12;
			}
		}

		/// <summary>
		/// This returns the current maximum number of Master Keys future as defined by the hand held model number.
		///	</summary>
		/// <value>Read only number of 24 maximum master keys for hand held FUTURE<BR></value>
		/// 
        public int MaxMasterKeysFuture
        {
			get{
				return 24;
			}
		}

		/// <summary>
		/// This property defines the sequence that is sent when the
		/// master key turns the device on.
		///	</summary>
		/// <value>All commands when the system is powered ON<BR></value>
		//
		public Sequence SystemOnSequence
		{
			get{
				return m_SystemONSeq;
			}
			set{
				m_SystemONSeq=value;
			}
		}

		/// <summary>
		/// This property defines the sequence that is sent when the
		/// master key starts to turn the device off.
		///	</summary>
		/// <value>Partial commands when the system is at the beginning of turning off state.
		/// This means that these are the first commands which are sent when turning the system off<BR></value>
        //
		public Sequence InitialSystemOffSequence
		{
			get{
				return m_SystemOFFInitialSeq;
			}
			set{
				m_SystemOFFInitialSeq=value;
			}
		}

		/// <summary>
		/// This property defines the sequence that is sent when the master
		/// key has completed turning the device off.
		///	</summary>
		/// <value>These are the final commands when the system has been turned off and sending the final commands<BR></value>
		//
		public Sequence EndingSystemOffSequence
		{
			get{
				return m_SystemOFFEndingSeq;
			}
			set{
				m_SystemOFFEndingSeq=value;
			}
		}

		/// <summary>
		/// This property tells how many consecutive volume down key presses needs 
		/// to be pressed to get back to going to 0 (off)
		///	</summary>
		/// <value> (off) is 0 and (on) is 1, This is a number telling how many consecutive volume 
		/// down key presses to reset volume to off position<BR></value>
		//
		public int VolumeResetDecrease
		{
			get{
				return m_iVolResetDecrease;
			}
			set{
				m_iVolResetDecrease=value;
			}
		}
		
		/// <summary>
		/// This property tells how many consecutive volume up key presses needs 
		/// to be pressed to get back to going to 0 (off)
		///	</summary>
		/// <value>This returns a numeric type telling how many consecutive volume UP key 
		/// presses to reset volume to a desired position<BR></value>
		//
		public int VolumeResetIncrease
		{
			get{
				return m_iVolResetIncrease;
			}
			set{
				m_iVolResetIncrease=value;
			}
		}

		/// <summary>
		/// This property tells the IC2 Interface Software to account for
		/// holding down the mute button for going up or down in levels. 
		/// (Usually used with HT100A or HT150A ReceiverS)
		///	</summary>
		/// <value>On or Off<BR></value>
		//
		public bool MuteManager
		{
			get{
				return m_bMuteManager;
			}
			set{
				m_bMuteManager=value;
			}
		}

		/// <summary>
		/// This property tells the IC2 Interface Software to what preamp output
		/// state is after sending an IR command.  The preamp state cycles between:
		/// Still Power off, Still Mute, Still Minimum, and Still Maximum.
		///	</summary>
		/// <value>After IR command, possible values 1=still power off, 2=still mute, 3=still minimum or 4=still maximum<BR></value>
		//
		public EnPreampState AfterIROnOff
		{
			get{
				return m_enAfterIROnOff;
			}
			set{
				m_enAfterIROnOff=value;
			}
		}

		/// <summary>
		/// This property tells the IC2 Interface Software to what preamp output
		/// state is after power failure.  The preamp state cycles between:
		/// Still Power off, Still Mute, Still Minimum, and Still Maximum.
		///	</summary>
		/// <value>After power failure, possible values 1=still power off, 2=still mute, 3=still minimum or 4=still maximum<BR></value>
		//
		public EnPreampState AfterPowerFailure
		{
			get{
				return m_enAfterPowerFailure;
			}
			set{
				m_enAfterPowerFailure=value;
			}
		}

		/// <summary>
		/// This property returns the state of volume control being received via RS-232 from the Zalvazo RFG
		///	</summary>
		/// <value>On/Off (1/0), true for Zalvazo RFG volume control via RS232 or false for IR<BR></value>
		//
		public bool UsingZalvazoRFG
		{
			get{
				return m_bUsingZalvazoRFG;
			}
			set{
				m_bUsingZalvazoRFG=value;
			}
		}

		//** 3.0.1399.50038 Support for HT-MSU 
		/// <summary>
		/// This property tells if the MSU is being using like a repeater connected with another HT-MSU.
		///	</summary>
		/// <value>This property is being used internally. It tells if the HTMSU is configures as a repeater. <BR></value>
		//
		public bool UsingHTMSUAsRepeaterForICS
		{
			get{
				return m_bUsingHTMSUAsRepeaterForICS;
			}
			set{
				m_bUsingHTMSUAsRepeaterForICS=value;
			}
		}
		//** 3.0.1399.50038 End

		/// <summary>
		/// This property represents which peg file in flash will be displayed during download. 
		/// All PEG files for selection are download.peg or download.3.peg stored in ICS flash. 
		/// If this string is null, the IC2 will provide a communication default update graphic.
		///	</summary>
		/// <value>PEG splash screen image filename, This is usually represented by download.peg but could contain 
		/// a user chosen filename as well<BR></value>
		//
		public string SplashScreeniReomteTS
		{
			get{
				return m_strSplashScreenFilename;
			}
			set{
				m_strSplashScreenFilename=value;
			}
		}

		/// <summary>
		/// This property controls what method is taken concerning code downloaded to 
		/// change TV inputs.  Properties include controlling the TV through IR command,
		/// TV input button or there is no TV input method at all.  This property has
		/// no relevance unless there are TV input method commands in the download code
		///	</summary>
		/// <value>TV Input Method, NONE, IR, or TV INPUT BUTTON<BR></value>
		//
		public EnTVInputMethod TVInputMethod
		{
			get{
				return m_enTVInputMethod;
			}
			set{
				m_enTVInputMethod=value;
			}
		}

		public TVInputManager TVInputManager
		{
			get{
				return m_TVInputManager;
			}
			set{
				m_TVInputManager=value;
			}
		}

		/// <summary>
		/// This property controls what method for a direct video input into your TV.  Is used by the IC2
		/// when the user create TVInitializeSequence or TVEndingSequences.
		///	</summary>
		/// <value>TV Direct Video, Is a TV direct video input connection available, NONE, PHYSICAL PORT 1, 
		///	PHYSICAL PORT 2<BR></value>
		//
		public EnTVHasDirectVideoInput TVHasDirectVideoInput
		{
			get{
				return m_enTVHasDirectVideoInput;
			}
			set{
				m_enTVHasDirectVideoInput=value;
			}
		}

		/// <summary>
		/// This property controls what method for a direct video input into your TV 2 
		/// is used in the TVInitializeSequence or TVEndingSequences.
		///	</summary>
		/// <value>TV2 Direct Video, Is a TV2 direct video input connection available, NONE, PHYSICAL PORT 1, 
		///	PHYSICAL PORT 2<BR></value>
		//
		public EnTVHasDirectVideoInput TV2HasDirectVideoInput
		{
			get{
				return m_enTV2HasDirectVideoInput;
			}
			set{
				m_enTV2HasDirectVideoInput=value;
			}
		}

		/// <summary>
		/// This property controls what method for a direct video input into your TV.  Is used by the IC2
		/// when the user create RecInitializeSEquence.
		///	</summary>
		/// <value>Receiver Has Direct Input, NONE, AUDIO, SAT/V2, AUX/V2<BR></value>
		//
		public EnRecHasDirectInput RecHasDirectInput
		{
			get{
				return m_enRecHasDirectInput;
			}
			set{
				m_enRecHasDirectInput=value;
			}
		}

		/// <summary>
		/// This property controls if the receiver has a specialized direct surround (Home Theater) input connector into the receiver.
		///	</summary>
		/// <value>Receiver has a direct surround input connection in the receiver, NONE, or DIRECT SURROUND INPUT<BR></value>
		//
		public EnRecHasDirectSurroundInput RecHasDirectSurroundInput
		{
			get{
				return m_enRecHasDirectSurroundInput;
			}
			set{
				m_enRecHasDirectSurroundInput=value;
			}
		}

		/// <summary>
		/// This property controls how much confirmtion the user will need when using
		/// the IC2 Interface Software.  Options are: NONE where the user will need no additional
		/// information to use the software, REVIEW will have the user confirm what is needed but
		/// will not have to enter specific but further 2 and 3 line displays of components in the system,
		/// or FULL where the user will need to identify further 2 line displays for TV input manager components
		/// in the system and 3 line displays are required when specifying the surround or receiver in the system.
		/// 
		/// 3.0.1165.26504	|Updated the operation/review inquiry to better remind the user about 
		///					|which to select.
		///					|Also added the ability to get the Sensor Connected to MSU for the inquiry.
		///					|This will be used to check if they have connected a pinky mouse to the 
		///					|MSU's Sensor port.
		///	</summary>
		/// <value>Basic or simple confirmations required, Default=Review <BR></value>
		//
		public EnBasicProgrammingInquiry BasicProgrammingInquiry
		{
			get{
				return m_enBasicProgrammingInquiry;
			}
			set{
				m_enBasicProgrammingInquiry=value;
			}
		}

		/// <summary>
		/// This property controls how much confirmtion the user will need when using
		/// the IC2 Interface Software.  Options are: NONE where the user will need no additional
		/// information to use the software, REVIEW will have the user confirm what is needed but
		/// will not have to enter specific but further 2 and 3 line displays of components in the system,
		/// or FULL where the user will need to identify further 2 line displays for TV input manager components
		/// in the system and 3 line displays are required when specifying the surround or receiver in the system.
		///	</summary>
		/// <value>Basic or advanced confirmations required, Default=None <BR></value>
		//
		public EnBasicProgrammingInquiry AdvancedProgrammingInquiry
		{
			get{
				return m_enAdvancedProgrammingInquiry;
			}
			set{
				m_enAdvancedProgrammingInquiry=value;
			}
		}

		/// <summary>
		/// Indicates whether the MSU is connected to a ZR.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool ConnectMSUToZR
		{
			get{
				return m_bConnectMSUToZR;
			}
			set{
				m_bConnectMSUToZR=value;
			}
		}


		/// <summary>
		/// Indicates whether a sensor is connected to the MSU's sensor port.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool SensorConnectedToMSU
		{
			get{
				return m_bSensorConnectedToMSU;
			}
			set{
				m_bSensorConnectedToMSU=value;
			}
		}

		/// <summary>
		/// Indicates whether the 12 volt outputs are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool Create12VoltOutputs
		{
			get{
				return m_bCreate12VoltOutputs;
			}
			set{
				m_bCreate12VoltOutputs=value;
			}
		}

		/// <summary>
		/// Indicates whether the master key function key sequences are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateMKFunctionKeySeq
		{
			get{
				return m_bCreateMKFunctionKeySeq;
			}
			set{
				m_bCreateMKFunctionKeySeq=value;
			}
		}

		/// <summary>
		/// Indicates whether the TV initial and ending sequences are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateTVInitEndSeq
		{
			get{
				return m_bCreateTVInitEndSeq;
			}
			set{
				m_bCreateTVInitEndSeq=value;
			}
		}

		/// <summary>
		/// Indicates whether the master key ending sequences are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateMKEndingSeq
		{
			get{
				return m_bCreateMKEndingSeq;
			}
			set{
				m_bCreateMKEndingSeq=value;
			}
		}

		/// <summary>
		/// Indicates whether the system ON and system OFF sequences are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateSystemOnOffSeq
		{
			get{
				return m_bCreateSystemOnOffSeq;
			}
			set{
				m_bCreateSystemOnOffSeq=value;
			}
		}
		/// <summary>
		/// Indicates whether the flasher outputs are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateFlasherOutputs
		{
			get{
				return m_bCreateFlasherOutputs;
			}
			set{
				m_bCreateFlasherOutputs=value;
			}
		}
		/// <summary>
		/// Indicates whether the line of sight settings are to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateLineOfSight
		{
			get{
				return m_bCreateLineOfSight;
			}
			set{
				m_bCreateLineOfSight=value;
			}
		}
		/// <summary>
		/// Indicates whether a receiver is available in the system.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool RecAvailable
		{
			get{
				return m_bRecAvailable;
			}
			set{
				m_bRecAvailable=value;
			}
		}
		/// <summary>
		/// Indicates whether the TV input manager is to be created.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool CreateTVInputManager
		{
			get{
				return m_bCreateTVInputManager;
			}
			set{
				m_bCreateTVInputManager=value;
			}
		}
		/// <summary>
		/// Indicates whether the power on dead time is to be changed.
		///	</summary>
		/// <value>false=no, true=yes<BR></value>
		//
		public bool ChangePowerOnDeadTime
		{
			get{
				return m_bChangePowerOnDeadTime;
			}
			set{
				m_bChangePowerOnDeadTime=value;
			}
		}
		/// <summary>
		/// IR sensor pass through setting of each IR flasher port.
		/// Index 8 holds the global setting.
		///	</summary>
		/// <value>Array of IR flasher settings<BR></value>
		//
		public EnIRFlasher [] IRFlasherPorts
		{
			get{
				return m_enIRFlasherPorts;
			}
			set{
				m_enIRFlasherPorts=value;
			}
		}

		/// <summary>
		/// This property tells the location for this send or receive in a multi-zone
		/// installatin.  It has no bearing in a non-zone installation.
		///	</summary>
		/// <value>Account number for full zone capabilities<BR></value>
		//
		public byte Zone
		{
			get{
				return m_byZoneNumber;
			}
			set{
				m_byZoneNumber=value;
			}
		}

		/// <summary>
		/// This property tells if the MSU has a valid re-programming from the IC2.
		/// KIM should be able to detect the changes of this property when the MSU 
		/// sends the message ResponseData.  This is done at the end of ConnectHT
		/// in the KIM during Communication().
		///	</summary>
		/// <value>0 means no-changes, 1 means changes<BR></value>
		//
		public bool Modify
		{
			get{
				return m_bModify;
			}
			set{
				m_bModify=value;
			}
		}

        public bool UsingTSForICS
        {
            get
            {
                return m_bUsingTSForICS;
            }

            set
            {
                m_bUsingTSForICS = value;
            }
        }
		/// <summary>
		/// Returns masterkey given text label
		///	</summary>
		/// <param name="label">Label to search for<BR></param>
		/// <returns>MasterKey object if found or null if not found<BR></returns>
		//
		public MasterKey GetMasterKeyByLabel(string label)
		{
			MasterKey mk = null;
			for(int i=1;i<=MaxMasterKeys;i++)
			{
				if(m_pMasterKey[i]!= null && m_pMasterKey[i].Label==label)
				{
					mk = m_pMasterKey[i];
					break;
				}
			}
			return mk;
		}

        public MasterKey GetMasterKeyByNum(int MkNum)
        {
            MasterKey mkRet = null;

            // Only the upper bound is checked, against MaxMasterKeysFuture, so a key above
            // MaxMasterKeys can still be returned. A negative number throws
            // IndexOutOfRangeException.
            if (MkNum <= MaxMasterKeysFuture)
            {
                if (m_pMasterKey[MkNum] != null)
                {
                    mkRet = m_pMasterKey[MkNum];
                }
            }
            return mkRet;
        }

        public void SetMasterKeyByNum(MasterKey mk, int iMkNum)
        {
            // Numbers above MaxMasterKeys are ignored, and a negative number throws.
            if (iMkNum <= MaxMasterKeys)
            {
                m_pMasterKey[iMkNum] = mk;
            }
        }

		/// <summary>
		/// Returns component brand given Master Key number
		///	</summary>
		/// <returns>Component brand name or empty string<BR></returns>
		//
		public string GetMasterKeyComponentBrand(int iMkNum)
		{
			Component comp = GetMasterKeyComponent(iMkNum);
			string s="";
			if(comp != null)
			{
				s = comp.Brand;
			}
			return s;
		}

		/// <summary>
		/// Returns component Type given Master Key number
		///	</summary>
		/// <returns>Component type or empty string if not found<BR></returns>
		//
		public string GetMasterKeyComponentType(int iMkNum)
		{
			Component comp = GetMasterKeyComponent(iMkNum);
			string s="";
			if(comp != null)
			{
				s = comp.Type;
			}
			return s;
		}

		/// <summary>
		/// Returns component Model given Master Key number
		///	</summary>
		/// <returns>Component model name or empty string if not found<BR></returns>
		//
		public string GetMasterKeyComponentModel(int iMkNum)
		{
			Component comp = GetMasterKeyComponent(iMkNum);
			string s="";
			if(comp != null)
			{
				s = comp.Model;
			}
			return s;
		}

		/// <summary>
		/// Returns component given port type and port number
        /// EnPortType enPortType
        /// int iPortNum
		///	</summary>
		/// <returns>Component object or null<BR></returns>
		//
		public Component GetComponentByTypeAndPort(EnPortType enPortType, int iPortNum)
		{
			Component comp = null;
			if(enPortType == EnPortType.IR)
			{
				if (iPortNum <= MaxIRComponent && m_pIRComponent[iPortNum] != null)
				{
					comp = m_pIRComponent[iPortNum];
				}
			}
			else if(enPortType == EnPortType.RS232)
			{
				if (iPortNum <= MaxRS232Component && m_pRS232Component[iPortNum] != null)
				{
					comp = m_pRS232Component[iPortNum];
				}
			}
			else if(enPortType == EnPortType.CiNet)
			{
				if (iPortNum <= MaxCiNetComponent && m_pCiNetComponent[iPortNum] != null)
				{
					comp = m_pCiNetComponent[iPortNum];
				}
			}
			return comp;
		}

		/// <summary>
		/// Store a component by port type and port number
		///	</summary>
		/// <param name="component">Component to store.<BR></param>
		/// <param name="enPortType">Port type IR, RS232, or CiNet<BR></param>
		/// <param name="iPortNum">The component number<BR></param>
		/// <returns>None<BR></returns>
        public void SetComponentByTypeAndPort(Component component, EnPortType enPortType, int iPortNum)
		{
			if (enPortType == EnPortType.IR)
			{
				// Only a slot that already holds a component is replaced. Out-of-range port
				// numbers are ignored.
				if (iPortNum <= MaxIRComponent && m_pIRComponent[iPortNum] != null)
				{
					m_pIRComponent[iPortNum] = component;
				}
			}
			else if (enPortType == EnPortType.RS232)
			{
				if (iPortNum <= MaxRS232Component && m_pRS232Component[iPortNum] != null)
				{
					m_pRS232Component[iPortNum] = component;
				}
			}
			else if (enPortType == EnPortType.CiNet)
			{
				if (iPortNum <= MaxCiNetComponent && m_pCiNetComponent[iPortNum] != null)
				{
					m_pCiNetComponent[iPortNum] = component;
				}
			}
		}
		/// <summary>
		/// Use to get from the user document the component TVRec type.
		///	</summary>
		/// <param name="iPortNum">Port number (0 = Receiver, 1 = TV, 7 = TV2, 8 = Surr).<BR></param>
		/// <param name="enTVRecType">The tvrec types.<BR></param>
		/// <returns>The component object from the document.<BR></returns>
		public Component GetTVRecComponentByPortNumAndTVTecType(int iPortNum, EnTVRecType enTVRecType)
		{
			Component comp = null;

			if ((iPortNum == 8) || (iPortNum == 7) || ((iPortNum == 1) && (TvSetup == EnMSUTvSetup.DUAL_TV)))
			{
				// An IR component must match the type and have a brand, type and model. If it does
				// not, the RS232 component at the same port is tried.
				if (m_pIRComponent[iPortNum] != null && m_pIRComponent[iPortNum].PortType == EnPortType.IR 
					&& m_pIRComponent[iPortNum].TVRecType == enTVRecType && m_pIRComponent[iPortNum].Brand != "" 
					&& m_pIRComponent[iPortNum].Type != "" && m_pIRComponent[iPortNum].Model != "" )
				{
					comp = m_pIRComponent[iPortNum];
				}

				if (comp == null && m_pRS232Component[iPortNum] != null && m_pRS232Component[iPortNum].PortType == EnPortType.RS232 
					&& m_pRS232Component[iPortNum].TVRecType == enTVRecType && m_pRS232Component[iPortNum].Brand != ""  
					&& m_pRS232Component[iPortNum].Type != "" && m_pRS232Component[iPortNum].Model != "" )
				{
					comp = m_pRS232Component[iPortNum];
				}

				// If neither matches, the IR slot is returned anyway with its port type forced
				// back to IR. This changes the stored component.
				if (comp == null)
				{
					m_pIRComponent[iPortNum].PortType = EnPortType.IR;
					comp = m_pIRComponent[iPortNum];
				}
			}

			return comp;
		}

		/// <summary>
		/// Retrieves the number of components of a certain EnPortType
		///	</summary>
		/// <returns>Number of components<BR></returns>
		//
		public int NumOfComponents(EnPortType enPortType)
		{
			int iRetVal=0;
			if(enPortType == EnPortType.IR || enPortType == EnPortType.ALL)
			{
				for (int i = 1; i <= MaxIRComponent; i++)
				{
					try
					{
						Component comp = m_pIRComponent[i];
						// Brand is only checked for null while Type and Model must be non-empty. A
						// null slot or null field throws, and the empty catch skips that port.
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal++;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			if(enPortType == EnPortType.RS232 || enPortType == EnPortType.ALL)
			{
				for (int i = 1; i <= MaxRS232Component; i++)
				{
					try
					{
						Component comp = m_pRS232Component[i];
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal++;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			if(enPortType == EnPortType.CiNet || enPortType == EnPortType.ALL)
			{
				for (int i = 1; i <= MaxCiNetComponent; i++)
				{
					try
					{
						Component comp = m_pCiNetComponent[i];
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal++;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			return iRetVal;
		}

		/// <summary>
		/// Retrieves the port number of the first used component of a certain 
		/// EnPortType given a specified component store type
		///	</summary>
		/// <returns>Component store type or -1 if not found<BR></returns>
		//
		public int GetPortNumOfFirstUsedComponent(EnPortType enPortType)
		{
			int iRetVal = -1;
			if(enPortType == EnPortType.IR)
			{
				for (int i = 1; i <= MaxIRComponent; i++)
				{
					try
					{
						Component comp = m_pIRComponent[i];
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal=i;
							break;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			else if(enPortType == EnPortType.RS232)
			{
				for (int i = 1; i <= MaxRS232Component; i++)
				{
					try
					{
						Component comp = m_pRS232Component[i];
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal=i;
							break;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			else if(enPortType == EnPortType.CiNet)
			{
				for (int i = 1; i <= MaxCiNetComponent; i++)
				{
					try
					{
						Component comp = m_pCiNetComponent[i];
						if(comp.Brand != null && comp.Type != "" && comp.Model != "")
						{
							iRetVal=i;
							break;
						}
					}
					catch(Exception)
					{
					}
				}
			}
			return iRetVal;
		}

		/// <summary>
		/// Returns the component assigned to the Master Key given the Master Key Number
		///	</summary>
		/// <returns>Component object or null if not found<BR></returns>
		/// 
		public Component GetMasterKeyComponent(int iMkNum)
		{
			Component comp = null;
			if (iMkNum <= MaxMasterKeys && m_pMasterKey[iMkNum] != null)
			{
				comp=GetComponentByTypeAndPort(m_pMasterKey[iMkNum].ComponentPortType,
					m_pMasterKey[iMkNum].ComponentPort);
			}
			return comp;
		}

		/// <summary>
		/// Return the TVRec port number for a given EnTVRecType
		///	</summary>
		/// <returns>TVRec port number or 0 if not found<BR></returns>
		/// 
		public int GetPortNumberForTVRec(EnTVRecType type)
		{
			int index;
			int iRetVal = 0;
			bool bFound=false;

			// IR ports are searched first, then RS232. The first component with this type wins.
			// CiNet ports are not searched.
			for(index=1;index<=MaxIRComponent && !bFound;index++)
			{
				Component comp = m_pIRComponent[index];
				if(comp.TVRecType == type)
				{
					// The component's own port number is returned, not the loop index.
					iRetVal=comp.PortNumber;
					bFound=true;
				}
			}
			if(!bFound)
			{
				for(index=1;index<=MaxRS232Component && !bFound;index++)
				{
					Component comp = m_pRS232Component[index];
					if(comp.TVRecType == type)
					{
						iRetVal=comp.PortNumber;
						bFound=true;
					}
				}
			}
			return iRetVal;
		}

		/// <summary>
		/// Returns the TVRec port type for a given EnTVRecType
		///	</summary>
		/// <returns>TVRec port type or EnPortType.NONE if not found<BR></returns>
		/// 
		public EnPortType GetPortTypeForTVRec(EnTVRecType type)
		{
			int index;
			EnPortType iRetVal = EnPortType.NONE;
			bool bFound=false;

			for(index=1;index<=MaxIRComponent && !bFound;index++)
			{
				Component comp = m_pIRComponent[index];
				if(comp.TVRecType == type)
				{
					iRetVal=comp.PortType;
					bFound=true;
				}
			}

			if(!bFound)
			{
				for(index=1;index<=MaxRS232Component && !bFound;index++)
				{
					Component comp = m_pRS232Component[index];
					if(comp.TVRecType == type)
					{
						iRetVal=comp.PortType;
						bFound=true;
					}
				}
			}
			return iRetVal;
		}

		/// <summary>
		/// This method sets the labels for the masterkeys.
		///	</summary>
		/// <returns>None<BR></returns>
		/// 
		public void Test_SetMasterKeyLabels()
		{
			for(int iMasterKey=1;iMasterKey<=MaxMasterKeys; iMasterKey++)
			{
				m_pMasterKey[iMasterKey].Label = "MK-Label-"+iMasterKey.ToString();
			}
		}

		/// <summary>
		/// Initialize all masterkeys<BR>
		///	</summary>
		/// <returns>None<BR></returns>
		//
		void InitMasterKeys()
		{
			// Fills every slot from 0 to MaxMasterKeysFuture, so lookups up to 24 never find a
			// null key.
			for(int i=0; i<=MaxMasterKeysFuture; i++)
			{
				MasterKey MasterKey_i = new MasterKey(this, HandheldType, EnPortType.NONE, 0);
				m_pMasterKey[i]=MasterKey_i;
			}
		}

		/// <summary>
		/// Initialize all IR Components<br>
		///	</summary>
		/// <returns>None<BR></returns>
		//
		void InitIRComponents()
		{
			for (int i = 0; i <= MaxIRComponent; i++)
			{
				Component Comp = new Component(EnPortType.IR, i);
				m_pIRComponent[i] = Comp;
			}
		}

		/// <summary>
		/// Initialize all RS232 Components
		///	</summary>
		/// <returns>None<BR></returns>
		//
		void InitRS232Components()
		{
			for (int i = 0; i <= MaxRS232Component; i++)
			{
				Component Comp = new Component(EnPortType.RS232, i);
				m_pRS232Component[i] = Comp;
			}
		}

		/// <summary>
		/// Initialize all CiNet Components
		///	</summary>
		/// <returns>None<BR></returns>
		//
		void InitCiNetComponents()
		{
			for (int i = 0; i <= MaxCiNetComponent; i++)
			{
				Component Comp = new Component(EnPortType.CiNet, i);
				m_pCiNetComponent[i] = Comp;
				// Each CiNet component's slot number is set to its array index.
				m_pCiNetComponent[i].Slot = i;
			}
		}

		/// <summary>
		/// Resets the components of a list<BR>
        /// Component[] CompList
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void ClearComponents(Component[] CompList)
		{
            foreach (Component comp in CompList)
            {
                if (comp != null) comp.Clear();
            }
		}

		/// <summary>
		/// Reset the whole Component list according to the specified portType<BR>
        /// EnPortType portType
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void ClearComponentList(EnPortType enPortType)
		{
			if(enPortType == EnPortType.IR)
			{
				ClearComponents(m_pIRComponent);
			}
			else if(enPortType == EnPortType.RS232)
			{
				ClearComponents(m_pRS232Component);
			}
			else if(enPortType == EnPortType.CiNet)
			{
				ClearComponents(m_pCiNetComponent);
			}
		}

		
		/// <summary>
		/// Read MSU data from XML document
        /// Form form
        /// XmlNode pNode
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void ReadXML(Form form, XmlNode pNode)
		{
			int iCounter = 0;
			XmlNode childNode;
			bool bValid = false;
			EnHandheldType enHandheldType = EnHandheldType.NONE;
			bool bDev = false;
			bool bICS = false;

			childNode = pNode.FirstChild;
            DlgProgressForm pProgressDlg = new DlgProgressForm();
            pProgressDlg.Show(form);

            form.Enabled = false;
            Win32.ReleaseMessages();
            // The total of 49 is the number of steps the dialog expects. Each element handled
            // below adds one step.
            pProgressDlg.SetTotalProgress("Open XML File", 49);

			for(;childNode!=null; childNode=childNode.NextSibling)
			{
                if (childNode.Name == "HandheldType")
                {
                    pProgressDlg.SetPartialProgress("Handheld Type", 1);
                    enHandheldType = (EnHandheldType)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
					iCounter++;
                }
                else if (childNode.Name == "DeviceOutsideEnvironment")
                {
                    pProgressDlg.SetPartialProgress("Device Outside Environment", 1);
                    bDev = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
					iCounter++;
                }
                else if (childNode.Name == "ICSPresent")
                {
                    pProgressDlg.SetPartialProgress("ICS Present", 1);
                    bICS = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
					iCounter++;
					if(iCounter==3) //All Valid values
					{
						bValid=true;
					}
                    pProgressDlg.SetPartialProgress("Initialization MSU memory", 1);
                    pProgressDlg.SetPartialMarquee();
                    Win32.ReleaseMessages();
                    // All parts, including the client info, are dropped and rebuilt with the
                    // header values. Anything loaded into this object before this element is lost.
                    FreeMemory(true);
                    Win32.ReleaseMessages();
					InitializeMSU(enHandheldType, bDev, bICS);

					//Adding support for HT-MSU
					if(HandheldType == EnHandheldType.HT_MSU_ONLY || HandheldType == EnHandheldType.NONE)
					{
						MaxMasterKeys = 8;
					}
					else if(HandheldType == EnHandheldType.IREMOTE_TS || HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
					{
						MaxMasterKeys = 12; 
					}
					else // Error
					{
						MaxMasterKeys = 0;
					}

					pProgressDlg.SetPartialContinous();
				}
                else if (childNode.Name == "ClientInformation" && bValid != false && iCounter == 3)
                {
                    Client.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Zone" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Zone Number", 1);
                    Zone = Convert.ToByte(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "TvSetup" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV Setup", 1);
                    TvSetup = (EnMSUTvSetup)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "GlobalIROutput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV Setup", 1);
                    GlobalIROutput = (EnFlasherMode)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "TvIROutput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV IR Output", 1);
                    TvIROutput = (EnFlasherMode)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Source1IROutput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Source1 IR Output", 1);
                    Source1IROutput = (EnFlasherMode)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Ouput12Volt1" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Output 12 Volts 1", 3);
                    Output12Volt1.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Ouput12Volt2" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Output 12 Volts 2", 3);
                    Output12Volt2.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
                }
                else if (childNode.Name == "HandheldConfiguration" && bValid != false && iCounter == 3)
                {
                    HandheldConfiguration.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "IRComponents" && bValid != false && iCounter == 3)
                {
                    LoadIRComponents(pProgressDlg, childNode);
                }
                else if (childNode.Name == "RS232Components" && bValid != false && iCounter == 3)
                {
                    LoadRS232Components(pProgressDlg, childNode);
                }
                else if (childNode.Name == "CiNetComponents" && bValid != false && iCounter == 3)
                {
                    LoadCiNetComponents(pProgressDlg, childNode);
                }
                else if (childNode.Name == "Masterkeys" && bValid != false && iCounter == 3)
                {
                    LoadMasterkeys(pProgressDlg, childNode);
                }
                else if (childNode.Name == "SystemONSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("System ON Sequence", 1);
                    SystemOnSequence.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "SystemOFFInitSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("System OFF Initial Sequence", 1);
                    InitialSystemOffSequence.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "SystemOFFEndSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("System OFF End Sequence", 1);
                    EndingSystemOffSequence.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "VolResetDecrease" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Vol Reset Decrease", 1);
                    VolumeResetDecrease = Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "VolResetIncrease" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Vol Reset Increase", 1);
                    VolumeResetIncrease = Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "MuteManager" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Mute Manager", 1);
                    MuteManager = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "AfterIROnOff" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("After IR On / Off", 1);
                    AfterIROnOff = (EnPreampState)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "AfterPowerFailure" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("After IR On / Off", 1);
                    AfterPowerFailure = (EnPreampState)Convert.ToByte(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "UsingZalvazoRFG" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Using Zalvazo RFG", 1);
                    UsingZalvazoRFG = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "UsingHTMSUAsRepeaterForICS" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Using HTMSU As Repeater For ICS", 1);
                    UsingHTMSUAsRepeaterForICS = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "SplashScreen" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Splash Screen", 1);
                    SplashScreeniReomteTS=childNode.InnerText;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "TvInputMethod" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV Input Method", 1);
                    TVInputMethod = (EnTVInputMethod)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "TvHasDirectVideoInput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV Has Direct Video Input", 1);
                    TVHasDirectVideoInput = (EnTVHasDirectVideoInput)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Tv2HasDirectVideoInput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV2 Has Direct Video Input", 1);
                    TV2HasDirectVideoInput = (EnTVHasDirectVideoInput)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "RecvHasDirectInput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Receiver Has Direct Input", 1);
                    RecHasDirectInput = (EnRecHasDirectInput)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "RecvHasDirectSurroundInput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Receiver Has Direct Surround Input", 1);
                    RecHasDirectSurroundInput = (EnRecHasDirectSurroundInput)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "BasicProgrammingInquiry" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Basic Programming Inquiry", 1);
                    BasicProgrammingInquiry = (EnBasicProgrammingInquiry)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "AdvanceProgrammingInquiry" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Advance Programming Inquiry", 1);
                    AdvancedProgrammingInquiry = (EnBasicProgrammingInquiry)Convert.ToInt32(childNode.InnerText);
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "ConnectMSUtoZR" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Connect MSU to ZR", 1);
                    ConnectMSUToZR = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "ReceiverAvailable" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Receiver Available", 1);
                    RecAvailable = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "SensorConnectedToMSU" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Sensor Connected to MSU", 1);
                    SensorConnectedToMSU = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "Create12VoltOutput" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create 12 Volts Output", 1);
                    Create12VoltOutputs = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateMKFunctionKeySeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create 12 Volts Output", 1);
                    CreateMKFunctionKeySeq = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateTVInitEndSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create TV Initial and End Sequences", 1);
                    CreateTVInitEndSeq = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateMKEndingSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create Master Key Ending Sequences", 1);
                    CreateMKEndingSeq = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateSystemOnOffSeq" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create System ON and System OFF Sequences", 1);
                    CreateSystemOnOffSeq = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateFlasherOutputs" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create Flasher Outputs", 1);
                    CreateFlasherOutputs = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateLineOfSight" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create Line of Sight", 1);
                    CreateLineOfSight = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if (childNode.Name == "CreateTVInputManager" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Create TV Input Manager", 1);
                    CreateTVInputManager = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
					pProgressDlg.IncrementTotal();
				}
                else if ( childNode.Name == "ChangePowerOnDeadTime" && bValid != false && iCounter == 3 )
                {
                    pProgressDlg.SetPartialProgress( "Change Power On Dead Time", 1 );
                    ChangePowerOnDeadTime = Convert.ToByte( childNode.InnerText ) == 1 ? true : false;
                    pProgressDlg.IncrementTotal();
                }
                else if (childNode.Name == "UsingTSForICS" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("Using TS for ICS", 1);
                    UsingTSForICS = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
                    pProgressDlg.IncrementTotal();
                }
                else if (childNode.Name == "IRSensorPassThrough" && bValid != false && iCounter == 3)
                {
                    LoadIRSensor(pProgressDlg, childNode);
                }
                else if (childNode.Name == "TVInputManager" && bValid != false && iCounter == 3)
                {
                    pProgressDlg.SetPartialProgress("TV Input Manager", 1);
                    TVInputManager.ReadXML(pProgressDlg, childNode);
					pProgressDlg.IncrementTotal();
                }
                else if (childNode.Name == "FavShowIcons")
                {
                    if (bValid == true && iCounter == 3)
                    {
                        pProgressDlg.SetPartialProgress("Favorite Show Icons", 1);
                        FavShowIcons = Convert.ToByte(childNode.InnerText) == 1 ? true : false;
                        pProgressDlg.IncrementTotal();
                    }
                }

            }
            form.Enabled = true;
            pProgressDlg.Hide();
            pProgressDlg.Dispose();
            pProgressDlg = null;
		}

		/// <summary>
		/// Load IR component given XML document
        /// DlgProgressForm dlgPrgs
        /// XmlNode pNode
		///	</summary>
		/// <returns>None<BR></returns>
		//
        public void LoadIRComponents(DlgProgressForm dlgPrgs, XmlNode pNode)
		{
			int index = 0;
			XmlNode childNode;
  
			childNode = pNode.FirstChild;

            dlgPrgs.SetPartialProgress("IR Components", 1);
			for(;childNode!=null; childNode=childNode.NextSibling)
			{
                if (childNode.Name == "MaxIRComponent")
                {
                    MaxIRComponent = Convert.ToInt32(childNode.InnerText);
					index = 0;
				}
                else if (childNode.Name == "Component")
                {
                    Component comp = IRComponent(index);
                    if (comp != null)
                    {
                        comp.ReadXML(dlgPrgs, childNode);
                    }
					index++;
				}
			}
			dlgPrgs.IncrementTotal();
		}

		/// <summary>
		/// Load RS232 components given XML document
        /// DlgProgressForm dlgPrgs
        /// XmlNode pNode
		///	</summary>
		/// <returns>None<BR></returns>
        //
        public void LoadRS232Components(DlgProgressForm dlgPrgs, XmlNode pNode)
		{
			int index = 0;
			XmlNode childNode;
  
			childNode = pNode.FirstChild;

            dlgPrgs.SetPartialProgress("RS232 Components", 1);
			for(;childNode!=null; childNode=childNode.NextSibling)
			{
                if (childNode.Name == "MaxRS232Component")
                {
                    MaxRS232Component = Convert.ToInt32(childNode.InnerText);
					index = 0;
				}
                else if (childNode.Name == "Component")
                {
                    Component comp = RS232Component(index);
                    if (comp != null)
                    {
                        comp.ReadXML(dlgPrgs, childNode);
                    }
					index++;
				}
			}
			dlgPrgs.IncrementTotal();
		}

		/// <summary>
		/// Load CiNet components given XML document
        /// DlgProgressForm dlgPrgs
        /// XmlNode pNode
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void LoadCiNetComponents(DlgProgressForm dlgPrgs, XmlNode pNode)
		{
			int index = 0;
			XmlNode childNode;
  
			childNode = pNode.FirstChild;

            dlgPrgs.SetPartialProgress("CiNet Components", 1);
			for(;childNode!=null; childNode=childNode.NextSibling)
			{
                if (childNode.Name == "MaxCiNetComponent")
                {
                    MaxCiNetComponent = Convert.ToInt32(childNode.InnerText);
					index = 0;
				}
                else if (childNode.Name == "Component")
                {
                    Component comp = CiNetComponent(index);
                    if (comp != null)
                    {
                        comp.ReadXML(dlgPrgs, childNode);
                    }
					index++;
				}
			}
			dlgPrgs.IncrementTotal();
		}

		/// <summary>
		/// Load Masterkey components given XML document
        /// DlgProgressForm dlgPrgs
        /// XmlNode pNode
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void LoadMasterkeys(DlgProgressForm dlgPrgs, XmlNode pNode)
		{
			int index = 0;
			XmlNode childNode;
  
			childNode = pNode.FirstChild;

            dlgPrgs.SetPartialProgress("Masterkeys", 1);
			for(;childNode!=null; childNode=childNode.NextSibling)
			{
                if (childNode.Name == "MaxMasterKeys")
                {
                    MaxMasterKeys = Convert.ToInt32(childNode.InnerText);
					index = 0;
				}
                else if (childNode.Name == "Masterkey")
                {
                    // Master keys are looked up through GetMasterKeyByNum, so up to
                    // MaxMasterKeysFuture of them can be filled, whatever MaxMasterKeys says.
                    MasterKey mk = GetMasterKeyByNum(index);
                    if (mk != null)
                    {
                        mk.ReadXML(dlgPrgs, childNode);
                    }
					index++;
				}
			}
			dlgPrgs.IncrementTotal();
		}

        public void LoadIRSensor(DlgProgressForm dlgPrgs, XmlNode pNode)
        {
            XmlNode childNode;

            childNode = pNode.FirstChild;

            dlgPrgs.SetPartialProgress("IR Sensor Pass Through", 1);
            for (; childNode != null; childNode = childNode.NextSibling)
            {
                if (childNode.Name == "IRSensorGlobal")
                {
                    // The global setting goes into index 8.
                    IRFlasherPorts[8] = (EnIRFlasher)Convert.ToInt32(childNode.InnerText);
                }
                else
                {
                    string sKeyName = childNode.Name;
                    string nPort = "IRSensorPort";
                    string n;

                    int nPortNumber = 0;

                    // Any element other than IRSensorGlobal must be named IRSensorPort followed by
                    // a number. IRSensorPort3 goes into index 2. A shorter name throws.
                    n = sKeyName.Substring(nPort.Length, sKeyName.Length - nPort.Length);
                    nPortNumber = Convert.ToInt32(n);

                    IRFlasherPorts[nPortNumber - 1] = (EnIRFlasher)Convert.ToInt32(childNode.InnerText);
                }

            }
            dlgPrgs.IncrementTotal();
        }
		/// <summary>
		/// Writes MSU data to an XML document
        /// XmlWriter &writer
        /// int &iDeepIndent
		///	</summary>
		/// <returns>None<BR></returns>
		//
		public void WriteXML(XmlWriter writer, ref int iDeepIndent)
		{
			int index;

			// Each nested element raises the indent count before it starts and lowers it after it
			// ends, so the caller gets the count back as it passed it.
			iDeepIndent++;
			writer.WriteStartElement("MSU");
			writer.WriteElementString("HandheldType", Convert.ToString((int)HandheldType));
			writer.WriteElementString("DeviceOutsideEnvironment", DeviceOutsideEnvironment==true?"1":"0");
			writer.WriteElementString("ICSPresent", ICSPresent==true?"1":"0");
			// The client info writes its own element. Its position after the three header values
			// matters, because ReadXML only accepts it once those have been read.
			Client.WriteXML(writer, ref iDeepIndent);
			//***** Zone Change
			writer.WriteElementString("Zone",  Convert.ToString((int)Zone));
			writer.WriteElementString("TvSetup", Convert.ToString((int)TvSetup));
			//5/2/2006 Extend Globalout to include output for flasher options
			writer.WriteElementString("GlobalIROutput", Convert.ToString((int)GlobalIROutput));
			writer.WriteElementString("TvIROutput", Convert.ToString((int)TvIROutput));
			writer.WriteElementString("Source1IROutput", Convert.ToString((int)Source1IROutput));
      
			iDeepIndent++;
			writer.WriteStartElement("Ouput12Volt1");
			Output12Volt1.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();
      
			iDeepIndent++;
			writer.WriteStartElement("Ouput12Volt2");
			Output12Volt2.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();
      
			HandheldConfiguration.WriteXML(writer, ref iDeepIndent);
            
			iDeepIndent++;
			writer.WriteStartElement("IRComponents");
			writer.WriteElementString("MaxIRComponent",  Convert.ToString(MaxIRComponent));
			// Slot 0 is written too, so the reader's position counter lines up with the slot
			// numbers.
			for(index = 0; index <= MaxIRComponent; index++)
			{
				Component Comp = IRComponent(index);
                if (Comp != null)
                {
                    Comp.WriteXML(writer, ref iDeepIndent);
                }
			}
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("RS232Components");
			writer.WriteElementString("MaxRS232Component", Convert.ToString(MaxRS232Component));
			for(index = 0; index <= MaxRS232Component; index++)
			{
				Component Comp = RS232Component(index);
                if (Comp != null)
                {
                    Comp.WriteXML(writer, ref iDeepIndent);
                }
            }
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("CiNetComponents");
			writer.WriteElementString("MaxCiNetComponent", Convert.ToString(MaxCiNetComponent));

			for(index = 0; index <= MaxCiNetComponent; index++)
			{
				Component Comp = CiNetComponent(index);
                if (Comp != null)
                {
                    Comp.WriteXML(writer, ref iDeepIndent);
                }
            }
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("Masterkeys");
			writer.WriteElementString("MaxMasterKeys", Convert.ToString(MaxMasterKeys));

			// Only keys 0..MaxMasterKeys are written, even though the array holds more.
			for(index = 0; index <= MaxMasterKeys; index++)
			{
				MasterKey mk = GetMasterKeyByNum(index);
                if (mk != null)
                {
                    mk.WriteXML(writer, ref iDeepIndent);
                }
            }
			iDeepIndent--;
			writer.WriteEndElement();
			
			iDeepIndent++;
			writer.WriteStartElement("SystemONSeq");
			SystemOnSequence.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("SystemOFFInitSeq");
			InitialSystemOffSequence.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("SystemOFFEndSeq");
			EndingSystemOffSequence.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();

			writer.WriteElementString("VolResetDecrease", Convert.ToString(VolumeResetDecrease));
			writer.WriteElementString("VolResetIncrease", Convert.ToString(VolumeResetIncrease));
			writer.WriteElementString("MuteManager", MuteManager==true?"1":"0");
			writer.WriteElementString("AfterIROnOff", Convert.ToString((int)AfterIROnOff));
			writer.WriteElementString("AfterPowerFailure", Convert.ToString((int)AfterPowerFailure));
			writer.WriteElementString("UsingZalvazoRFG", UsingZalvazoRFG==true?"1":"0");
			//** 3.0.1399.50038 Support for HT-MSU 
			writer.WriteElementString("UsingHTMSUAsRepeaterForICS", UsingHTMSUAsRepeaterForICS==true?"1":"0");
			//end
			writer.WriteElementString("SplashScreen", SplashScreeniReomteTS);
			writer.WriteElementString("TvInputMethod", Convert.ToString((int)TVInputMethod));
			writer.WriteElementString("TvHasDirectVideoInput", Convert.ToString((int)TVHasDirectVideoInput));
			writer.WriteElementString("Tv2HasDirectVideoInput", Convert.ToString((int)TV2HasDirectVideoInput));
			writer.WriteElementString("RecvHasDirectInput", Convert.ToString((int)RecHasDirectInput));
			writer.WriteElementString("RecvHasDirectSurroundInput", Convert.ToString((int)RecHasDirectSurroundInput));
			writer.WriteElementString("BasicProgrammingInquiry", Convert.ToString((int)BasicProgrammingInquiry));
			writer.WriteElementString("AdvanceProgrammingInquiry", Convert.ToString((int)AdvancedProgrammingInquiry));
			writer.WriteElementString("ConnectMSUtoZR", ConnectMSUToZR==true?"1":"0");
			writer.WriteElementString("ReceiverAvailable", RecAvailable==true?"1":"0");
			writer.WriteElementString("SensorConnectedToMSU", SensorConnectedToMSU==true?"1":"0");
			writer.WriteElementString("Create12VoltOutput", Create12VoltOutputs==true?"1":"0");
			writer.WriteElementString("CreateMKFunctionKeySeq", CreateMKFunctionKeySeq==true?"1":"0");
			writer.WriteElementString("CreateTVInitEndSeq", CreateTVInitEndSeq==true?"1":"0");
			writer.WriteElementString("CreateMKEndingSeq", CreateMKEndingSeq==true?"1":"0");
			writer.WriteElementString("CreateSystemOnOffSeq", CreateSystemOnOffSeq==true?"1":"0");
			writer.WriteElementString("CreateFlasherOutputs", CreateFlasherOutputs==true?"1":"0");
			writer.WriteElementString("CreateLineOfSight", CreateLineOfSight==true?"1":"0");
			writer.WriteElementString("CreateTVInputManager", CreateTVInputManager==true?"1":"0");
			writer.WriteElementString( "ChangePowerOnDeadTime", ChangePowerOnDeadTime == true ? "1" : "0" );
			writer.WriteElementString("UsingTSForICS", UsingTSForICS == true ? "1" : "0");

			iDeepIndent++;
			writer.WriteStartElement("IRSensorPassThrough");
			// Writes indexes 0..7 as IRSensorPort1..8 and index 8 as IRSensorGlobal. LoadIRSensor
			// reverses this mapping.
			for (index = 0; index < 9; index++)
			{
				if (index < 8)
				{
					writer.WriteElementString("IRSensorPort" + Convert.ToString(index + 1), Convert.ToString((int)IRFlasherPorts[index]));
				}
				else 
				{
					writer.WriteElementString("IRSensorGlobal", Convert.ToString((int)IRFlasherPorts[index]));
				}
			}
			iDeepIndent--;
			writer.WriteEndElement();

			iDeepIndent++;
			writer.WriteStartElement("TVInputManager");
			TVInputManager.WriteXML(writer, ref iDeepIndent);
			iDeepIndent--;
			writer.WriteEndElement();

			// Written last so that, on reading, the flag is applied after the master keys exist.
			writer.WriteElementString("FavShowIcons",  FavShowIcons == true ? "1" : "0");
      
			iDeepIndent--;
			writer.WriteEndElement();
		}
	}
}
