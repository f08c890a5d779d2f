/*
 * Finds a target device over the network or a serial port and then pushes a firmware image to one
 * of its processors, reporting progress through the parent wizard's message list, version grid and
 * progress bar. A search builds a Hardware work port for each candidate network address or COM
 * port and keeps it in m_WorkPort, and an enumeration exchange fills m_Device. The update steps
 * read both fields, so a search must succeed before an update is attempted.
 * UpdateFirmwareViaEthernet compares versions, checks that the image file exists and then picks
 * either TFTP or a packet-based transfer. Both transfer paths finish by re-enumerating the device
 * to confirm it came back. Subclasses supply the device code, the file names and the serial probe.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;
using System.IO.Ports;

using JalviNo.ICS;
using DravaNor.Communication.Protocol;
using LorvoTia.Common;

using System.Configuration;

namespace IC2FirmwareUpdate
{
    /// <summary>
    /// Subclasses fix the concrete device through GetDevice and GetFilename. The shared search,
    /// dispatch and transfer code here branches on the DEVICE_ codes they return.
    /// </summary>
    abstract public class Update
    {
        public const int WM_INC_PROCESS_PRGSS     = 0x053E;     // User define
        public const int WM_SET_PROCESS_PRGSS_MAX = 0x053C;

        protected const string Indent = "   ";              // This is 3 spaces

        // Device identifiers
        private const short DEVICE_IC2REMOTE           = 60;
        /// <summary>
        /// Values passed to the search methods as deviceID and returned by GetDevice.
        /// DispatchEthernetEnumeration matches them against data byte 10 of each enumeration reply.
        /// </summary>
        private const short DEVICE_HTMSU               = 61;
        private const short DEVICE_RFG                 = 62;
        private const short DEVICE_RFG_ZIGBEE_SEC      = 63;
        private const short DEVICE_IREMOTE_TS          = 64;
        private const short DEVICE_IR_CAPTURE_STATION  = 65;
        private const short DEVICE_IR_GATEWAY          = 66;

        // Release version keys
        private const short RELEASE_MSU_ZIGBEE         = 57;
        /// <summary>
        /// Keys passed to the parent's Release.GetVersion to look up the packaged versions shown in
        /// grid rows 2 and 3. Row 1 uses the device code itself as the key.
        /// </summary>
        private const short RELEASE_SERIALIRBLASTER    = 68;

        // CiNet packet sizes
        private const int MAX_MSG_SIZE                 = 528;
        /// <summary>
        /// Receive buffers are MAX_MSG_SIZE bytes long. A packet's length field counts the
        /// PACKET_HEADER_SIZE header, so the data length is that field minus 8.
        /// </summary>
        private const int PACKET_HEADER_SIZE           = 8;

        // Firmware update answer
        private const byte FU_TYPE_IR_GATEWAY          = 1;
        /// <summary>
        /// The two firmware-update reply parsers compare data byte 0 with one of these type codes
        /// and data byte 1 with FU_STATUS_READY.
        /// </summary>
        private const byte FU_TYPE_HTMSU               = 2;
        private const byte FU_STATUS_READY             = 1;

        /// <summary>
        /// Base folder under which the Bins and arm image folders are looked up when files are
        /// checked and served.
        /// </summary>
        private string             m_strCurDir = "";
        protected bool             m_bInProcess = true;
        /// <summary>
        /// The wizard form that owns the message list, the version grid and the progress bar.
        /// Nearly every method writes to it, so it must be set through Parent before any search or
        /// update.
        /// </summary>
        protected wzdMain          m_pParent    = null;
        private IntPtr             m_pParentPrgss = new System.IntPtr();
        /// <summary>
        /// Communication port for the device currently being searched or updated. It is replaced
        /// for each candidate address or COM port and released by FreeMemory.
        /// </summary>
        protected Hardware         m_WorkPort;
        /// <summary>
        /// Device record built from the first matching enumeration reply. FreeMemory clears it, so
        /// a new search starts with no device, and AddNewDevice then returns true.
        /// </summary>
        protected Device           m_Device;
        /// <summary>
        /// In the serial search this is set as soon as an opened COM port is tried. In the network
        /// search it is set only when a device is found.
        /// </summary>
        private bool               m_bAtLeastOne   = false;


        public bool InProcess
        {
            get { return m_bInProcess; }
            set { m_bInProcess = value; }
        }

        /// <summary>
        /// Shows the bar and the wait cursor for the length of a search. Both search methods pair
        /// it with ResetProcess before returning.
        /// </summary>
        public void SetProcess()
        {
            m_pParent.PrgssBar.Visible = true;
            m_pParent.Cursor = Cursors.WaitCursor;
        }

        public void ResetProcess()
        {
            m_pParent.PrgssBar.Visible = false;
            m_pParent.Cursor = Cursors.Default;
        }

        public wzdMain Parent
        {
            set { m_pParent = value; }
            get { return m_pParent; }
        }

        public string CurDir
        {
            get { return m_strCurDir; }
            set { m_strCurDir = value; }
        }

        public Hardware GetWorkPort { get{ return m_WorkPort; } }

        public Device   Dev          { get{ return m_Device;   } }

        public abstract void Dispose();

        public abstract bool StartCommunication();

        /// <summary>
        /// Implemented by subclasses; the shared Ethernet path they can call is
        /// UpdateFirmwareViaEthernet.
        /// </summary>
        public abstract bool UpdateFirmware(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor,
                                            DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type);

        /// <summary>
        /// Called by GetPCSerialAvailables after a serial work port initializes. A true result ends
        /// the scan and leaves that port in m_WorkPort.
        /// </summary>
        public abstract bool FindOBiOrBlackBoxPlugInSerialPort();

        /// <summary>
        /// Must fill filename with the image name, version with the running version and versionFile
        /// with the file's version. UpdateFirmwareViaEthernet skips the transfer when the two
        /// version strings are equal.
        /// </summary>
        public abstract void GetFilename(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor,
                                         DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type,
                                         ref string filename, ref string version, ref string versionFile);

        /// <summary>
        /// Returns one of the DEVICE_ codes. The transfer methods use it to choose the CiNet
        /// request and the reply parser.
        /// </summary>
        public abstract short GetDevice();

        /******************************************************************************
         * DelayForReception                                                          *
         * PARAM:   (IN) uiProcess                                                    *
         * PARAM:   (IN) iMillisec                                                    *
         ******************************************************************************/
        protected void DelayForReception(uint uiProcess, int iMillisec)
        {
            // Both branches wait the same way and differ only in the step. uiProcess 0 polls every
            // 20 ms and any other value every 16 ms, while the step count is always iMillisec /
            // 20. For 1000 ms that gives 50 steps: about 1000 ms at the 20 ms step, or about 800
            // ms at 16 ms. For 300 ms it gives 15 steps. The wait ends early as soon as GotAnswer
            // reports a reply.
            if (uiProcess == 0)
            {
                // A wait of 19 ms or less sleeps once and never polls for an answer.
                if (iMillisec <= 19)
                {
                    System.Threading.Thread.Sleep(iMillisec);
                }
                else
                {
                    // With no work port, bExit stays true and the polling loop is skipped.
                    bool  bExit = true;
                    int   ncicle = iMillisec / 20;
                    
                    if (m_WorkPort != null)
                    {
                        bExit = m_WorkPort.UDPComm.GotAnswer();
                    }
        
                    // ncicle-- is tested before it is decremented, so the loop runs at most ncicle
                    // times. If a reply is already present before the first sleep, there is no
                    // wait at all.
                    while ((ncicle-- != 0) && !bExit)
                    {
                        System.Threading.Thread.Sleep(20);
                        if (m_WorkPort != null)
                        {
                            bExit = m_WorkPort.UDPComm.GotAnswer();
                        }
                    }
                }
            }
            else
            {
                if (iMillisec <= 19)
                {
                    System.Threading.Thread.Sleep(iMillisec);
                }
                else
                {
                    bool  bExit = true;
                    int   ncicle = iMillisec / 20;

                    if (m_WorkPort != null)
                    {
                        bExit = m_WorkPort.UDPComm.GotAnswer();
                    }

                    while ((ncicle-- != 0) && !bExit)
                    {
                        System.Threading.Thread.Sleep(16);
                        if (m_WorkPort != null)
                        {
                            bExit = m_WorkPort.UDPComm.GotAnswer();
                        }
                    }
                }
            }
            // The UDP m_bCatchMsgs flag is cleared once the wait ends, on both the answered and
            // the timed-out path.
            m_WorkPort.UDPComm.m_bCatchMsgs = false;
        }

        /******************************************************************************
         * FreeMemory                                                                 *
         * This method release all allocated structure                                *
         ******************************************************************************/
        protected void FreeMemory()
        {
            // The current work port is disposed before the reference is dropped, so its resources
            // go through Dispose before another Hardware is built for the next candidate. The
            // device is cleared in every case, so a later enumeration starts with m_Device null.
            if (m_WorkPort != null)
            {
                m_WorkPort.Dispose();
                m_WorkPort = null;
                GC.Collect();	// Collect all generations of memory.
            }
            m_Device = null;
            GC.Collect();
        }



        /*************************************************************************
         * GetPCNetworkAvailables                                                *
         * PARAM:   (IN) deviceID                                                *
         *          HT-MSU (61), iRemoteTS (64)                                  *
         *************************************************************************/
        protected bool GetPCNetworkAvailables(int deviceID)
        {           
            // A LocalAddress entry in the application settings replaces the DNS lookup with that
            // single parsed address, which limits the search to that adapter. Without the entry,
            // every address of this host name is tried. IPAddress.Parse throws on a malformed
            // setting.
            IPHostEntry ipEntry = ConfigurationManager.AppSettings["LocalAddress"] == null ? Dns.GetHostEntry(Dns.GetHostName()) : new IPHostEntry { AddressList = new IPAddress[] { IPAddress.Parse(ConfigurationManager.AppSettings["LocalAddress"]) } };
            int  x, cChunck;
            bool bFound = false;
            //Define the cursor type.
            SetProcess();

        	// The flag and the message list are reset at the start of each search, so earlier
        	// results do not carry over.
        	m_bAtLeastOne = false;
        	m_pParent.ClearMessages();
            // Device codes other than the three listed print no heading but are still searched.
            switch (deviceID)
            {
                case DEVICE_HTMSU:        m_pParent.AddMessage("Searching for HT-MSU");    break;
                case DEVICE_IREMOTE_TS:   m_pParent.AddMessage("Searching for iRemoteTS"); break;
                case DEVICE_RFG:          m_pParent.AddMessage("Searching for RFG");       break;
            }

            cChunck = ipEntry.AddressList.Length;
            // The loop stops at the first address on which the device is found. That address's
            // work port stays in m_WorkPort for the update.
            for (x = 0; (x < cChunck) && (!bFound); x++)
            {
                // Only IPv4 addresses are tried; IPv6 entries are skipped without a message.
                if (ipEntry.AddressList[x].AddressFamily == AddressFamily.InterNetwork)
                {
                    // The previous candidate's port and device are released before a new Hardware
                    // is bound to this address.
                    FreeMemory();
                    m_WorkPort = new Hardware(ipEntry.AddressList[x].ToString(), this);
                    if (m_WorkPort != null)
                    {
                        // A port that did not initialize is freed, and the loop moves on to the
                        // next address.
                        if (m_WorkPort.Initialized)
                        {
                            // On failure the port is kept until the next iteration's FreeMemory or
                            // until the loop ends.
                            if (FindDevicePlugInEthernetPort(deviceID))
                            {
                                m_bAtLeastOne = true;
                                bFound = true;
                            }
                            else
                            {
                                switch (deviceID)
                                {
                                    case DEVICE_HTMSU:        m_pParent.AddMessage("Cannot find any HT-MSU. Verify if the device is connected");    break;
                                    case DEVICE_IREMOTE_TS:   m_pParent.AddMessage("Cannot find any iRemoteTS. Verify if the device is connected"); break;
                                    case DEVICE_RFG:          m_pParent.AddMessage("Cannot find any RFG. Verify if the device is connected");       break;
                                }
                                m_pParent.AddMessage("");
                            }
                        }
                        else
                        {
                            FreeMemory();
                        }
                    }
                    else
                    {
                        FreeMemory();
                    }
                }
            }

            // This message appears only when the host has no addresses at all. A host with only
            // IPv6 addresses returns false without it.
            if (cChunck == 0)
            {
                Parent.AddMessage("Cannot find any NETWORK CARD in this PC");
            }

            ResetProcess();
            return (bFound);
        }


        /*************************************************************************
         * GetPCSerialAvailables                                                 *
         * PARAM:   (IN) deviceID                                                *
         *          iC2 Remote (60), IR Capture Station (65)                     *
         *************************************************************************/
        protected bool GetPCSerialAvailables(int deviceID)
        {           
            int  i;
            string strComPort;
            // One SerialPort object probes COM1 to COM16 at 38400 baud, 8 data bits, no parity,
            // one stop bit and no handshake. comX collects the numbers of the ports that opened
            // and cnt counts them. For example, if COM3 and COM7 open, comX begins 3, 7 and cnt is
            // 2.
            SerialPort mySerialPort = new SerialPort();
            bool bFound = false;
            int[] comX = new int[16];
            int   cnt = 0;
            //Define the cursor type.
            SetProcess();

        	m_bAtLeastOne = false;
        	m_pParent.ClearMessages();

            // Any work port left from an earlier search is released before probing.
            FreeMemory();
            
            switch (deviceID)
            {
                case DEVICE_IC2REMOTE:           m_pParent.AddMessage("Searching for iC2Remote");         break;
                case DEVICE_IR_CAPTURE_STATION:  m_pParent.AddMessage("Searching for IR Capture Station");break;
            }

	        // Set the default Baud rate and port on the SerialPort object
            mySerialPort.BaudRate = 38400;
	        mySerialPort.Parity   = Parity.None;
	        mySerialPort.DataBits = 8;
	        mySerialPort.StopBits = StopBits.One;
	        mySerialPort.Handshake = Handshake.None;


            cnt = 0;
            // bFound is still false here, so all 16 ports are probed. A port that is missing or in
            // use throws on Open and is left out by the empty catch.
            for (i = 0; (i < 16) && (!bFound); i++)
            {
   	            strComPort = "COM" + Convert.ToString(i+1);
                try
                {
                    mySerialPort.PortName = strComPort;
                    mySerialPort.Open();
                    mySerialPort.Close();
                    comX[cnt++] = i+1;
                }
                catch (Exception) { }
            }
            // The probe object is disposed before any Hardware is built on one of the listed
            // ports.
            mySerialPort.Dispose();
            mySerialPort = null;
            GC.Collect();

            // The opened ports are tried in order until the subclass probe reports the device. The
            // work port of the matching port is kept.
            switch (deviceID)
            {
                case DEVICE_IC2REMOTE:     // iC2Remote
                    for (i = 0; (i < cnt) && (!bFound); i++)
                    {
                        // Because this is set inside the loop, it is true whenever at least one
                        // COM port opened during probing.
                        m_bAtLeastOne = true;
                        FreeMemory();
                        m_WorkPort = new Hardware(comX[i], DEVICE_IC2REMOTE);
                        if (m_WorkPort != null)
                        {
                            if (m_WorkPort.Initialized)
                            {
                                if (FindOBiOrBlackBoxPlugInSerialPort())
                                {
			                        m_pParent.AddMessage("Found IC2Remote");
                                    bFound = true;
                                }
                                else
                                {
                                    m_pParent.AddMessage("Cannot find any iC2Remote. Verify if the device is connected");
                                    m_pParent.AddMessage("");
                                }
                            }
                            else
                            {
                                FreeMemory();
                            }
                        }
                        else
                        {
                            FreeMemory();
                        }
                        // A 500 ms pause follows every DEVICE_IC2REMOTE candidate, including the
                        // last one. The DEVICE_IR_CAPTURE_STATION loop has no such pause.
                        System.Threading.Thread.Sleep(500);
                    }
                    break;
                case DEVICE_IR_CAPTURE_STATION:    // IR Capture Station
                    // Look for IRCapturePlugin 
                    for (i = 0; (i < cnt) && (!bFound); i++)
                    {
                        FreeMemory();
                        m_bAtLeastOne = true;
                        m_WorkPort = new Hardware(comX[i], DEVICE_IR_CAPTURE_STATION);
                        if (m_WorkPort != null)
                        {
                            if (m_WorkPort.Initialized)
                            {
                                if (FindOBiOrBlackBoxPlugInSerialPort())
                                {
			                        m_pParent.AddMessage("Found IR Capture Station");
                                    bFound = true;
                                }
                                else
                                {
                                    // For this device a failed probe is not final: the messages
                                    // tell the user the device may have no firmware yet and can
                                    // still be programmed.
                                    m_pParent.AddMessage("");
                                    m_pParent.AddMessage("Cannot find any IR Capture Station. Verify if the device is connected.");
                                    m_pParent.AddMessage("Or the IR Capture Station does not have firmware, press Update to start program.");
                                    m_pParent.AddMessage("");
                                }
                            }
                            else
                            {
                                FreeMemory();
                            }
                        }
                        else
                        {
                            FreeMemory();
                        }
                    }
                    break;
            }

            // The flag stays false when no COM port opened, or when deviceID is neither of the two
            // serial codes, because then neither loop runs. Both cases print this message.
            if (!m_bAtLeastOne)
            {
                Parent.AddMessage("");
                Parent.AddMessage("Cannot find any SERIAL PORT in this PC");
            }

            ResetProcess();
            comX = null;            
            GC.Collect();
            return (bFound);
        }


        /*************************************************************************
         * FindDevicePlugInEthernetPort                                          *
         * This method looks for a device through the Ethernet port              *
         *************************************************************************/
        private bool FindDevicePlugInEthernetPort(int deviceID)
        {
	        bool bRetval = false;

	        // Broadcasts a CiNet enumeration from the current work port and waits up to one second
	        // for replies: 50 polls of 20 ms, ending early on the first answer. It then lets
	        // DispatchEthernetEnumeration read everything queued.
	        if (m_WorkPort != null)
	        {
                m_pParent.AddMessage("Perform Enumeration in Network card IP " + m_WorkPort.IpAddress + " ... ");
		        m_WorkPort.CiNetProtocol.Enumeration();
                DelayForReception(0, 1000);
		        m_pParent.AppendMessage("DONE");
		        // A false result leaves m_Device unchanged, which after the caller's FreeMemory
		        // means null.
		        if ( DispatchEthernetEnumeration(deviceID) )
                {
			        switch (deviceID)
			        {
                        case DEVICE_HTMSU:        m_pParent.AddMessage("Found HT-MSU");       break;
                        case DEVICE_IREMOTE_TS:   m_pParent.AddMessage("Found iRemoteTS");    break;
                        case DEVICE_RFG:          m_pParent.AddMessage("Found RFG");          break;
			        }
			        bRetval = true;
		        }
		    }
	        return (bRetval);
        }


        /*****************************************************************************
         * DispatchEthernetEnumeration                                               *
         * @brief    (IN) deviceID                                                    *
         *****************************************************************************/
        protected bool DispatchEthernetEnumeration(int deviceID)
        {
	        bool  bRetval = false;
            // Drains the UDP message queue. A reply counts as a hit when it carries the expected
            // command, a non-empty payload and the requested device code in data byte 10. Each hit
            // refreshes m_Device and the parent's version grid.
            byte[] pMsg = new byte[MAX_MSG_SIZE];
	        int nLen;
            int nDataLen;

	        nLen = 0;

            Device Device2;
            string       strCurVer, strMdlVer, strNewVer;

	        // GetMessage fills pMsg and nLen from the queue and returns false once the queue is
	        // empty, so every queued message is consumed, whether it matches or not.
	        while ( m_WorkPort.UDPComm.m_pUDPMsgList.GetMessage(ref pMsg, ref nLen) )
	        {
                CiNet.StCiNetPacket stPacket = CiNet.GetCiNetPacket(pMsg, nLen);
		        // Replies to a different command are dropped, so an answer left from another
		        // request is not taken for an enumeration.
		        if (stPacket.stHeader.byCmd != m_WorkPort.CiNetProtocol.CommandExpected)
			        continue;	// Error

		        // wPacketLen arrives in network byte order and includes the 8-byte header; a field
		        // of 0x0028, for example, gives 40 - 8 = 32 data bytes. A packet with zero data
		        // bytes, or with a different device code at byte 10, is rejected.
		        nDataLen = Win32.ntohs(stPacket.stHeader.wPacketLen) - PACKET_HEADER_SIZE;
		        if ((nDataLen == 0) || (stPacket.pData[10] != deviceID))
			        continue;   // invalid packet

                bRetval = true;
		        // The first hit builds m_Device with all its fields, including the IP. Later hits,
		        // such as the re-enumeration after a transfer, only copy the three version strings
		        // into the existing object.
		        if (m_Device == null)
		        {
			        m_Device = new Device(stPacket.pData, nDataLen);
                }
		        else
                {
			        // The temporary Device parses the new reply only so its version strings can be
			        // taken, and is then dropped.
			        Device2 = new Device(stPacket.pData, nDataLen);
			        // Copy Device Version
			        m_Device.m_strVersion        = Device2.m_strVersion;
			        m_Device.m_strVersionZigbee  = Device2.m_strVersionZigbee;
			        m_Device.m_strVersionIR      = Device2.m_strVersionIR;

			        Device2 = null;
			        GC.Collect();
		        }

                // The grid is rewritten for every hit, so when several replies match, the last one
                // processed is what the grid shows.
                switch (deviceID)
                {
                    case DEVICE_HTMSU:      // HT-MSU            
                    case DEVICE_IREMOTE_TS: // iRemoteTS
                            // Rows 1 to 3 show m_strVersion, m_strVersionZigbee and
                            // m_strVersionIR. Column 1 holds the running versions, column 2 the
                            // packaged release versions, and column 3 a check that is set only
                            // when the two strings are exactly equal.
                            strCurVer = m_pParent.Release.GetVersion((short)deviceID);
                            strMdlVer = m_pParent.Release.GetVersion(RELEASE_MSU_ZIGBEE);
                            strNewVer = m_pParent.Release.GetVersion(RELEASE_SERIALIRBLASTER);

                            m_pParent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
                            m_pParent.Grid.SetItemText(2, 1, m_Device.m_strVersionZigbee);
                            m_pParent.Grid.SetItemText(3, 1, m_Device.m_strVersionIR);

                            m_pParent.Grid.SetItemText (1, 2, strCurVer);
                            if (m_Device.m_strVersion == strCurVer) m_pParent.Grid.SetItemCheck(1, 3, true);
                            else                                    m_pParent.Grid.SetItemCheck(1, 3, false);

                            m_pParent.Grid.SetItemText (2, 2, strMdlVer);
                            if (m_Device.m_strVersionZigbee == strMdlVer) m_pParent.Grid.SetItemCheck(2, 3, true);
                            else                                          m_pParent.Grid.SetItemCheck(2, 3, false);

                            m_pParent.Grid.SetItemText (3, 2, strNewVer);
                            if (m_Device.m_strVersionIR == strNewVer) m_pParent.Grid.SetItemCheck(3, 3, true);
                            else                                      m_pParent.Grid.SetItemCheck(3, 3, false);
                            break;
                    case DEVICE_IC2REMOTE:        // iC2Remote
                    case DEVICE_RFG:		      // RFG
                    case DEVICE_RFG_ZIGBEE_SEC:   // RFG Zigbee secondary interface
                            // For these devices only the row 2 label depends on m_Master, and
                            // values other than 0, 1 and 2 leave the label as it was. No release
                            // versions or checks are written.
                            switch (m_Device.m_Master)
                            {
                                case 0:	m_pParent.Grid.SetItemText(2, 0, "Zigbee Processor - Master");	    break;	// Zigbee Master
                                case 1:	m_pParent.Grid.SetItemText(2, 0, "Zigbee Processor - Repeater");   	break;	// Zigbee Repeater
                                case 2:	m_pParent.Grid.SetItemText(2, 0, "Zigbee Processor - EndPoint");	break;	// Zigbee End Device
                            }

                            m_pParent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
                            m_pParent.Grid.SetItemText(2, 1, m_Device.m_strVersionZigbee);
                            break;
                    case DEVICE_IR_GATEWAY:	// IR Station Device
                            // For this device, row 2 shows the IR version rather than the Zigbee
                            // version.
                            m_pParent.Grid.SetItemText(1, 1, m_Device.m_strVersion);
                            m_pParent.Grid.SetItemText(2, 1, m_Device.m_strVersionIR);
                            break;
                }
	        }
	        return (bRetval);
        }


        /*******************************************************************************
         * SearchIpByMAC                                                               *
         * PARAM:   (IN) pMAC - Device mac address                                     *
         ******************************************************************************/
        public static string SearchIpByMAC(object pObj, ref byte[] pMAC)
        {
            string strIP = "";
            // Static callback that receives the Update instance as an object; the cast throws
            // InvalidCastException for any other type. pMAC is not compared. The current device's
            // IP is returned whatever MAC is asked for, or an empty string before a device is
            // known.
            Update pMsg = (Update)pObj;

            if (pMsg.Dev != null)
            {
                strIP = pMsg.Dev.m_strIP;
            }
            return (strIP);
        }


        /*********************************************************************************
         * @fn  AddNewDevice                                                              *
         * @param (IN) pObj - This pointer                                                *
         * @param (IN) byMac                                                              *
         * @param (IN) ipNew                                                              *
         *                                                                                *
         * @return  true - no device assigned yet                                         *
         *          false - a device is already assigned                                  *
         ********************************************************************************/
        public static bool AddNewDevice(object pObj, byte[] pMAC, int ipNew)
        {
        	bool bRetval = false;
            // Static callback with the same object convention. The MAC and the new IP are not
            // examined; the result is true only while no device has been recorded.
            Update pMsg = (Update)pObj;

            if (pMsg.Dev == null)
            {
		        bRetval = true;
            }
            return (bRetval);
        }

        /// <summary>
        /// Switches the bar to a continuous 0 to 100 scale before a transfer. WaitForTFTPTransfer
        /// receives this bar to fill it.
        /// </summary>
        protected void SetProgressBar()
        {
    	    m_pParent.PrgssBar.Style = ProgressBarStyle.Continuous;
            m_pParent.PrgssBar.Maximum = 100;
            m_pParent.PrgssBar.Minimum = 0;
            m_pParent.PrgssBar.Value   = 0;     
        }
        /// <summary>
        /// Marquee style shows activity without measured progress. It is set after each TFTP
        /// attempt and at the end of the packet transfer.
        /// </summary>
        protected void ResetProgressBar()
        {
    	    m_pParent.PrgssBar.Style = ProgressBarStyle.Marquee;
            m_pParent.PrgssBar.Maximum = 100;
            m_pParent.PrgssBar.Minimum = 0;
            m_pParent.PrgssBar.Value   = 0;
        }


        protected bool UpdateFirmwareViaEthernet(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor,
                                                 DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type)
        {
	        string strFilename = "";
	        string strPath;
	        bool  bRetval = false;
            // version stuff
            string curVersion = "";
            string curFileVersion = "";

            m_pParent.AddMessage("");
            // GetFilename fills the image name and both versions. When the versions match, the
            // method reports the firmware as up to date and returns true without touching the
            // device.
            GetFilename(processor, zigbee_type, ref strFilename, ref curVersion, ref curFileVersion);


            if (curVersion != curFileVersion)
            {
                // The IR processor image is looked for in the arm folder and sent by the packet
                // transfer. The other processors use the Bins folder, which is also the folder
                // TransferByTFTP points TFTP at.
                if (processor == DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.IR_PROCESSOR)
                {
                    // IR Capture Station check for ARM firmware
                    m_pParent.AddMessage("   Verifying hex file ... ");
                    strPath = m_strCurDir + "\\arm\\";
                }
                else
                {
                    // iC2Remote check for bin directory
                    m_pParent.AddMessage("   Verifying bin file ... ");
                    strPath = m_strCurDir + "\\Bins\\";
                }

                // A missing file returns false after printing the file name. A processor not
                // listed in the switch below passes the file check but leaves the result false.
                if (FindFile.ExistFile(strPath + strFilename))
                {
                    m_pParent.AppendMessage("PASS");
                    switch (processor)
                    {
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.REMOTE_MAIN_PROCESSOR:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.REMOTE_ZIGBEE:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_MASTER:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_REPEATER:
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_ENDPOINT:
                            // For these processors the return value is the result of the TFTP load
                            // together with its verification.
                            bRetval = TransferByTFTP(processor, strFilename);
                            break;
                        case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.IR_PROCESSOR:
                            bRetval = TransferByEthernetProtocol(processor, strPath, strFilename);
                            break;
                    }
                }
                else
                {
                    m_pParent.AppendMessage("FAIL");
                    m_pParent.AddMessage("   STATUS: File not found (" + strFilename + ")");
                }
            }
            else
            {
                bRetval = true;
                m_pParent.AddMessage("   Firmware is up to date.");
            }
	        return (bRetval);
        }


        /********************************************************************************
         * TransferByTFTP                                                               *
         *  PARAM: (IN) processor                                                       *
         *  PARAM: (IN) strFilename                                                     *
         ********************************************************************************/
        private bool TransferByTFTP(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, string strFilename)
        {
            bool  bExitFirmware = false;
	        bool  bRetval = false;
	        int   retry;


            m_pParent.AddMessage("   Loading program ... ");
            // The loop makes three attempts: --retry > 0 still holds after the first two, so it
            // ends after the third try or at the first clean transfer. The retry message is
            // printed only while another attempt remains.
            retry = 3;
            bExitFirmware = false;

	        // Cannot do an updating if the device does not have an IP
   	        if (processor == CiNetProtocol.EnProcesor.MAIN_PROCESSOR)
   	        {
                // DHCP runs on the work port during a main processor update. It is stopped after
                // the verification loop that follows a successful transfer.
                GetWorkPort.DHCP.Start();
  	        }

            do
	        {
		        // The TFTP path is reset to the Bins folder on each attempt. The request tells the
		        // device at m_Device.m_strIP to fetch strFilename from this PC's address. Its kind
		        // depends on GetDevice, and any other device code sends no request before the
		        // wait.
		        m_WorkPort.TFTP.SetPath(m_strCurDir + "\\Bins\\");
		        switch (GetDevice())
		        {
			        case DEVICE_HTMSU:                 // HT-MSU
			        case DEVICE_IREMOTE_TS:            // iRemoteTS
			                                         m_WorkPort.CiNetProtocol.RequestHT_MSU_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, strFilename, (byte)processor);     break;
			        case DEVICE_IR_GATEWAY:            m_WorkPort.CiNetProtocol.RequestFirmwareUpdate(m_Device.m_strIP,     m_WorkPort.IpAddress, strFilename);                    break;
                    case DEVICE_RFG:                   // RFG
                    case DEVICE_RFG_ZIGBEE_SEC:        // RFG Zig Sec            
			                                         m_WorkPort.CiNetProtocol.RequestHT_RFG_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, strFilename, (byte)processor); break;
		        }

                SetProgressBar();
		        // WaitForTFTPTransfer fills the progress bar. A false return and a transfer that
		        // reports an error both count as a failed attempt, and each is followed by a 2
		        // second pause.
		        if (m_WorkPort.TFTP.WaitForTFTPTransfer(m_pParent.PrgssBar))
		        {
                    ResetProgressBar();
			        // TransferHadError is checked only after the wait reports completion.
			        if (m_WorkPort.TFTP.TransferHadError())
			        {
                        Win32.SleepInSec(2);
				        m_pParent.AppendMessage("FAIL");
				        if (retry > 1)
					        m_pParent.AddMessage("   Retry load program ... ");
			        }
			        else
			        {
				        bExitFirmware = true;
			        }
		        }
		        else
		        {
                    ResetProgressBar();
                    Win32.SleepInSec(2);
			        m_pParent.AppendMessage("FAIL");
			        if (retry > 1)
				        m_pParent.AddMessage("   Retry load program ... ");
		        }
	        }while ((--retry > 0) && (!bExitFirmware));

	        // Verification runs only after a clean transfer. When all three attempts fail, the
	        // method returns false without re-enumerating.
	        if (bExitFirmware)
	        {
		        // Verification makes up to 20 rounds, each a 3 second sleep, an enumeration sent
		        // directly to the device and a 300 ms wait, so about 66 seconds at most. The first
		        // reply carrying the device's own product code ends the loop.
		        int retries = 20;
		        bool bVerify;
		        m_pParent.AppendMessage("OK");
		        m_pParent.AddMessage("   Wait a second while device is resetting ... ");

		        // Now verify if the device has updated the firmware
                bVerify = false;
                do
                {
                    Win32.SleepInSec(3);
			        // Send enumeration to the device
			        m_WorkPort.CiNetProtocol.RequestEnumeration(m_Device.m_strIP);

			        // Verifying the enumeration
                    DelayForReception(0, 300);
                    // Passing m_ProductID keeps the check on the same device type. A match also
                    // refreshes the version grid with the new firmware versions.
                    if (DispatchEthernetEnumeration(m_Device.m_ProductID))
                    {
                        bVerify = true;
                    }
		        } while ((--retries > 0) && (!bVerify));

   	            if (processor == CiNetProtocol.EnProcesor.MAIN_PROCESSOR)
  	            {
                    GetWorkPort.DHCP.Stop();
   	            }
		        if (bVerify)
		        {
			        m_pParent.AppendMessage("OK");
			        bRetval = true;
			        if (processor == CiNetProtocol.EnProcesor.MAIN_PROCESSOR)
                    {
				        m_pParent.AddMessage("");
				        m_pParent.AddMessage("Main Processor Update Completed.");
				        m_pParent.AddMessage("");
			        }
			        else if (processor == CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR)
                    {
				        m_pParent.AddMessage("");
				        m_pParent.AddMessage("Zigbee Processor Update Completed.");
				        m_pParent.AddMessage("");
			        }
			        else if (processor == CiNetProtocol.EnProcesor.IR_PROCESSOR)
                    {
				        m_pParent.AddMessage("");
				        m_pParent.AddMessage("IR Processor Update Completed.");
				        m_pParent.AddMessage("");
			        }
		        }
		        else
		        {
			        // The transfer itself succeeded here, but the device did not answer an
			        // enumeration within the 20 rounds, so the result stays false.
			        m_pParent.AppendMessage("FAIL");
			        m_pParent.AddMessage("   Verification ... FAIL");
		        }
	        }
	        return (bRetval);
        }



        /**********************************************************
         * TransferByEthernetProtocol                             *
         * PARAM: (IN) processor                                  *
         * PARAM: (IN) strFilename                                *
         **********************************************************/
        private bool TransferByEthernetProtocol(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, string strPath, string strFilename)
        {
	        bool bExit;
            int retries;
	        IRPhilipsTransfer pIRPhilipsTransfer;
	        bool  bRetval = false;

            // The transfer runs in three phases. First comes a start request with an empty file
            // name and the processor code, then the binary transfer by the IR transfer object,
            // then an end request with code 255 followed by re-enumeration. The start phase is
            // tried up to three times.
            SetProgressBar();
            m_pParent.AddMessage("   Connect to the IR Processor ... ");
            retries = 3;
            bExit = false;
            do
            {
		        bool bRet = false;
                switch (GetDevice())
                {
                    case DEVICE_IR_GATEWAY:
                        m_WorkPort.CiNetProtocol.Request_IRG_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, "", (byte)processor);
                        break;
                    default:
                        m_WorkPort.CiNetProtocol.RequestHT_MSU_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, "", (byte)processor);
                        break;
                }
                
                // Waits 500 ms, in 25 polls of 20 ms, for the device to answer the start request
                // before the queue is read.
                DelayForReception(0, 500);
                
                // The gateway and the other devices answer with different type codes in data byte
                // 0, so each has its own reply parser.
                switch (GetDevice())
                {
                    case DEVICE_IR_GATEWAY:
                        bRet = DispatchIRGFirmwareUpdate();
                        break;
                    default:
                        bRet = DispatchHTMSUFirmwareUpdate();
                        break;
                }

		        if (bRet)
		        {
                    bool bFpga;

			        m_pParent.AppendMessage("OK");
			        // bExit is set as soon as the device accepts, so the outer loop does not
			        // repeat even if the later transfer or ending phase fails.
			        bExit = true;
			        // Transfer binaries to device                    
                    switch (GetDevice())
                    {
                        // bFpga is false only for the one status value listed for each kind of
                        // device: m_byFUstatus 2 for the gateway and 4 for any other device.
                        case DEVICE_IR_GATEWAY:         bFpga = ((m_Device.m_byFUstatus == 2)?(false):(true));  break;
                        default:                        bFpga = ((m_Device.m_byFUstatus == 4)?(false):(true));  break;
                    }

			        // The transfer object shares this instance's parent, protocol, UDP message
			        // list and device by reference. It waits through DelayForReception, so its
			        // waits poll the same UDP answer flag.
			        pIRPhilipsTransfer = new IRPhilipsTransfer(ref m_pParent, ref m_WorkPort.m_CiNetProtocol, ref m_WorkPort.m_UDPMsg, ref m_Device, bFpga);
			        if (pIRPhilipsTransfer != null)
			        {
				        pIRPhilipsTransfer.m_fnDelayForReception += DelayForReception;
                        if (pIRPhilipsTransfer.TransferBinary(strPath, strFilename))
                        {
					        int retries1;
					        bool bRet1;

					        // End communication
					        m_pParent.AddMessage("   Ending IR Processor Firmware Update ... ");
					        // The end request is sent up to three times, until a ready reply comes
					        // back.
					        retries1 = 3;
					        bRet1 = false;
                            do
                            {
                                switch (GetDevice())
                                {
                                    case DEVICE_IR_GATEWAY:
                                        // The code 255 in place of a processor code is the end
                                        // request announced by the message above.
                                        m_WorkPort.CiNetProtocol.Request_IRG_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, "", (byte)255);
                                        break;
                                    default:
                                        m_WorkPort.CiNetProtocol.RequestHT_MSU_FirmwareUpdate(m_Device.m_strIP, m_WorkPort.IpAddress, "", (byte)255);
                                        break;
                                }

                                DelayForReception(0, 500);

                                switch (GetDevice())
                                {
                                    case DEVICE_IR_GATEWAY:
                                        bRet = DispatchIRGFirmwareUpdate();
                                        break;
                                    default:
                                        bRet = DispatchHTMSUFirmwareUpdate();
                                        break;
                                }

						        if (bRet)
						        {
							        // Verification makes up to 11 rounds of a 3 second sleep plus
							        // a 300 ms wait, so about 36 seconds at most.
							        int retries2 = 11;
							        bool bVerify;

							        // bRet1 is set as soon as the end is acknowledged, so a failed
							        // verification does not resend the end request.
							        bRet1 = true;
							        m_pParent.AppendMessage("DONE");
							        m_pParent.AddMessage("   Wait a second while device is resetting ... ");
                                    bVerify = false;
                                    do
                                    {
								        Win32.SleepInSec(3);
								        // Send enumeration to the device
								        m_WorkPort.CiNetProtocol.RequestEnumeration(m_Device.m_strIP);

								        // Verifying the enumeration
                                        DelayForReception(0, 300);

                                        // If enumerate PASS.
                                        if (DispatchEthernetEnumeration(m_Device.m_ProductID))
                                        {
                                            bVerify = true;
                                        }
							        } while ((--retries2 > 0) && (!bVerify));

					                if (bVerify)
					                {
                                        m_pParent.AppendMessage("OK");
                                        m_pParent.AddMessage("   Verification ... PASS");
                                        bRetval = true;
                                        if (processor == DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR)
                                        {
                                            m_pParent.AddMessage("");
                                            m_pParent.AddMessage("Main Processor Update Completed.");
                                            m_pParent.AddMessage("");
                                        }
                                        else if (processor == DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR)
                                        {
                                            m_pParent.AddMessage("");
                                            m_pParent.AddMessage("Zigbee Processor Update Completed.");
                                            m_pParent.AddMessage("");
                                        }
                                        else if (processor == DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.IR_PROCESSOR)
                                        {
                                            m_pParent.AddMessage("");
                                            m_pParent.AddMessage("IR Processor Update Completed.");
                                            m_pParent.AddMessage("");
                                        }
                                    }
                                    else
                                    {
                                        m_pParent.AppendMessage("FAIL");
                                        m_pParent.AddMessage("   Verification ... FAIL");
                                    }
						        }
					        } while ((--retries1 > 0) && (!bRet1));

					        if (!bRet1)
					        {
						        m_pParent.AppendMessage("FAIL");
						        Parent.AddMessage("   STATUS: FAIL - Cannot end the Firmware Update to the IR Processor");
					        }
				        }
				        else
				        {
					        // A failed binary transfer is not retried: the port and device are
					        // released and the application is told to exit.
					        FreeMemory();
					        Application.ExitThread();
                            Application.Exit();
				        }
			        }
			        else
			        {
				        Parent.AddMessage("   STATUS: FAIL - Cannot start instance transfer protocol");
                   }
		        }
	        } while ((--retries > 0) && (!bExit));


            // Printed only when the device never accepted the start request in three attempts.
            if (!bExit)
	        {
		        m_pParent.AppendMessage("FAIL");
		        Parent.AddMessage("   STATUS: FAIL - Cannot connect to IR Processor");
	        }
            ResetProgressBar();
	        return (bRetval);
        }

        /*****************************************************************************
         * DispatchHTMSUFirmwareUpdate                                               *
         *****************************************************************************/
        protected bool DispatchHTMSUFirmwareUpdate()
        {
	        bool  bRetval = false;
            // Reads the whole queue and returns true if any reply carries the expected command and
            // some data, with FU_TYPE_HTMSU (2) in byte 0 and FU_STATUS_READY (1) in byte 1.
            // Messages that do not match are discarded.
            byte[] pMsg = new byte[MAX_MSG_SIZE];
	        int nLen;
            int nDataLen;
	        nLen = 0;

	        while (m_WorkPort.UDPComm.m_pUDPMsgList.GetMessage(ref pMsg, ref nLen))
	        {
                CiNet.StCiNetPacket stPacket = CiNet.GetCiNetPacket(pMsg, nLen);

		        if (stPacket.stHeader.byCmd != m_WorkPort.CiNetProtocol.CommandExpected)
			        continue;	// Error

		        nDataLen = Win32.ntohs(stPacket.stHeader.wPacketLen) - PACKET_HEADER_SIZE;
		        // Byte 0 carries the update type and byte 1 the status. For example, data 02 01 is
		        // accepted, while 02 00 or 01 01 is not.
		        if ((nDataLen == 0) || (stPacket.pData[0] != FU_TYPE_HTMSU) || (stPacket.pData[1] != FU_STATUS_READY))
			        continue;   // invalid packet

		        bRetval = true;
	        }
	        return (bRetval);
        }
        
        /*****************************************************************************
         * DispatchIRGFirmwareUpdate                                                 *
         *****************************************************************************/
        protected bool DispatchIRGFirmwareUpdate()
        {
	        bool  bRetval = false;
            // Works the same way as DispatchHTMSUFirmwareUpdate, except that byte 0 must be
            // FU_TYPE_IR_GATEWAY (1).
            byte[] pMsg = new byte[MAX_MSG_SIZE];
	        int nLen;
            int nDataLen;
	        nLen = 0;

	        while ( m_WorkPort.UDPComm.m_pUDPMsgList.GetMessage(ref pMsg, ref nLen) )
	        {
                CiNet.StCiNetPacket stPacket = CiNet.GetCiNetPacket(pMsg, nLen);

		        if (stPacket.stHeader.byCmd != m_WorkPort.CiNetProtocol.CommandExpected)
			        continue;	// Error

		        nDataLen = Win32.ntohs(stPacket.stHeader.wPacketLen) - PACKET_HEADER_SIZE;
		        if ((nDataLen == 0) || (stPacket.pData[0] != FU_TYPE_IR_GATEWAY ) || (stPacket.pData[1] != FU_STATUS_READY))
			        continue;   // invalid packet

		        bRetval = true;
	        }
	        return (bRetval);
        }
    }
}
