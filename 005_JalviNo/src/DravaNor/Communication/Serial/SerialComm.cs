/*
 * Opens a tty device non-blocking, sets it to raw mode with the framing and speed taken from a
 * SerialConfig, and then moves bytes only when a caller calls Send or Recv. Create must succeed
 * first: it leaves the open descriptor in m_iFd and the settings in m_Cfg, and Destroy closes the
 * descriptor and puts -1 back. Send, Recv, Flush and the two Available properties do nothing while
 * m_iFd is -1. Send waits in poll while the output queue is full, while Recv never waits. Results
 * reach subclasses through the virtual On* hooks.
 */
using System;
using System.Runtime.InteropServices;

namespace DravaNor.Communication.Serial
{
	/// <summary>
	/// Serial port driver over a tty file, set up through termios. "COMn" and "\\.\COMn" open the
	/// file COMn in the working directory (for example a link to /dev/ttyUSB0 or to a pty); any
	/// other name is opened as a path. Input is read when Recv is called; there is no reader
	/// thread.
	/// </summary>
	public class SerialComm
	{
		/// <summary>
		/// Mirrors the C termios record field by field so that tcgetattr and tcsetattr can fill and
		/// read it by reference; c_cc must be allocated before the struct is marshalled.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct Termios
		{
			public uint c_iflag;
			public uint c_oflag;
			public uint c_cflag;
			public uint c_lflag;
			public byte c_line;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] c_cc;
			public uint c_ispeed;
			public uint c_ospeed;
		}

		/// <summary>
		/// Record for a poll on one descriptor; poll sets revents and reads fd and events.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct PollFd
		{
			public int fd;
			public short events;
			public short revents;
		}

		/// <summary>
		/// SetLastError makes Marshal.GetLastWin32Error return the errno of the last failing call,
		/// which the error messages and the EAGAIN test rely on.
		/// </summary>
		[DllImport("libc", SetLastError = true)] private static extern int open( string path, int flags );
		[DllImport("libc", SetLastError = true)] private static extern int close( int fd );
		[DllImport("libc", SetLastError = true)] private static extern int tcgetattr( int fd, ref Termios t );
		[DllImport("libc")] private static extern void cfmakeraw( ref Termios t );
		[DllImport("libc", SetLastError = true)] private static extern int cfsetspeed( ref Termios t, uint speed );
		[DllImport("libc", SetLastError = true)] private static extern int tcsetattr( int fd, int action, ref Termios t );
		[DllImport("libc", SetLastError = true)] private static extern int tcflush( int fd, int queue );
		[DllImport("libc", SetLastError = true)] private static extern IntPtr read( int fd, byte[] buf, IntPtr count );
		[DllImport("libc", SetLastError = true)] private static extern IntPtr write( int fd, IntPtr buf, IntPtr count );
		[DllImport("libc", SetLastError = true)] private static extern int ioctl( int fd, UIntPtr request, ref int arg );
		[DllImport("libc", SetLastError = true)] private static extern int poll( ref PollFd fds, uint nfds, int timeout );

		/// <summary>
		/// O_NOCTTY keeps the port from becoming the controlling terminal, and O_NONBLOCK lets read
		/// and write return at once instead of waiting.
		/// </summary>
		private const int O_RDWR = 2, O_NOCTTY = 0x100, O_NONBLOCK = 0x800;
		private const int EAGAIN = 11, POLLOUT = 4, TCSANOW = 0, TCIFLUSH = 0;
		private const uint CSIZE = 0x30, CSTOPB = 0x40, CREAD = 0x80, PARENB = 0x100, PARODD = 0x200;
		private const uint CLOCAL = 0x800, CMSPAR = 0x40000000, CRTSCTS = 0x80000000;
		private const uint IXON = 0x400, IXOFF = 0x1000;
		private const uint TIOCMBIS = 0x5416, TIOCMBIC = 0x5417;
		private const int TIOCM_DTR = 0x002, TIOCM_RTS = 0x004;
		/// <summary>
		/// Milliseconds that Send waits in poll for room in the output queue before it gives up.
		/// </summary>
		private const int WRITE_TIMEOUT = 5000;

		/// <summary>
		/// -1 means closed; every check for an open port tests this field.
		/// </summary>
		private int m_iFd = -1;
		private SerialConfig m_Cfg;

		protected bool Create( SerialConfig cfg )
		{
			Termios tio = new Termios();
			string name = cfg.PortName;

			// Closes any port already open, so calling Create again reopens cleanly.
			Destroy();
			if( name.StartsWith( @"\\.\" ) )
			{
				name = name.Substring( 4 );
			}
			m_iFd = open( name, O_RDWR | O_NOCTTY | O_NONBLOCK );
			if( m_iFd < 0 )
			{
				OnError( "open(" + name + ") failed, errno " + Marshal.GetLastWin32Error().ToString() );
				return false;
			}
			tio.c_cc = new byte[32];
			// tcgetattr fails on a file that is not a terminal, which is how a wrong path is
			// caught after open succeeds.
			if( tcgetattr( m_iFd, ref tio ) != 0 )
			{
				OnError( name + " is not a serial port, errno " + Marshal.GetLastWin32Error().ToString() );
				Destroy();
				return false;
			}
			cfmakeraw( ref tio );
			// Clears every framing bit before setting it from cfg, so settings left by a previous
			// user of the device cannot leak through.
			tio.c_cflag &= ~(CSIZE | CSTOPB | PARENB | PARODD | CMSPAR | CRTSCTS);
			// CREAD turns the receiver on and CLOCAL ignores the modem lines. The size field comes
			// from how far DataBits lies past Five: three steps past gives 3 << 4 = 0x30, which
			// fills CSIZE.
			tio.c_cflag |= CREAD | CLOCAL | ((uint)(cfg.DataBits - EnByteSize.Five) << 4);
			// Any setting other than One sets CSTOPB.
			if( cfg.StopBits != EnStopBits.One )
				tio.c_cflag |= CSTOPB;
			// None matches no case and leaves PARENB cleared; Mark and Space add CMSPAR so that
			// the parity bit is fixed.
			switch( cfg.Parity )
			{
				case EnParity.Odd:   tio.c_cflag |= PARENB | PARODD; break;
				case EnParity.Even:  tio.c_cflag |= PARENB; break;
				case EnParity.Mark:  tio.c_cflag |= PARENB | PARODD | CMSPAR; break;
				case EnParity.Space: tio.c_cflag |= PARENB | CMSPAR; break;
			}
			if( cfg.FlowCtrl == EnHandshake.CtsRts )
				tio.c_cflag |= CRTSCTS;
			if( cfg.FlowCtrl == EnHandshake.XonXoff )
				tio.c_iflag |= IXON | IXOFF;
			// A failed cfsetspeed skips tcsetattr, and either failure closes the port again.
			if( cfsetspeed( ref tio, (uint)cfg.BaudRate ) != 0 || tcsetattr( m_iFd, TCSANOW, ref tio ) != 0 )
			{
				OnError( "Cannot set " + name + " to " + ((int)cfg.BaudRate).ToString() + " baud, errno " + Marshal.GetLastWin32Error().ToString() );
				Destroy();
				return false;
			}
			// m_Cfg is stored only on success; the Available properties read it only while m_iFd
			// is open.
			m_Cfg = cfg;
			return true;
		}

		protected void Destroy()
		{
			if( m_iFd >= 0 )
			{
				close( m_iFd );
				m_iFd = -1;
			}
		}

		protected bool AvailableDTR
		{
			// False while closed or when the flow control is DsrDtr.
			get { return m_iFd >= 0 && m_Cfg.FlowCtrl != EnHandshake.DsrDtr; }
		}

		protected bool AvilableRTS
		{
			get { return m_iFd >= 0 && m_Cfg.FlowCtrl != EnHandshake.CtsRts; }
		}

		/// <summary>
		/// false raises the line, true drops it.
		/// </summary>
		protected void SetupDTR( bool reset )
		{
			int bits = TIOCM_DTR;
			// TIOCMBIC clears the bits in bits and TIOCMBIS sets them.
			ioctl( m_iFd, (UIntPtr)(reset ? TIOCMBIC : TIOCMBIS), ref bits );
		}

		protected void SetupRTS( bool reset )
		{
			int bits = TIOCM_RTS;
			ioctl( m_iFd, (UIntPtr)(reset ? TIOCMBIC : TIOCMBIS), ref bits );
		}

		/// <summary>
		/// Writes len bytes, waiting while the output queue is full. Returns the count written.
		/// </summary>
		public unsafe uint Send( byte[] data, int len )
		{
			int sent = 0;

			if( m_iFd < 0 )
				return 0;
			fixed( byte* p = data )
			{
				while( sent < len )
				{
					int n = (int)write( m_iFd, (IntPtr)(p + sent), (IntPtr)(len - sent) );
					// A full queue sets EAGAIN. If poll reports room, the write is tried again; if
					// poll times out or fails, n is still negative and the write error path below
					// ends the loop.
					if( n < 0 && Marshal.GetLastWin32Error() == EAGAIN )
					{
						PollFd pfd = new PollFd();
						pfd.fd = m_iFd;
						pfd.events = POLLOUT;
						if( poll( ref pfd, 1, WRITE_TIMEOUT ) > 0 )
							continue;
					}
					// A return of 0 is handled as a failure too, so the loop cannot spin without
					// making progress.
					if( n <= 0 )
					{
						OnError( "write failed, errno " + Marshal.GetLastWin32Error().ToString() );
						break;
					}
					// Partial writes add up: for len 10, returns of 4 and then 6 give sent 10.
					sent += n;
				}
			}
			// OnTxDone fires only when every byte went out; a short count is returned without it.
			if( sent == len )
				OnTxDone();
			return (uint)sent;
		}

		/// <summary>
		/// Each character is sent as its low byte.
		/// </summary>
		public uint Send( string data )
		{
			// For example 'A' becomes 0x41, and a character above 0xFF keeps only its low byte.
			byte[] buf = new byte[data.Length];
			for( int i = 0; i < data.Length; i++ )
				buf[i] = (byte)data[i];
			return Send( buf, buf.Length );
		}

		/// <summary>
		/// Returns at once with the bytes received so far (at most 1024) and their count, or 0.
		/// </summary>
		public uint Recv( out byte[] data )
		{
			byte[] buf = new byte[1024];
			int n = -1;

			data = new byte[0];
			if( m_iFd >= 0 )
				n = (int)read( m_iFd, buf, (IntPtr)buf.Length );
			if( n <= 0 )
				return 0;
			// Anything beyond 1024 bytes stays queued for the next call.
			data = new byte[n];
			Array.Copy( buf, data, n );
			OnRxChar( data );
			return (uint)n;
		}

		/// <summary>
		/// Drops input received but not yet read.
		/// </summary>
		public void Flush()
		{
			if( m_iFd >= 0 )
				tcflush( m_iFd, TCIFLUSH );
		}

		/// <summary>
		/// Create and Send report through OnError, Send through OnTxDone, and Recv through
		/// OnRxChar.
		/// </summary>
		protected virtual void OnError( string fault ) {}
		protected virtual void OnBreak() {}
		protected virtual void OnTxDone() {}
		protected virtual void OnRxChar( byte[] b ) {}
		protected virtual void OnCTS( bool state ) {}
		protected virtual void OnDSR( bool state ) {}
		protected virtual void OnRLSD( bool state ) {}
		protected virtual void OnRING( bool state ) {}
	}
}
