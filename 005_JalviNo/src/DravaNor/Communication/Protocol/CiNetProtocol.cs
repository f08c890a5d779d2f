/*
 * Builds CiNet command frames and sends them over UDP to chassis units and their slave devices.
 * Each request method packs a small payload (command byte, fields, then 0x00/0xFF markers), wraps
 * it in a CiNetMessage with a fresh transaction ID from GetTID, and hands the buffer to the shared
 * UDPComm. The send is either a broadcast, a unicast expecting a reply, a unicast with no reply,
 * or a unicast with a wait timeout. Before building each frame the method overwrites
 * m_byMsgExpected, which CommandExpected exposes so responses can be matched against the last
 * request. Calls share that field and the TID counter without any locking.
 */
using System;
using System.Net;
using DravaNor.Communication.Network;
using System.Diagnostics;

namespace DravaNor.Communication.Protocol
{
    public class CiNetProtocol
    {
        /// <summary>
        /// Device kinds on the network; TOTAL_DEVICES equals the count of real entries (0 through
        /// 5), and NONE sits after it.
        /// </summary>
        public enum EnDevice : int
        {
            MSU = 0,
            BBR = 1,
            TS = 2,
            RFG = 3,
            IRG = 4,
            NIR = 5,

            TOTAL_DEVICES = 6,
            NONE = 7,
        };
        /// <summary>
        /// Processor selectors sent as the first payload byte of the MSU, RFG and IRG firmware
        /// download frames; IR_PROCESSOR and IR_END_TRANSFER change how the MSU and IRG methods
        /// build and send their frames.
        /// </summary>
        public enum EnProcesor : int
        {
            MAIN_PROCESSOR = 0x00,      // Main processor
            ZIGBEE_PROCESSOR = 0x01,

            REMOTE_MAIN_PROCESSOR = 0x02,
            REMOTE_ZIGBEE = 0x03,

            // WIFI Chassis Like
            FLASH_MASTER = 0x10,
            FLASH_REPEATER = 0x11,
            FLASH_ENDPOINT = 0x12,

            IR_PROCESSOR = 0x04,        // IR-G proccesor.
            IR_END_TRANSFER = 0xFF,     // IR-G end Transfer (apply FM.)

            TOTAL_PROCESSOR = 0x08,
            NONE = 0x09,
        };

        public enum EnZigbeeType : int
        {
            NONE = 0x00,
            MASTER = 0x01,
            REPEATER = 0x02,
            END_POINT = 0x03,

            TOTAL_ZIGBEE_TYPE = 0x04,
        };

        /// <summary>
        /// Subtracted from IR_PROCESSOR (0x04) before sending: MSU downloads send 0x04 - 0x02 =
        /// 0x02, and IRG downloads use the next constant and send 0x04 - 0x03 = 0x01.
        /// </summary>
        const int IR_PROCESSOR_MASK = 0x02;
        const int IR_PROCESSOR_MASK_FOR_IRG = 0x03;

        byte m_byTID = 0;               // Transaction ID, to identify the matching answer.
        byte m_byMsgExpected;		    // Cmd that we expect if a message comes to us.
        private UDPComm m_UDPComm;

        /// <summary>
        /// Keeps the caller's UDPComm for every send; the counter starts at 0, so the first frame
        /// carries TID 1.
        /// </summary>
        public CiNetProtocol(ref UDPComm udpComm)
        {
            m_UDPComm = udpComm;
            m_byTID = (byte)0;
        }
        /// <summary>
        /// Pre-increments and skips 0, so IDs run 1..255 and then wrap to 1: 255 + 1 overflows the
        /// byte to 0, which is replaced by 1. Every frame built here takes a new ID.
        /// </summary>
        private byte GetTID()
        {
            m_byTID++; 
            if (m_byTID == 0){ 
                m_byTID = 1;
            }
            return m_byTID;
        }
        #region Global Commands

        /// <summary>
        /// Broadcasts an enumeration request with no payload; RequestEnumeration sends the same
        /// frame to one address.
        /// </summary>
        public void Enumeration()
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIC_ENUM_SLAVES;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected);
            Debug.WriteLine("Sending Enum Cmd (Bcast) ");
            m_UDPComm.SendBroadcast(msg.Buffer, msg.Length);
        }
        public void RequestEnumeration(string strIP)
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIC_ENUM_SLAVES;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected);
            Debug.WriteLine("Sending CIC_ENUM_SLAVES Cmd (ucast) to " + strIP);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        public void RequestChassisVersion(string strIP)
        {
  	        // Payload is the command byte, then the broadcast node; the trailing 0 lands at index
  	        // 2 but iData stays at 2, so only the first two bytes are counted.
  	        byte[] pData = new byte[3];
	        int iData=0;
	        iData=0;
	        pData[iData++] = (byte)Cimd_cmd.CIC_INIT_VERSION;
	        pData[iData++] = CiNetMessage.CI_BROADCAST; 
	        pData[iData] = 0;
	        // The expected value here is the literal 3, and it is passed to CiNetMessage in the
	        // same position where other requests pass their command byte.
	        m_byMsgExpected = 3;
	        CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        /// <summary>
        /// Same framing as RequestChassisVersion, with the ID request command in place of the
        /// version command.
        /// </summary>
        public void RequestSourceCards(string strIP)
        {
  	        byte[] pData = new byte[3];
	        int iData=0;
	        iData=0;
	        pData[iData++] = (byte)Cimd_cmd.CIC_REQUEST_ID;
	        pData[iData++] = CiNetMessage.CI_BROADCAST;
	        pData[iData] = 0;
	        m_byMsgExpected = 3;
	        CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        #endregion

        #region Unit Commands

        public void RequestVersion(string strIP)
        {
            RequestVersion(strIP, (byte)0);
        }
        /// <summary>
        /// Addresses one object inside the unit and sends no payload (null, length 0); the
        /// one-argument overload uses object 0.
        /// </summary>
        public void RequestVersion(string strIP, byte byObjID)
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIC_VERSION;
            CiNetMessage msg = new CiNetMessage(GetTID(), byObjID, m_byMsgExpected, null, 0);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        public void RequestProductID(string strIP, byte byObjID)
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIE_PRODUCT_ID;    // expect a response from the slave.
            CiNetMessage msg = new CiNetMessage(GetTID(), byObjID, m_byMsgExpected, null, 0);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }

        /// <summary>
        /// Tells the unit to fetch firmware. The payload is the host's IPv4 address in four bytes,
        /// the file name at one byte per character (characters above 0xFF keep only their low 8
        /// bits), then 0x00, 0xFF and an uncounted 0x00. The 255-byte buffer fits names of up to
        /// 248 characters (4 + 248 + 3 = 255).
        /// </summary>
        public void RequestFirmwareUpdate(string strIP, string localIP, string filename)
        {
            byte[] pData = new byte[255];
            int x, iData = 0;
            IPAddress ipAdr = IPAddress.Parse(localIP);
            long lIP = BitConverter.ToInt32(ipAdr.GetAddressBytes(), 0);

            iData = 0;
            pData[iData++] = (byte)(lIP & 0x0000000000FF);
            pData[iData++] = (byte)((lIP & 0x00000000FF00) >> 8);
            pData[iData++] = (byte)((lIP & 0x000000FF0000) >> 16);
            pData[iData++] = (byte)((lIP & 0x0000FF000000) >> 24);

            for (x = 0; x < filename.Length; x++)
            {
                pData[iData++] = (byte)filename[x];
            }
            pData[iData++] = 0x00;  // End of string
            pData[iData++] = 0xFF;  // Empty space between strings
            pData[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_DOWNLOAD_FIRMWARE;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            // Sent without waiting for a reply.
            m_UDPComm.SendUnicastNoReplay(strIP, msg.Buffer, msg.Length);
        }
        #endregion

        #region Setting Commands
        /// <summary>
        /// Broadcasts a reset to all slaves; RequestReset sends the same frame to one address.
        /// </summary>
        public void ResetAllDevices()
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIC_RESET_SLAVE;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected);
            m_UDPComm.SendBroadcast(msg.Buffer, msg.Length); 
        }
        public void RequestReset(string strIP)
        {
  	        m_byMsgExpected = (byte)Cimd_cmd.CIC_RESET_SLAVE;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        public void RequestSetSlaveChassis(string strIP, int iSlave)
        {
	        // Payload is the command, node 0x01, the chassis number cast to a byte (values above
	        // 255 keep their low 8 bits), then 0xFF; the closing 0x00 is not counted, so iData
	        // ends at 4.
	        byte[] data = new byte[5];
	        int iData = 0;

	        iData = 0;

	        data[iData++] = (byte)Cimd_cmd.CIC_SLAVE_CHASSIS; // cmd
	        data[iData++] = 0x01;	                        // node
	        data[iData++]= (byte) iSlave;	                // chassis id
	        data[iData++] = 0xff;	                        // object: none
	        data[iData]= 0x00;		                        // something else to come

	        // Expects the slave-chassis response; RequestSetMACID, RequestSetZigbeeNetworkConfig
	        // and SetMSUConfiguration set the same value.
	        m_byMsgExpected = (byte)Cimd_cmd.CIE_SLAVE_CHASSIS;
	        CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, data, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        /// <summary>
        /// pMAC must hold at least 6 bytes. The 10-byte buffer is filled exactly: command, node
        /// 0x06, six MAC bytes, 0xFF and the uncounted 0x00, so iData ends at 9.
        /// </summary>
        public void RequestSetMACID(string strIP, byte[] pMAC)
        {
            int i;
            byte[] pData = new byte[10];
            int iData = 0;

            iData = 0;
            pData[iData++] = (byte)Cimd_cmd.CIC_MAC;    // cmd
            pData[iData++] = 0x06;	                    // node
            for (i = 0; i < 6; i++)
            {
                pData[iData++] = pMAC[i];
            }
            pData[iData++] = 0xff;	                    // object: none
            pData[iData] = 0x00;		                // something else to come

            m_byMsgExpected = (byte)Cimd_cmd.CIE_SLAVE_CHASSIS;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        #endregion

        #region Factory Setting
        /// <summary>
        /// Targets object byObj and sends no payload.
        /// </summary>
        public void RequestFactorySetting(string strIP, byte byObj)
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIC_FACTORY_SETTING;
            CiNetMessage msg = new CiNetMessage(GetTID(), byObj, m_byMsgExpected);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        #endregion

        #region Zigbee Network
        public void RequestSetZigbeeNetworkConfig(string strIP, byte byChannel, byte bySystemID)
        {
  	        // Payload is the command, node 0x05, channel, system id, three zero password bytes,
  	        // then 0xFF; 8 of the 10 bytes are counted.
  	        byte[] data = new byte[10];
	        int iData=0;
	        iData=0;
            
	        data[iData++] = (byte)Cimd_cmd.CIC_ZIGBEE_NETWORK;  // cmd
	        data[iData++] = 0x05;	                            // node
	        data[iData++] = byChannel;	                        // channel
	        data[iData++] = bySystemID;	                        // system id
	        data[iData++] = 0x00;
	        data[iData++] = 0x00;	                            // password
	        data[iData++] = 0x00;
	        data[iData++] = 0xff;	                            // object: none
	        data[iData] = 0x00;		                            // something else to come

            m_byMsgExpected = (byte)Cimd_cmd.CIE_SLAVE_CHASSIS;
	        CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, data, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        public void RequestGetZigbeeNetworkConfig(string strIP)
        {
	        // Read request with the command then 0xFF (counted length 2); like the other query
	        // requests, it passes the literal 3 as the expected value.
	        byte[] data = new byte[4];
	        int iData=0;
	        iData=0;
	        data[iData++] = (byte)Cimd_cmd.CIC_ZIGBEE_NETWORK;  // cmd
	        data[iData++] = 0xff;	                            // object: none
	        data[iData] = 0x00;		                            // something else to come

	        m_byMsgExpected = 3;
	        CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, data, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        #endregion

        #region MSU/RS232 KeyPad
        //FIRMWARE DOWNLOAD FOR MSU
        public void RequestHT_MSU_FirmwareUpdate(string strIP, string localIP, string filename, byte byProcessor)
        {
            // The processor byte is sent first. IR_PROCESSOR goes out as 0x02 (0x04 minus
            // IR_PROCESSOR_MASK) with no IP or file name, giving a counted payload of 0x02, 0x00,
            // 0xFF. Every other value, IR_END_TRANSFER included, carries the IP and file name, so
            // names must stay within 247 characters (1 + 4 + 247 + 3 = 255).
            byte[] pData = new byte[255];
            int x, iData = 0;
            IPAddress ipAdr = IPAddress.Parse(localIP);
            long lIP = BitConverter.ToInt32(ipAdr.GetAddressBytes(), 0);

            iData = 0;
            if (byProcessor == (byte)CiNetProtocol.EnProcesor.IR_PROCESSOR)
            {
                pData[iData++] = (byte)(byProcessor - IR_PROCESSOR_MASK);
            }
            else
            {
                pData[iData++] = byProcessor;
            }

            if (byProcessor != (byte)CiNetProtocol.EnProcesor.IR_PROCESSOR)
            {
                pData[iData++] = (byte)(lIP & 0x0000000000FF);
                pData[iData++] = (byte)((lIP & 0x00000000FF00) >> 8);
                pData[iData++] = (byte)((lIP & 0x000000FF0000) >> 16);
                pData[iData++] = (byte)((lIP & 0x0000FF000000) >> 24);

                for (x = 0; x < filename.Length; x++)
                {
                    pData[iData++] = (byte)filename[x];
                }
            }
            pData[iData++] = 0x00;  // End of string
            pData[iData++] = 0xFF;  // Empty space between strings
            pData[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_HT_MSU_FW_DOWNLOAD;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            
            // IR_PROCESSOR and IR_END_TRANSFER frames are sent expecting a reply; all other
            // processors are sent without one, like the plain firmware request.
            if ((byProcessor == (byte)CiNetProtocol.EnProcesor.IR_PROCESSOR) 
                || (byProcessor == (byte)CiNetProtocol.EnProcesor.IR_END_TRANSFER))
            {
                // get a NACK
                m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
            }
            else
            {
                m_UDPComm.SendUnicastNoReplay(strIP, msg.Buffer, msg.Length);
            }
        }
        public void SendHT_MSU_RS232_Transfer(string strIP, byte[] pData, int iLen)
        {
            SendHT_MSU_RS232_Transfer(strIP, pData, iLen, true);
        }
        /// <summary>
        /// Copies the first iLen bytes of pData and appends an uncounted 0x00. An iLen of 0 gives
        /// an empty buffer, so the terminator write throws. bGotFirst chooses a normal unicast
        /// (true, which the shorter overload passes) or a send with a wait timeout (false).
        /// </summary>
        public void SendHT_MSU_RS232_Transfer(string strIP, byte[] pData, int iLen, bool bGotFirst)
        {
            byte[] pSend = new byte[4 * iLen];
            int i, iData = 0;

            iData = 0;
            for (i = 0; i < iLen; i++)
            {
                pSend[iData++] = pData[i];
            }
            pSend[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_CNTRL_C_DATA;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pSend, iData);
            if (bGotFirst)
            {
                m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
            }
            else
            {
                m_UDPComm.SendUnicastWaitTimeout(strIP, msg.Buffer, msg.Length);
            }
        }
        public void SendHT_MSU_RS232_Transfer(string strIP, byte objectId, byte[] pData, int iLen)
        {
            SendHT_MSU_RS232_Transfer(strIP, objectId, pData, iLen, true);
        }
        /// <summary>
        /// Same as the overload without objectId, but addresses objectId and passes 0 as an extra
        /// constructor argument before the command.
        /// </summary>
        public void SendHT_MSU_RS232_Transfer(string strIP, byte objectId, byte[] pData, int iLen, bool bGotFirst)
        {
            byte[] pSend = new byte[4 * iLen];
            int i, iData = 0;

            iData = 0;
            for (i = 0; i < iLen; i++)
            {
                pSend[iData++] = pData[i];
            }
            pSend[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_CNTRL_C_DATA;
            CiNetMessage msg = new CiNetMessage(GetTID(), objectId, 0, m_byMsgExpected, pSend, iData);
            if (bGotFirst)
            {
                m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
            }
            else
            {
                m_UDPComm.SendUnicastWaitTimeout(strIP, msg.Buffer, msg.Length);
            }
        }
        /// <summary>
        /// Payload is the type byte then 0xFF, counted length 2.
        /// </summary>
        public void SendHT_MSU_RS232_Device(string strIP, byte iType)
        {
            byte[] pData = new byte[5];
            int iData = 0;

            iData = 0;
            pData[iData++] = iType;
            pData[iData++] = 0xFF;  // Empty space between strings
            pData[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_CONTROL_C_LOADING;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        public void RequestHT_MSU_Status(string strIP)
        {
  	        m_byMsgExpected = (byte)Cimd_cmd.CIE_MSU_STATUS;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length); 
        }
        /// <summary>
        /// Payload is the keycode, state, then 0xFF (counted length 3). It is built with the
        /// flagged constructor addressed to the MSU object, and the expected ack command is also
        /// handed to the sender.
        /// </summary>
        public void SendHT_MSU_TransportWaitTimeout(string strIP, byte keycode, byte state)
        {
            byte[] pData = new byte[5];
	        int iData = 0;

	        iData = 0;
	        pData[iData++] = keycode;
	        pData[iData++] = state;
	        pData[iData++] = 0xFF;	// Empty space between strings
	        pData[iData] = 0x00;	// End of packet

	        m_byMsgExpected = (byte)Cimd_cmd.CIE_MSU_CMD_ACK;
            CiNetMessage msg = new CiNetMessage(true, GetTID(), (byte)CiNetObjects.Cio_OBJECTS.CIO_MSU, pData, iData);
            // get Nack if something went wrong.
            m_UDPComm.SendUnicastWaitTimeout(strIP, m_byMsgExpected, msg.Buffer, msg.Length);
        }
        /// <summary>
        /// Builds the same frame as SendHT_MSU_TransportWaitTimeout; only the send call differs,
        /// using the plain unicast that also takes the expected command.
        /// </summary>
        public void SendHT_MSU_Transport(string strIP, byte keycode, byte state)
        {
            byte[] pData = new byte[5];
	        int iData = 0;

	        iData = 0;
	        pData[iData++] = keycode;
	        pData[iData++] = state;
	        pData[iData++] = 0xFF;	// Empty space between strings
	        pData[iData] = 0x00;	// End of packet

	        m_byMsgExpected = (byte)Cimd_cmd.CIE_MSU_CMD_ACK;
            CiNetMessage msg = new CiNetMessage(true, GetTID(), (byte)CiNetObjects.Cio_OBJECTS.CIO_MSU, pData, iData);
            m_UDPComm.SendUnicast(strIP, m_byMsgExpected, msg.Buffer, msg.Length);
        }
        /// <summary>
        /// Sends a caller-built payload as is; iData is the counted length, so any terminator must
        /// already sit past it.
        /// </summary>
        public void SetMSUConfiguration(string strIP, byte[] pData, int iData)
        {
            m_byMsgExpected = (byte)Cimd_cmd.CIE_SLAVE_CHASSIS;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            Debug.WriteLine("Sending SetMSUConfiguration Cmd (ucast) to " + strIP);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        /// <summary>
        /// Query counterpart of SetMSUConfiguration, using the literal 3 as the expected value.
        /// </summary>
        public void GetMSUConfiguration(string strIP, byte[] pData, int iData)
        {
            m_byMsgExpected = 3;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
        }
        #endregion

        #region HT_RFG Firmware download Method

        /// <summary>
        /// Unlike the MSU and IRG variants, the processor byte goes out unchanged, the IP and file
        /// name are always included, and the frame is always sent without a reply. Names can be up
        /// to 247 characters.
        /// </summary>
        public void RequestHT_RFG_FirmwareUpdate(string strIP, string localIP, string filename, byte byProcessor)
        {
            byte[] pData = new byte[255];
            int x, iData = 0;       
            IPAddress ipAdr = IPAddress.Parse(localIP);
            long lIP = BitConverter.ToInt32(ipAdr.GetAddressBytes(), 0);
      
            iData = 0;
            pData[iData++] = byProcessor;
            pData[iData++] = (byte)(lIP & 0x0000000000FF);
            pData[iData++] = (byte)((lIP & 0x00000000FF00) >> 8);
            pData[iData++] = (byte)((lIP & 0x000000FF0000) >> 16);
            pData[iData++] = (byte)((lIP & 0x0000FF000000) >> 24);

            for (x = 0; x < filename.Length; x++)
            {
                pData[iData++] = (byte)filename[x];
            }
            pData[iData++] = 0x00;  // End of string
            pData[iData++] = 0xFF;  // Empty space between strings
            pData[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_RFG_FW_DOWNLOAD;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            m_UDPComm.SendUnicastNoReplay(strIP, msg.Buffer, msg.Length);
        }
        #endregion

        #region IRG Firmware download Method

        /// <summary>
        /// IR_PROCESSOR goes out as 0x01 (0x04 minus IR_PROCESSOR_MASK_FOR_IRG), but unlike the MSU
        /// variant the IP and file name are always appended. IR_PROCESSOR and IR_END_TRANSFER
        /// frames expect a reply; all others are sent without one.
        /// </summary>
        public void Request_IRG_FirmwareUpdate(string strIP, string localIP, string filename, byte byProcessor)
        {
            byte[] pData = new byte[255];
            int x, iData = 0;
            IPAddress ipAdr = IPAddress.Parse(localIP);
            long lIP = BitConverter.ToInt32(ipAdr.GetAddressBytes(), 0);
            iData = 0;
            if (byProcessor == (byte)CiNetProtocol.EnProcesor.IR_PROCESSOR)
            {
                pData[iData++] = (byte)(byProcessor - IR_PROCESSOR_MASK_FOR_IRG);
            }
            else
            {
                pData[iData++] = byProcessor;
            }
            pData[iData++] = (byte)(lIP & 0x0000000000FF);
            pData[iData++] = (byte)((lIP & 0x00000000FF00) >> 8);
            pData[iData++] = (byte)((lIP & 0x000000FF0000) >> 16);
            pData[iData++] = (byte)((lIP & 0x0000FF000000) >> 24);

            for (x = 0; x < filename.Length; x++)
            {
                pData[iData++] = (byte)filename[x];
            }
            pData[iData++] = 0x00;  // End of string
            pData[iData++] = 0xFF;  // Empty space between strings
            pData[iData] = 0x00;    // End of packet

            m_byMsgExpected = (byte)Cimd_cmd.CIE_IRG_FW_DOWNLOAD;
            CiNetMessage msg = new CiNetMessage(GetTID(), m_byMsgExpected, pData, iData);
            if ((byProcessor == (byte)CiNetProtocol.EnProcesor.IR_PROCESSOR)
                || (byProcessor == (byte)CiNetProtocol.EnProcesor.IR_END_TRANSFER))
            {
                // get a NACK
                m_UDPComm.SendUnicast(strIP, msg.Buffer, msg.Length);
            }
            else
            {
                m_UDPComm.SendUnicastNoReplay(strIP, msg.Buffer, msg.Length);
            }
        }
        #endregion
        /// <summary>
        /// Holds the value set by the most recent request; each send overwrites it, so it reflects
        /// only the last call.
        /// </summary>
        public byte CommandExpected
        {
            get { return m_byMsgExpected; }
        }        
    }
}
