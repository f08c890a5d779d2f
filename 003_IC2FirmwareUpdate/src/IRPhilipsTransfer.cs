/*
 * Programs a hex firmware image into an IR processor's flash through a text-based
 * in-system-programming dialogue, over either a local serial port or a CiNet/UDP link to a
 * networked device. The constructor used decides the link: each transport helper checks the serial
 * protocol object first, then the Ethernet trio of CiNet protocol, UDP message list and device,
 * and otherwise does nothing or returns false or zero. TransferBinary drives the whole sequence:
 * it loads the image and, when needed, recovers a board with no firmware. It then synchronizes and
 * turns echo off, unlocks, prepares and erases the needed sectors, and downloads them from the
 * highest sector down. Each sector goes into target RAM in blocks of at most 4 KB as UU-encoded
 * lines with running checksums, then is copied to flash and compared. Progress and status are
 * written to the parent wizard's message list and progress bar.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Holds one link to the target for its whole lifetime; both constructors leave
	/// m_fnDelayForReception null and the Ethernet paths call it without a check, so the caller
	/// must assign it before any Ethernet transfer.
	/// </summary>
	internal class IRPhilipsTransfer
	{
        /////////////////////////////////////////////////////////////////////////////////////
        // Constants
        /////////////////////////////////////////////////////////////////////////////////////
        protected const string Indent = "   ";
        private const int TOP_OF_ISP_RAM = 0x40000200;		// Start of RAM for flash programming
        /// <summary>
        /// Sectors below this index are SMALL_SECTOR_SIZE; both the sector count in TransferBinary
        /// and the address sum in DownloadSector rely on this layout.
        /// </summary>
        private const int NUMBER_OF_SMALL_SECTOR = 8;                                      // There are 8 hardware 4K sectors
        /// <summary>
        /// Also the size of every RAM block written, copied and compared in DownloadSector,
        /// whatever the sector size.
        /// </summary>
        private const int SMALL_SECTOR_SIZE = 4096;
        private const int LARGE_SECTOR_SIZE = 32768;                                      // Hardware sector number 8 & higher = 32K
        /// <summary>
        /// CompareRAMWithFlash leaves this many leading flash bytes out of the verify.
        /// </summary>
        private const int VECTOR_TABLE_SIZE = 64;                                     // Flash starts with a vector table
        private const int NUMBER_OF_HARDWARE_VECTORS = 8;                                     // Table is divided into 8 4-byte vectors
        private const int VECTOR_SIZE = 4;                                           // Each vector is 4 bytes long
        private const int LINE_SIZE = 45;				// One UU-encoded line encapsulates this many bytes
        /// <summary>
        /// Lowest wait, in milliseconds, for an Ethernet exchange; SendAndWaitAnswer and WaitAnswer
        /// raise shorter timeouts to it, and the port control requests wait exactly this long.
        /// </summary>
        private const int MIN_DELAY_ETHERNET = 1500;

		/////////////////////////////////////////////////////////////////////////////////////
		// Command strings
		/////////////////////////////////////////////////////////////////////////////////////
		private const Byte SyncCharacter = (Byte)63;
		private const string SyncString = "?";
		/// <summary>
		/// Expected reply to the sync character; it is also sent back to the target as the
		/// confirmation.
		/// </summary>
		private const string Synchronized = "Synchronized\r\n";
		/// <summary>
		/// Sent after synchronization; the reply is accepted as OK alone or as this text echoed
		/// back followed by OK.
		/// </summary>
		private const string ClockRate = "12000\r\n";
		private const string ReadPartID = "J\r\n";
		private const string EchoOff = "A 0\r\n";
        private const string EchoOn = "A 1\r\n";
		/// <summary>
		/// Success reply code; the exact string with CRLF is compared everywhere except the part-ID
		/// step, which checks only its first char.
		/// </summary>
		private const string Success = "0\r\n";
		private const string Ok = "OK\r\n";
		private const string Unlock = "U 23130\r\n";
		/// <summary>
		/// The prepare and erase retries treat this reply the same as any other non-success reply,
		/// each using up one try.
		/// </summary>
		private const string Busy = "11\r\n";

        /////////////////////////////////////////////////////////////////////////////////////
        // Members
        /////////////////////////////////////////////////////////////////////////////////////
        private wzdMain                                     m_pParent                   = null;
        /// <summary>
        /// False makes TransferBinary run a recovery step (replug prompt or power cycle) before
        /// programming, on the basis that the target has no firmware.
        /// </summary>
        private bool                                        m_bFoundBlackBox            = false;
        /// <summary>
        /// Set only by the serial constructor; when non-null, every helper takes the serial branch.
        /// </summary>
        private DravaNor.Communication.Protocol.IRCaptureProtocol             m_pIRCaptureProtocol    = null;
        /// <summary>
        /// Together with m_pUDPMsg and m_pDevice, selects the Ethernet branch; all three must be
        /// non-null or the helpers do nothing.
        /// </summary>
        private DravaNor.Communication.Protocol.CiNetProtocol                 m_pCiNetProtocol        = null;
		private JalviNo.ICS.Device                   m_pDevice                   = null;
        /// <summary>
        /// Queue of received UDP packets, drained completely by each call of the two Dispatch
        /// methods.
        /// </summary>
        private DravaNor.Communication.Messages.MessageList   m_pUDPMsg       = null;
        /// <summary>
        /// Called as (0, milliseconds) to wait while Ethernet replies arrive before the queue is
        /// drained.
        /// </summary>
        public  DelegateDelayForReception                   m_fnDelayForReception       = null;

        /////////////////////////////////////////////////////////////////////////////////////
        // Methods
        /////////////////////////////////////////////////////////////////////////////////////
        public IRPhilipsTransfer( ref wzdMain pParent, ref DravaNor.Communication.Protocol.IRCaptureProtocol pIRCapturePorotocol, bool bFoundBlackBox )
        {
            // Serial mode: the Ethernet members are cleared so no helper takes the Ethernet
            // branch.
            m_pParent = pParent;
            m_bFoundBlackBox = bFoundBlackBox;
            m_pIRCaptureProtocol = pIRCapturePorotocol;
            m_pCiNetProtocol = null;
            m_pUDPMsg = null;
            m_pDevice = null;
            m_fnDelayForReception = null;
        }

        public IRPhilipsTransfer( ref wzdMain pParent, ref DravaNor.Communication.Protocol.CiNetProtocol pCiNetProtocol, ref DravaNor.Communication.Messages.MessageList pUDPMsg, ref JalviNo.ICS.Device pDevice, bool bFoundBlackBox )
        {
            // Ethernet mode: the serial protocol is cleared, which is what lets the Ethernet
            // branches run, because each helper tests it first.
            m_pParent = pParent;
            m_bFoundBlackBox = bFoundBlackBox;
            m_pIRCaptureProtocol = null;
            m_pCiNetProtocol = pCiNetProtocol;
            m_pUDPMsg = pUDPMsg;
            m_pDevice = pDevice;
            m_fnDelayForReception = null;
        }

        /// <summary>
        /// Only forces a garbage collection; no port or device state is changed here.
        /// </summary>
        public void Dispose()
        {
            System.GC.Collect();
        }

        /// <summary>
        /// Drains every queued UDP packet and returns true if any packet for the expected command
        /// carried a payload whose first byte is 1; packets for other commands are dropped. Used
        /// after each port control request to read the device's acknowledgement.
        /// </summary>
        private bool DispatchRS232DeviceMessages()
        {
            bool                                    bResult     = false;
            LorvoTia.Common.CiNet.StCiNetPacket  stPacket = default;
            byte[]                                  abyPacket   = new byte[528];
            int                                     iLength     = 0;
            
            while( m_pUDPMsg.GetMessage( ref abyPacket, ref iLength ) )
            {
                stPacket = LorvoTia.Common.CiNet.GetCiNetPacket( abyPacket, iLength );
                
                if( stPacket.stHeader.byCmd == m_pCiNetProtocol.CommandExpected )
                {
                    // Payload length is the network-order packet length minus an 8-byte header;
                    // e.g. a length field of 9 leaves one data byte to check.
                    int iNumBytes = LorvoTia.Common.Win32.ntohs( stPacket.stHeader.wPacketLen ) - 8;
                    if( iNumBytes != 0 )
                    {
                        if( stPacket.pData[0] == 1 )
                            bResult = true;
                    }
                }
            }

            return bResult;
        }

        /// <summary>
        /// Drains every queued packet into the text reply for the ISP dialogue. strData is reset
        /// first, so an empty string with a false result means no matching packet arrived during
        /// the wait.
        /// </summary>
        private bool DispatchRS232FirmwareUpdateMessages( ref string strData )
        {
            bool                                        bResult     = false;
            LorvoTia.Common.CiNet.StCiNetPacket   stPacket    = default;
            byte[]                                      abyPacket   = new byte[528];
            int                                         iLength     = 0;

            strData = "";
            while( m_pUDPMsg.GetMessage( ref abyPacket, ref iLength ) )
            {
                stPacket = LorvoTia.Common.CiNet.GetCiNetPacket( abyPacket, iLength );

                if( stPacket.stHeader.byCmd == m_pCiNetProtocol.CommandExpected )
                {
                    // A reply from source object 1 is reported as "OK" with no CRLF, which is the
                    // string DownloadBlock compares after each Ethernet data line.
                    if( stPacket.stHeader.bySrcObjectID == 1 )
                    {
                        strData = "OK";
                        bResult = true;
                    }
                    else
                    {
                        // Each payload byte becomes one char, so several matching packets in the
                        // queue are joined in arrival order into one reply.
                        int iNumBytes = LorvoTia.Common.Win32.ntohs( stPacket.stHeader.wPacketLen ) - 8;
                        if( iNumBytes != 0 )
                        {
                            for( int i = 0; i < iNumBytes; i++ )
                                strData += (char)stPacket.pData[i];
                            bResult = true;
                        }
                    }
                }
            }

            return bResult;
        }


        /// <summary>
        /// Serial mode closes the local port; Ethernet mode asks the device to close its port,
        /// waits 1500 ms and ignores whether the request was acknowledged.
        /// </summary>
        private void ClosePort()
        {
            if( m_pIRCaptureProtocol != null )
                m_pIRCaptureProtocol.SerialPort.Close();
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 0 );  // Close port
		        m_fnDelayForReception( 0, MIN_DELAY_ETHERNET );
                DispatchRS232DeviceMessages();
            }
        }


        /// <summary>
        /// Serial mode reopens the local port; Ethernet mode sends the open request, waits 1500 ms
        /// and ignores the acknowledgement result.
        /// </summary>
        private void OpenPort()
        {
            if( m_pIRCaptureProtocol != null )
                m_pIRCaptureProtocol.SerialPort.ReOpen();
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 1 );   // Open port
		        m_fnDelayForReception( 0, MIN_DELAY_ETHERNET );
                DispatchRS232DeviceMessages();
            }
        }


        /// <summary>
        /// Returns whether the port came back: the serial ReOpen result, or in Ethernet mode
        /// whether the device acknowledged with a payload byte of 1.
        /// </summary>
        private bool ReOpenPort()
        {
            if( m_pIRCaptureProtocol != null )
                return m_pIRCaptureProtocol.SerialPort.ReOpen();
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 2 );   // ReOpen port
                m_fnDelayForReception( 0, MIN_DELAY_ETHERNET );
                return DispatchRS232DeviceMessages();
            }
            else
                return false;
        }


        /// <summary>
        /// The handshake setting reaches only the serial port; the Ethernet request is the same
        /// reopen command as the overload without it.
        /// </summary>
        private bool ReOpenPort( DravaNor.Communication.Serial.EnHandshake handshake )
        {
            if( m_pIRCaptureProtocol != null )
                return m_pIRCaptureProtocol.SerialPort.ReOpen( handshake );
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 2 );   // ReOpen port
                m_fnDelayForReception( 0, MIN_DELAY_ETHERNET );
                return DispatchRS232DeviceMessages();
            }
            else
                return false;
        }


        /// <summary>
        /// Sends one ISP command and puts the reply in strAnswer. Over Ethernet each char is cut to
        /// its low byte, the wait is at least 1500 ms, and the reply is whatever
        /// DispatchRS232FirmwareUpdateMessages gathers after that fixed wait, so it is empty when
        /// nothing arrived. bFirstGotExit is passed to both transports.
        /// </summary>
        private void SendAndWaitAnswer( string MsgToSend, ref string strAnswer, int iTimeout, bool bFirstGotExit )
        {
            if( m_pIRCaptureProtocol != null )
            {
                m_pIRCaptureProtocol.SerialPort.Send( MsgToSend );
                m_pIRCaptureProtocol.ReadMessage( ref strAnswer, iTimeout, bFirstGotExit );
            }
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                byte[] abyMsg = new byte[MsgToSend.Length];
                int iMsgLen = 0;
                for( int i = 0; i < MsgToSend.Length; i++ )
                    abyMsg[iMsgLen++] = (byte)MsgToSend[i];

                // E.g. the 300 ms sync timeout becomes 1500 ms here, so every Ethernet exchange
                // takes at least that long.
                if( iTimeout < MIN_DELAY_ETHERNET )
                    iTimeout = MIN_DELAY_ETHERNET;

                m_pCiNetProtocol.SendHT_MSU_RS232_Transfer( m_pDevice.m_strIP, abyMsg, iMsgLen, bFirstGotExit );
                m_fnDelayForReception( 0, iTimeout );
                DispatchRS232FirmwareUpdateMessages( ref strAnswer );
                abyMsg = null;
                System.GC.Collect();
            }
        }
        /// <summary>
        /// Passes true for bFirstGotExit; used for unlock, prepare, erase, RAM write, copy and
        /// compare commands.
        /// </summary>
        private void SendAndWaitAnswer( string MsgToSend, ref string strAnswer, int iTimeout )
        {
            SendAndWaitAnswer( MsgToSend, ref strAnswer, iTimeout, true );
        }

        /// <summary>
        /// Sends raw bytes without waiting for a reply. Over Ethernet the return is simply len, so
        /// DownloadBlock checks the count only in serial mode and waits for an OK reply in Ethernet
        /// mode.
        /// </summary>
        private uint Send( byte[] MsgToSend, int len )
        {
            if( m_pIRCaptureProtocol != null )
                return m_pIRCaptureProtocol.SerialPort.Send( MsgToSend, len );
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Transfer( m_pDevice.m_strIP, MsgToSend, len );
                return (uint)len;
            }
            else
                return 0;
        }

        /// <summary>
        /// Same as the two-argument overload, but tags the Ethernet transfer with objectID; the
        /// serial branch ignores it.
        /// </summary>
        private uint Send( byte objectID, byte[] MsgToSend, int len )
        {
            if( m_pIRCaptureProtocol != null )
                return m_pIRCaptureProtocol.SerialPort.Send( MsgToSend, len );
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                m_pCiNetProtocol.SendHT_MSU_RS232_Transfer( m_pDevice.m_strIP, objectID, MsgToSend, len );
                return (uint)len;
            }
            else
                return 0;

        }

        /// <summary>
        /// Sends text without waiting; over Ethernet each char is narrowed to a byte and sent
        /// through the byte overload. DownloadBlock uses it for the checksum line.
        /// </summary>
        private uint Send( string MsgToSend )
        {
            if( m_pIRCaptureProtocol != null )
                return m_pIRCaptureProtocol.SerialPort.Send( MsgToSend );
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                byte[] abyMsg = new byte[MsgToSend.Length];
                int iMsgLen = 0;
                for( int i = 0; i < MsgToSend.Length; i++ )
                    abyMsg[iMsgLen++] = (byte)MsgToSend[i];
                Send( abyMsg, iMsgLen );
                abyMsg = null;
                System.GC.Collect();
                return (uint)iMsgLen;
            }
            else
                return 0;
        }

        /// <summary>
        /// Reads a reply without sending anything; over Ethernet it waits at least 1500 ms and then
        /// drains the queue into strAnswer.
        /// </summary>
        private void WaitAnswer( ref string strAnswer, int iTimeout, bool bFirstGotExit )
        {
            if( m_pIRCaptureProtocol != null )
                m_pIRCaptureProtocol.ReadMessage( ref strAnswer, iTimeout, bFirstGotExit );
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                if( iTimeout < MIN_DELAY_ETHERNET )
                    iTimeout = MIN_DELAY_ETHERNET;

                m_fnDelayForReception( 0, iTimeout );
                DispatchRS232FirmwareUpdateMessages( ref strAnswer );
            }
        }

        /// <summary>
        /// Passes true for bFirstGotExit; DownloadBlock uses it after each Ethernet data line and
        /// after each checksum.
        /// </summary>
        private void WaitAnswer( ref string strAnswer, int iTimeout )
        {
            WaitAnswer( ref strAnswer, iTimeout , true );
        }

        /// <summary>
        /// Serial mode delegates to the protocol's identification routine; Ethernet mode sends only
        /// the two bytes 0x1B and 0x0D, because iMsgLen is 2 when Send is called and the zero third
        /// byte is left out.
        /// </summary>
        private void GetIdentification()
        {
            if( m_pIRCaptureProtocol != null )
                m_pIRCaptureProtocol.PerformIdentification();
            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
            {
                byte[] abyMsg = new byte[3];
                int iMsgLen = 0;
                abyMsg[ iMsgLen++ ] = 0x1b;
                abyMsg[ iMsgLen++ ] = 0x0d;
                abyMsg[ iMsgLen ] = 0;
                Send( abyMsg, iMsgLen );
                abyMsg = null;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Programs the image at path plus filename and returns true only when every needed sector
        /// downloads and the completion step succeeds. The two strings are joined directly, so path
        /// must end with a separator. Failures are reported to the parent's message list, and a
        /// failed sector also shows the fatal error dialog.
        /// </summary>
        public bool TransferBinary( string path, string filename )
        {
            bool bSuccess = false;

            HexFile Mem = null;
            string strRecv = "";
            string s = path;
            string t = filename;
            s += t;

            m_pParent.AddMessage( Indent + "Reading hex file ... " );
            // The image is held in a 512K memory model; a MemorySize of 0 is taken to mean the
            // file could not be read.
            Mem = new HexFile( s, HexFile.EnImageMemorySize.MEM_SIZE_512K );

            if( Mem.MemorySize != 0 )
            {
                int iMemSize = Mem.MemorySize;
                int iCurrentHexSectorIndex = 0;
                bool bErrorStatus = false;

                m_pParent.AppendMessage( "OK" );
                // DownloadBlock adds one per image byte sent and subtracts a failed line's bytes
                // again, so the bar counts bytes accepted so far.
                m_pParent.PrgssBar.Maximum = Mem.MemorySize;

                // If the black box was not found, then the actual error is 
                // that the IR processor has no code in its flash.  Do the following
                // to set IR processor to a capture only state
                if( !m_bFoundBlackBox )
                {
                    string strText = "";
                    // The port is closed before the replug prompt or the power cycle; in serial
                    // mode ReOpenPort below must succeed or the transfer stops.
                    ClosePort();

                    if( m_pIRCaptureProtocol != null )
                    {
                        strText = "N O  F I R M W A R E  L O A D E D  ! ! !\n\n";
                        strText += "Probably the IR Capture Station does not have firmware.\n";
                        strText += "Please remove the USB cable, then press OK";
                        MessageBox.Show( strText, "Update IR Capture Station", MessageBoxButtons.OK, MessageBoxIcon.Warning );

                        Thread.Sleep( 500 );
                        strText = "Now reconnect the USB cable, then press OK";
                        MessageBox.Show( strText, "Update IR Capture Station", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        Thread.Sleep( 500 );

                        if( !ReOpenPort() )
                        {
                            m_pParent.AddMessage( "" );
                            m_pParent.AddMessage( "FAIL: Cannot open the serial port" );
                            return bSuccess;
                        }
                    }
                    else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
                    {
                        // Ethernet recovery powers the module off and on again through device
                        // commands, with fixed sleeps of 300, 500, 2000 and 1000 ms around them.
                        Thread.Sleep( 300 );
                        m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 3 );// Turn off device

                        m_pParent.AddMessage( Indent + "IR Processor does not have Firmware. Turn OFF the IR module ... " );
                        Thread.Sleep( 500 );
                        m_pParent.AppendMessage( "DONE" );

                        m_pParent.AddMessage( Indent + "Wait modules stabilization ... " );
                        Thread.Sleep( 2000 );
                        m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 4 );// Turn on device
                        m_pParent.AppendMessage( "DONE" );

                        m_pParent.AddMessage( Indent + "Turn ON the IR module ... " );
                        Thread.Sleep( 1000 );
                        m_pParent.AppendMessage( "DONE" );
                    }
                }
                if( m_pIRCaptureProtocol != null )
                    m_pParent.AddMessage( Indent + "Set IR Capture Station to program mode ... " );
                else
                    m_pParent.AddMessage( Indent + "Set IR Processor to program mode ... " );
                // Do set-up to make the IR Capture Station accept a new image.
                if( SetIRCaptureStationForUpdate() )
                {

                    m_pParent.AppendMessage( "DONE" );

                    // Counts the sectors needed to cover the image: the first 8 are 4 KB and the
                    // rest 32 KB. E.g. MemorySize 40000 uses 8 small sectors (32768 bytes),
                    // leaving 7232, then one large sector, giving 9; an image ending exactly on a
                    // boundary adds no extra sector.
                    while( iMemSize > 0 )
                    {
                        if( iCurrentHexSectorIndex < NUMBER_OF_SMALL_SECTOR )
                            iMemSize -= SMALL_SECTOR_SIZE;
                        else
                            iMemSize -= LARGE_SECTOR_SIZE;
                        ++iCurrentHexSectorIndex;
                    }

                    m_pParent.AddMessage( Indent + "Downloading ... " );

                    // Unlock FLASH
                    SendAndWaitAnswer( Unlock, ref strRecv, 1000 );
                    // Only the exact reply "0\r\n" counts, so this step relies on echo being off
                    // by this point.
                    if( strRecv == Success )
                        bErrorStatus = true;
                    else
                        bErrorStatus = false;

                    if( bErrorStatus )
                    {
                        // Prepare sectors prior to program and erase
                        PrepareFlashSectors( 0, iCurrentHexSectorIndex - 1 );
                        // Sectors are numbered from 0, so 9 sectors give the range 0 to 8;
                        // DownloadSector prepares and erases each sector again before writing it.
                        EraseFlashSectors( 0, iCurrentHexSectorIndex - 1 );

                        // Sectors are written from the highest down to sector 0, so the sector
                        // holding the vector table is written last.
                        while( iCurrentHexSectorIndex > 0 && bErrorStatus != false )
                        {
                            int iSectorNumber = iCurrentHexSectorIndex - 1;
                            try
                            {
                                // Any exception during a sector download is treated as a failed
                                // sector.
                                bErrorStatus = DownloadSector( ref Mem, iSectorNumber );
                            }
                            catch( Exception e )
                            {
                                bErrorStatus = false;
                            }

                            if( bErrorStatus )
                            {
                                --iCurrentHexSectorIndex;
                            }
                            else
                            {
                                // A failed sector ends the transfer at once; the fatal error
                                // dialog also closes the port.
                                PerformFatalError();
                                return bSuccess;
                            }
                        }

                        // Reached only when every sector downloaded, because a failed sector
                        // returns above; the port is closed and a one-second pause follows.
                        ClosePort();
                        LorvoTia.Common.Win32.SleepInSec( 1 );

                        if( m_bFoundBlackBox )
                        {
                            if( bErrorStatus )
                            {
                                m_pParent.AppendMessage( "DONE" );
                                m_pParent.AppendMessage( "" );
                                if( m_pIRCaptureProtocol != null )
                                {
                                    // Serial mode asks the user to replug the cable and counts as
                                    // success; Ethernet mode succeeds only if the port reopens
                                    // after the power cycle.
                                    UpdateCompleteForIRCaptureStation();
                                    bSuccess = true;
                                }
                                else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
                                    bSuccess = UpdateCompleteForEthernetCommunication();
                            }
                            else
                            {
                                m_pParent.AppendMessage( "FAIL" );
                                m_pParent.AppendMessage( "" );
                                m_pParent.AddMessage( "U P D A T E  F A I L E D  ! ! !" );
                            }
                        }
                        else
                        {
                            if( bErrorStatus )
                            {
                                m_pParent.AppendMessage( "DONE" );
                                m_pParent.AppendMessage( "" );
                                if( m_pIRCaptureProtocol != null )
                                {
                                    UpdateCompleteForIRCaptureStation();
                                    bSuccess = true;
                                }
                                else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
                                    bSuccess = UpdateCompleteForEthernetCommunication();
                            }
                            else
                            {
                                m_pParent.AppendMessage( "FAIL" );
                                m_pParent.AppendMessage( "" );
                                m_pParent.AddMessage( "U P D A T E  F A I L E D  ! ! !" );
                            }
                        }
                    }
                    else
                    {
                        m_pParent.AppendMessage( "FAIL" );
                        m_pParent.AddMessage( Indent + "STATUS: Cannot unlock the Flash" );
                    }
                }  // if( SetIRCaptureStationForUpdate() )
                else
                {
                    m_pParent.AppendMessage( "FAIL" );

                    if( m_pIRCaptureProtocol != null )
                        m_pParent.AddMessage( Indent + "STATUS: Cannot set the IR Capture Station to be update" );
                    else
                    {
                        m_pParent.AddMessage( Indent + "STATUS: Cannot set the IR Processor to be update" );
                        // Only the Ethernet path shows the fatal error dialog here; serial mode
                        // just reports the status line.
                        PerformFatalError();
                    }
                }
            }
            else
            {
                m_pParent.AppendMessage( "FAIL" );
                m_pParent.AddMessage( Indent + "STATUS: Cannot read file (" + filename + ")" );
            }

            // Releases the image once the result has been reported.
            Mem.Dispose();
            Mem = null;
            System.GC.Collect();
            return bSuccess;
        }


        /// <summary>
        /// Closes the port before the modal dialog, so the link is already shut while the user
        /// reads it.
        /// </summary>
        private void PerformFatalError()
        {
            string strLine = "A non-recoverable hardware error was detected while ";
            strLine += "updating the firmware.  Please try again.\n";
            strLine += "If the problem persists, contact Technical Support.";
            ClosePort();
            MessageBox.Show( strLine, "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
        }


        /// <summary>
        /// Serial completion: reports success, then two modal prompts have the user unplug and
        /// reconnect the cable, with a one-second pause after each.
        /// </summary>
        private void UpdateCompleteForIRCaptureStation()
        {
            string strLine = "";
            strLine = "U P D A T E  C O M P L E T E  ! ! !\n\n";
            strLine += "The IR Capture Station needs to be reset.\n";
            strLine += "Please remove the USB cable. Then press OK.";
            m_pParent.AddMessage( "U P D A T E  C O M P L E T E  ! ! !" );
            MessageBox.Show( strLine, "Update IR Capture Station", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            LorvoTia.Common.Win32.SleepInSec( 1 );
            MessageBox.Show( "Now reconnect the USB cable, then press OK.", "Update IR Capture Station", MessageBoxButtons.OK, MessageBoxIcon.Warning );
            LorvoTia.Common.Win32.SleepInSec( 1 );
        }


        /// <summary>
        /// Ethernet completion: turns the module off, waits 2 s, asks the device to open its port,
        /// turns the module on, waits 2 s, then reopens the port with no handshake. Returns true
        /// only if that reopen is acknowledged, after a further 2 s wait.
        /// </summary>
        private bool UpdateCompleteForEthernetCommunication()
        {
            bool bSuccess = false;
            m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 3 );// Turn off device
		    m_pParent.AddMessage( Indent + "Turning OFF the IR processor ..." );
            LorvoTia.Common.Win32.SleepInSec( 1 );
            LorvoTia.Common.Win32.SleepInSec( 1 );
            OpenPort();
            m_pParent.AppendMessage( "DONE" );
		    m_pCiNetProtocol.SendHT_MSU_RS232_Device( m_pDevice.m_strIP, 4 );// Turn on device
		    m_pParent.AddMessage( Indent + "Turning ON the IR processor ..." );
            LorvoTia.Common.Win32.SleepInSec( 1 );
            LorvoTia.Common.Win32.SleepInSec( 1 );
            m_pParent.AppendMessage( "DONE" );
		    m_pParent.AddMessage( Indent + "Reopen Serial Port ..." );
            if( ReOpenPort( DravaNor.Communication.Serial.EnHandshake.None ) )
            {
                LorvoTia.Common.Win32.SleepInSec( 1 );
                LorvoTia.Common.Win32.SleepInSec( 1 );
                m_pParent.AppendMessage( "DONE" );
                bSuccess = true;
            }
            else
                bSuccess = false;
            return bSuccess;
        }


        /// <summary>
        /// Brings the target into its ISP command mode and returns true when the part-ID step (and
        /// echo-off, when it is sent) succeeds. The progress bar shows a marquee during the
        /// handshake and gets its previous style back on both exits.
        /// </summary>
        private bool SetIRCaptureStationForUpdate()
        {
            int iMaxTries = 3;
            bool bSuccessful = false;
            string strRecv = "";
            ProgressBarStyle prgssBarStyle = m_pParent.PrgssBar.Style;
            m_pParent.PrgssBar.Style = ProgressBarStyle.Marquee;

            // Opening port with DTR/RTS turn on (this is necessary to clear 
		    // the toggle of the DTR/RTS tool).
            if( !ReOpenPort( DravaNor.Communication.Serial.EnHandshake.ForceDtrAndRts ) )
            {
                // Style is restored before this early return as well.
                m_pParent.PrgssBar.Style = prgssBarStyle;
                return bSuccessful;        // Cannot open the serial port
            }

		    // Delay to let down RTS and DTR
            Thread.Sleep( 300 );

            // --- Synchronized ---
            iMaxTries = 3;
            bSuccessful = false;
            // Sync pass: up to 3 tries of the sync character with 300 ms waits. A reply is kept
            // only if it is exactly Synchronized or starts with the sync character; anything else
            // is cleared and retried.
            do
            {
                SendAndWaitAnswer( SyncString, ref strRecv, 300, false );
                if( strRecv.Length != 0 && strRecv != Synchronized && (byte)strRecv[0] != SyncCharacter )
                    strRecv = "";
            } while( --iMaxTries > 0 && strRecv.Length == 0 );

            // No usable reply after 3 tries: reset through ResetBlackBox, send "UF", then sync
            // again. In this second pass a leading CR is dropped and only an exact Synchronized
            // reply is kept; e.g. "\rSynchronized\r\n" is accepted.
            if( strRecv.Length == 0 )
            {
                ResetBlackBox();

                // Send UF, then synchronize again
                SendAndWaitAnswer( "UF", ref strRecv, 500, false );
                Thread.Sleep( 500 );
                strRecv = ""; // Clear string

                iMaxTries = 3;
                bSuccessful = false;
                do
                {
                    SendAndWaitAnswer( SyncString, ref strRecv, 300, false );
                    if( strRecv.Length != 0 && strRecv[0] == '\r' )
                    {
                        int iLen = strRecv.Length - 1;
                        strRecv = strRecv.Substring( 1, iLen );
                    }
                    if( strRecv != Synchronized )
                    {
                        strRecv = "";
                        Thread.Sleep( 50 );
                    }
                    if( --iMaxTries <= 0 )
                        break;
                } while( strRecv.Length == 0 );
            }

            // Echoed sync characters are stripped, so "??Synchronized\r\n" becomes Synchronized; a
            // reply of only "?" ends up empty and skips the confirm step.
            while( strRecv.Length > 0 && strRecv[0] == '?' )
            {
                int iLen = strRecv.Length - 1;
                strRecv = strRecv.Substring( 1, iLen );
            }
            if( strRecv == Synchronized )
            {
                // The Synchronized text is sent back as confirmation; the reply may be OK alone
                // or, with echo on, the sent text followed by OK.
                SendAndWaitAnswer( strRecv, ref strRecv, 300, false );
                if( strRecv == Ok )
                    bSuccessful = true;
                else if( strRecv == ( Synchronized + Ok ) )
                    bSuccessful = true;

                if( bSuccessful == true )
                {
                    // --- Clock Rate ---
                    bSuccessful = false;
                    SendAndWaitAnswer( ClockRate, ref strRecv, 300, false );
                    if( strRecv == Ok )
                        bSuccessful = true;
                    else if( strRecv == ( ClockRate + Ok ) )
                        bSuccessful = true;
                }
            }

            // --- Read part ID ---
            iMaxTries = 3;
            // bSuccessful restarts here, so the return value is decided by the part-ID and
            // echo-off exchanges rather than by the sync and clock steps.
            bSuccessful = false;
            do
            {
                SendAndWaitAnswer( ReadPartID, ref strRecv, 300, false );
                if( strRecv.Length != 0 )
                {
                    // Only the first char is checked: '0' is the success code with echo already
                    // off, and 'J' is the command echoed back.
                    if( strRecv[0] == Success[0] )
                        bSuccessful = true;
                    else if( strRecv[0] == ReadPartID[0] )
                        bSuccessful = true;
                }
            } while( --iMaxTries > 0 && strRecv.Length == 0 );

            // Echo-off is sent only when the part-ID reply was echoed; if the reply began with
            // '0', echo counts as already off and true is returned.
            if( bSuccessful == true && strRecv[0] == ReadPartID[0] )
            {
                // --- Turn echo off ---
                iMaxTries = 3;
                bSuccessful = false;
                do
                {
                    SendAndWaitAnswer( EchoOff, ref strRecv, 300, false );
                    // Either form of the reply is accepted: the success code alone, or the echoed
                    // command followed by the success code.
                    if( strRecv == Success )
                        bSuccessful = true;
                    else if( strRecv == ( EchoOff + Success ) )
                        bSuccessful = true;
                } while( --iMaxTries > 0 && strRecv.Length == 0 );
            }

            m_pParent.PrgssBar.Style = prgssBarStyle;
            return bSuccessful;
        }


        /// <summary>
        /// The body runs exactly once: reopen the port and, only if that works, send the
        /// identification request and read one reply for up to 1000 ms, which is then discarded.
        /// </summary>
        private void ResetBlackBox()
        {
            bool bOnce = true;
            string strRecv = "";

            while( bOnce )
            {
                if( ReOpenPort() )
                {
                    GetIdentification();
                    WaitAnswer( ref strRecv, 1000, false );
                }
                bOnce = false;
            }
        }


        // Prepare sectors for program and erase
        private void PrepareFlashSectors( int iLowSector,
									 int iHighSector)
        {
            // Sends "P low high" up to 3 times until the exact success code arrives; a busy reply
            // and any other reply each use up one try. The outcome is not returned to the caller.
            int iRetry = 3;
            bool bAck = false;
            string strRecv = "";
            string strBuffer = "";

            do
            {
                // E.g. sectors 0 to 8 produce "P 0 8\r\n".
                strBuffer = "P " + System.Convert.ToString(iLowSector) + " " +
                                System.Convert.ToString(iHighSector) + "\r\n";
                SendAndWaitAnswer( strBuffer, ref strRecv, 1000 );

                if( strRecv == Busy )
                    --iRetry;  // Reissue last command until MAX tries
                else if( strRecv == Success )
                    bAck = true;  // Command accepted and success
                else
                    --iRetry;  // Reissue last command until MAX tries
            } while( iRetry > 0 && !bAck );
        }


        // Erase sectors prior to program
        private void EraseFlashSectors( int iLowSector,
									int iHighSector)
        {
            // Same retry rule as PrepareFlashSectors, using "E low high" and a 5000 ms wait per
            // try; both callers prepare the same range just before calling this.
            int iRetry = 3;
            bool bAck = false;
            string strRecv = "";
            string strBuffer = "";

            do
            {
                strBuffer = "E " + System.Convert.ToString(iLowSector) + " " +
                                        System.Convert.ToString(iHighSector) + "\r\n";
                SendAndWaitAnswer( strBuffer, ref strRecv, 5000 );

                if( strRecv == Busy )
                    --iRetry;  // Reissue last command until MAX tries
                else if( strRecv == Success )
                    bAck = true;  // Command accepted and success
                else
                    --iRetry;  // Reissue last command until MAX tries
            } while( iRetry > 0 && !bAck );
        }


        /// <summary>
        /// Writes one flash sector from the image and returns false at the first block that fails.
        /// The sector's start address is the sum of all lower sector sizes, and data goes through
        /// target RAM in blocks of at most 4096 bytes, each followed by prepare, copy to flash and
        /// compare.
        /// </summary>
        private bool DownloadSector( ref HexFile pMem, int iSectorNumber )
        {
            int iSectorSize;
            uint iSectorAddress = 0;
            int iWrittenBytes = 0;
            int iBlockSize;
            int iRAMaddress = TOP_OF_ISP_RAM;
            int iBytesRemaining = SMALL_SECTOR_SIZE;   // Every write contains this many bytes, unless this is the last block of a chunk
            bool bErrorStatus = false;

            if( iSectorNumber < NUMBER_OF_SMALL_SECTOR )
                iSectorSize = SMALL_SECTOR_SIZE;
            else
                iSectorSize = LARGE_SECTOR_SIZE;

            // E.g. sector 9 is eight 4096-byte sectors plus one 32768-byte sector, giving address
            // 65536; sector 3 gives 12288.
            for( int i = 0; i < iSectorNumber; ++i )
            {
                if( i < NUMBER_OF_SMALL_SECTOR )
                    iSectorAddress += SMALL_SECTOR_SIZE;
                else
                    iSectorAddress += LARGE_SECTOR_SIZE;
            }

            // Prepare sector for program and erase
            PrepareFlashSectors( iSectorNumber, iSectorNumber );

            // Erase sector prior to program
            EraseFlashSectors( iSectorNumber, iSectorNumber );

            iWrittenBytes = 0;
            bErrorStatus = true;
            // Image bytes left from this sector's start; zero or less means no data here, so the
            // loop does not run and true is returned.
            iBlockSize = (int)( pMem.FinalAddress - iSectorAddress );

            // Stops when the sector is full, the image ends, or a block fails. E.g. sector 8 at
            // 32768 with FinalAddress 40000: first block 4096 bytes, second block 3136, then 0
            // bytes remain and the loop ends.
            while( iWrittenBytes < iSectorSize && ( iBlockSize > 0 && bErrorStatus != false ) )
            {
                iBlockSize = (int)( pMem.FinalAddress - iSectorAddress );
                if( iBlockSize > iBytesRemaining )
                    iBlockSize = iBytesRemaining;

                // Rounds up to a multiple of 4, e.g. 10 remaining bytes become a 12-byte block.
                if( ( iBlockSize % 4 ) != 0 )
                    iBlockSize += ( 4 - ( iBlockSize % 4 ) );

                // Down load sector to Philips.  Starts at TOP_OF_ISP_RAM...
                try
                {
                    // Every block is loaded at the same RAM address, so each one must be copied to
                    // flash before the next block overwrites it.
                    bErrorStatus = DownloadBlock( ref pMem, (int)iRAMaddress, iSectorAddress, iBlockSize );
                }
                catch( Exception e )
                {
                    bErrorStatus = false;
                }

                // Copy and compare both use iBytesRemaining (4096 bytes), whatever iBlockSize is;
                // only the compare result decides success.
                if( bErrorStatus )
                {
                    // Prepare sector for program and erase
                    PrepareFlashSectors( iSectorNumber, iSectorNumber );

                    // Write the sector to FLASH
                    CopyFromRAMToFlash( iRAMaddress, (int)iSectorAddress, iBytesRemaining );

                    // Verify sector
                    bErrorStatus = CompareRAMWithFlash( iRAMaddress, (int)iSectorAddress, iBytesRemaining );
                }

                if( bErrorStatus )
                {
                    // The address advances only after a successful compare; a failure leaves
                    // bErrorStatus false, which ends the loop and fails the sector.
                    iSectorAddress += (uint)iBlockSize;
                    iWrittenBytes += iBlockSize;
                }

                iBlockSize = (int)( pMem.FinalAddress - iSectorAddress );
            }

            return bErrorStatus;
        }


        /// <summary>
        /// Loads iBlockSize image bytes starting at uiAdrress into target RAM at iRAMaddr. It sends
        /// a "W" command, then UU-encoded lines of up to 45 bytes, with a checksum after every 20
        /// lines and after the last line. Returns true when every line and checksum was accepted.
        /// </summary>
        private bool DownloadBlock( ref HexFile pMem,
                              int iRAMaddr,
                              uint uiAdrress,
                              int iBlockSize )
        {
            bool bErrorStatus = true;           // Error handling
            int iRetry;
            int iCounter = iBlockSize;
            uint uiAddress = uiAdrress;
            string strRecv = "";
            bool bException = false;

            // The W command is tried up to 3 times until the exact success code comes back;
            // addresses are sent in decimal, e.g. TOP_OF_ISP_RAM with 4096 bytes gives "W
            // 1073742336 4096\r\n".
            bErrorStatus = false;
            iRetry = 3;
            do
            {
                string s = "";
                s = "W " + System.Convert.ToString( iRAMaddr ) + " " +
                        System.Convert.ToString( iBlockSize ) + "\r\n";

                SendAndWaitAnswer( s, ref strRecv, 1000 );
                if( strRecv == Success )
                    bErrorStatus = true;
                else
                    bErrorStatus = false;
                --iRetry;
            } while( iRetry > 0 && !bErrorStatus );

            if( bErrorStatus == true )
            {
                string strLine;
                int iLineSize;
                ulong ulByteCount;
                int iHexLineIndex;
                int iBytesInLine;

                iLineSize = 0;
                ulByteCount = 0;
                iBytesInLine = 0;
                // Download data to Philips RAM
                bErrorStatus = false;
                // The data phase is retried only when a line failed without an exception; a
                // checksum mismatch or any exception sets bException and ends the attempts.
                iRetry = 3;
                do
                {
                    bException = false;
                    bErrorStatus = true;
                    while( iCounter > 0 && bErrorStatus != false )
                    {
                        // 180 bytes covers the longest line: 1 length byte, 60 encoded chars for
                        // 45 bytes, then CR and LF, 63 bytes in all.
                        byte[] pLine = new byte[180];
                        // Checksum value at the start of this line, restored if the line has to be
                        // sent again.
                        ulong ulLineByteCount = ulByteCount;

                        // Index 0 is kept for the length char, which is filled in after the line
                        // is built.
                        iHexLineIndex = 1;
                        for( iBytesInLine = 0; iBytesInLine < LINE_SIZE && ( iCounter > 0 && bErrorStatus != false ); )
                        {
                            uint nThreeBytes;
                            int i;

                            nThreeBytes = 0;
                            // Packs up to 3 image bytes big-endian into 24 bits; when the block or
                            // image runs out inside a group, the remaining positions are zero.
                            // Each byte read is added to the checksum and advances the progress
                            // bar.
                            for( i = 0; i < 3; ++i )
                            {
                                byte hex;
                                if( iCounter > 0 && ( ( pMem.FinalAddress - uiAddress ) != 0 ) )
                                {
                                    hex = pMem.MemoryImage[uiAddress];
                                    ++uiAddress;
                                    m_pParent.PrgssBar.Value += 1;
                                    ++iBytesInLine;
                                    --iCounter;
                                }
                                else
                                    hex = 0;

                                nThreeBytes = ( nThreeBytes << 8 ) + hex;
                                ulByteCount += hex;
                            }

                            // Splits the 24 bits into four 6-bit values, highest first; each
                            // becomes value + 0x20, except 0, which is sent as 0x60, as in
                            // UU-encoding. E.g. bytes 0x01 0x02 0x03 give 0, 16, 8, 3, sent as
                            // 0x60 0x30 0x28 0x23.
                            for( i = 3; i >= 0; --i )
                            {
                                byte by;
                                by = (byte)( ( nThreeBytes >> ( i * 6 ) ) & 0x3F );
                                if( by != 0 )
                                    by += 0x20;
                                else
                                    by = 0x60;
                                pLine[iHexLineIndex++] = by;
                            }
                        }

                        // The length char is the count of real data bytes + 0x20, with padding
                        // zeros not counted; e.g. a full 45-byte line gives 0x4D and a 10-byte
                        // tail gives 0x2A.
                        if( iBytesInLine != 0 )
                            pLine[0] = (byte)( (byte)iBytesInLine + 0x20 );
                        else
                            pLine[0] = 0x60;

                        pLine[iHexLineIndex++] = 0x0d;
                        pLine[iHexLineIndex++] = 0x0a;

                        // *** Download the block ***
                        try
                        {
                            // Serial mode counts the line as sent if any bytes went out; Ethernet
                            // mode sends it as object 1 and waits for the "OK" that
                            // DispatchRS232FirmwareUpdateMessages reports for a reply from source
                            // object 1.
                            if( m_pIRCaptureProtocol != null )
                            {
                                uint uiBytes = Send( pLine, iHexLineIndex );
                                if( uiBytes == 0 )
                                    bErrorStatus = false;
                                else
                                    bErrorStatus = true;
                            }
                            else if( m_pCiNetProtocol != null && m_pDevice != null && m_pUDPMsg != null )
                            {
                                Send( 1, pLine, iHexLineIndex );
                                WaitAnswer( ref strRecv, 1000 );
                                if( strRecv == "OK" )
                                    bErrorStatus = true;
                                else
                                    bErrorStatus = false;
                            }
                        }
                        catch( Exception e )
                        {
                            bErrorStatus = false;
                            bException = true;
                        }

                        // Pause for a short while.  (It turns out that without this, error recovery hardware problems
                        // prevents continuous programming after the first few blocks).
                        if( bErrorStatus )
                        {
                            Thread.Sleep( 32 );
                            ++iLineSize;
                            // Wait for checksum after sending max one tuple
                            if( iLineSize == 20 || iCounter == 0 )
                            {
                                // The checksum is the decimal sum of the data bytes sent since the
                                // last checksum; e.g. the bytes 0x01 0x02 0x03 alone give "6\r\n".
                                // It is cleared once sent.
                                strLine = System.Convert.ToString( ulByteCount ) + "\r\n";
                                Send( strLine );
                                ulByteCount = 0;
                                try
                                {
                                    WaitAnswer( ref strRecv, 1000 );  // Wait for acknowledge
                                }
                                catch( Exception e )
                                {
                                    bErrorStatus = false;
                                    bException = true;
                                }
                                // Only "OK\r\n" passes; any other reply fails the block and,
                                // through bException, rules out another attempt.
                                if( strRecv == Ok )
                                    bErrorStatus = true;
                                else
                                {
                                    bErrorStatus = false;
                                    bException = true;
                                }
                                iLineSize = 0;
                            }
                        }
                        else
                        {
                            // Rewind so the same line is sent again on the next attempt
                            m_pParent.PrgssBar.Value -= iBytesInLine;
                            uiAddress -= (uint)iBytesInLine;
                            iCounter += iBytesInLine;
                            // Restoring the saved sum takes this line's bytes out of the running
                            // checksum, so a resent line is counted only once.
                            ulByteCount = ulLineByteCount;
                        }
                        pLine = null;
                        System.GC.Collect();
                    } // End while( iCounter > 0 && bErrorStatus != false )

                    // A failed line leaves iCounter and uiAddress pointing at that line, so a
                    // retry resumes from it rather than from the block start, and lines already
                    // accepted are not sent again.
                    --iRetry;
                } while( iRetry > 0 && ( !bErrorStatus && !bException ) );
            }
            return bErrorStatus;
        }


        // Copies the specified block of data from RAM onto FLASH
        private void CopyFromRAMToFlash( int iRamAddress,
										int iFlashAddress,
										int iCount )
        {
            // Sends "C flash ram count" up to 3 times until the exact success code, waiting 5000
            // ms each time; no result is returned, and DownloadSector relies on the compare that
            // follows.
            int iRetry = 3;
            bool bAck = false;
            string strRecv = "";
            string sInput = "";

            do
            {
                // E.g. flash 32768 from TOP_OF_ISP_RAM with 4096 bytes gives "C 32768 1073742336
                // 4096\r\n".
                sInput = "C " + System.Convert.ToString(iFlashAddress) + " " +
                                System.Convert.ToString(iRamAddress) + " " +
                                System.Convert.ToString(iCount) + "\r\n";

                SendAndWaitAnswer( sInput, ref strRecv, 5000 );
                if( strRecv == Success )
                    bAck = true;
                --iRetry;
            } while( iRetry > 0 && !bAck );
        }


        // Compares the specified block of data from RAM against FLASH
        private bool CompareRAMWithFlash( int iRamAddress,
							  int iFlashAddress,
							  int iCount )
        {
            // Sends "M flash ram count" up to 3 times and returns true as soon as the exact
            // success code arrives.
            int iRetry = 3;
            bool bSuccess = false;
            int iFlash, iRam, iLength;
            string strRecv = "";
            string sInput = "";
            int iDelta;

            do
            {
                iRam = iRamAddress;
                iFlash = iFlashAddress;
                iLength = iCount;
                // Blocks that start inside the vector table leave its bytes out of the compare;
                // e.g. flash 0 with 4096 bytes compares flash 64 against RAM address + 64 for 4032
                // bytes.
                if( iFlashAddress < VECTOR_TABLE_SIZE )
                {
                    iDelta = VECTOR_TABLE_SIZE - iFlashAddress;
                    iFlash = VECTOR_TABLE_SIZE;
                    iRam += iDelta;
                    iLength -= iDelta;
                }
                sInput = "M " + System.Convert.ToString( iFlash ) + " " +
                                System.Convert.ToString( iRam ) + " " +
                                System.Convert.ToString( iLength ) + "\r\n";
                SendAndWaitAnswer( sInput, ref strRecv, 5000 );
                if( strRecv == Success )
                    bSuccess = true;
                --iRetry;
            } while( iRetry > 0 && !bSuccess );

            return bSuccess;
        }
	}
}
