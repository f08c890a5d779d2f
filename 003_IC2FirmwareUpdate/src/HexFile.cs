using System;
using System.IO;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Flash image read from an Intel HEX file (records ":LLAAAATT...CC": data, end of file,
	/// extended segment and extended linear address). Bytes the file does not set stay 0xFF, the
	/// erased flash value. MemorySize is 0 when the file cannot be read or a record is bad.
	/// </summary>
	internal class HexFile
	{
		public enum EnImageMemorySize
		{
			MEM_SIZE_512K = 0x80000
		}

		private byte[]	m_abyImage;
		private uint	m_uiFinalAddress;
		private int		m_iMemorySize;

		public HexFile( string path, EnImageMemorySize size )
		{
			uint uiBase = 0;

			m_abyImage = new byte[(int)size];
			for( int i = 0; i < m_abyImage.Length; i++ )
				m_abyImage[i] = 0xFF;
			m_uiFinalAddress = 0;
			m_iMemorySize = 0;

			try
			{
				foreach( string strLine in File.ReadAllLines( path ) )
				{
					string s = strLine.Trim();
					if( s.Length == 0 )
						continue;
					if( s[0] != ':' || s.Length < 11 || ( s.Length - 1 ) % 2 != 0 )
						return;

					byte[] rec = new byte[( s.Length - 1 ) / 2];
					byte byChk = 0;
					for( int i = 0; i < rec.Length; i++ )
					{
						rec[i] = Convert.ToByte( s.Substring( 1 + 2 * i, 2 ), 16 );
						byChk += rec[i];
					}
					// The count byte gives the data length; the record bytes sum to 0 mod 256.
					if( byChk != 0 || rec.Length != rec[0] + 5 )
						return;

					uint uiAddress = (uint)( ( rec[1] << 8 ) | rec[2] );
					switch( rec[3] )
					{
						case 0x00:		// Data
							for( int i = 0; i < rec[0]; i++ )
							{
								uint uiAt = uiBase + uiAddress + (uint)i;
								if( uiAt >= m_abyImage.Length )
									return;
								m_abyImage[uiAt] = rec[4 + i];
								if( uiAt + 1 > m_uiFinalAddress )
									m_uiFinalAddress = uiAt + 1;
							}
							break;
						case 0x01:		// End of file
							m_iMemorySize = (int)m_uiFinalAddress;
							return;
						case 0x02:		// Extended segment address
							uiBase = (uint)( ( rec[4] << 8 ) | rec[5] ) << 4;
							break;
						case 0x04:		// Extended linear address
							uiBase = (uint)( ( rec[4] << 8 ) | rec[5] ) << 16;
							break;
						default:		// Start addresses: not part of the image
							break;
					}
				}
			}
			catch( Exception )
			{
				m_iMemorySize = 0;
			}
		}

		public void Dispose()
		{
			m_abyImage = null;
			System.GC.Collect();
		}

		/// <summary>
		/// Image bytes from address 0 up to the last byte the file sets.
		/// </summary>
		public int MemorySize
		{
			get { return m_iMemorySize; }
		}

		/// <summary>
		/// One past the highest address the file sets.
		/// </summary>
		public uint FinalAddress
		{
			get { return m_uiFinalAddress; }
		}

		public byte[] MemoryImage
		{
			get { return m_abyImage; }
		}
	} // Class
}
