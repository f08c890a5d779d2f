/*
 * Groups sub-packets in an ArrayList; Dispose treats every element as a SubPacket, disposes each,
 * clears and drops the list, and forces a garbage collection, leaving SubPackets null.
 */
using System.Collections;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Main packet.
	/// </summary>
	internal class Packet
	{
		ArrayList m_aSubPackets;

		public Packet()
		{
			m_aSubPackets = new ArrayList();
		}

		public void Dispose()
		{
			if (m_aSubPackets != null)
			{
				foreach (SubPacket subPkt in m_aSubPackets)
				{
					subPkt.Dispose();
				}
				m_aSubPackets.Clear();
				m_aSubPackets = null;
				System.GC.Collect();
			}
		}

		public int Count
		{
			get { return m_aSubPackets.Count; }
		}
		public ArrayList SubPackets
		{
			get { return m_aSubPackets; }
		}
	} // Class
}
