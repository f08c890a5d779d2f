/*
 * Declares the Win32 FindFirstFile, FindNextFile and FindClose entry points with their attribute
 * flags, plus two helpers. ExistFile answers through File.Exists, while FindFileBy uses
 * FindFirstFile to get the name of the first entry matching a path or wildcard pattern.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace LorvoTia.Common
{
	public class FindFile
	{
		/// <summary>
		/// Bit flags in the attribute mask filled in by the find calls; combine or test them with
		/// bitwise operators.
		/// </summary>
		public const int FILE_ATTRIBUTE_ARCHIVE = 0x0020;
		public const int FILE_ATTRIBUTE_COMPRESSED = 0x0800;
		public const int FILE_ATTRIBUTE_DIRECTORY = 0x0010;
		public const int FILE_ATTRIBUTE_ENCRYPTED = 0x4000;
		public const int FILE_ATTRIBUTE_HIDDEN = 0x0002;
		public const int FILE_ATTRIBUTE_NORMAL = 0x0080;
		public const int FILE_ATTRIBUTE_OFFLINE = 0x1000;
		public const int FILE_ATTRIBUTE_READONLY = 0x0001;
		public const int FILE_ATTRIBUTE_REPARSE_POINT = 0x0400;
		public const int FILE_ATTRIBUTE_SPARSE_FILE = 0x0200;
		public const int FILE_ATTRIBUTE_SYSTEM = 0x0004;
		public const int FILE_ATTRIBUTE_TEMPORARY = 0x0100;


		/// <summary>
		/// CharSet.Auto binds to the Unicode entry point on NT-based Windows, so FindData must be
		/// declared with the matching character set.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern IntPtr FindFirstFile(String fileName, [In()] [Out()] FindData findFileData);

		[System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool FindNextFile(IntPtr handle, [In()] [Out()] FindData findFileData);

		[System.Runtime.InteropServices.DllImport("Kernel32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		public static extern bool FindClose(IntPtr handle);

		public static bool ExistFile(string path)
		{
			bool bRet = false;
			if (System.IO.File.Exists(path))
				bRet = true;
			return bRet;
		}

		/// <summary>
		/// On success newFile receives findData.fileName and the search handle is closed at once,
		/// so only the first match is ever reported. On failure, whether a null handle or the -1
		/// invalid handle value, newFile is left unchanged.
		/// </summary>
		public static bool FindFileBy(string path, ref string newFile)
		{
			FindData findData = new FindData();
			IntPtr resultPtr = FindFile.FindFirstFile(path, findData);
			if (resultPtr != IntPtr.Zero && resultPtr != new IntPtr(-1))
			{
				newFile = findData.fileName;
				FindClose(resultPtr);
				return true;
			}
			return false;
		}

	}
}
