/*
 * Moves handheld-remote settings over the CiNet UDP link. It splits a splash-screen image into
 * command-90 packets, sends and reads back IR line-of-sight flags with command 91, and sends and
 * reads the RF channel and network ID with command 6. Set methods build a byte buffer of command,
 * fields and a trailing 255, then block in SendAndWaitACK. Get methods first call
 * BuildAndSendGetMessage, then a Dispatch method drains m_UDPMsg until a matching reply arrives
 * and copies its fields into m_pParent.MSUDS. Status text and progress go to m_pParent throughout.
 */
using System;
using System.Windows.Forms;

namespace IntelliFile4
{
    public partial class TransferData
    {
        /// <summary>
        /// Setting groups for the MSU device; values are implicit, so inserting or reordering
        /// entries changes the numbers of every later entry.
        /// </summary>
        private enum EnHTMSUFunctions
        {
            MSU_Control_Environment,
            MSU_Client_Information,
            Initial_MSU_Setup,
            MSU_Device_Port_Setup,
            MSU_GXR2_Source_Port,
            MSU_Masterkey_Setup,
            MSU_TV_And_Receiver_Setup,
            MSU_OBi_iRemoteTS_Function_Keys,
            MSU_OBi_iRemoteTS_Favorite_Keys,
            MSU_Television_Input_Manager,
            MSU_Masterkey_Scene_Initial_Sequence,
            MSU_Masterkey_Scene_Television_Status,
            MSU_Masterkey_Scene_Receiver_Status,
            MSU_Masterkey_Scene_Television_Input_Sequence,
            MSU_Masterkey_Scene_Receiver_Input_Sequence,
            MSU_Masterkey_Scene_Receiver_Surround_Sequence,
            MSU_Masterkey_Scene_Ending_Sequence,
            MSU_System_ON_Sequence,
            MSU_System_OFF_Sequence,
            MSU_Utilities,
            MSU_Flow_Control_Parameters,
            MSU_RS232_Communications,
            MSU_IR_Codes,
            MSU_RS232_Codes,
            All_Functions,
            Max_Functions
        } ;

        /// <summary>
        /// Setting groups for the iRemoteTS handheld. Names shared with EnHTMSUFunctions have
        /// different numbers here because the order differs: MSU_Masterkey_Setup is 5 there and 1
        /// here.
        /// </summary>
        private enum EnIREMOTETSFunctions
        {
            iRemoteTS_init,
            MSU_Masterkey_Setup,
            iRemoteTS_Screens_Configuration,
            iRemoteTS_Screens_Keys_Configuration,
            iRemoteTS_Screens_Favorites_Keys_Configuration,
            iRemoteTS_Icons,
            iRemoteTS_Splash_Screen,
            iRemoteTS_IR_LOS,
            MSU_Client_Information,
            MSU_Device_Port_Setup,
            MSU_OBi_iRemoteTS_Favorite_Keys,            
            MSU_Masterkey_Scene_Initial_Sequence,
            MSU_Masterkey_Scene_Television_Status,
            MSU_Masterkey_Scene_Receiver_Status,
            MSU_Masterkey_Scene_Television_Input_Sequence,
            MSU_Masterkey_Scene_Receiver_Input_Sequence,
            MSU_Masterkey_Scene_Receiver_Surround_Sequence,
            MSU_Masterkey_Scene_Ending_Sequence,
            MSU_Television_Input_Manager,
            MSU_System_ON_Sequence,
            MSU_System_OFF_Sequence,
            MSU_TV_And_Receiver_Setup,
            MSU_Flow_Control_Parameters,
            MSU_OBi_iRemoteTS_Function_Keys,
            MSU_IR_Codes,
            iRemoteTS_RF_Config,
            All_Functions,
            Max_Functions
        } ;

        /// <summary>
        /// Pairs a get and a set delegate with one value from each of the two function enums.
        /// </summary>
        private struct StTransferFunction
        {
            public DelegateTransferFromTo m_fnGet,
                                          m_fnSet;
            public EnHTMSUFunctions enHTMSUFuncType;
            public EnIREMOTETSFunctions enIREMOTETSFuncType;
        };

        #region Set iRemote TS Images, Icons and IR Line of Sight

        /// <summary>
        /// Sends the splash image as command 90, packing up to two chunks of
        /// MAX_BYTES_CODES_TRANSFER bytes into each packet and waiting for an ACK after every
        /// packet. Returns false if the image file is missing or any send fails.
        /// </summary>
        private bool SetiRemoteTSSplashScreen()
        {
            bool result = true;
            byte[] pbyCodes;
            long m_lFileSize = 0;
            byte[] m_byMSUCodesBuffer;
            int iNumBytes;
            int idx;
            int m;

            if (LorvoTia.Common.FindFile.ExistFile(m_pParent.MSUDS.SplashScreeniReomteTS) == true)
            {
                m_pParent.AddMessage("        Preparing Splash Screen Buffer ... ");
                m_pParent.MSUDS.PrepareSplashScreenBufferToSendiRemoteTS(out pbyCodes, out m_lFileSize);
                m_pParent.AppendMessage("Done");

                m_pParent.AddMessage("        Transfering Splash Screen ... ");
                m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, (int)m_lFileSize);
                // One buffer is reused for every outgoing packet; idx is its fill position and is
                // reset to 0 after each send.
                m_byMSUCodesBuffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
                idx = 0;
                int counter = 0;
                byte bymod = 0;
                bool bsendPkt;
                bool bLastPkt = false;

                m = 0;
                bymod = 0;
                counter = 0;
                bsendPkt = false;

                // The loop stops at the first failed send, so the remaining chunks are not
                // transferred.
                while (m < m_lFileSize && result != false)
                {
                    byte[] pbCodes128 = new byte[MAX_BYTES_CODES_TRANSFER];

                    iNumBytes = MAX_BYTES_CODES_TRANSFER;
                    // Only the final chunk can be shorter; e.g. 300 bytes with 128-byte chunks
                    // gives 128, 128, then 44.
                    if ((m_lFileSize - m) < MAX_BYTES_CODES_TRANSFER)
                    {
                        iNumBytes = (int)(m_lFileSize - m);
                    }
                    Array.Copy(pbyCodes, m, pbCodes128, 0, iNumBytes);
                    m += iNumBytes;
                    if (m == m_lFileSize)
                    {
                        bLastPkt = true;
                    }

                    // bymod alternates 0/1, so chunks pair up into one packet. With five full
                    // chunks, chunks 0–1 and 2–3 go out as two packets, and chunk 4 is sent alone
                    // because it is the last.
                    if (bymod == 0)
                    {
                        idx = FillPacketCodes(bLastPkt, 90, ref m_byMSUCodesBuffer, idx, pbCodes128, iNumBytes, m_pParent.MSUDS.Zone, counter);
                        if (m == m_lFileSize)
                        {
                            bsendPkt = true;
                        }
                        bymod++;
                    }
                    else
                    {
                        idx = FillPacketCodes(bLastPkt, 90, ref m_byMSUCodesBuffer, idx, pbCodes128, iNumBytes, m_pParent.MSUDS.Zone, counter);
                        bsendPkt = true;
                        bymod = 0;
                    }
                    // counter numbers the chunks from 0 and goes to FillPacketCodes with each
                    // chunk.
                    counter++;

                    if (bsendPkt)
                    {
                        // A 255 byte closes every packet before it is sent.
                        m_byMSUCodesBuffer[idx++] = 255;
                        m_iPagesSent++;
                        result = SendAndWaitACK((byte)90, m_iRemoteTSDev.m_strIP, m_byMSUCodesBuffer, idx);
                        idx = 0;
                        bsendPkt = false;
                    }
                    // Progress is measured in bytes, matching the range set from m_lFileSize.
                    m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, m);

                    LorvoTia.Common.Win32.ReleaseMessages();
                    pbCodes128 = null;
                    GC.Collect();
                }
            }
            else
            {
                m_pParent.AddMessage("        Splash Screen image file not found... ");
                result = false;
            }
            // Appends Done or Fail to the last status line, which is either the transfer line or
            // the not-found line.
            if (result == true)
            {
                m_pParent.AppendMessage("Done");
            }
            else
            {
                m_pParent.AppendMessage("Fail");
            }
            m_byMSUCodesBuffer = null;
            
            idx = 0;
            GC.Collect();

            return result;
        }

        /// <summary>
        /// Sends one command-91 packet: length byte, zone, the UsingTSForICS flag as 1/0, the first
        /// nine bytes of the prepared buffer, and 255.
        /// </summary>
        private bool SetiRemoteTS_IR_LOS()
        {
            bool result = true;
            byte[] pbyBuffer;
            long m_lFileSize = 0;

            m_pParent.AddMessage("        Preparing IR Line of sight ... ");
            m_pParent.MSUDS.PrepareIRLOSBufferToSendiRemoteTS(out pbyBuffer, out m_lFileSize);
            m_pParent.AppendMessage("Done");
            m_pParent.AddMessage("        Transfering IR Line of Sight ... ");

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, (int)m_lFileSize);

            byte[] byMSUCodesBuffer = new byte[TOTAL_BYTES_CODES_TRANSFER];

            int idx = 0;

            byMSUCodesBuffer[idx++] = 91;
            byMSUCodesBuffer[idx++] = RS232_PARAMETERS_BUFFER_LEN;

            byMSUCodesBuffer[idx++] = m_pParent.MSUDS.Zone;
            byMSUCodesBuffer[idx++] = (byte)(m_pParent.MSUDS.UsingTSForICS == true ? 1 : 0);

            // The prepared buffer must hold at least nine bytes, or indexing throws.
            for (int i = 0; i < 9; i++ )
            {
                byMSUCodesBuffer[idx++] = pbyBuffer[i];
            }

            byMSUCodesBuffer[idx++] = 255;
            result = SendAndWaitACK((byte)91, m_iRemoteTSDev.m_strIP, byMSUCodesBuffer, idx);
            LorvoTia.Common.Win32.ReleaseMessages();
            byMSUCodesBuffer = null;
            idx = 0;

            GC.Collect();

            return result;
        }

        /// <summary>
        /// Requests the IR line-of-sight block and waits for the reply, advancing the one-step
        /// progress bar either way.
        /// </summary>
        private bool GetiRemoteTS_IR_LOS()
        {
            bool result = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            BuildAndSendGetMessage((byte)91, 1 );
            result = DispatchGetIR_LOSInformation();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }

        /// <summary>
        /// Consumes queued UDP messages until one carries command 91 with sub-code 10. Messages
        /// that do not match are read and dropped.
        /// </summary>
        private bool DispatchGetIR_LOSInformation()
        {
            bool reply = false;
            int idx;
            LorvoTia.Common.CiNet.StCiNetPacket msg;

            while (reply == false && m_UDPMsg.GetMessage(out msg) == true)
            {
                if (msg.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    // Payload length is the network-order packet length converted to host order,
                    // minus 8 bytes.
                    int m_iResponseLength = LorvoTia.Common.Win32.ntohs(msg.stHeader.wPacketLen) - 8;
                    if (m_iResponseLength != 0 && msg.pData[0] == 91)
                    {
                        if (msg.pData[1] == 10)
                        {
                            // Field parsing starts at index 3, so byte 2 is skipped.
                            idx = 3;
                            // Only the value 1 sets HandheldType; any other value leaves the
                            // current type unchanged.
                            if (msg.pData[idx++] == 1)	// 1 = hard to reach
                            {
                                m_pParent.MSUDS.HandheldType = JalviNo.IC2.EnHandheldType.HT_MSU_ONLY;
                            }
                            m_pParent.MSUDS.UsingTSForICS = msg.pData[idx++] == 1 ? true : false;
                            // Bytes 5 through 12 give the line-of-sight flags for IR components 1
                            // through 8.
                            for (int i = 1; i < 9; i++)
                            {
                                m_pParent.MSUDS.IRComponent(i).LineOfSight = msg.pData[idx++] == 1 ? true : false;
                            }
                            reply = true;
                        }
                    }
                }
            }
            // Returns false when the queue empties without a matching reply.
            return reply;
        }
        #endregion

        #region Add iRemote TS sequences Masterkey Scene, system On and System Off

        /// <summary>
        /// Reads BTM_LEN byte pairs from the packet starting at len, high byte first. Because len
        /// is passed by ref and advances by 2 per pair, the caller can parse the next block right
        /// after these.
        /// </summary>
        private void AddToSeq(JalviNo.IC2.Sequence Seq, LorvoTia.Common.CiNet.StCiNetPacket packet, ref int len)
        {
            for (int j = 0; j < BTM_LEN; j++)
            {
                byte btLo;
                byte btHi;
                JalviNo.IC2.EnSeqDataType SeqDataType;
                bool tvReceiverDelay;

                btHi = packet.pData[len++];
                btLo = packet.pData[len++];
                // The item type comes from the upper four bits of the low byte, masked with
                // TV_INPUT_MASK_LO.
                SeqDataType = (JalviNo.IC2.EnSeqDataType)((btLo >> 4) & TV_INPUT_MASK_LO);
                tvReceiverDelay = (SeqDataType == JalviNo.IC2.EnSeqDataType.l2V || SeqDataType == JalviNo.IC2.EnSeqDataType.RELAY);

                // A pair with a zero low byte is always skipped. l2V and RELAY items are kept even
                // with a zero key code, while every other type needs a nonzero key code.
                if (btLo != 0)
                {
                    if ((tvReceiverDelay == false && btHi != 0) || (tvReceiverDelay == true))
                    {
                        JalviNo.IC2.SeqItem seqItem = new JalviNo.IC2.SeqItem();
                        seqItem.ByteSeqPort = btLo;
                        seqItem.ByteKeyCode = btHi;
                        Seq.AddItem(seqItem);
                    }
                }
            }
        }
        #endregion

        #region RF Channel

        /// <summary>
        /// Requests a reset, then blocks the calling thread for 7 seconds before reporting OK.
        /// </summary>
        private void Reseting(string strIP)
        {
            m_pParent.AddMessage("Please wait a moment ... ");
            m_CiNetProtocol.RequestReset(strIP);
            LorvoTia.Common.Win32.SleepInSec(7);
            m_pParent.AppendMessage("OK");
            m_pParent.AddMessage("");
        }

        /// <summary>
        /// Return the IP address based on if the transfer is to iR2 or to HT Hub
        /// </summary>
        /// <returns>The IP address to transfer to</returns>
        private string GetIPAddress()
        {
            string ret;
            // Any target other than I_REMOTE_TS uses the MSU device address.
            if (m_enTransferTo == JalviNo.IC2.EnTransferToDevice.I_REMOTE_TS)
            {
                ret = m_iRemoteTSDev.m_strIP;
            }
            else
            {
                ret = m_MSUDev.m_strIP;
            }
            return ret;
        }
        #region Transfer from iRemote TS

        /// <summary>
        /// Consumes queued messages until one carries command 6 with sub-code 6, taking the RF
        /// channel from byte 2 and the network ID from byte 3.
        /// </summary>
        private bool DispatchGetRFChannel()
        {
            bool result = false;
            LorvoTia.Common.CiNet.StCiNetPacket msg;

            while (result == false && m_UDPMsg.GetMessage(out msg) == true)
            {

                if (msg.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int m_iResponseLength = LorvoTia.Common.Win32.ntohs(msg.stHeader.wPacketLen) - 8;
                    if (m_iResponseLength != 0 && msg.pData[0] == 6)
                    {
                        if (msg.pData[1] == 6)
                        {

                            m_pParent.MSUDS.HandheldConfiguration.RFChannel = msg.pData[2];
                            m_pParent.MSUDS.HandheldConfiguration.NetworkID = msg.pData[3];

                            result = true;
                        }

                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Requests the RF settings with command 6 and dispatches the reply into
        /// HandheldConfiguration.
        /// </summary>
        private bool GetiRemoteTSRFChannel()
        {
            bool result = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            BuildAndSendGetMessage((byte)6);
            result = DispatchGetRFChannel();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }

        #endregion

        #region Transfer to iRemote TS
        /// <summary>
        /// Sends nothing and reports success for an MSU-only handheld, or for an iRemoteTS-only
        /// handheld when ICS is present or the TS is used for ICS. In all other cases it sends the
        /// RF channel and network ID.
        /// </summary>
        private bool SetiRemoteTSRFChannel()
        {
            bool result = false;
            if ((m_pParent.MSUDS.HandheldType == JalviNo.IC2.EnHandheldType.HT_MSU_ONLY) || 
                (m_pParent.MSUDS.HandheldType == JalviNo.IC2.EnHandheldType.IREMOTE_TS_ONLY &&
                    ((m_pParent.MSUDS.ICSPresent == false && m_pParent.MSUDS.UsingTSForICS == true) || (m_pParent.MSUDS.ICSPresent == true))))
            {
                result = true;
                return result;
            }

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            byte[] byMSU232CodesBuffer = new byte[INITIAL_SETUP_BUFFER_LEN];
            int idx = 0;

            byMSU232CodesBuffer[idx++] = 6;
            // 5 matches the five bytes that follow before the terminator: channel, network ID, two
            // zeros, and the ICS byte.
            byMSU232CodesBuffer[idx++] = 5;

            byMSU232CodesBuffer[idx++] = (byte)m_pParent.MSUDS.HandheldConfiguration.RFChannel;
            byMSU232CodesBuffer[idx++] = (byte)m_pParent.MSUDS.HandheldConfiguration.NetworkID;

            byMSU232CodesBuffer[idx++] = 0;
            byMSU232CodesBuffer[idx++] = 0;

            // The last field is 0 when ICS is present; otherwise it is TV_INPUT_MASK_LO.
            if (m_pParent.MSUDS.ICSPresent == true)
            {
                byMSU232CodesBuffer[idx++] = 0;
            }
            else
            {
                byMSU232CodesBuffer[idx++] = TV_INPUT_MASK_LO;
            }
            byMSU232CodesBuffer[idx++] = 255;
            m_iPagesSent++;
            // Unlike the other set methods here, the destination follows m_enTransferTo through
            // GetIPAddress.
            result = SendAndWaitACK((byte)6, GetIPAddress(), byMSU232CodesBuffer, idx);

            byMSU232CodesBuffer = null;
            GC.Collect();
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        #endregion
        #endregion
    }
}
