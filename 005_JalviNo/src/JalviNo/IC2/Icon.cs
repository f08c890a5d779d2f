using System;
using System.IO;

namespace JalviNo.IC2
{
	/// <summary>
	/// 01-10-2009 9:00:00
	/// Definition of the Icon class
	/// </summary>
	internal class Icon : IDisposable
	{
		private string m_strPath;
		private string m_strFilename;
		private Byte[] m_pBuffer;
		private long m_lSize;
		/// <summary>
		/// Constructor
		/// </summary>
		public Icon()
		{
			// Empty strings and a null buffer mean no raw data has been loaded yet.
			m_strPath		= "";
			m_strFilename	= "";
			m_pBuffer		= null;
			m_lSize			= 0;
		}

		/// <summary>
		/// Dispose class resources
		/// </summary>
		public void Dispose()
		{
			if (m_pBuffer != null) {
				m_pBuffer = null;
			}
		}

		/// <summary>
		/// Property: Path
		/// </summary>
		public string Path
		{
			get { return m_strPath; }
			set { m_strPath = value; }
		}

		/// <summary>
		/// Property: Filename
		/// </summary>
		public string Filename
		{
			get { return m_strFilename; }
		}

		/// <summary>
		/// Property: Buffer
		/// </summary>
		public Byte[] Buffer
		{
			get { return m_pBuffer; }
		}

		/// <summary>
		/// Property: Buffer Size
		/// </summary>
		public long BufferSize
		{
			get { return m_lSize; }
		}

		/// <summary>
		/// 02-10-2009 13:00:00
		/// Function: Gets the filename and its raw data (buffer and size).
		/// </summary>
		/// <param name="pegDrv">Pointer to the PegDriver object.</param>
		public void GetRawData(ref PegDriver pegDrv)
		{
			// Filename, buffer and size change only when GetPEG returns true. On failure the
			// earlier values stay.
			if (pegDrv.GetPEG(m_strPath, false)) {
				m_strFilename = pegDrv.GetFilename;
				// The buffer and size come back together from the driver, so BufferSize follows
				// the same call as Buffer.
				pegDrv.GetOutputFile(out m_pBuffer, out m_lSize, true);
			}
		}
	}
}
