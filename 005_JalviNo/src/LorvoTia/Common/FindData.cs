/*
 * Managed layout of WIN32_FIND_DATA, filled by FindFirstFile and FindNextFile through marshalling;
 * field order and sizes must match the native record.
 */
using System;
using System.Runtime.InteropServices;

namespace LorvoTia.Common
{
	/// <summary>
	/// WIN32_FIND_DATA as FindFirstFile/FindNextFile fill it. The three FILETIMEs are kept as
	/// low/high pairs.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	public class FindData
	{
		public int fileAttributes = 0;
		public int creationTime_lowDateTime = 0;
		public int creationTime_highDateTime = 0;
		public int lastAccessTime_lowDateTime = 0;
		public int lastAccessTime_highDateTime = 0;
		public int lastWriteTime_lowDateTime = 0;
		public int lastWriteTime_highDateTime = 0;
		/// <summary>
		/// The size is split into two halves: size = nFileSizeHigh * 2^32 + nFileSizeLow.
		/// </summary>
		public int nFileSizeHigh = 0;
		public int nFileSizeLow = 0;
		public int dwReserved0 = 0;
		public int dwReserved1 = 0;
		/// <summary>
		/// ByValTStr embeds fixed character buffers inline, and CharSet.Auto chooses their width.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public String fileName = null;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
		public String alternateFileName = null;
	}
}
