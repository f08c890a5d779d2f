/*
 * Drives configuration transfers between the application and networked devices over a UDP-based
 * protocol object. The constructor builds a message queue, a UDP connection that fills it, and a
 * protocol object on top of that connection, then prepares the lists of per-section transfer
 * functions; Initialized reports whether all of this completed. Callers first run
 * DiscoverHTMSUorIREMOTETS, which sends an enumeration, waits, and keeps the first discovered
 * device of the requested kind. Transfer then walks the matching function list in order, stops at
 * the first failure and resets the device; on the MSU path it also exchanges network settings with
 * an RFG master if one answered. Replies are gathered by sleeping in short polls on the connection
 * and then draining the shared message queue.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using LorvoTia;
using static LorvoTia.Common.CiNet;
using LorvoTia.Common;
using DravaNor.Communication.Network;
using DravaNor.Communication.Messages;
using JalviNo;
using JalviNo.ICS;
using JalviNo.IC2;

namespace IntelliFile4
{
    public partial class TransferData
    {
        // constants so that timeouts are more uniform
        public const int TIMEOUT_BASE = 20;             // base timeout period - for single transmissions
        /// <summary>
        /// With TIMEOUT_BASE at 20 ms, SleepForReception turns this 2000 ms wait into at most 100
        /// polls of the connection.
        /// </summary>
        public const int MAX_TIMEOUT_ENUMERATION = 2000; // for enumerations
        /// <summary>
        /// The RFG exchanges wait MAX_TIMEOUT_UNICAST + TIMEOUT_INCREMENT * attempt, which is 400
        /// ms on attempt 1 and rises to 1100 ms on attempt 8.
        /// </summary>
        public const int MAX_TIMEOUT_UNICAST = 300;       // for unicast message transmission
        public const int TIMEOUT_INCREMENT = 100;       // base timeout is incremented by this amount after each attempt - 20 + 100 means the max transmit time should be 1000 ms
        /// <summary>
        /// Both RFG routines stop after this many sends. Because each wait grows, the worst case
        /// adds up to 400 + 500 + ... + 1100 = 6000 ms of waiting.
        /// </summary>
        public const int MAX_RETRIES = 8;               // for each network transmit attempt, do this many retries

        /// <summary>
        /// Prefix for the progress line written by the RFG configuration routines.
        /// </summary>
        private const string Indent = "    ";

        /// <summary>
        /// Fixed byte counts for configuration records. Most *_BUFFER_LEN values are the tag length
        /// plus 3, written either as an expression or, as with 237/240 and 67/70, as a literal that
        /// only stays in step if both numbers are edited together.
        /// </summary>
        const int GET_COMMON_BUFFER_LEN = 55;           // get common output buffer length
        const int FR_CONFIG_TAG_LEN = 5;                // F.R tag length

        /// <summary>
        /// These masks split one byte into two fields: the top three bits via ZONE_MASK and
        /// ZONE_SHIFT, the low five via MASTERKEY_MASK. For 0xA3, (0xA3 &amp; 0xE0) &gt;&gt; 5 = 5
        /// and 0xA3 &amp; 0x1F = 3.
        /// </summary>
        const byte ZONE_MASK = (byte)0xe0;
        const byte ZONE_SHIFT = 5;
        const byte MASTERKEY_MASK = (byte)0x1f;

        const int CONTROL_ENVIRONMENT_TAG_LEN = 4;      // Control Environment tag length
        /// <summary>
        /// This is the tag length 4 plus 3, written as a literal rather than derived.
        /// </summary>
        const int CONTROL_ENVIRONMENT_BUFFER_LEN = 7;

        const int CLIENT_TAG_LEN = 191;
        const int CLIENT_BUFFER_LEN = CLIENT_TAG_LEN + 3; // 191 + 3 = 194

        /// <summary>
        /// Maximum text lengths for the client record fields.
        /// </summary>
        const int CLIENT_MAX_NAME_LEN = 20;
        const int CLIENT_MAX_ADDRESS_LEN = 50;
        const int CLIENT_MAX_CITY_LEN = 20;
        const int CLIENT_MAX_STATE_LEN = 2;
        const int CLIENT_MAX_ZIP_CODE_LEN = 10;
        const int CLIENT_MAX_PHONE_LEN = 20;
        const int CLIENT_MAX_COUNTRY_LEN = 20;
        const int CLIENT_MAX_INSTALLER_LEN = 20;
        
        // F.R Config Tag Parameters
        const int TAG_PARM_RF_CONFIG_LEN = 5;           // RF config length

        // Initial setup
        const int INITIAL_SETUP_TAG_LEN = 24;           // Initial Settings Tag length
        const int INITIAL_SETUP_BUFFER_LEN = INITIAL_SETUP_TAG_LEN + 3;

        // Device Port Setup
        const int DEVICE_PORT_SETUP_TAG_LEN = 237;        // Device Port tag length
        const int DEVICE_PORT_SETUP_BUFFER_LEN = 240;     // Device Port output buffer length
        const int BTM_LEN = 32;

        // GXR 2 Source setup
        const int GXR2_SOURCE_SETUP_TAG_LEN = 67;       // (num_sources(1) + GXR2 Source(16*4))+(size_tag(2))-reserved(3) = 67
        const int GXR2_SOURCE_SETUP_BUFFER_LEN = 70;
        const int SET_GXR2_SOURCE_SETUP_DIV = 3;        // To convert from IntelliFile4 to HT MSU. Four 4 bits per Source are packed into one byte

        // Macro Commands tag parameters
        const int MASTERKEY_SETUP_TAG_LEN = 21;         // Maximum 20 character + (\0)
        const int MASTERKEY_SETUP_BUFFER_LEN = MASTERKEY_SETUP_TAG_LEN + 3; // 21 + 3 = 24
        /// <summary>
        /// Works out to 21 - 5 = 16.
        /// </summary>
        const int MASTERKEY_LABEL_LEN = MASTERKEY_SETUP_TAG_LEN - 5;    // RF_CFG tag removed
        const int SET_MASTERKEY_SETUP_DIV = 12;                         // To convert from IntelliFile4 to HT MSU

        const int TV_REC_SETUP_TAG_LEN = 6;
        const int TV_REC_SETUP_BUFFER_LEN = TV_REC_SETUP_TAG_LEN + 3;

        // Function Keys tag parameters
        const int FUNC_KEY_TAG_LEN = 85;
        const int FUNC_KEY_BUFFER_LEN = FUNC_KEY_TAG_LEN + 3; // 85 + 3 = 88
        const int FUNC_KEYCODE_LABEL_LEN = 16;
        const int SET_FUNC_KEY_DIV = 2;                 // To convert from IntelliFile4 to HT MSU (two 16 elements in IR Code array pass into one element IHT MSU)

        // *** FAV KEYS
        const int FAV_KEY_TAG_LEN = 89;
        const int FAV_KEY_BUFFER_LEN = FAV_KEY_TAG_LEN + 3; // 89 + 3 = 92
        const int FAV_KEYCODE_LABEL_LEN = 20;
        const int SET_FAV_KEY_DIV = 2;                 // To convert from IntelliFile4 to HT MSU (two 16 elements in IR Code array pass into one element IHT MSU)

        // TV Input Manager tag parameters
        const int TV_INPUT_MANAGER_LEN = 249;           // 128 input codes each 16 bits + 20 labels each 16 bytes + 1(count) = 249
        const int TV_INPUT_MANAGER_BUFFER_LEN = TV_INPUT_MANAGER_LEN + 3; // 249 + 3 = 252
        const int TV_INPUT_LABEL_LEN = 20;
        /// <summary>
        /// TV_INPUT_MOVE_4 with the HI/LO masks handles a byte as two 4-bit halves. For 0x5A, (0x5A
        /// &amp; 0xF0) &gt;&gt; 4 = 5 and 0x5A &amp; 0x0F = 10.
        /// </summary>
        const int TV_INPUT_MOVE_4 = 4;
        const int TV_INPUT_MASK_HI = 0xf0;
        const int TV_INPUT_MASK_LO = 0x0f;

        // Master key Scene tag parameters
        // All this parameters are configure from HT21 Editor
        // *** INIT_SCENE
        const int MK_INIT_SCENE_TAG_LEN = 134;
        /// <summary>
        /// The scene records follow the same rule of buffer length = tag length + 3.
        /// </summary>
        const int MK_INIT_SCENE_BUFFER_LEN = MK_INIT_SCENE_TAG_LEN + 3;

        const int MK_SCENE_TV_STATUS_TAG_LEN = 5;
        const int MK_SCENE_TV_STATUS_BUFFER_LEN = MK_SCENE_TV_STATUS_TAG_LEN + 3;

        const int MK_SCENE_RECV_STATUS_TAG_LEN = 3;
        const int MK_SCENE_RECV_STATUS_BUFFER_LEN = MK_SCENE_RECV_STATUS_TAG_LEN + 3;

        const int MK_SCENE_TV_INPUT_SEQ_TAG_LEN = 133;
        const int MK_SCENE_TV_INPUT_SEQ_BUFFER_LEN = MK_SCENE_TV_INPUT_SEQ_TAG_LEN + 3;

        const int MK_SCENE_RECV_INPUT_SEQ_TAG_LEN = 67;
        const int MK_SCENE_RECV_INPUT_SEQ_BUFFER_LEN = MK_SCENE_RECV_INPUT_SEQ_TAG_LEN + 3;

        const int MK_SCENE_RECV_SURROUND_SEQ_TAG_LEN = 67;
        const int MK_SCENE_RECV_SURROUND_SEQ_BUFFER_LEN = MK_SCENE_RECV_SURROUND_SEQ_TAG_LEN + 3;

        const int MK_SCENE_END_SEQ_TAG_LEN = 199;
        const int MK_SCENE_END_SEQ_BUFFER_LEN = MK_SCENE_END_SEQ_TAG_LEN + 3;

        // *** SYSTEM ON
        const int SYSTEM_ON_TAG_LEN = 66;
        const int SYSTEM_ON_BUFFER_LEN = SYSTEM_ON_TAG_LEN + 3;

        // *** SYSTEM OFF
        const int SYSTEM_OFF_TAG_LEN = 132;
        const int SYSTEM_OFF_BUFFER_LEN = SYSTEM_OFF_TAG_LEN + 3;

        // Misc Setup tag parameters Miscellaneus
        const int UTILITIES_TAG_LEN = 46;
        const int UTILITIES_BUFFER_LEN = UTILITIES_TAG_LEN + 3;
        const int SPLASH_SCREEN_LEN = 30;

        const int FLOW_CONTROL_PARAMETERS_TAG_LEN = 18;
        const int FLOW_CONTROL_PARAMETERS_BUFFER_LEN = FLOW_CONTROL_PARAMETERS_TAG_LEN + 3;

        const int RS232_PARAMETERS_TAG_LEN = 8;
        const int RS232_PARAMETERS_BUFFER_LEN = RS232_PARAMETERS_TAG_LEN + 3;

        // IR/RS Bytes tag parameters
        const int TOTAL_BYTES_CODES_TRANSFER = 512;     // Number of bytes to transfer to the MSU
        /// <summary>
        /// TOTAL_BYTES_CODES_TRANSFER is four times this value (512 / 128).
        /// </summary>
        const int MAX_BYTES_CODES_TRANSFER = 128;

        // Masterkey Screen Config tag parameters
        const int MASTERKEY_SCREEN_CONFIG_TAG_LEN = 44;
        const int MASTERKEY_SCREEN_CONFIG_BUFFER_LEN = MASTERKEY_SCREEN_CONFIG_TAG_LEN + 3;
        const int MASTERKEY_SCREEN_CONFIG_LABEL_LEN = 9;
        const int SET_MASTERKEY_SCREEN_CONFIG_DIV = 4;

        // iRemoteTS key config tag parameters
        const int IREMOTETS_KEY_CFG_TAG_LEN = 23;
        const int IREMOTETS_KEY_CFG_BUFFER_LEN = IREMOTETS_KEY_CFG_TAG_LEN + 3;
        const int IREMOTETS_KEY_CFG_LABEL_LEN = 16;
        const int IREMOTETS_SET_KEY_CFG_DIV = 19;

        // iRemoteTS key config tag parameters
        const int IREMOTETS_FAV_KEY_TAG_LEN = 23;
        const int IREMOTETS_FAV_KEY_BUFFER_LEN = IREMOTETS_FAV_KEY_TAG_LEN + 3;
        const int IREMOTETS_FAV_KEYCODE_LABEL_LEN = 16;
        const int IREMOTETS_SET_FAV_KEY_DIV = 20;

        // iRemote Initial Std On RS 232 LOS
        const int IREMOTETS_IR_LOS_LEN = 10;

        /// <summary>
        /// IP of the local network card. It is passed to the UDP connection and printed when
        /// enumeration starts.
        /// </summary>
        private string m_strIpAddress;
        /// <summary>
        /// Owning object. It supplies the progress bars, message output, MSUDS data and the main
        /// form.
        /// </summary>
        Transfer m_pParent;
        private UDPComm m_UDPComm;
        /// <summary>
        /// Queue of received packets. m_UDPComm fills it through the ref passed in the constructor,
        /// and DispatchEnumeration and the RFG routines drain it.
        /// </summary>
        public MessageList m_UDPMsg;
        public DravaNor.Communication.Protocol.CiNetProtocol m_CiNetProtocol;
        /// <summary>
        /// Set true only at the end of the constructor's chain; false means some part of the
        /// communication stack was not created.
        /// </summary>
        private bool m_bInitialized;
        /// <summary>
        /// Ordered lists of StTransferFunction entries. Transfer runs them front to back, so their
        /// order is the order in which sections are sent or read.
        /// </summary>
        private ArrayList m_aHTMSUTransferFunc;
        /// <summary>
        /// Enabled flags indexed by the function enum values, sized Max_Functions.
        /// </summary>
        private bool[] m_aHTMSUTransferFuncEnabled;
        private ArrayList m_aIREMOTETSTransferFunc;
        private bool[] m_aIREMOTETSTransferFuncEnabled;
        /// <summary>
        /// Devices found by the last enumeration. Each is disposed and cleared at the start of
        /// DispatchEnumeration, and only the first reply of each kind is kept.
        /// </summary>
        private JalviNo.ICS.Device m_MSUDev;
        private JalviNo.ICS.Device m_RFGDev;
        private JalviNo.ICS.Device m_iRemoteTSDev;

        /// <summary>
        /// Reset to zero at construction and at the start of each Transfer.
        /// </summary>
        private int m_iPagesSent;
        private int m_iPagesWritten;
        private int m_iFRGCounter;
        private int m_iMSUCounter;
        private int m_iRemoteTSCounter;

        // HTMSU/iRemoteTS
        private EnTransferToDevice m_enTransferTo;

        
        #region Public Methods

        public TransferData(string strIpAddress, Transfer pParent)
        {
            m_pParent = pParent;
            m_strIpAddress = strIpAddress;
            m_bInitialized = false;
            m_UDPMsg = new MessageList();
            if (m_UDPMsg != null)
            {
                m_UDPComm = new UDPComm(m_strIpAddress, System.Configuration.ConfigurationManager.AppSettings["BroadcastAddress"] ?? "255.255.255.255", System.Configuration.ConfigurationManager.AppSettings["MulticastAddress"] ?? "232.0.0.1", 6001, 528, ref m_UDPMsg);
                if (m_UDPComm != null)
                {
                    m_CiNetProtocol = new DravaNor.Communication.Protocol.CiNetProtocol(ref m_UDPComm);
                    if (m_CiNetProtocol != null)
                    {
                        // The flag arrays are allocated before SelectHTMSUFunctions and
                        // SelectIREMOTETSFunctions write into them, and each selection runs before
                        // the matching Building call.
                        m_aHTMSUTransferFuncEnabled = new bool[(int)EnHTMSUFunctions.Max_Functions];
                        m_aIREMOTETSTransferFuncEnabled = new bool[(int)EnIREMOTETSFunctions.Max_Functions];

                        SelectHTMSUFunctions(EnHTMSUFunctions.All_Functions);
                        BuildingHTMSUTransferFunctions();

                        SelectIREMOTETSFunctions(EnIREMOTETSFunctions.All_Functions);
                        BuildingIREMOTETSTransferFunctions();

                        this.m_iPagesSent = 0;
                        this.m_iPagesWritten = 0;

                        m_bInitialized = true;
                    } // if (m_CiNetProtocol != null)
                } // if (m_UDPComm != null)
            } // if (m_UDPMsg != null)
        }

        /// <summary>
        /// Drops the function lists and protocol objects, closes the UDP connection and forces a
        /// garbage collection. Afterwards the instance is unusable, because the other members
        /// dereference fields set to null here.
        /// </summary>
        public void Dispose()
        {
            m_aHTMSUTransferFuncEnabled = null;
            m_aHTMSUTransferFunc.Clear();
            m_aHTMSUTransferFunc = null;
            m_aIREMOTETSTransferFuncEnabled = null;
            m_aIREMOTETSTransferFunc.Clear();
            m_aIREMOTETSTransferFunc = null;

            if( m_CiNetProtocol != null )
                m_CiNetProtocol = null;

            if (m_UDPMsg != null)
                m_UDPMsg = null;

            if (m_UDPComm != null)
            {
                m_UDPComm.CloseConnection();
                m_UDPComm = null;
            }

            System.GC.Collect();
        }

        /// <summary>
        /// Callers should check this before using the instance, since the other members dereference
        /// the communication objects.
        /// </summary>
        public bool Initialized
        {
            get { return m_bInitialized; }
        }

        /// <summary>
        /// Null until a discovery for the MSU target records one.
        /// </summary>
        public JalviNo.ICS.Device DevMSU
        {
            get { return m_MSUDev; }
        }

        public JalviNo.ICS.Device DevIREMOTETS
        {
            get { return m_iRemoteTSDev; }
        }

        /// <summary>
        /// Counts every matching reply in the last enumeration. A value above 1 means several
        /// devices of that kind answered, while only the first is kept.
        /// </summary>
        public int MSUCounter
        {
            get { return m_iMSUCounter; }
        }

        public int RFGCounter
        {
            get { return m_iFRGCounter; }
        }

        public int iRemoteTSCounter
        {
            get { return m_iRemoteTSCounter; }
        }

        /// <summary>
        /// Waits for a reply in TIMEOUT_BASE steps. Below 20 ms it sleeps once. Otherwise it polls
        /// GotAnswer up to iMillisec / 20 times (400 ms gives 20 polls) and returns as soon as an
        /// answer is flagged. Both progress bars advance on each poll only when both are non-null;
        /// the RFG routines pass null to wait without them.
        /// </summary>
        private void SleepForReception(ProgressBar pbTotal, ProgressBar pbPartial, int iMillisec)
        {
            if (iMillisec < TIMEOUT_BASE)
            {
                System.Threading.Thread.Sleep(iMillisec);
                Win32.ReleaseMessages();
            }
            else
            {
                bool bGotAnswer = true;
                // Integer division drops the remainder: 410 ms still gives 20 polls, so the wait
                // can fall up to 19 ms short.
                int iLoopCount = iMillisec / TIMEOUT_BASE;

                // Checked once before the loop, so an answer that has already arrived skips
                // sleeping entirely.
                bGotAnswer = m_UDPComm.GotAnswer();
                if (pbTotal != null && pbPartial != null)
                {
                    m_pParent.SetProgressBar(pbTotal, 0, iLoopCount);
                    m_pParent.SetProgressBar(pbPartial, 0, iLoopCount);
                }
                while (!bGotAnswer && iLoopCount > 0)
                {
                    if (pbTotal != null && pbPartial != null)
                    {
                        m_pParent.IncrementProgressBar(pbTotal);
                        m_pParent.IncrementProgressBar(pbPartial);
                    }

                    System.Threading.Thread.Sleep(TIMEOUT_BASE);
                    Win32.ReleaseMessages();
                    iLoopCount--;
                    bGotAnswer = m_UDPComm.GotAnswer();
                }

                if (pbTotal != null && pbPartial != null)
                {
                    m_pParent.SetValueProgressBar(pbTotal, iLoopCount);
                    m_pParent.SetValueProgressBar(pbPartial, iLoopCount);
                }
                Win32.ReleaseMessages();
            }
            // Cleared on both the short path and the polled path, once the wait ends.
            m_UDPComm.m_bCatchMsgs = false;
        }

        /// <summary>
        /// Sends one enumeration request and waits up to MAX_TIMEOUT_ENUMERATION with the parent's
        /// progress bars. DispatchEnumeration then reads whatever replies were queued. Returns true
        /// when an MSU or iRemoteTS device was recorded.
        /// </summary>
        public bool DiscoverHTMSUorIREMOTETS(EnTransferToDevice device)
        {
            m_pParent.AddMessage("Perform Enumeration in Network card IP " + m_strIpAddress);
            m_CiNetProtocol.Enumeration();
            SleepForReception(m_pParent.progressBarTotal, m_pParent.progressBarPartial, MAX_TIMEOUT_ENUMERATION);

            return DispatchEnumeration(device);
        }

        /// <summary>
        /// Rebuilds the discovered-device state from the queued replies. Previous devices are
        /// disposed and counters zeroed first, so a repeat discovery never mixes old and new
        /// results.
        /// </summary>
        bool DispatchEnumeration(EnTransferToDevice device)
        {
            bool bFound = false;
            StCiNetPacket stPacket;

            if (m_MSUDev != null)
            {
                m_MSUDev.Dispose();
                m_MSUDev = null;
            }
            if (m_RFGDev != null)
            {
                m_RFGDev.Dispose();
                m_RFGDev = null;
            }
            if (m_iRemoteTSDev != null)
            {
                m_iRemoteTSDev.Dispose();
                m_iRemoteTSDev = null;
            }

            m_iMSUCounter   = 0;
            m_iFRGCounter   = 0;
            m_iRemoteTSCounter = 0;

            System.GC.Collect();

            // bFound is only set after this loop, so the loop drains every queued message. Packets
            // whose command differs from CommandExpected are consumed and discarded.
            while (!bFound && m_UDPMsg.GetMessage(out stPacket))
            {
                if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    // Payload length is the header's packet length, converted from network byte
                    // order, minus 8. A zero result marks an empty reply, which is skipped.
                    int iLengData = Win32.ntohs(stPacket.stHeader.wPacketLen) - 8;
                    if (iLengData != 0)
                    {
                        // Only device kinds matching the requested target are recorded; the other
                        // kind's field stays null after the reset above.
                        if (device == EnTransferToDevice.HT_MSU)
                        {
                            // Byte 10 of the payload selects the kind, as the inline labels show.
                            // The first matching packet builds the Device, and later ones only
                            // raise the counter.
                            if (stPacket.pData[10] == 61)        // MSU
                            {
                                if (m_MSUDev == null)
                                {
                                    m_MSUDev = new JalviNo.ICS.Device(stPacket.pData, iLengData);
                                }
                                m_iMSUCounter++;
                            }
                            else if (stPacket.pData[10] == 62)   // RFG
                            {
                                // An RFG is recorded only when the low nibble of byte 12 is 0, the
                                // case labelled master. RFGs with any other value are neither kept
                                // nor counted.
                                byte bVersion = (byte)(stPacket.pData[12] & 0x0f);
                                if (bVersion == 0)               // master
                                {
                                    if (m_RFGDev == null)
                                    {
                                        m_RFGDev = new JalviNo.ICS.Device(stPacket.pData, iLengData);
                                    }
                                    m_iFRGCounter++;
                                }
                            }
                        }
                        else if (device == EnTransferToDevice.I_REMOTE_TS)
                        {
                            if (stPacket.pData[10] == 64)        // iRemoteTS
                            {
                                if (m_iRemoteTSDev == null)
                                {
                                    m_iRemoteTSDev = new JalviNo.ICS.Device(stPacket.pData, iLengData);
                                }
                                m_iRemoteTSCounter++;
                            }
                        }
                    } // if (iLengData != 0)
                } // if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
            }
            // An RFG alone does not make discovery succeed; only an MSU or iRemoteTS device does.
            if (m_MSUDev != null)
            {
                bFound = true;
            }
            if (m_iRemoteTSDev != null)
            {
                bFound = true;
            }
            
            return bFound;
        }

        /// <summary>
        /// Runs every entry of the target's function list in one direction: TRANSFER_TO calls
        /// m_fnSet and TRANSFER_FROM calls m_fnGet. Once an entry returns false, later entries are
        /// skipped without printing or moving the progress bar. bResult then stays false for the
        /// closing report.
        /// </summary>
        public void Transfer(EnTransferType type, EnTransferToDevice device)
        {
            m_iPagesSent = 0;
            m_iPagesWritten = 0;
            bool bResult;

            if (device == EnTransferToDevice.HT_MSU)
            {
                // The total bar's range is the number of list entries; it advances once per entry
                // actually run.
                m_pParent.SetProgressBar(m_pParent.progressBarTotal, 0, m_aHTMSUTransferFunc.Count);
 
                if (type == EnTransferType.TRANSFER_FROM)
                {
                    m_pParent.AddMessage("    Cleaning MSU memory ...");
                    m_pParent.progressBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
                    m_pParent.progressBarPartial.Style = System.Windows.Forms.ProgressBarStyle.Marquee;

                    // A read replaces the main form's MSU object, so the old one is disposed
                    // first. Any exception from Dispose is ignored and the reference is cleared
                    // regardless. The bars show marquee style only while this runs.
                    if (m_pParent.m_pMainForm.m_pMSU != null)
                    {
                        try
                        {
                            m_pParent.m_pMainForm.m_pMSU.Dispose();
                        }
                        catch (Exception)
                        {
                            
                        }
                        m_pParent.m_pMainForm.m_pMSU = null;
                    }
                    System.GC.Collect();

                    m_pParent.progressBarTotal.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
                    m_pParent.progressBarPartial.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
                    m_pParent.AppendMessage(" Done");
                }

                m_enTransferTo = EnTransferToDevice.HT_MSU;
                bResult = true;
                foreach( StTransferFunction pfnTransferFun in m_aHTMSUTransferFunc)
                {
                    if (bResult)
                    {
                        PrintHTMSUTransferLabel(pfnTransferFun.enHTMSUFuncType, device);
                        switch (type)
                        {
                            case EnTransferType.TRANSFER_TO:
                                bResult = pfnTransferFun.m_fnSet();
                                break;

                            case EnTransferType.TRANSFER_FROM:
                                bResult = pfnTransferFun.m_fnGet();
                                break;
                        } // switch (type)

                        if (bResult)
                        {
                            // IR and RS232 code entries get no Done or Fail suffix here.
                            if (pfnTransferFun.enHTMSUFuncType != EnHTMSUFunctions.MSU_IR_Codes &&
                                    pfnTransferFun.enHTMSUFuncType != EnHTMSUFunctions.MSU_RS232_Codes)
                                m_pParent.AppendMessage(" Done");
                        }
                        else
                        {
                            if (pfnTransferFun.enHTMSUFuncType != EnHTMSUFunctions.MSU_IR_Codes &&
                                    pfnTransferFun.enHTMSUFuncType != EnHTMSUFunctions.MSU_RS232_Codes)
                                m_pParent.AppendMessage(" Fail");
                        }

                        m_pParent.IncrementProgressBar(m_pParent.progressBarTotal);
                        Win32.ReleaseMessages();
                    }
                } // foreach (StTransferFunction pfnTransferFun in m_aHTMSUTransferFunc)

                m_pParent.AddMessage("");
                switch (type)
                {
                    case EnTransferType.TRANSFER_TO:
                        if (bResult == true)
                        {
                            m_pParent.AddMessage("RESETING THE MSU");
                            // m_MSUDev is dereferenced here, so this path needs a prior
                            // DiscoverHTMSUorIREMOTETS that set it.
                            Reseting(m_MSUDev.m_strIP);
                            m_pParent.AddMessage("***  SUCCESSFUL TRANSFER TO HT MSU  ***");

                            // The RFG step runs only after a successful MSU transfer, and only if
                            // enumeration found an RFG master. Its result is printed but does not
                            // change the MSU outcome.
                            if (m_RFGDev != null)
                            {
                                TransferToRFGConfiguration();
                            }
                        } // if (bResult == true)
                        else
                        {
                            m_pParent.AddMessage("***  TRANSFER TO HT MSU FAIL  ***");
                        }
                        break;

                    case EnTransferType.TRANSFER_FROM:
                        if (bResult == true)
                        {
                            m_pParent.AddMessage("RESETING THE MSU");
                            Reseting(m_MSUDev.m_strIP);
                            m_pParent.AddMessage("***  SUCCESSFUL READING FROM HT MSU  ***");

                            if (m_RFGDev != null)
                            {
                                TransferFromRFGConfiguration();
                            }
                        } // if (bResult == true)
                        else
                        {
                            m_pParent.AddMessage("***  TRANSFER FROM HT MSU FAIL  ***");
                            // Prints the extra warning only when the main form's MSU object is
                            // null at this point; on the read path it was cleared before the loop.
                            HTMSUNotConfigured();
                        }
                        break;
                } // switch (type)
            } // if (device == EnTransferToDevice.HT_MSU)
            else if (device == EnTransferToDevice.I_REMOTE_TS)
            {
                m_pParent.SetProgressBar(m_pParent.progressBarTotal, 0, m_aIREMOTETSTransferFunc.Count);
 
                m_enTransferTo = EnTransferToDevice.I_REMOTE_TS;

                bResult = true;
                // Same loop as the MSU path. Icons and Splash Screen entries get no Done or Failed
                // suffix here.
                foreach (StTransferFunction pfnTransferFun in m_aIREMOTETSTransferFunc)
                {
                    if (bResult)
                    {
                        PrintIREMOTETSTransferLabel(pfnTransferFun.enIREMOTETSFuncType, device);
                        switch (type)
                        {
                            case EnTransferType.TRANSFER_TO:
                                bResult = pfnTransferFun.m_fnSet();
                                break;

                            case EnTransferType.TRANSFER_FROM:
                                bResult = pfnTransferFun.m_fnGet();
                                break;
                        } // switch (type)

                        if (bResult)
                        {
                            if (pfnTransferFun.enIREMOTETSFuncType != EnIREMOTETSFunctions.iRemoteTS_Icons &&
                                    pfnTransferFun.enIREMOTETSFuncType != EnIREMOTETSFunctions.iRemoteTS_Splash_Screen)
                                m_pParent.AppendMessage(" Done");
                        }
                        else
                        {
                            if (pfnTransferFun.enIREMOTETSFuncType != EnIREMOTETSFunctions.iRemoteTS_Icons &&
                                    pfnTransferFun.enIREMOTETSFuncType != EnIREMOTETSFunctions.iRemoteTS_Splash_Screen)
                                m_pParent.AppendMessage(" Failed");
                        }

                        m_pParent.IncrementProgressBar(m_pParent.progressBarTotal);
                        Win32.ReleaseMessages();
                    }
                } // foreach (StTransferFunction pfnTransferFun in m_aIREMOTETSTransferFunc)

                m_pParent.AddMessage("");
                switch (type)
                {
                    case EnTransferType.TRANSFER_TO:
                        if (bResult == true)
                        {
                            m_pParent.AddMessage("RESETING THE IREMOTETS");
                            // Unlike the MSU path, the iRemoteTS device is reset after a
                            // TRANSFER_TO whether or not it succeeded, and a read is never
                            // followed by a reset.
                            Reseting(m_iRemoteTSDev.m_strIP);
                            m_pParent.AddMessage("***  SUCCESSFUL TRANSFER TO IREMOTETS  ***");
                        } // if (bResult == true)
                        else
                        {
                            m_pParent.AddMessage("RESETING THE IREMOTETS");
                            Reseting(m_iRemoteTSDev.m_strIP);
                            m_pParent.AddMessage("***  TRANSFER TO IREMOTETS FAIL  ***");
                            HTMSUNotConfigured();
                        }
                        break;

                    case EnTransferType.TRANSFER_FROM:
                        if (bResult == true)
                        {
                            m_pParent.AddMessage("***  SUCCESSFUL READING FROM IREMOTETS  ***");
                        } // if (bResult == true)
                        else
                        {
                            m_pParent.AddMessage("***  TRANSFER FROM IREMOTETS FAIL  ***");
                            HTMSUNotConfigured();
                        }
                        break;
                } // switch (type)
            } // if (device == EnTransferToDevice.I_REMOTE_TS)

            m_pParent.ResetProgressBar(m_pParent.progressBarTotal);
            m_pParent.ResetProgressBar(m_pParent.progressBarPartial);
            // After a read, Save and Save As are enabled only when MSUDS exists and the client has
            // both a first and a last name. Any other outcome, including a failed read, disables
            // them.
            if (type == EnTransferType.TRANSFER_FROM)
            {
                if (m_pParent.MSUDS != null &&
                        m_pParent.MSUDS.Client.FirstName != "" &&
                        m_pParent.MSUDS.Client.LastName != "")
                {
                    m_pParent.m_pMainForm.MenuSave.Enabled = true;
                    m_pParent.m_pMainForm.MenuSaveAs.Enabled = true;
                }
                else
                {
                    m_pParent.m_pMainForm.MenuSave.Enabled = false;
                    m_pParent.m_pMainForm.MenuSaveAs.Enabled = false;
                }
            }
        }

        // check to see if the MSU is configured
        void HTMSUNotConfigured()
        {
            if (m_pParent.m_pMainForm.m_pMSU == null)
            {
                m_pParent.AddMessage("");
                m_pParent.AddMessage("HT-MSU NOT CONFIGURED PROPERLY OR HT-MSU IS NEVER CONFIGURED");
            }
        }

        /// <summary>
        /// Sends the RF channel and network ID from MSUDS to the RFG master, retrying up to
        /// MAX_RETRIES times with waits that grow from 400 to 1100 ms. The int values are cast to
        /// byte, which keeps only their low 8 bits. Success is the first queued reply with the
        /// expected command whose first data byte is 0x06.
        /// </summary>
        void TransferToRFGConfiguration()
        {
            int counter = 0;
            bool finished = false;
            bool done = false;
            string line = Indent;

            m_pParent.AddMessage("");
            m_pParent.AddMessage("");
            m_pParent.AddMessage("*** Writting (Send) Zigbee Network Configuration to RFG Master ***");
            line += "RFG Master Configuration ...";
            m_pParent.AddMessage(line);

            finished = false;
            while (!finished)
            {
                // Attempt 9 ends the loop through the else branch without sending.
                counter++;
                if (counter <= MAX_RETRIES)
                {
                    // send zigbee network config
                    m_CiNetProtocol.RequestSetZigbeeNetworkConfig(m_RFGDev.m_strIP, (byte)m_pParent.MSUDS.HandheldConfiguration.RFChannel, (byte)m_pParent.MSUDS.HandheldConfiguration.NetworkID);
                    SleepForReception(null, null, MAX_TIMEOUT_UNICAST + (TIMEOUT_INCREMENT * counter));
                }
                else
                {
                    finished = true;
                    continue;
                }

                StCiNetPacket stPacket;
                // done persists across attempts. Once a matching reply is seen, the inner loop
                // stops reading and the outer loop exits.
                while (!done && m_UDPMsg.GetMessage(out stPacket))
                {
                    if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                    {
                        if (stPacket.pData[0] == 0x06)
                        {
                            done = true;
                            finished = true;
                        }
                    }
                }
            } // while (!finished)

            if (done)
            {
                m_pParent.AppendMessage(" Done");
            }
            else
            {
                m_pParent.AppendMessage(" Fail");
            }
        }

        /// <summary>
        /// Asks the RFG master for its network settings, using the same retry and wait pattern as
        /// the write, and stores the reply's RF channel and network ID into MSUDS. A reply counts
        /// only if its payload is non-empty and starts with bytes 0x06, 0x05; the two values follow
        /// at offsets 2 and 3.
        /// </summary>
        void TransferFromRFGConfiguration()
        {
            int counter = 0;
            bool finished = false;
            bool done = false;
            string line = Indent;

            m_pParent.AddMessage("");
            m_pParent.AddMessage("");
            m_pParent.AddMessage("*** Reading Zigbee Network Configuration from RFG Master ***");
            line += "RFG Master Configuration ...";
            m_pParent.AddMessage(line);

            finished = false;
            while (!finished)
            {
                counter++;
                if (counter <= MAX_RETRIES)
                {
                    // send request
                    m_CiNetProtocol.RequestGetZigbeeNetworkConfig(m_RFGDev.m_strIP);
                    SleepForReception(null, null, MAX_TIMEOUT_UNICAST + (TIMEOUT_INCREMENT * counter));
                }
                else
                {
                    finished = true;
                    continue;
                }

                StCiNetPacket stPacket;
                while (!done && m_UDPMsg.GetMessage(out stPacket))
                {
                    if (stPacket.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                    {
                        int pLen = Win32.ntohs(stPacket.stHeader.wPacketLen) - 8;
                        if (pLen != 0)
                        {
                            // type 06 is special commands, the second field is an 8 bit code
                            if ((stPacket.pData[0] == 0x06) && (stPacket.pData[1] == 0x05))
                            {
                                // For a payload of 06 05 0B 22, RFChannel becomes 11 and NetworkID
                                // becomes 34.
                                int readpos = 2;
                                // get and print info
                                m_pParent.MSUDS.HandheldConfiguration.RFChannel = (int)stPacket.pData[readpos++];
                                m_pParent.MSUDS.HandheldConfiguration.NetworkID = (int)stPacket.pData[readpos++];

                                done = true;
                                finished = true;
                            }
                        }
                    }
                } // while(!done && m_UDPMsg.GetMessage(out stPacket))
            } // while (!finished)

            if (done)
            {
                m_pParent.AppendMessage(" Done");
            }
            else
            {
                m_pParent.AppendMessage(" Fail");
            }
        }

        /// <summary>
        /// All_Functions enables indices 0 through All_Functions - 1, while any other value enables
        /// just its own index. Index 0 is enabled on every call. Flags are only ever set here,
        /// never cleared.
        /// </summary>
        private void SelectHTMSUFunctions(EnHTMSUFunctions funcs)
        {
            int i;
            switch (funcs)
            {
                case EnHTMSUFunctions.All_Functions:
                    for (i = 0; i < (int)EnHTMSUFunctions.All_Functions; i++)
                    {
                        this.m_aHTMSUTransferFuncEnabled[i] = true;
                    }
                    break;

                default:
                    this.m_aHTMSUTransferFuncEnabled[(int)funcs] = true;
                    break;
            }
            this.m_aHTMSUTransferFuncEnabled[0] = true;
        }
        #endregion
    } // public class TransferData
} // namespace IntelliFile4
