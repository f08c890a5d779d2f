/*
 * Keeps a first-in, first-out queue of byte messages. Producers append with AddMessage, and
 * consumers take from the front with either GetMessage overload. An AutoResetEvent that starts
 * signaled serves as the lock: WaitOne lets one caller in and resets the event, and Set lets the
 * next caller in. Every path out of a locked section, including the empty-queue path and the
 * exception path, must therefore call Set.
 */
namespace DravaNor.Communication.Messages
{
    using LorvoTia.Common;
    using System;
    using System.Collections;
    using System.Threading;

    public class MessageList
    {
        private ArrayList m_List;
        /// <summary>
        /// Message count, kept equal to m_List.Count by every add and remove.
        /// </summary>
        private int m_iList;
        private AutoResetEvent m_hSemaphore;

        public MessageList()
        {
            this.m_List = new ArrayList();
            this.m_iList = 0;
            this.m_hSemaphore = new AutoResetEvent(true);
        }

        ~MessageList()
        {
            this.m_List.Clear();
        }

        public void AddMessage(byte[] data, int bytes)
        {
            this.m_hSemaphore.WaitOne(-1, false);
            this.m_hSemaphore.Reset();

            StMessageData data2;
            data2.iLen = bytes;
            data2.pMsg = new byte[data2.iLen];
            // Only the first bytes entries are copied, into a new array, so the caller may reuse
            // data afterwards.
            Array.Copy(data, data2.pMsg, bytes);
            this.m_List.Add(data2);
            this.m_iList++;

            this.m_hSemaphore.Set();
        }

        public bool GetMessage(ref byte[] packet, ref int len)
        {
            this.m_hSemaphore.WaitOne(-1, false);
            this.m_hSemaphore.Reset();

            if (this.m_iList == 0)
            {
                this.m_hSemaphore.Set();
                return false;
            }

            StMessageData data = (StMessageData) this.m_List[0];
            // The caller's packet array is filled in place, not replaced, so it must hold at least
            // the stored length.
            Array.Copy(data.pMsg, packet, data.iLen);
            len = data.iLen;
            if (this.m_iList == 1)
            {
                this.m_List.Clear();
                this.m_iList = 0;
            }
            else
            {
                this.m_List.RemoveAt(0);
                this.m_iList--;
            }

            this.m_hSemaphore.Set();
            return true;
        }

        public bool GetMessage(out CiNet.StCiNetPacket packet)
        {
            // A fixed 528-byte staging buffer; a stored message longer than this makes Array.Copy
            // throw.
            byte[] sourceArray = new byte[0x210];
            int originalLength = 0;
            this.m_hSemaphore.WaitOne(-1, false);
            this.m_hSemaphore.Reset();
            if (this.m_iList == 0)
            {
                packet = new CiNet.StCiNetPacket();
                this.m_hSemaphore.Set();
                return false;
            }
            StMessageData data = (StMessageData) this.m_List[0];
            try
            {
                Array.Copy(data.pMsg, sourceArray, data.iLen);
                originalLength = data.iLen;
                packet = CiNet.GetCiNetPacket(sourceArray, originalLength);
            }
            catch
            {
                // The lock is released before rethrowing, and the message stays at the front of
                // the queue.
                this.m_hSemaphore.Set();
                throw;
            }
            if (this.m_iList == 1)
            {
                this.m_List.Clear();
                this.m_iList = 0;
            }
            else
            {
                this.m_List.RemoveAt(0);
                this.m_iList--;
            }
            this.m_hSemaphore.Set();
            return true;
        }

        private struct StMessageData
        {
            public byte[] pMsg;
            public int iLen;
        }
    }
}
