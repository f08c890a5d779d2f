/*
 * Moves MSU configuration between the editor's data set (m_pParent.MSUDS, or a MasterKey) and the
 * device as tagged byte pages. A Set method fills a buffer whose first byte is the tag, second the
 * tag length, then the payload, then a 0xFF terminator, and hands it to SendAndWaitACK. A Get
 * method sends a request through BuildAndSendGetMessage and then calls its paired Dispatch method
 * at once. That Dispatch drains m_UDPMsg until a reply with the expected command and tag has been
 * parsed back into MSUDS. Every buffer built here bumps the shared m_iPagesSent counter, and
 * per-port transfers walk ports from 1 and stop at the first failure.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using LorvoTia;
using LorvoTia.Common;
using static LorvoTia.Common.CiNet;
using DravaNor.Communication.Messages;
using DravaNor.Communication.Protocol;
using DravaNor.Communication.Serial;
using JalviNo.ICS;
using JalviNo.IC2;

namespace IntelliFile4
{
	public partial class TransferData
	{
        #region Transfer To Remote Control
        /// <summary>
        /// Builds one page holding the three ending sequences of a master key's Event8: TV1, TV2
        /// and MK, in that order. The page is laid out as 0x43, the tag length, the one-byte key
        /// number, three fixed-size sequence blocks and 0xFF. Returns whatever SendAndWaitACK
        /// reports. Unlike the Set methods below, it leaves the progress bar to the caller.
        /// </summary>
        private bool SendMasterkeySceneReceiverEndingSequence(int mk_number, MasterKey mk)
        {
            bool result = false;
            // The buffer must hold 3 header bytes, three blocks of (BTM_LEN + 1) byte pairs and
            // the terminator. Otherwise the writes below throw IndexOutOfRangeException.
            byte[] buffer = new byte[MK_SCENE_END_SEQ_BUFFER_LEN];
            int j;
            int index = 0;
            buffer[index++] = (byte)0x43;
            buffer[index++] = (byte)MK_SCENE_END_SEQ_TAG_LEN;
            // The key number is truncated to its low byte, so numbers above 255 wrap.
            buffer[index++] = (byte)mk_number;
            //TV1 End Sequence
            for (j = 0; j < mk.Event8.TV1EndSeq.Count; j++)
            {
                // Only the first BTM_LEN items are written. When the sequence is longer, the break
                // leaves j equal to BTM_LEN and the rest of the items are dropped.
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)mk.Event8.TV1EndSeq.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            // Pads with zero pairs until j passes BTM_LEN, so every block has exactly BTM_LEN + 1
            // pairs and its last pair is always zero. For example, if BTM_LEN were 10 and the
            // sequence had 3 items, 8 zero pairs would follow, giving 11 pairs (22 bytes). A full
            // sequence still gets one zero pair.
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
            //TV2 End Sequence
            for (j = 0; j < mk.Event8.TV2EndSeq.Count; j++)
            {
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)mk.Event8.TV2EndSeq.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            // Same padding rule as the TV1 block, so the MK block starts at a fixed offset
            // whatever TV2 holds.
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
			//MK End Sequence
            for (j = 0; j < mk.Event8.MkEndSeq.Count; j++)
            {
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)mk.Event8.MkEndSeq.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
            // 0xFF ends the page, and index, now the count of bytes written, is the length handed
            // to SendAndWaitACK.
            buffer[index++] = (byte)0xFF;
            // Counts pages sent, whether or not the acknowledgement arrives.
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)0x43, this.GetIPAddress(), buffer, index);
			//#############################################################################
            buffer = null;
            // The buffer reference is dropped first so the forced collection can reclaim it. This
            // pattern repeats after every page in this file.
            GC.Collect();
            return result;
        }
        /// <summary>
        /// Reads the system-on sequence from the device into MSUDS.SystemOnSequence as a single
        /// progress step. Success is judged only by whether the dispatch finds a matching reply.
        /// </summary>
        private bool GetMSUSystemONSequence()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            //#############################################################################
            this.BuildAndSendGetMessage((byte)SYSTEM_ON_BUFFER_LEN);
            // Must run straight after the request, because the dispatch consumes whatever replies
            // are queued in m_UDPMsg.
            result = this.DispatchGetSystemONSequence();
            //#############################################################################
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Pulls queued packets until one parses or the queue reports no more. Packets with another
        /// command, an empty payload or a different tag are read and discarded, so a stray reply
        /// cannot fill the sequence.
        /// </summary>
        private bool DispatchGetSystemONSequence()
        {
            bool result = false;
            StCiNetPacket stCiNet;
            // Returns false when GetMessage runs out before a matching reply, which ends the whole
            // Get as failed.
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    // wPacketLen arrives in network byte order, so ntohs converts it before 8 is
                    // subtracted. Only a zero result is rejected; the parse below reads pData at
                    // fixed offsets.
                    int len = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (len != 0)
                    {
                        // The reply must echo the same tag byte the Set side writes
                        // (SYSTEM_ON_BUFFER_LEN) and the same tag length.
                        if (((int)stCiNet.pData[0] == (int)SYSTEM_ON_BUFFER_LEN) && ((int)stCiNet.pData[1] == (int)SYSTEM_ON_TAG_LEN))
                        {
                            Sequence sq = null;
                            int indexData = 2;
                            sq = m_pParent.MSUDS.SystemOnSequence;
                            // Parsing starts at offset 2, just past the tag and length bytes.
                            // AddToSeq advances indexData through the sequence data it consumes.
                            AddToSeq(sq, stCiNet, ref indexData);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes MSUDS.SystemOnSequence to the device as one page: tag, tag length, one fixed-size
        /// sequence block, then 0xFF.
        /// </summary>
        private bool SetMSUSystemONSequence()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            byte[] buffer = new byte[SYSTEM_ON_BUFFER_LEN];
            int j;
            int index = 0;
            // SYSTEM_ON_BUFFER_LEN serves both as the buffer size and as the tag byte. It is also
            // the command passed to SendAndWaitACK and the tag the Get reply is checked against.
            buffer[index++] = (byte)SYSTEM_ON_BUFFER_LEN;
            buffer[index++] = (byte)SYSTEM_ON_TAG_LEN;
            //System On Sequence
            for (j = 0; j < m_pParent.MSUDS.SystemOnSequence.Count; j++)
            {
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)m_pParent.MSUDS.SystemOnSequence.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            // Pads to BTM_LEN + 1 pairs exactly as in the master-key page. Longer sequences are
            // cut at BTM_LEN items plus one zero pair.
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
            buffer[index++] = (byte)0xFF;
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)SYSTEM_ON_BUFFER_LEN, this.GetIPAddress(), buffer, index);
			//#############################################################################
            buffer = null;
            GC.Collect();
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Reads the initial and ending system-off sequences in one request, tagged 70.
        /// </summary>
        private bool GetMSUSystemOFFSequence()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            //#############################################################################
            this.BuildAndSendGetMessage((byte)70);
            result = this.DispatchGetSystemOFFSequence();
            //#############################################################################
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Parses a system-off reply into two sequences held back to back in one payload.
        /// </summary>
        private bool DispatchGetSystemOFFSequence()
        {
            bool result = false;
            StCiNetPacket stCiNet;
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int len = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (len != 0)
                    {
                        // Accepts only a reply whose tag is 70 and whose tag length equals
                        // SYSTEM_OFF_TAG_LEN.
                        if (((int)stCiNet.pData[0] == 70) && ((int)stCiNet.pData[1] == (int)SYSTEM_OFF_TAG_LEN))
                        {
                            Sequence sqi = null;
                            Sequence sqe = null;
                            int indexData = 2;
                            sqi = m_pParent.MSUDS.InitialSystemOffSequence;
                            AddToSeq(sqi, stCiNet, ref indexData);
                            // Skips two bytes after the first block before the second is parsed.
                            // This offset has to stay in step with how far AddToSeq moved
                            // indexData, or the ending sequence is read from the wrong bytes.
                            indexData += 2;
                            sqe = m_pParent.MSUDS.EndingSystemOffSequence;
                            // Reading continues from the adjusted offset into
                            // EndingSystemOffSequence.
                            AddToSeq(sqe, stCiNet, ref indexData);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the initial and then the ending system-off sequence as two fixed-size blocks in
        /// one page tagged 70.
        /// </summary>
        private bool SetMSUSystemOFFSequence()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            // Needs 2 header bytes, two blocks of (BTM_LEN + 1) pairs and the terminator.
            byte[] buffer = new byte[SYSTEM_OFF_BUFFER_LEN];
            int j;
            int index = 0;
            buffer[index++] = (byte)70;
            buffer[index++] = (byte)SYSTEM_OFF_TAG_LEN;
            //System Off Initial Sequence
            for (j = 0; j < m_pParent.MSUDS.InitialSystemOffSequence.Count; j++)
            {
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)m_pParent.MSUDS.InitialSystemOffSequence.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            // Pads the initial block to a fixed size, so the ending block always starts at the
            // same offset.
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
            //System Off End Sequence
            for (j = 0; j < m_pParent.MSUDS.EndingSystemOffSequence.Count; j++)
            {
                if (j < BTM_LEN)
                {
                    SeqItem si = (SeqItem)m_pParent.MSUDS.EndingSystemOffSequence.GetSequenceItem(j);
                    buffer[index++] = si.ByteKeyCode;
                    buffer[index++] = si.ByteSeqPort;
                }
                else
                {
                    break;
                }
            }
            // Same padding for the ending block.
            for (; j <= BTM_LEN; j++)
            {
                buffer[index++] = 0x00;
                buffer[index++] = 0x00;
            }
            buffer[index++] = (byte)0xFF; 
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)70, this.GetIPAddress(), buffer, index);
            //#############################################################################
            buffer = null;
            GC.Collect();
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Reads the utility settings page, tag 71, into MSUDS.
        /// </summary>
        private bool GetMSUUtilities()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
			//#############################################################################
            this.BuildAndSendGetMessage((byte)71);
            result = this.DispatchGetUtilities();
			//#############################################################################
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Decodes the utilities reply field by field in the same order SetMSUUtilities writes
        /// them. Any change to one side's order or field count shifts every later field on the
        /// other.
        /// </summary>
        private bool DispatchGetUtilities()
        {
            bool result = false;
            StCiNetPacket stCiNet;
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int len = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (len != 0)
                    {
                        if (((int)stCiNet.pData[0] == 71) && ((int)stCiNet.pData[1] == (int)UTILITIES_TAG_LEN))
                        {
                            string str = "";
                            int j;
                            int indexData = 2;
                            // The two volume-reset values are single unsigned bytes, 0 to 255.
                            m_pParent.MSUDS.VolumeResetDecrease = (int)stCiNet.pData[indexData++];
                            m_pParent.MSUDS.VolumeResetIncrease = (int)stCiNet.pData[indexData++];
                            // Only a byte of exactly 1 counts as true; any other value reads as
                            // false.
                            m_pParent.MSUDS.MuteManager = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            // A byte of 255 stands for no state and maps to EnPreampState.NONE.
                            // Any other byte is cast straight to the enum.
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.AfterIROnOff = EnPreampState.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.AfterIROnOff = (EnPreampState)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.AfterPowerFailure = EnPreampState.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.AfterPowerFailure = (EnPreampState)(int)stCiNet.pData[indexData++];
                            }
                            // One byte per IR component, for ports 1 to MaxIRComponent. The local
                            // MaxIRComponent must match the count the device wrote, or the flags
                            // and splash name that follow are misread.
                            for (j = 1; j <= m_pParent.MSUDS.MaxIRComponent; j++)
                            {
                                if (stCiNet.pData[indexData] == (byte)255)
                                {
                                    indexData++;
                                    m_pParent.MSUDS.IRComponent(j).GlobalIR = EnGlobalIR.NONE;
                                }
                                else
                                {
                                    m_pParent.MSUDS.IRComponent(j).GlobalIR = (EnGlobalIR)(int)stCiNet.pData[indexData++];
                                }
                            }
                            m_pParent.MSUDS.UsingZalvazoRFG = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.UsingHTMSUAsRepeaterForICS = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            // Reads SPLASH_SCREEN_LEN bytes into str and returns the index just
                            // past them.
                            indexData = FillBytesArrayInString(ref str, SPLASH_SCREEN_LEN, stCiNet.pData, indexData);
                            // Only a bare file name travels on the wire, so the local icon
                            // directory is prefixed here.
                            m_pParent.MSUDS.SplashScreeniReomteTS = CommonMsg.IconPath + str;
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Serializes the utility settings, tag 71, in the exact order DispatchGetUtilities reads
        /// them.
        /// </summary>
        private bool SetMSUUtilities()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            byte[] buffer = new byte[UTILITIES_BUFFER_LEN];
            int j;
            int index = 0;
            buffer[index++] = (byte)71;
            buffer[index++] = (byte)UTILITIES_TAG_LEN;
            buffer[index++] = (byte)m_pParent.MSUDS.VolumeResetDecrease;
            buffer[index++] = (byte)m_pParent.MSUDS.VolumeResetIncrease;
            buffer[index++] = (byte)(m_pParent.MSUDS.MuteManager ? 1 : 0);
            // Enum values are written as their numeric value. The read side turns a 255 byte into
            // NONE, so NONE survives a round trip only if it casts to 255.
            buffer[index++] = (byte)m_pParent.MSUDS.AfterIROnOff;
            buffer[index++] = (byte)m_pParent.MSUDS.AfterPowerFailure;
            // Writes one GlobalIR byte for each IR port from 1 to MaxIRComponent.
            for (j = 1; j <= m_pParent.MSUDS.MaxIRComponent; j++)
            {
                buffer[index++] = (byte)m_pParent.MSUDS.IRComponent(j).GlobalIR;
            }
            buffer[index++] = (byte)(m_pParent.MSUDS.UsingZalvazoRFG ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.UsingHTMSUAsRepeaterForICS ? 1 : 0);
            // Strips the directory, so a path such as icons\logo.png is sent as logo.png. The read
            // side adds CommonMsg.IconPath back.
            string splashScreenFileName = Path.GetFileName(m_pParent.MSUDS.SplashScreeniReomteTS);
            // Writes the name into a SPLASH_SCREEN_LEN field and returns the next free index.
            index = FillStringInBytesArray(ref buffer, index, splashScreenFileName, SPLASH_SCREEN_LEN);
            buffer[index++] = (byte)0xFF;
            // This page is sent to m_MSUDev.m_strIP, whereas most other pages use GetIPAddress().
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)71,
                m_MSUDev.m_strIP, buffer, index);
			//#############################################################################
            buffer = null;
            GC.Collect();
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }        
        /// <summary>
        /// Reads the flow-control page, tag 78, into MSUDS.
        /// </summary>
        private bool GetMSUFlowControlParameters()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
			//#############################################################################
            this.BuildAndSendGetMessage((byte)78);
            result = this.DispatchGetFlowControlParameters();
			//#############################################################################
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Decodes six optional enum fields, then twelve boolean flags, in the order
        /// SetMSUFlowControlParameters writes them.
        /// </summary>
        private bool DispatchGetFlowControlParameters()
        {
            bool result = false;
            StCiNetPacket stCiNet;
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int len = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (len != 0)
                    {
                        if (((int)stCiNet.pData[0] == 78) && ((int)stCiNet.pData[1] == (int)FLOW_CONTROL_PARAMETERS_TAG_LEN))
                        {
                            int indexData = 2;
                            // For each of the six enum fields, 255 maps to that enum's NONE and
                            // any other byte is cast directly.
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.TVHasDirectVideoInput = EnTVHasDirectVideoInput.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.TVHasDirectVideoInput = (EnTVHasDirectVideoInput)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.TV2HasDirectVideoInput = EnTVHasDirectVideoInput.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.TV2HasDirectVideoInput = (EnTVHasDirectVideoInput)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.RecHasDirectInput = EnRecHasDirectInput.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.RecHasDirectInput = (EnRecHasDirectInput)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.RecHasDirectSurroundInput = EnRecHasDirectSurroundInput.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.RecHasDirectSurroundInput = (EnRecHasDirectSurroundInput)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                m_pParent.MSUDS.BasicProgrammingInquiry = EnBasicProgrammingInquiry.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.BasicProgrammingInquiry = (EnBasicProgrammingInquiry)(int)stCiNet.pData[indexData++];
                            }
                            if (stCiNet.pData[indexData] == (byte)255)
                            {
                                indexData++;
                                // This field is stored with the EnBasicProgrammingInquiry type,
                                // the same as the basic inquiry field.
                                m_pParent.MSUDS.AdvancedProgrammingInquiry = EnBasicProgrammingInquiry.NONE;
                            }
                            else
                            {
                                m_pParent.MSUDS.AdvancedProgrammingInquiry = (EnBasicProgrammingInquiry)(int)stCiNet.pData[indexData++];
                            }
                            // From here each flag is true only for a byte of exactly 1.
                            m_pParent.MSUDS.ConnectMSUToZR = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.SensorConnectedToMSU = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.Create12VoltOutputs = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateMKFunctionKeySeq = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateTVInitEndSeq = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateMKEndingSeq = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateSystemOnOffSeq = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateFlasherOutputs = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateLineOfSight = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.RecAvailable = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.CreateTVInputManager = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            m_pParent.MSUDS.ChangePowerOnDeadTime = (stCiNet.pData[indexData++] == (byte)1 ? true : false);
                            result = true;
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Writes the flow-control settings as tag 78, tag length, six enum bytes, twelve flag
        /// bytes and 0xFF.
        /// </summary>
        private bool SetMSUFlowControlParameters()
        {
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, 1);
            // The buffer has room for 2 header bytes, the payload and the terminator. The payload
            // here is 18 bytes, so FLOW_CONTROL_PARAMETERS_TAG_LEN must be at least 18.
            byte[] buffer = new byte[FLOW_CONTROL_PARAMETERS_TAG_LEN + 3];
            int index = 0;
            buffer[index++] = (byte)78;
            buffer[index++] = (byte)FLOW_CONTROL_PARAMETERS_TAG_LEN;
            buffer[index++] = (byte)m_pParent.MSUDS.TVHasDirectVideoInput;
            buffer[index++] = (byte)m_pParent.MSUDS.TV2HasDirectVideoInput;
            buffer[index++] = (byte)m_pParent.MSUDS.RecHasDirectInput;
            buffer[index++] = (byte)m_pParent.MSUDS.RecHasDirectSurroundInput;
            buffer[index++] = (byte)m_pParent.MSUDS.BasicProgrammingInquiry;
            buffer[index++] = (byte)m_pParent.MSUDS.AdvancedProgrammingInquiry;
            // Flags are encoded as 1 for true and 0 for false, matching the read side's test for
            // 1.
            buffer[index++] = (byte)(m_pParent.MSUDS.ConnectMSUToZR ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.SensorConnectedToMSU ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.Create12VoltOutputs ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateMKFunctionKeySeq ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateTVInitEndSeq ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateMKEndingSeq ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateSystemOnOffSeq ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateFlasherOutputs ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateLineOfSight ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.RecAvailable ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.CreateTVInputManager ? 1 : 0);
            buffer[index++] = (byte)(m_pParent.MSUDS.ChangePowerOnDeadTime ? 1 : 0);
            buffer[index++] = (byte)0xFF;
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)78, this.GetIPAddress(), buffer, index);
			//#############################################################################
            buffer = null;
            GC.Collect();
            m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
            return result;
        }
        /// <summary>
        /// Requests the serial settings of each RS232 port, 1 to MaxRS232Component, one request per
        /// port, and stops at the first port whose reply is not parsed.
        /// </summary>
        private bool GetMSURS232Communications()
        {
            int j;
            bool result = false;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxRS232Component);
			//#############################################################################
            for (j = 1,
                result = true; (j <= m_pParent.MSUDS.MaxRS232Component) && result != false; j++)
            {
                // The second request byte selects the port.
                this.BuildAndSendGetMessage((byte)41, (byte)j);
                result = this.DispatchGetRS232Communications();
                m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
                // Called between ports, after the progress step.
                Win32.ReleaseMessages();
            }
			//#############################################################################
            return result;
        }
        /// <summary>
        /// Applies one serial-settings reply to the component on the port that the reply itself
        /// names.
        /// </summary>
        private bool DispatchGetRS232Communications()
        {
            bool result = false;
            StCiNetPacket stCiNet;
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int len = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (len != 0)
                    {
                        // The reply must carry tag 41 and length 8: one port byte plus seven
                        // settings bytes, the same layout SendRS232Communications writes.
                        if (((int)stCiNet.pData[0] == 41) &&
                            ((int)stCiNet.pData[1] == (int)8))
                        {
                            int indexData = 2;
                            // The port is taken from the reply rather than from the request, so
                            // the reply configures whichever port it names.
                            int port = (int)stCiNet.pData[indexData++];
                            Component component;
                            component = m_pParent.MSUDS.RS232Component(port);
                            long temp = 0;
                            // When no component exists for that port, result stays false and the
                            // loop keeps reading, so such a reply never completes the request.
                            if (component != null)
                            {
                                // The baud rate arrives as four little-endian bytes. For example,
                                // 0x80 0x25 0x00 0x00 assembles to 0x2580, which is 9600.
                                temp = temp | (long)(((long)stCiNet.pData[indexData++]) & 0xff);
                                temp = temp | (long)((((long)stCiNet.pData[indexData++]) & 0xff) << 8);
                                temp = temp | (long)((((long)stCiNet.pData[indexData++]) & 0xff) << 16);
                                temp = temp | (long)((((long)stCiNet.pData[indexData++]) & 0xff) << 24);
                                EnBaud baudRate = (EnBaud)(int)temp;
                                EnParity parity;
                                byte aux_parity = (byte)stCiNet.pData[indexData++];
                                // Parity codes: 2 is Even, 3 is Odd, and anything else reads as
                                // None.
                                switch (aux_parity)
                                {
                                    case (byte)0x02: parity = EnParity.Even;
                                        break;
                                    case (byte)0x3: parity = EnParity.Odd;
                                        break;
                                    default: parity = EnParity.None;
                                        break;
                                }
                                EnByteSize dataBits = (EnByteSize)stCiNet.pData[indexData++];
                                EnStopBits stopBit;
                                byte aux_stop_bit = (byte)stCiNet.pData[indexData++];
                                // Stop bits: 2 is Two, and any other byte reads as One.
                                switch (aux_stop_bit)
                                {
                                    case (byte)0x02: stopBit = EnStopBits.Two;
                                        break;
                                    default: stopBit = EnStopBits.One;
                                        break;
                                }
                                // All-zero settings from an unconfigured port leave the component
                                // unchanged. Otherwise the remote control is recreated with the
                                // same brand, type and model but the new serial settings.
                                if (baudRate != (EnBaud)0 && dataBits != (EnByteSize)0)// Only if it was defined by the user.
                                {
                                    component.CreateRemoteControl(component.Brand, component.Type,
                                        component.Model, baudRate, parity, dataBits, stopBit);
                                }
                                // The reply counts as handled even when the settings were skipped.
                                result = true;
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Sends serial settings for ports 1 to MaxRS232Component, one page each, and stops at the
        /// first port whose page is not acknowledged.
        /// </summary>
        private bool SetMSURS232Communications()
        {
            bool result = false;
            int j;
            m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, m_pParent.MSUDS.MaxRS232Component);
            for (j = 1,
                result = true;
                (j <= m_pParent.MSUDS.MaxRS232Component) && result != false; j++)
            {
                // The component passed on must not be null, because SendRS232Communications reads
                // its KeyCodes without a check.
                Component component = (Component)m_pParent.MSUDS.RS232Component(j);
                result = this.SendRS232Communications(j, component);
                m_pParent.IncrementProgressBar(m_pParent.progressBarPartial);
                Win32.ReleaseMessages();
            }
            return result;
        }
        /// <summary>
        /// Builds one page tagged 41: length 8, the port number, four baud bytes, then one byte
        /// each for parity, data bits and stop bits, then 0xFF.
        /// </summary>
        private bool SendRS232Communications(int port_number, Component component)
        {
            bool result = false;
            byte[] buffer = new byte[RS232_PARAMETERS_BUFFER_LEN];
            int index = 0;
            buffer[index++] = (byte)41;
            buffer[index++] = (byte)8;
            buffer[index++] = (byte)port_number;
            // With no KeyCodes, seven zero bytes are sent. The read side treats a zero baud rate
            // or zero data bits as not defined and skips the update.
            if (component.KeyCodes == null)
            {
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;
                buffer[index++] = (byte)0;


            }
            else
            {
                // The baud rate is split into four bytes, low byte first, the reverse of the
                // assembly in DispatchGetRS232Communications.
                long baud_rate = (int)component.KeyCodes.BaudRate;
                buffer[index++] = (byte)(baud_rate & 0xff);
                buffer[index++] = (byte)((baud_rate & 0xff00) >> 8);
                buffer[index++] = (byte)((baud_rate & 0xff0000) >> 16);
                buffer[index++] = (byte)((baud_rate & 0xff000000) >> 24);
                // Parity is coded 2 for Even, 3 for Odd, and 0 for anything else. The read side
                // decodes 0 as None.
                switch (component.KeyCodes.Parity)
                {
                    case EnParity.Even: buffer[index++] = (byte)(0x02);
                        break;
                    case EnParity.Odd: buffer[index++] = (byte)(0x03);
                        break;
                    default: buffer[index++] = (byte)(0x00);
                        break;
                }
                buffer[index++] = (byte)component.KeyCodes.DataBits;
                // Stop bits are coded 2 for Two and 1 for everything else.
                switch (component.KeyCodes.StopBits)
                {
                    case EnStopBits.Two: buffer[index++] = (byte)(0x02);
                        break;
                    default: buffer[index++] = (byte)(0x01);
                        break;
                }
            }
            buffer[index++] = (byte)0xFF;
            m_iPagesSent++;
			//#############################################################################
            result = this.SendAndWaitACK((byte)41,
                m_MSUDev.m_strIP, buffer, index);
			//#############################################################################
            buffer = null;
            GC.Collect();
            return result;
        }
        /// <summary>
        /// Reads IR code libraries for ports 1 to MaxIRComponent. Ports without a full brand, type
        /// and model are skipped, and the walk stops at the first port whose read fails.
        /// </summary>
        private bool GetMSUIRCodes()
        {
            int j;
            bool result = false;
            bool executed = false;
            for (j = 1,
                result = true; j <= m_pParent.MSUDS.MaxIRComponent && result != false; j++)
            {
                Component component = m_pParent.MSUDS.IRComponent(j);
                // A port counts as configured only when all three names are non-empty strings.
                if (component.Brand != "" && component.Type != "" && component.Model != "")
                {
                    result = this.GetIRCodes(j, component);
                    if (result)
                    {
                        executed = true;
                    }
                }
                else
                {
                    // A skipped port counts as success so the loop moves on.
                    result = true;
                }
            }
            // executed is set only after a successful read, so the note also appears when the only
            // port tried failed.
            if (executed == false)
            {
                m_pParent.AddMessage("        No IR Codes to Read.");
            }
            return result;
        }
        /// <summary>
        /// Fetches one port's IR codes page by page. Page 0 is requested first and its first data
        /// byte tells how many more pages follow; pages 1 to that count are then requested and
        /// appended, and the joined bytes are handed to RebuildIRFile. A null component returns
        /// true without any transfer.
        /// </summary>
        private bool GetIRCodes(int port_number, Component component)
        {
            bool result = true;
            byte[] transfer_buffer;
            byte[] ircodes = null;
            int datalen = 0;
            int j = 0;
			//#############################################################################
            if (component != null)
            {
                transfer_buffer = new byte[TOTAL_BYTES_CODES_TRANSFER];
                datalen = 0;
                m_pParent.AddMessage("        Preparing " + component.Brand + "_" + component.Type + "_" + component.Model + " to read IR Codes ... ");
                // j is still 0 here, so the first request asks for page 0.
                this.BuildAndSendGetMessage((byte)24, (byte)port_number, (byte)j);
                result = this.DispatchGetIRCodes(ref transfer_buffer, ref datalen);
                if (result)
                {
                    m_pParent.AppendMessage("Done");
                    m_pParent.AddMessage("        Reading " + component.Brand + "_" + component.Type + "_" + component.Model + " IR Codes from MSU ... ");
                    // The first byte of page 0's data is the count of further pages. Since it is
                    // one byte, there are at most 255 of them.
                    int codesLen = transfer_buffer[0];
                    int size = TOTAL_BYTES_CODES_TRANSFER;
                    ircodes = new byte[size];
                    int indexIrFile = 0;
                    //Copy the first result.
                    System.Array.Copy(transfer_buffer, 0, ircodes, indexIrFile, datalen);
                    indexIrFile += datalen;
                    // The bar has codesLen + 1 steps, one per page, and page 0 fills the first.
                    m_pParent.SetProgressBar(m_pParent.progressBarPartial, 0, codesLen + 1);
                    m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, 1);
                    //Get the subsequent results.
                    for (j = 1; j <= codesLen && result != false; j++)
                    {
                        // The page buffer is cleared and datalen reset each time, because
                        // DispatchGetIRCodes appends at offset len.
                        System.Array.Clear(transfer_buffer, 0, TOTAL_BYTES_CODES_TRANSFER);
                        datalen = 0;
                        this.BuildAndSendGetMessage((byte)24, (byte)port_number, (byte)j);
                        result = this.DispatchGetIRCodes(ref transfer_buffer, ref datalen);
                        if (result)
                        {
                            //resize the array if more space is required.
                            if ((indexIrFile + datalen + 20) >= size)
                            {
                                // Growth adds one TOTAL_BYTES_CODES_TRANSFER block. That is enough
                                // because a page never exceeds that size. For example, were the
                                // block 1000 bytes with 900 used and a 150-byte page, 1070 is at
                                // least 1000, so the array grows to 2000. The extra 20 bytes keep
                                // headroom below the end.
                                byte[] temp = new byte[indexIrFile];
                                System.Array.Copy(ircodes, 0, temp, 0, indexIrFile);
                                ircodes = null;
                                GC.Collect();
                                size = size + TOTAL_BYTES_CODES_TRANSFER;
                                ircodes = new byte[size];
                                System.Array.Copy(temp, 0, ircodes, 0, indexIrFile);
                                temp = null;
                                GC.Collect();
                            }
                            // Pages are appended in the order received, so the library bytes
                            // follow page order.
                            System.Array.Copy(transfer_buffer, 0, ircodes, indexIrFile, datalen);
                            indexIrFile += datalen;
                            m_pParent.SetValueProgressBar(m_pParent.progressBarPartial, j);
                            Win32.ReleaseMessages();
                        }
                    }
                    if (result)
                    {
                        m_pParent.AppendMessage("Done");
                        m_pParent.AddMessage("        Build IR Library " + component.Brand + "_" + component.Type + "_" + component.Model + " ... ");
                        // Only the indexIrFile bytes actually filled are passed on; the spare
                        // capacity at the end is ignored.
                        component.RebuildIRFile(ircodes, indexIrFile);
                        m_pParent.AppendMessage("Done");
                    }
                    else
                    {
                        m_pParent.AppendMessage("Fail");
                    }
                }
                else
                {
                    m_pParent.AppendMessage("Fail");
                }
                ircodes = null;
                transfer_buffer = null;
                GC.Collect();
            }
            return result;
        }
        /// <summary>
        /// Appends the data of every entry in one reply to buffer at offset len and adds the byte
        /// count to len. Entries sit back to back, each with a 4-byte header of tag 24, total,
        /// entry and quantity, followed by total - 2 data bytes.
        /// </summary>
        private bool DispatchGetIRCodes(ref byte[] buffer, ref int len)
        {
            bool result = false;
            StCiNetPacket stCiNet;
            while (!result && m_UDPMsg.GetMessage(out stCiNet))
            {
                if (stCiNet.stHeader.byCmd == m_CiNetProtocol.CommandExpected)
                {
                    int packetlen = Win32.ntohs(stCiNet.stHeader.wPacketLen) - 8;
                    if (packetlen != 0)
                    {
                        int indexData = 0;
                        int datalen = 0;
                        // Parsing is bounded by both the stated length and the real array length.
                        int limit = Math.Min(packetlen, stCiNet.pData.Length);
                        bool valid = true;
                        // Entries are read while the next byte is 24. A reply whose data does not
                        // start with 24 is accepted with no bytes added.
                        while (indexData < limit && (int)stCiNet.pData[indexData] == 24)
                        {
                            // Fewer than four bytes left for an entry header marks the packet
                            // invalid.
                            if (indexData + 4 > limit)
                            {
                                valid = false;
                                break;
                            }
                            indexData++;
                            int total = (int)stCiNet.pData[indexData++];
                            int entry = (int)stCiNet.pData[indexData++];
                            int qty = (int)stCiNet.pData[indexData++];
                            // For example, a total of 10 gives 8 data bytes, so the next entry
                            // would start 12 bytes after this one's tag.
                            datalen = (total - 2);
                            // A negative length, or data running past the packet or past the free
                            // space in buffer, rejects the packet.
                            if (datalen < 0 || datalen > limit - indexData || datalen > buffer.Length - len)
                            {
                                valid = false;
                                break;
                            }
                            // If a later entry of the same packet is rejected, len keeps the bytes
                            // already copied from earlier entries.
                            System.Array.Copy(stCiNet.pData, indexData, buffer, len, datalen);
                            len = len + datalen;
                            indexData = indexData + datalen;
                        }
                        // An invalid packet leaves result false, so the outer loop goes on to the
                        // next queued message instead of failing at once.
                        result = valid;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Sends IR code libraries for ports 1 to MaxIRComponent, with the same skip and stop rules
        /// as GetMSUIRCodes.
        /// </summary>
        private bool SetMSUIRCodes()
        {
            int j;
            bool result = false;
            bool executed = false;
            for (j = 1,
                result = true; j <= m_pParent.MSUDS.MaxIRComponent && result != false; j++)
            {
                Component component = m_pParent.MSUDS.IRComponent(j);
                // Ports missing a brand, type or model are skipped and count as success.
                if (component.Brand != "" && component.Type != "" && component.Model != "")
                {
                    result = this.SendIRCodes(j, component);
                    if (result)
                    {
                        executed = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            // The note appears when no SendIRCodes call succeeded, whether ports were skipped or
            // the first one tried failed.
            if (executed == false)
            {
                m_pParent.AddMessage("        No IR Codes to Transfer.");
            }
            return result;
        }
        #endregion
    }
}
