using System;
using System.Threading;

namespace DravaNor.Communication.Network
{
	/// <summary>
	/// Reader-thread record: the thread, its owner and the run flag. The record itself is passed
	/// as the thread's start argument.
	/// </summary>
	public class ClassThread
	{
		public Thread	m_hThread;
		public object	m_hObject;
		public bool		m_bRunning;
	}
}
