/*
 * Wraps a native TFTP server library through P/Invoke. Start initializes the library and then
 * starts the server, and Stop undoes whichever of those two steps succeeded. WaitForTFTPTransfer
 * polls the library once a second and mirrors the transfer's size and byte count in a ProgressBar.
 * Two flags record how far Start got, so Stop calls only the matching teardown functions. The
 * library writes the 8-byte size and count values into unmanaged buffers, and they are read back
 * as little-endian 64-bit numbers.
 */
using System;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Windows.Forms;
using LorvoTia.Common;

namespace DravaNor.Communication.Network
{
	public class TFTPDriver
	{
		#region TFTPDriver class

		#region Field define
		//-----------------------------------------------------------//
		//  Field define
		//-----------------------------------------------------------//
		//tftp server ip
		private string m_strLocalIP; 
		private string m_Path; 


		/// <summary>
		/// Set once the native library reports initialization success (1); tells Stop whether
		/// FinalizeZalvazoComm is due.
		/// </summary>
		private bool m_Initialized;
		/// <summary>
		/// Set only when StartTFTPServer returns 1; tells Stop whether StopTFTPServer is due.
		/// </summary>
		private bool m_Started;
		#endregion


		//-----------------------------------------------------------//
		//  DLL
		//-----------------------------------------------------------//
		#region DLL
		[DllImport("ZalvazoTransfer.dll")]
		static extern int InitializeZalvazoComm();
		[DllImport("ZalvazoTransfer.dll")]
		static extern void FinalizeZalvazoComm();

		[DllImport("ZalvazoTransfer.dll")]
		static extern int StartTFTPServer();
		[DllImport("ZalvazoTransfer.dll")]
		static extern void StopTFTPServer();
		[DllImport("ZalvazoTransfer.dll")]
		static extern void SetCurrentPath(string pPath);
		[DllImport("ZalvazoTransfer.dll")]
		static extern int IsTranfering(IntPtr pSize, IntPtr pCount);
		[DllImport("ZalvazoTransfer.dll")]
		static extern int GetError();

		#endregion


		#region constructor
		public TFTPDriver(string strIP)
		{
			m_strLocalIP = strIP;
			m_Initialized = false;
			m_Started = false;
		}
		#endregion


		#region methods

		//-----------------------------------------------------------//
		//  methods
		//-----------------------------------------------------------//


		public bool Start(string path)
		{
			m_Path = path;

			// Only a return of 1 counts as success; on failure the server is not started.
			if(InitializeZalvazoComm() == 1)
			{
				m_Initialized = true;
				if(StartTFTPServer() == 1)
				{
					m_Started = true;
					return true;
				}
				// Initialization succeeded but the server did not start, so m_Initialized stays
				// true and Stop will still finalize the library.
				return false;
			}
			return false;
		}

		public void Stop()
		{
			if( m_Started )
				StopTFTPServer();
			if( m_Initialized )
				try
				{
					FinalizeZalvazoComm();
				}
				catch( Exception )
				{
				}
		}

		public void SetPath(string strPath)
		{
			SetCurrentPath(strPath);    
		}

		/// <summary>
		/// TFTP Server 에 에러가 발생했는지 여부 리턴.
		/// </summary>
		/// <returns> Error:true, Success = false </returns>
		public bool TransferHadError()
		{
			// Any nonzero code from the library counts as an error.
			if(GetError()!=0)
				return true;
			return false;
		}

		/// <summary>
		/// TFTP Server 통신이 끝날때 까지 기다림. 
		/// 작업이 완료되었는지 실패했는지 여부는 TransferHadError() 리턴값을 검사하기 바람.
		/// </summary>
		public bool WaitForTFTPTransfer(ProgressBar prgssBar)
		{
			bool returnValue = false;
			int	nTime;
			bool isTransferStarted = false;

			// Unmanaged 8-byte buffers the native call fills with the 64-bit size and count; both
			// are freed before the method returns.
			IntPtr ptrSize	= Marshal.AllocCoTaskMem( 8 );
			IntPtr ptrCount = Marshal.AllocCoTaskMem( 8 );
			byte[] arrSize	= new byte[8];
			byte[] arrCount = new byte[8];

			long  r_size = 0;
			long  r_count = 0;

			// Upload/Download가 시작했는지 체크
			nTime = 30;
			// First phase: poll once a second for up to 30 seconds for a transfer to start; once
			// one is seen, nTime is set to 1 so the decrement after the sleep ends the loop.
			while ( nTime != 0 )
			{
				if ( IsTranfering( ptrSize, ptrCount ) == 1 )
				{
					Marshal.Copy( ptrSize, arrSize, 0, 8 );
					r_size = ArrayByteToLong(arrSize);
					// The 64-bit size and count are cast to int for the progress bar.
					prgssBar.Maximum = (int) r_size;

					Marshal.Copy( ptrCount, arrCount, 0, 8 );
					r_count = ArrayByteToLong(arrCount);
					prgssBar.Value = (int) r_count;

					isTransferStarted = true;
					nTime = 1;
				}
				
				Win32.SleepInSec(1);
				nTime --;
			}


			// Upload/Download가 끝났는지 체크
			if ( isTransferStarted )
			{
				Win32.SleepInSec(1);

				// Second phase: poll for up to 120 seconds; returnValue becomes true only if
				// IsTranfering reports 0 in that time, and the bar is refreshed from the count
				// buffer on every pass.
				nTime = 120;
				while ( nTime != 0 )
				{
					if ( IsTranfering( ptrSize, ptrCount ) == 0)
					{
						returnValue = true;
						nTime = 1;
					}

					Marshal.Copy( ptrCount, arrCount, 0, 8 );
					r_count = ArrayByteToLong(arrCount);
					prgssBar.Value = (int) r_count;

					Win32.SleepInSec(1);
					nTime --;
				}
			}

			arrSize  = null;
			arrCount = null;

			GC.Collect();

			Marshal.FreeCoTaskMem( ptrSize );
			Marshal.FreeCoTaskMem( ptrCount );

			return returnValue;
		}

		private long ArrayByteToLong(byte[] array)
		{
			// Bytes 0-3 form the low 32 bits and bytes 4-7 the high 32 bits, e.g.
			// {0x10,0,0,0,1,0,0,0} gives (1<<32)|16 = 4294967312.
			long valueL = ((long)array[3]<<24)|((long)array[2]<<16)|((long)array[1]<<8)|(array[0]);
			long valueH = ((long)array[7]<<24)|((long)array[6]<<16)|((long)array[5]<<8)|(array[4]);  	
			return((valueH<<32)|valueL);
		}//ArrayByteToLong

		#endregion methods
		#endregion TFTPDriver class
	}//TFTPDriver class


	#region delegates
	public delegate bool DelegateAddNewDevice(object pObj, byte[] pMAC, int ipNew);

	/// <summary>
	/// pMAC is passed by ref, so the callee can replace the array the caller holds.
	/// </summary>
	public delegate string DelegateSearchIpByMAC(object pObj, ref byte[] pMAC);
		
	#endregion delegates

}//DravaNor.Communication.Network
