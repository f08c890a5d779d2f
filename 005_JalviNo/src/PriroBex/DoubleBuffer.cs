using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriroBex
{
	/// <summary>
	/// Off-screen buffer the size of a control's client area. Drawing goes to BufferGraph and
	/// Render copies the buffer onto the control.
	/// </summary>
	public class DoubleBuffer
	{
		private Control				m_Control;
		private BufferedGraphics	m_Buffer;
		private Size				m_Size;

		public DoubleBuffer(Control control)
		{
			m_Control = control;
			RefreshBuffer();
		}

		public Graphics BufferGraph
		{
			get { return m_Buffer.Graphics; }
		}

		/// <summary>
		/// Drops the buffer and allocates a new one for the current client size.
		/// </summary>
		public void RefreshBuffer()
		{
			if (m_Buffer != null)
				m_Buffer.Dispose();

			m_Size = m_Control.ClientSize;
			// The buffer is made compatible with a memory bitmap, so the control does not need a
			// window yet.
			using (Bitmap bmp = new Bitmap(1, 1))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				m_Buffer = BufferedGraphicsManager.Current.Allocate(g,
					new Rectangle(0, 0, Math.Max(1, m_Size.Width), Math.Max(1, m_Size.Height)));
			}
		}

		/// <summary>
		/// Re-creates the buffer when the control was resized since it was allocated.
		/// </summary>
		public void CheckIfRefreshBufferRequired()
		{
			if (m_Control.ClientSize != m_Size)
				RefreshBuffer();
		}

		/// <summary>
		/// Copies the buffer onto the control. A control without a window has nothing to show.
		/// </summary>
		public void Render()
		{
			if (!m_Control.IsHandleCreated)
				return;
			using (Graphics g = m_Control.CreateGraphics())
			{
				m_Buffer.Render(g);
			}
		}
	}
}
