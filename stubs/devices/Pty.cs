// Stand-in helper for a serial line (not a Windows or device API itself): a pseudo-terminal pair.
// The device stand-in holds the master side; the program opens the slave side (through a link
// named like a port, e.g. COM7 in its working directory) as if it were an RS232 port.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace StandIns
{
    public sealed class Pty : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] private static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] private static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int tcsetattr(int fd, int action, byte[] termios);
        [DllImport("libc", SetLastError = true)] private static extern int symlink(string target, string link);
        [DllImport("libc", SetLastError = true)] private static extern int unlink(string path);

        private const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;

        private int m_iMaster = -1;
        private int m_iSlave = -1;
        private string m_strLink;

        /// <summary>
        /// Opens a pty pair in raw mode; with a link name, also creates that symbolic link to the
        /// slave (replacing an old one).
        /// </summary>
        public Pty(string strLink)
        {
            byte[] tio = new byte[256];

            m_iMaster = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_iMaster < 0 || grantpt(m_iMaster) != 0 || unlockpt(m_iMaster) != 0)
                throw new InvalidOperationException("Cannot open a pty, errno " + Marshal.GetLastWin32Error());
            SlavePath = Marshal.PtrToStringAnsi(ptsname(m_iMaster));
            // The slave stays open here too: the line is kept raw and the master does not read EOF
            // while the program has the port closed.
            m_iSlave = open(SlavePath, O_RDWR | O_NOCTTY);
            if (m_iSlave >= 0 && tcgetattr(m_iSlave, tio) == 0)
            {
                cfmakeraw(tio);
                tcsetattr(m_iSlave, 0, tio);
            }
            if (strLink != null)
            {
                unlink(strLink);
                if (symlink(SlavePath, strLink) != 0)
                    throw new InvalidOperationException("Cannot link " + strLink + ", errno " + Marshal.GetLastWin32Error());
                m_strLink = strLink;
            }
        }

        public string SlavePath { get; private set; }

        /// <summary>
        /// Waits up to iTimeout ms for bytes from the program; returns them (empty on timeout).
        /// </summary>
        public byte[] Read(int iTimeout)
        {
            PollFd pfd = new PollFd();
            byte[] buf = new byte[4096];
            int n;

            pfd.fd = m_iMaster;
            pfd.events = POLLIN;
            if (m_iMaster < 0 || poll(ref pfd, 1, iTimeout) <= 0)
                return new byte[0];
            n = (int)read(m_iMaster, buf, (IntPtr)buf.Length);
            if (n <= 0)
                return new byte[0];
            Array.Resize(ref buf, n);
            return buf;
        }

        public void Write(byte[] data)
        {
            if (m_iMaster >= 0)
                write(m_iMaster, data, (IntPtr)data.Length);
        }

        public void Dispose()
        {
            if (m_strLink != null)
            {
                unlink(m_strLink);
                m_strLink = null;
            }
            if (m_iSlave >= 0) close(m_iSlave);
            if (m_iMaster >= 0) close(m_iMaster);
            m_iSlave = m_iMaster = -1;
        }
    }
}
