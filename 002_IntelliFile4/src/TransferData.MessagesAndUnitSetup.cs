/*
 * Builds, sends and decodes the configuration messages this part of TransferData exchanges with an
 * MSU or iRemoteTS unit over CiNet UDP, and prints a label for each transfer step. A Get method
 * resets the partial progress bar and calls BuildAndSendGetMessage, which frames a request (tag,
 * usually a length byte, parameters, 0xff). GetAndWaitACK then resends the request until the reply
 * with the same tag comes back, and puts that reply back into m_UDPMsg. The matching Dispatch
 * method drains m_UDPMsg and decodes the reply into m_pParent.MSUDS or a new MSU object, so it
 * must run right after its request. Set methods serialise MSUDS fields, count the page in
 * m_iPagesSent and retry through SendAndWaitACK.
 */
using System;
using System.Windows.Forms;

using DravaNor.Communication.Messages;
using DravaNor.Communication.Protocol;

using LorvoTia.Common;
using static LorvoTia.Common.CiNet;

using JalviNo.ICS;
using JalviNo.IC2;

namespace IntelliFile4
{
    public partial class TransferData
    {
        /// <summary>
        /// Appends the name of one HT_MSU transfer step to the Indent prefix and posts it as a
        /// single line through m_pParent.AddMessage.
        /// </summary>
        private void PrintHTMSUTransferLabel(EnHTMSUFunctions labelType, EnTransferToDevice device)
        {
            string strLabel = Indent;

            switch (labelType)
            {
                case EnHTMSUFunctions.MSU_Control_Environment:
                    strLabel = strLabel + "Control Environment ...";
                    break;
                case EnHTMSUFunctions.MSU_Client_Information:
                    strLabel = strLabel + "Client Information ...";
                    break;
                case EnHTMSUFunctions.Initial_MSU_Setup:
                    strLabel = strLabel + "Initial Setup ...";
                    break;
                case EnHTMSUFunctions.MSU_Device_Port_Setup:
                    strLabel = strLabel + "Device Port Setup ...";
                    break;
                case EnHTMSUFunctions.MSU_GXR2_Source_Port:
                    strLabel = strLabel + "Shared Source Setup ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Setup:
                    strLabel = strLabel + "Mastekey Setup ...";
                    break;
                case EnHTMSUFunctions.MSU_TV_And_Receiver_Setup:
                    strLabel = strLabel + "TV and Receiver Setup ...";
                    break;
                case EnHTMSUFunctions.MSU_OBi_iRemoteTS_Function_Keys:
                    strLabel = strLabel + "Function Keys ...";
                    break;
                case EnHTMSUFunctions.MSU_OBi_iRemoteTS_Favorite_Keys:
                    strLabel = strLabel + "Masterkey Favorites ...";
                    break;
                case EnHTMSUFunctions.MSU_Television_Input_Manager:
                    strLabel = strLabel + "Television Input Manager ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Initial_Sequence:
                    // The initial-sequence case first posts a separate "    Masterkey Scene"
                    // heading. It and the following scene cases carry four extra spaces, so they
                    // print as an indented group under that heading.
                    m_pParent.AddMessage("    Masterkey Scene");
                    strLabel = strLabel + "    Initial Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Status:
                    strLabel = strLabel + "    Television Status ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Status:
                    strLabel = strLabel + "    Receiver Status ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Input_Sequence:
                    strLabel = strLabel + "    Television Input Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence:
                    strLabel = strLabel + "    Receiver Input Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence:
                    strLabel = strLabel + "    Receiver Surround Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_Masterkey_Scene_Ending_Sequence:
                    strLabel = strLabel + "    Ending Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_System_ON_Sequence:
                    strLabel = strLabel + "System ON Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_System_OFF_Sequence:
                    strLabel = strLabel + "System OFF Sequence ...";
                    break;
                case EnHTMSUFunctions.MSU_Utilities:
                    strLabel = strLabel + "Utilities ...";
                    break;
                case EnHTMSUFunctions.MSU_Flow_Control_Parameters:
                    strLabel = strLabel + "Flow Control Paramaters ...";
                    break;
                case EnHTMSUFunctions.MSU_RS232_Communications:
                    strLabel = strLabel + "RS232 Communications ...";
                    break;
                case EnHTMSUFunctions.MSU_IR_Codes:
                    strLabel = strLabel + "IR Codes";
                    break;
                case EnHTMSUFunctions.MSU_RS232_Codes:
                    strLabel = strLabel + "RS232 Codes";
                    break;

                // Any enum value without its own case, including values added later, still prints
                // a line, as "Unknown process ...".
                default:
                    strLabel = strLabel + "Unknown process ...";
                    break;
            }

            m_pParent.AddMessage(strLabel);
        }

        /// <summary>
        /// iRemoteTS counterpart of PrintHTMSUTransferLabel. It takes its own enum, so values with
        /// the same names can map to different text here, for example underscores kept in the scene
        /// labels.
        /// </summary>
        private void PrintIREMOTETSTransferLabel(EnIREMOTETSFunctions labelType, EnTransferToDevice device)
        {
            string strLabel = Indent;

            switch (labelType)
            {
                case EnIREMOTETSFunctions.MSU_Masterkey_Setup:
                    strLabel = strLabel + "Mastekey Setup ...";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_Screens_Configuration:
                    strLabel = strLabel + "Screens Configuration ...";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_Screens_Keys_Configuration:
                    strLabel = strLabel + "Screen Keys Configuration ...";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_Screens_Favorites_Keys_Configuration:
                    strLabel = strLabel + "Screen Favorites Keys Configuration";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_Icons:
                    strLabel = strLabel + "Icons";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_Splash_Screen:
                    strLabel = strLabel + "Splash Screen";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_IR_LOS:
                    strLabel = strLabel + "IR Line of Sight";
                    break;
                case EnIREMOTETSFunctions.MSU_Client_Information:
                    strLabel = strLabel + "Client Information";
                    break;
                case EnIREMOTETSFunctions.MSU_Device_Port_Setup:
                    strLabel = strLabel + "Device Port Setup";
                    break;
                case EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Function_Keys:
                    strLabel = strLabel + "iRemoteTS Function Keys";
                    break;
                case EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Favorite_Keys:
                    strLabel = strLabel + "iRemoteTS Favorite Keys";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Initial_Sequence:
                    strLabel = strLabel + "Masterkey_Scene Initial Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Status:
                    strLabel = strLabel + "Masterkey Scene Television Status";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Status:
                    strLabel = strLabel + "Masterkey Scene Receiver Status";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Input_Sequence:
                    strLabel = strLabel + "Masterkey_Scene_Television_Input_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence:
                    strLabel = strLabel + "Masterkey_Scene_Receiver_Input_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence:
                    strLabel = strLabel + "Masterkey_Scene_Receiver_Surround_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Ending_Sequence:
                    strLabel = strLabel + "Masterkey_Scene_Ending_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_System_ON_Sequence:
                    strLabel = strLabel + "System_ON_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_System_OFF_Sequence:
                    strLabel = strLabel + "System_OFF_Sequence";
                    break;
                case EnIREMOTETSFunctions.MSU_Flow_Control_Parameters:
                    strLabel = strLabel + "Flow_Control_Parameters";
                    break;
                case EnIREMOTETSFunctions.MSU_IR_Codes:
                    strLabel = strLabel + "IR_Codes";
                    break;
                case EnIREMOTETSFunctions.MSU_Television_Input_Manager:
                    strLabel = strLabel + "Television_Input_Manager";
                    break;
                case EnIREMOTETSFunctions.MSU_TV_And_Receiver_Setup:
                    strLabel = strLabel + "TV_And_Receiver_Setup";
                    break;
                case EnIREMOTETSFunctions.iRemoteTS_RF_Config:
                    strLabel = strLabel + "iRemoteTS RF Config";
                    break;
                
                case EnIREMOTETSFunctions.iRemoteTS_init:
                    // Only this label gives the user a time estimate, because the step that
                    // follows it is a long wait on the device.
                    strLabel = strLabel + " Preparing iRemoteTS (approx 60 secs) ...";
                    break;

                default:
                    strLabel = strLabel + "Unknown process ...";
                    break;
            }

            m_pParent.AddMessage(strLabel);
        }

        /// <summary>
        /// The shortest get request is the tag byte alone, with no length byte and no 0xff
        /// terminator. The buffer holds GET_COMMON_BUFFER_LEN bytes, but GetAndWaitACK is handed
        /// len, which is 1 here, as the count.
        /// </summary>
        private void BuildAndSendGetMessage(byte tag)
        {
            byte[] buffer = new byte[GET_COMMON_BUFFER_LEN];

            int len = 0;

            buffer[len++] = tag;

            // The reply that GetAndWaitACK accepts is put back into m_UDPMsg. The caller's
            // Dispatch method then reads it from there.
            GetAndWaitACK(tag, buffer, len);

            buffer = null;
            GC.Collect();
        }

        /// <summary>
        /// Frame is tag, length, param1, 0xff, so four bytes are passed on. Callers use param1 for
        /// the ICS component number.
        /// </summary>
        private void BuildAndSendGetMessage(byte tag, byte param1)
        {
            byte[] buffer = new byte[GET_COMMON_BUFFER_LEN];

            int len = 0;

            buffer[len++] = tag;				// Tag
            // Tag 90 gets a length byte of 2 and every other tag gets 1. Only param1 follows in
            // both cases.
            if (tag == 90)
                buffer[len++] = 2;                          // Length
            else
                buffer[len++] = 1;				// Length
            buffer[len++] = param1;		// param1 = ICS Components Number
            buffer[len++] = 0xff;

            GetAndWaitACK(tag, buffer, len);

            buffer = null;
            GC.Collect();
        }

        /// <summary>
        /// This form writes no length byte of its own. The three parameters follow the tag
        /// directly, then 0xff, so five bytes are passed on.
        /// </summary>
        private void BuildAndSendGetMessage(byte tag, byte param1, byte param2, byte param3)
        {
            byte[] buffer = new byte[GET_COMMON_BUFFER_LEN];

            int len = 0;

            buffer[len++] = tag;				// Tag
            buffer[len++] = param1;
            buffer[len++] = param2;
            buffer[len++] = param3;
            buffer[len++] = 0xff;

            GetAndWaitACK(tag, buffer, len);

            buffer = null;
            GC.Collect();
        }

        /// <summary>
        /// Fixed-length frame of tag, 0x02, component number, device type, 0xff, five bytes in all.
        /// GetMSUDevicePortSetup requests each port with this form.
        /// </summary>
        private void BuildAndSendGetMessage(byte tag, byte param1, byte param2)
        {
            byte[] buffer = new byte[GET_COMMON_BUFFER_LEN];

            int len = 0;

            buffer[len++] = tag;				// Tag
            buffer[len++] = 0x02;				// Length
            buffer[len++] = param1;		// param1 = ICS Components Number
            buffer[len++] = param2;            // param2 = Device type
            buffer[len++] = 0xff;

            GetAndWaitACK(tag, buffer, len);

            buffer = null;
            GC.Collect();
        }

        private void BuildAndSendGetMessage(byte tag, byte param1, byte param2, byte param3, byte param4)
        {
            byte[] buffer = new byte[GET_COMMON_BUFFER_LEN];

            int len = 0;

            buffer[len++] = tag;				// Tag

            // The length byte depends on the tag: 3 for 88, 4 for 87, 2 otherwise. For example,
            // tag 87 gives 87, 4, p1, p2, p3, p4, 0xff, which is seven bytes.
            switch (tag) 
            {
                case 88:
                    buffer[len++] = 3;				// Length for Macro
                    break;
                case 87:
                    buffer[len++] = 4;				// Length for Macro
                    break;
                default:
                    buffer[len++] = 2;				// Length for Macro
                    break;
            }
			
            buffer[len++] = param1;		
            buffer[len++] = param2;
            buffer[len++] = param3;

            // When the tag equals FUNC_KEY_BUFFER_LEN, param4 is left out. The frame then ends
            // tag, length, p1, p2, p3, 0xff.
            if (FUNC_KEY_BUFFER_LEN == tag)
            {
            }
            else
            {
                buffer[len++] = param4;
            }

            buffer[len++] = 0xff;

            GetAndWaitACK(tag, buffer, len);

            buffer = null;
            GC.Collect();
        }


        // wait and process the Ack to the get message
        private bool GetAndWaitACK(byte tag, byte[] buffer, int len)
        {
            // Sends the get request and polls m_UDPMsg until a reply with the expected command and
            // this tag arrives, trying at most eight times. It returns true only if such a reply
            // was seen. Other queued packets read on the way are dropped.
            int loops = 0;
            bool end_process = false;

            bool bIdReceived = false;

            // One raw packet of up to 528 bytes is copied here by GetMessage, and ptr_len receives
            // its length.
            byte[] ptr = new byte[514 + 14];
            int ptr_len = 0;

            // wait ACK to the send command

            end_process = false;
            while (end_process == false)
            {
                // Each pass waits MAX_TIMEOUT_UNICAST plus TIMEOUT_INCREMENT times the pass
                // number, so every retry waits one increment longer than the one before.
                loops++;

                // The ninth pass only sets end_process, so the request goes out at most eight
                // times.
                if (loops > 8)
                {
                    end_process = true;
                    continue;
                }

                // The target IP follows m_enTransferTo. For any other transfer target nothing is
                // sent, yet each pass still waits, so the method returns false after eight waits.
                if (m_enTransferTo == EnTransferToDevice.HT_MSU)
                {
                    m_CiNetProtocol.GetMSUConfiguration(m_MSUDev.m_strIP, buffer, len);
                }
                else if (m_enTransferTo == EnTransferToDevice.I_REMOTE_TS)
                {
                    m_CiNetProtocol.GetMSUConfiguration(m_iRemoteTSDev.m_strIP, buffer, len);
                }

                // wait ack
                SleepForReception(null, null, TransferData.MAX_TIMEOUT_UNICAST + TransferData.TIMEOUT_INCREMENT * loops);

                // consume the other messages!
                while ((bIdReceived == false) && (m_UDPMsg.GetMessage(ref ptr, ref ptr_len)))
                {
                    // The Dispatch methods skip an 8-byte header. Byte 7 is compared with the
                    // command the protocol expects, and byte 8 is the first data byte, which must
                    // equal the request tag.
                    if ((ptr[7] == m_CiNetProtocol.CommandExpected) && (ptr[8] == tag))
                    {
                        // The accepted packet goes back into the queue rather than being decoded
                        // here. That keeps decoding in the Dispatch methods and lets one wait loop
                        // serve every tag. Packets queued behind it are not read in this call.
                        m_UDPMsg.AddMessage(ptr, ptr_len);

                        bIdReceived = true;
                        end_process = true;
                    }
                }
            }
        
            // The receive buffer is released and a full collection is forced after every request,
            // as the builders also do.
            ptr = null;
            GC.Collect();

            return bIdReceived;
        }




        /// <summary>
        /// Sends a factory-setting request for obj, at most eight times, with a fixed wait of 60000
        /// passed to SleepForReception after each send. Any packet whose header command equals
        /// CommandExpected counts as the acknowledgement; no tag is checked and the packet is not
        /// put back.
        /// </summary>
        private bool SendAndWaitACK(string strIP, byte obj)
        {
            int loops = 0;
            
            bool sent = false;
            
            bool bIdReceived = false;



            // wait ACK to the send command
            sent = false;
            while (!sent)
            {
                loops++;

                if (loops > 8)
                {
                    sent = true;
                    continue;
                }

                this.m_CiNetProtocol.RequestFactorySetting(strIP, obj);

                // wait ack
                SleepForReception(null, null, 60000);

                StCiNetPacket st;

                // consume the other messages!
                while ((bIdReceived == false) && (this.m_UDPMsg.GetMessage(out st)))
                {
                    if (st.stHeader.byCmd == this.m_CiNetProtocol.CommandExpected)
                    {
                        bIdReceived = true;
                        sent = true;
                    }
                }
            }

            return bIdReceived;
        }


        // wait and process the Ack to the set message
        private bool SendAndWaitACK(byte tag, string strIP, byte[] buffer, int len)
        {
            // Set-side retry loop. It sends the buffer through SetMSUConfiguration and waits with
            // the same growing timeout as GetAndWaitACK. A reply counts only if its command
            // matches and its first data byte equals tag; unmatched packets read on the way are
            // dropped. It returns false after eight unanswered sends.
            int loops = 0;
            bool sent = false;

            bool bIdReceived = false;

            // wait ACK to the send command
            sent = false;
            while (!sent)
            {
                loops++;

                if (loops > 8)
                {
                    sent = true;
                    continue;
                }

                m_CiNetProtocol.SetMSUConfiguration(strIP, buffer, len);

                // wait ack
                SleepForReception(null, null, MAX_TIMEOUT_UNICAST + TIMEOUT_INCREMENT * loops);

                StCiNetPacket st;

                // consume the other messages!
                while ((bIdReceived == false) && (m_UDPMsg.GetMessage(out st)))
                {
                    if ((st.stHeader.byCmd == m_CiNetProtocol.CommandExpected) && (st.pData[0] == tag))
                    {
                        // The count is the bitwise OR of the two bytes after the tag, not a 16-bit
                        // combination. For example, 0x00 and 0x05 give 5, while 0x01 and 0x02 give
                        // 3.
                        m_iPagesWritten = (st.pData[1] | st.pData[2]);

                        bIdReceived = true;
                        sent = true;
                    }
                }
            }

            return bIdReceived;
        }

        // String to array of bytes 
        private int FillStringInBytesArray(ref byte[] buffer, int len, string strData, int iDataLen)
        {
            // Writes a string as a fixed-width field of iDataLen + 1 bytes starting at len and
            // returns the index just past it. For example, "Bob" with width 20 gives 3 character
            // bytes and 18 zeros, so 21 bytes. A string longer than iDataLen is cut to iDataLen
            // characters plus one zero. A null string throws on strData.Length.
            int iCountChars = 0;

            while ((iCountChars < strData.Length) && (iCountChars < iDataLen))
            {
                // The cast keeps only the low 8 bits of each UTF-16 character, so characters above
                // 0xFF lose their high byte.
                buffer[len++] = (byte)strData[iCountChars];
                iCountChars++;
            }

            // padding with zeroes to have a constant packet lenght
            while (iCountChars < iDataLen + 1)
            {
                // Padding runs until the field reaches iDataLen + 1 bytes. At least one zero is
                // always written, which the reader skips.
                buffer[len++] = 0;
                iCountChars++;
            }

            return len;
        }

        // Array of bytes to String
        private int FillBytesArrayInString(ref string strData, int iDataLen, byte[] buffer, int len)
        {
            // Reads a fixed-width field of iDataLen + 1 bytes starting at len, the mirror of
            // FillStringInBytesArray, and returns the index of the next field. For example, len 2
            // and width 20 read indices 2 to 22 and return 23.
            strData = "";

            int i;
            int len_save = len;

            for (i = len_save; i < (iDataLen + len_save + 1); i++)
            {
                // Zero bytes are skipped wherever they occur instead of ending the string. Padding
                // disappears, and characters after an embedded zero are still joined on.
                if (buffer[i] != 0x0)
                {
                    strData = strData + (char)(buffer[i]);
                }
            }
            return i;
        }

        // Fill the packet with the TX commands
        private int FillPacketCodes(bool bLastOne, byte tag, ref byte[] buffer, int len, byte[] buffer_tx, int len_tx, byte port_number, int page)
        {
            // Writes one page of transmit codes: tag, length, last-page flag, port (except tag
            // 90), page number, then len_tx bytes of buffer_tx. It returns the new length. No 0xff
            // terminator is written here.
            buffer[len++] = tag;

            // The length byte counts everything after itself. That is flag + port + one page byte
            // + payload = len_tx + 3, or one extra page byte for FAV_KEY_TAG_LEN. The (byte) cast
            // wraps if len_tx is above 252 (251 for FAV_KEY_TAG_LEN).
            if (FAV_KEY_TAG_LEN == tag)
            {
                buffer[len++] = (byte)(len_tx + 4);
            }
            else
            {
                buffer[len++] = (byte)(len_tx + 3);
            }

            buffer[len++] = (byte)(bLastOne ? 1 : 0);

            // Tag 90 carries no port byte. Its two-byte page number then keeps its length at
            // len_tx + 3.
            if (90 != tag)
            {
                buffer[len++] = port_number;
            }

            // the buffer length can be more than 255... so we use 2 bytes
            if ((90 == tag) || (FAV_KEY_TAG_LEN == tag))
            {
                // The page number goes low byte first. For example, page 300 (0x012C) is written
                // as 0x2C, 0x01. Other tags keep only the low byte, so page 300 would become 44.
                buffer[len++] = (byte)(page & 0x00ff);
                buffer[len++] = (byte)((page & 0xff00) >> 8);
            }
            else
            {
                buffer[len++] = (byte)page;
            }

            for (int i = 0; i < len_tx; i++)
            {
                buffer[len++] = buffer_tx[i];
            }

            return len;
        }



        /// <summary>
        /// Requests the control environment (tag 74) and decodes the reply. The progress bar is set
        /// to a single step, which is counted even when decoding fails.
        /// </summary>
        private bool GetMSUControlEnvironment()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

            BuildAndSendGetMessage((byte)74);

            bRetVal = DispatchGetMSUControlEnvironment();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }

        /// <summary>
        /// Drains m_UDPMsg until a control-environment reply is accepted, and rebuilds the main
        /// form's MSU object from it. Packets that do not match are read and dropped. It returns
        /// false when the queue empties first.
        /// </summary>
        private bool DispatchGetMSUControlEnvironment()
        {
            bool bRetVal = false;

            StCiNetPacket st;
            while ((bRetVal == false) && (m_UDPMsg.GetMessage(out st)))
            {
                if (st.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    // wPacketLen is in network byte order, so ntohs converts it before the 8
                    // header bytes are subtracted. A packet with no data is skipped.
                    int iRecvLen = Win32.ntohs(st.stHeader.wPacketLen);

                    iRecvLen -= 8; // because the data starts just after st_header

                    if (iRecvLen != 0)
                    {
                        // The layout is tag 74, length 4, then handheld type, outside flag,
                        // ICS-present flag and zone at data bytes 2 to 5.
                        if ((st.pData[0] == 74) && (st.pData[1] == 4))
                        {
                            // "Done" and the "Preparing MSU" line are posted as soon as the tag
                            // and length match, before the handheld type is checked.
                            m_pParent.AppendMessage("Done");
                            m_pParent.AddMessage("    Preparing MSU ...");

                            bool bOutside = ((st.pData[3] == 1) ? true : false);
                            bool bICSPresent = ((st.pData[4] == 1) ? true : false);
                            byte bZone = st.pData[5];

                            // A handheld type of 0xff creates no MSU and leaves bRetVal false. The
                            // loop then keeps draining the queue for another matching reply.
                            if (st.pData[2] != 0xff)
                            {
                                // can be different, we use the flag returned by the MSU only if it's not undefined
                                m_pParent.m_pMainForm.m_pMSU = new MSU((EnHandheldType)(int)st.pData[2], bOutside, bICSPresent);
                                
                                if (m_pParent.m_pMainForm.m_pMSU != null)
                                {
                                    // The master-key limit follows the handheld type: 8 for
                                    // HT_MSU_ONLY and OBI, SET_MASTERKEY_SETUP_DIV for either
                                    // IREMOTE_TS type, and 0 for every other type.
                                    if (m_pParent.m_pMainForm.m_pMSU.HandheldType == EnHandheldType.HT_MSU_ONLY || m_pParent.m_pMainForm.m_pMSU.HandheldType == EnHandheldType.OBI)
                                    {
                                        m_pParent.m_pMainForm.m_pMSU.MaxMasterKeys = 8;
                                    }
                                    else if (m_pParent.m_pMainForm.m_pMSU.HandheldType == EnHandheldType.IREMOTE_TS || m_pParent.m_pMainForm.m_pMSU.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                                    {
                                        m_pParent.m_pMainForm.m_pMSU.MaxMasterKeys = SET_MASTERKEY_SETUP_DIV;
                                    }
                                    else
                                    {
                                        m_pParent.m_pMainForm.m_pMSU.MaxMasterKeys = 0;
                                    }

                                    m_pParent.m_pMainForm.m_pMSU.Zone = bZone;
                                }

                                bRetVal = true;
                            }
                        }
                    }
                }
            }

            return bRetVal;
        }


        /// <summary>
        /// Sends the control environment from m_pParent.MSUDS as tag 74, length 4, four data bytes
        /// and 0xff, seven bytes in all. The order must match what DispatchGetMSUControlEnvironment
        /// reads.
        /// </summary>
        private bool SetMSUControlEnvironment()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);


            byte[] buffer = new byte[7];
            int len = 0;

            buffer[len++] = 74;
            buffer[len++] = 4;						// Length
            buffer[len++] = (byte)(int)m_pParent.MSUDS.HandheldType;	// byHandheldType
            buffer[len++] = (byte)((m_pParent.MSUDS.DeviceOutsideEnvironment) ? 1 : 0);			// DeviceOutside
            buffer[len++] = (byte)((m_pParent.MSUDS.ICSPresent) ? 1 : 0);				// ICSPresent
            buffer[len++] = m_pParent.MSUDS.Zone;
            buffer[len++] = 0xff;

            // The page counter rises before sending, so it counts pages attempted whether or not
            // they are acknowledged.
            m_iPagesSent++;

            // send the actual request
            bRetVal = SendAndWaitACK((byte)74, m_MSUDev.m_strIP, buffer, len);

            buffer = null;
            GC.Collect();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }


        /// <summary>
        /// Requests client information (tag 75) and decodes it into m_pParent.MSUDS.Client. It uses
        /// the same single-step progress pattern as the other Get methods.
        /// </summary>
        private bool GetMSUClientInformation()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

            BuildAndSendGetMessage((byte)75);

            bRetVal = DispatchGetMSUClientInformation();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }

        /// <summary>
        /// Accepts only a tag 75 reply whose length byte equals CLIENT_TAG_LEN, and reads nine
        /// fixed-width text fields. Other packets read on the way are dropped.
        /// </summary>
        private bool DispatchGetMSUClientInformation()
        {
            bool bRetVal = false;

            StCiNetPacket st;
            while ((bRetVal == false) && (m_UDPMsg.GetMessage(out st)))
            {
                if (st.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int iRecvLen = Win32.ntohs(st.stHeader.wPacketLen);

                    iRecvLen -= 8; // because the data starts just after st_header

                    if (iRecvLen != 0)
                    {
                        if ((st.pData[0] == 75) && (st.pData[1] == CLIENT_TAG_LEN))
                        {
                            string strData = "";

                            // Fields start after the tag and length bytes. Each read advances iPtr
                            // by the field width plus one, so the widths and their order must
                            // match SetMSUClientInformation exactly.
                            int iPtr = 2;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.FirstName = strData;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.LastName = strData;

                            iPtr = FillBytesArrayInString(ref strData, CLIENT_MAX_ADDRESS_LEN, st.pData, iPtr);
                            m_pParent.MSUDS.Client.Address = strData;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.City = strData;

                            iPtr = FillBytesArrayInString(ref strData, 2, st.pData, iPtr);
                            m_pParent.MSUDS.Client.State = strData;

                            iPtr = FillBytesArrayInString(ref strData, 10, st.pData, iPtr);
                            m_pParent.MSUDS.Client.ZipCode = strData;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.Telephone = strData;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.Country = strData;

                            iPtr = FillBytesArrayInString(ref strData, 20, st.pData, iPtr);
                            m_pParent.MSUDS.Client.InstallerName = strData;

                            bRetVal = true;
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Serialises the nine client fields in the same order and widths the dispatcher reads.
        /// Together they take 140 bytes plus CLIENT_MAX_ADDRESS_LEN + 1, followed by 0xff.
        /// </summary>
        private bool SetMSUClientInformation()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

            // CLIENT_BUFFER_LEN must hold the tag, length, all nine padded fields and the
            // terminator, or the writes run past the array.
            byte[] buffer = new byte[CLIENT_BUFFER_LEN];
            int len = 0;

            buffer[len++] = 75;
            buffer[len++] = CLIENT_TAG_LEN;                         // Length

            // FirstName
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.FirstName, 20);

            // LastName
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.LastName, 20);

            // Address
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.Address, CLIENT_MAX_ADDRESS_LEN);

            // City
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.City, 20);

            // State
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.State, 2);

            // ZipCode
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.ZipCode, 10);

            // Telephone
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.Telephone, 20);

            // Country
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.Country, 20);

            // InstallerName
            len = FillStringInBytesArray(ref buffer, len, m_pParent.MSUDS.Client.InstallerName, 20);

            buffer[len++] = 0xff;

            // This set is sent to GetIPAddress(), while the control environment and initial setup
            // go to m_MSUDev.m_strIP.
            m_iPagesSent++;

            // send the actual request
            bRetVal = SendAndWaitACK((byte)75, GetIPAddress(), buffer, len);

            buffer = null;
            GC.Collect();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }



        /// <summary>
        /// Requests the initial setup (tag 56) and decodes it into m_pParent.MSUDS.
        /// </summary>
        private bool GetInitialMSUSetup()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

            BuildAndSendGetMessage((byte)56);

            bRetVal = DispatchGetInitialMSUSetup();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }

        /// <summary>
        /// Accepts only a tag 56 reply whose length byte equals INITIAL_SETUP_BUFFER_LEN - 3, and
        /// decodes the fields in the order SetInitialMSUSetup writes them. Other packets read on
        /// the way are dropped.
        /// </summary>
        private bool DispatchGetInitialMSUSetup()
        {
            bool bRetVal = false;

            StCiNetPacket st;
            while ((bRetVal == false) && (m_UDPMsg.GetMessage(out st)))
            {
                if (st.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int iRecvLen = Win32.ntohs(st.stHeader.wPacketLen);

                    iRecvLen -= 8; // because the data starts just after st_header

                    if (iRecvLen != 0)
                    {
                        if ((st.pData[0] == 56) && (st.pData[1] == INITIAL_SETUP_BUFFER_LEN - 3))
                        {
                            // MSUSetup 

                            int iPtr = 2;

                            // 0xff marks an undefined enum value and is stored as -1. Either
                            // branch moves iPtr forward by one byte, so later fields stay aligned.
                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.TvSetup = unchecked((EnMSUTvSetup)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.TvSetup = (EnMSUTvSetup)(int)st.pData[iPtr++];
                            }

                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.GlobalIROutput = unchecked((EnFlasherMode)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.GlobalIROutput = (EnFlasherMode)(int)st.pData[iPtr++];
                            }

                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.TvIROutput = unchecked((EnFlasherMode)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.TvIROutput = (EnFlasherMode)(int)st.pData[iPtr++];
                            }

                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.Source1IROutput = unchecked((EnFlasherMode)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.Source1IROutput = (EnFlasherMode)(int)st.pData[iPtr++];
                            }

                            // Only the value 1 means on; any other byte, including 0xff, means
                            // off.
                            m_pParent.MSUDS.Output12Volt1.OnWhenDeviceTurnOn = ((st.pData[iPtr++] == 1) ? true : false);
                            m_pParent.MSUDS.Output12Volt2.OnWhenDeviceTurnOn = ((st.pData[iPtr++] == 1) ? true : false);

                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.Output12Volt1.OperationMode = unchecked((En12VoltsOperationMode)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.Output12Volt1.OperationMode = (En12VoltsOperationMode)(int)st.pData[iPtr++];
                            }

                            if (st.pData[iPtr] == 0xff)
                            {
                                iPtr++;
                                m_pParent.MSUDS.Output12Volt2.OperationMode = unchecked((En12VoltsOperationMode)(-1));
                            }
                            else
                            {
                                m_pParent.MSUDS.Output12Volt2.OperationMode = (En12VoltsOperationMode)(int)st.pData[iPtr++];
                            }

                            // Durations, RF channel and network ID are taken as raw bytes from 0
                            // to 255, with no undefined marker.
                            m_pParent.MSUDS.Output12Volt1.Duration = (int)st.pData[iPtr++];
                            m_pParent.MSUDS.Output12Volt2.Duration = (int)st.pData[iPtr++];

                            m_pParent.MSUDS.HandheldConfiguration.RFChannel = (int)st.pData[iPtr++];
                            m_pParent.MSUDS.HandheldConfiguration.NetworkID = (int)st.pData[iPtr++];

                            // Three reserved bytes are skipped. They match the three zeros
                            // SetInitialMSUSetup writes.
                            iPtr = iPtr + 3;	// param2 = for futur use

                            // Nine IR flasher port settings follow, each with the same
                            // 0xff-to-minus-1 rule.
                            for (int j = 0; j < 9; j++)
                            {
                                if (st.pData[iPtr] == 0xff)
                                {
                                    iPtr++;
                                    m_pParent.MSUDS.IRFlasherPorts[j] = (JalviNo.IC2.EnIRFlasher)(-1);
                                }
                                else
                                {
                                    m_pParent.MSUDS.IRFlasherPorts[j] = (JalviNo.IC2.EnIRFlasher)st.pData[iPtr++];
                                }
                            }

                            bRetVal = true;
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Writes tag 56, a length byte, 24 setup bytes and 0xff, in the order the dispatcher reads
        /// them.
        /// </summary>
        private bool SetInitialMSUSetup()
        {
            bool bRetVal = false;

            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);

            byte[] buffer = new byte[INITIAL_SETUP_BUFFER_LEN];
            int j;
            int len = 0;

            buffer[len++] = 56;
            buffer[len++] = INITIAL_SETUP_BUFFER_LEN - 3;   // Length

            // An enum holding -1 becomes 255 through the (byte) cast in the default unchecked
            // context. Undefined values therefore go back out as the same 0xff marker the
            // dispatcher turned into -1.
            buffer[len++] = (byte)(int)m_pParent.MSUDS.TvSetup;
            buffer[len++] = (byte)(int)m_pParent.MSUDS.GlobalIROutput;
            buffer[len++] = (byte)(int)m_pParent.MSUDS.TvIROutput;
            buffer[len++] = (byte)(int)m_pParent.MSUDS.Source1IROutput;

            buffer[len++] = (byte)((m_pParent.MSUDS.Output12Volt1.OnWhenDeviceTurnOn) ? 1 : 0);
            buffer[len++] = (byte)((m_pParent.MSUDS.Output12Volt2.OnWhenDeviceTurnOn) ? 1 : 0);

            buffer[len++] = (byte)(int)m_pParent.MSUDS.Output12Volt1.OperationMode;
            buffer[len++] = (byte)(int)m_pParent.MSUDS.Output12Volt2.OperationMode;

            buffer[len++] = (byte)m_pParent.MSUDS.Output12Volt1.Duration;
            buffer[len++] = (byte)m_pParent.MSUDS.Output12Volt2.Duration;

            buffer[len++] = (byte)m_pParent.MSUDS.HandheldConfiguration.RFChannel;
            buffer[len++] = (byte)m_pParent.MSUDS.HandheldConfiguration.NetworkID;

            // Three reserved bytes are sent as zero to keep the IR flasher ports at their fixed
            // offset.
            buffer[len++] = 0x00;
            buffer[len++] = 0x00;
            buffer[len++] = 0x00;

            for (j = 0; j < 9; j++)
            {
                buffer[len++] = (byte)(int)m_pParent.MSUDS.IRFlasherPorts[j];
            }

            buffer[len++] = 0xff;

            m_iPagesSent++;

            // send the actual request
            bRetVal = SendAndWaitACK((byte)56, m_MSUDev.m_strIP, buffer, len);

            buffer = null;
            GC.Collect();

            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

            return bRetVal;
        }

        /// <summary>
        /// Reads the port setup of each IR component, then of each RS-232 component, one request
        /// per component. It stops at the first component whose reply is not accepted.
        /// </summary>
        private bool GetMSUDevicePortSetup()
        {
            int i;

            bool bRetVal = false;

            // The progress range is the total number of components, so each request moves it one
            // step. With both counts at zero no request is sent and the method returns true.
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxIRComponent + m_pParent.MSUDS.MaxRS232Component);

            // get all the IR Components
            bRetVal = true;
            // Component numbers start at 1. The device-type parameter is 1 for the IR pass.
            for (i = 1; ((i <= m_pParent.MSUDS.MaxIRComponent) && (bRetVal != false)); i++)
            {
                BuildAndSendGetMessage((byte)57, (byte)i, 1);

                bRetVal = DispatchGetDevicePortSetup();

                m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

                // Pending window messages are handled between components so the form stays
                // responsive during the loop.
                Win32.ReleaseMessages();
            }

            // get all the RS-232 components
            if (bRetVal)
            {
                bRetVal = true;
                // The RS-232 pass uses device type 2 and runs only if every IR component
                // succeeded.
                for (i = 1; ((i <= m_pParent.MSUDS.MaxRS232Component) && (bRetVal != false)); i++)
                {
                    BuildAndSendGetMessage((byte)57, (byte)i, 0x02);

                    bRetVal = DispatchGetDevicePortSetup();

                    m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);

                    Win32.ReleaseMessages();
                }
            }

            return bRetVal;
        }
    }
}
