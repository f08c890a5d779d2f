using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Threading;

namespace LorvoTia.Common
{
    /// <summary>
    /// Static wrappers over user32, kernel32, gdi32, winmm, shell32 and ws2_32 calls, with the
    /// message and flag constants they take.
    /// </summary>
    public class Win32
    {
        #region Constants as Defined in Win32API Related to Windows Messages

        /// <summary>
        /// To Identify the message as Create Window
        /// </summary>
        public const int WM_CREATE = 0x1;

        /// <summary>
        /// To identify the message as Destroy window (WM_DESTROY)
        /// </summary>
        public const int WM_DESTROY = 0x2;

        /// <summary>
        /// To Identify the message as Repaint Window
        /// </summary>
        public const int WM_PAINT = 0xF;

        /// <summary>
        /// WM_CLOSE
        /// </summary>
        public const int WM_CLOSE = 0x10;

        /// <summary>
        /// WM_QUIT
        /// </summary>
        public const int WM_QUIT = 0x12;

        /// <summary>
        /// To identify the message as control color - setting forecolor and backcolor to control. WM_CTLCOLOR
        /// </summary>
        public const int WM_CTLCOLOR = 0x19;

        /// <summary>
        /// To identify the message as control user keyboard press down - WM_KEYDOWN
        /// </summary>
        public const int WM_KEYDOWN = 0x100;

        /// <summary>
        /// To identify the message as control user keyboard press up - WM_KEYUP
        /// </summary>
        public const int WM_KEYUP = 0x101;

        /// <summary>
        /// To identify the message as control user keyboard press - WM_CHAR
        /// </summary>
        public const int WM_CHAR = 0x102;

        /// <summary>
        /// WM_MOUSEFIRST equals WM_MOUSEMOVE and serves as the lower bound when filtering mouse
        /// messages.
        /// </summary>
        public const int WM_MOUSEFIRST = 0x0200;
        public const int WM_MOUSEMOVE = 0x0200;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONUP = 0x0202;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;
        public const int WM_RBUTTONUP = 0x0205;
        public const int WM_RBUTTONDBLCLK = 0x0206;
        public const int WM_MBUTTONDOWN = 0x0207;
        public const int WM_MBUTTONUP = 0x0208;
        public const int WM_MBUTTONDBLCLK = 0x0209;

        /// <summary>
        /// To indentify the messages as HotKeys - WM_HOTKEY
        /// </summary>
        public const int WM_HOTKEY = 0x0312;

        /// <summary>
        /// To send the WM_PAINT message to client.
        /// </summary>
        public const int WM_PRINTCLIENT = 0x0318;

        /// <summary>
        /// To set the Control color for Dialog. WM_CTLCOLORDLG
        /// </summary>
        public const int WM_CTLCOLORDLG = 0x0136;


        /// <summary>
        /// To specify that the PeekMessage will NOT remove the peeked message.
        /// </summary>
        public const int PM_NOREMOVE = 0x0000;


        /// <summary>
        /// To specify that the PeekMessage will remove the peeked message.
        /// </summary>
        public const int PM_REMOVE = 0x0001;

        /// <summary>
        /// These values go to ShowWindow and ShellExecute's nShowCmd. Some names share a value,
        /// such as SW_NORMAL and SW_SHOWNORMAL at 1.
        /// </summary>
        public const int SW_HIDE = 0;
        public const int SW_SHOWNORMAL = 1;
        public const int SW_NORMAL = 1;
        public const int SW_SHOWMINIMIZED = 2;
        public const int SW_SHOWMAXIMIZED = 3;
        public const int SW_MAXIMIZE = 3;
        public const int SW_SHOWNOACTIVATE = 4;
        public const int SW_SHOW = 5;
        public const int SW_MINIMIZE = 6;
        public const int SW_SHOWMINNOACTIVE = 7;
        public const int SW_SHOWNA = 8;
        public const int SW_RESTORE = 9;
        public const int SW_SHOWDEFAULT = 10;
        public const int SW_FORCEMINIMIZE = 11;

        public const int WM_APP = 0x400;
        public const int WM_USER = 0x464;

        /// <summary>
        /// Private messages numbered from WM_APP: 0x401 and 0x402.
        /// </summary>
        public const int WM_START_APPLICATION = WM_APP+1;
        public const int WM_EXIT_APPLICATION = WM_APP+2;

        /// <summary>
        /// WM_USER + 3 = 0x467.
        /// </summary>
        public const int WM_APPLICATION = WM_USER + 3;
        
        #endregion
        /// <summary>
        /// The struct has default sequential layout, so x must stay before y for marshaling.
        /// </summary>
        public struct POINT
        {
            internal int x;
            internal int y;
        }

        /// <summary>
        /// Passed by ref to the native message calls. The declared field order is the marshaled
        /// layout, so fields must not be reordered.
        /// </summary>
        public struct MSG
        {
            internal int hwnd;
            internal UInt32 message;
            internal int wParam;
            internal int lParam;
            internal UInt64 time;
            internal POINT pt;
        }



        /// <summary>
        /// Values combine with |. For example, SND_ASYNC | SND_FILENAME = 0x20001.
        /// </summary>
        [Flags]
        public enum EnPlaySoundFlags
        {
            SND_SYNC = 0x0000,  /* play synchronously (default) */
            SND_ASYNC = 0x0001,  /* play asynchronously */
            SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
            SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
            SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
            SND_PURGE = 0x0040,  /* Purge non-static events for task */
            SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
            SND_FILENAME = 0x00020000, /* name is a file */
            /// <summary>
            /// This value also carries bit 0x0004 besides 0x40000.
            /// </summary>
            SND_RESOURCE = 0x00040004 /* name is a resource name or atom */

        };


        #region Importing Dll's SendMessage(hWnd, msg, wparam, lparam), PeekMessage(), TranslateMessage() DispatchMessage()
        /// <summary>
        /// Sends the message to the Window, WindowProc with Msg, wParam and lParam.
        /// </summary>
        /// <param name="hWnd">WindowHandle</param>
        /// <param name="Msg">The Message to be Process</param>
        /// <param name="wParam">WParam</param>
        /// <param name="lParam">LParam</param>
        /// <returns>Return value contains the results of Message Process</returns>
        [DllImport("user32.dll")]
        public static extern int SendMessage(int hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Queues the message and returns without waiting, while SendMessage blocks until the
        /// window procedure has handled it.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int PostMessage(int hWnd, uint Msg, int wParam, int lParam);

        /// <summary>
        /// Returns at once, with false when no matching message is queued. hWnd 0 means any window
        /// of the calling thread, and a 0/0 range means all messages.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PeekMessage(ref MSG lpMsg, int hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        [DllImport("user32.dll")]
        public static extern bool TranslateMessage(ref MSG lpMsg);

        [DllImport("user32.dll")]
        public static extern uint DispatchMessage(ref MSG lpMsg);

        /// <summary>
        /// Returns the time since pc was restarted in ticks
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern UInt32 GetTickCount();
        #endregion

        /// <summary>
        /// These convert between host order and big-endian network order. On little-endian x86,
        /// htons(0x1234) returns 0x3412.
        /// </summary>
        [DllImport("Ws2_32.dll")]
        public static extern UInt16 htons(UInt16 hostshort);

        [DllImport("Ws2_32.dll")]
        public static extern UInt16 ntohs(UInt16 netshort);

        [DllImport("Ws2_32.dll")]
        public static extern uint htonl(uint hostlong);

        [DllImport("Ws2_32.dll")]
        public static extern uint ntohl(uint netlong);


        /// <summary>
        /// Each DC obtained here has to be handed back with ReleaseDC.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr GetDC(UInt32 hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int ReleaseDC(int hWnd, IntPtr hDC);

        /// <summary>
        /// The returned bitmap handle belongs to the caller.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int width, int height);
        
        /// <summary>
        /// In a 64-bit process ToInt32 throws OverflowException when the handle does not fit in 32
        /// bits.
        /// </summary>
        public static int GetWnd(IntPtr handle)
        {
            return handle.ToInt32();
        }

        #region Function to Allow Flushing of Waiting Messages
        /// <summary>
        /// Flushes the Waiting Messages.
        /// </summary>
        public static void ReleaseMessages()
        {
            // PeekMessage sees only the calling thread's queue, so this must run on the thread
            // that owns the windows. Messages posted during dispatch are handled in the same loop.
            MSG message = new MSG();
            // PM_REMOVE takes each message off the queue. With PM_NOREMOVE the loop would see the
            // same message forever.
            while (PeekMessage(ref message, 0, 0, 0, (uint)Win32.PM_REMOVE))
            {
                TranslateMessage(ref message);
                DispatchMessage(ref message);
            }
        }

        /// <summary>
        /// Flushes the Waiting Messages on a Specific Window.
        /// </summary>
        /// <param name="hWnd">Handle of the Window</param>
        public static void ReleaseMessages(int hWnd)
        {
            // Only messages for hWnd are removed. Messages for other windows stay queued.
            MSG message = new MSG();
            while (PeekMessage(ref message, hWnd, 0, 0, (uint)Win32.PM_REMOVE))
            {
                TranslateMessage(ref message);
                DispatchMessage(ref message);
            }
        }
        #endregion

        #region Import of DLLs Kernel32 (LoadLibrary, FreeLibrary, GetProcAddress), winmm.dll (PlaySound), 
        // user32.dll (ShowWindow, UpdateWindow), shell32.dll(ShellExecute)

        [DllImport("kernel32.dll")]
        public static extern int LoadLibrary(string lpLibFileName);
        /// <summary>
        /// Each successful LoadLibrary raises the module's reference count, and each FreeLibrary
        /// lowers it. A handle of 0 means loading failed.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(int hLibModule);
        [DllImport("kernel32.dll")]
        public static extern int GetProcAddress(int hModule, string lpProcName);

        /// <summary>
        /// Plays a sound file
        /// </summary>
        /// <param name="szSound">Path to the Sound File</param>
        /// <param name="hMod">IntPrt.zero</param>
        /// <param name="flags">SND_SYNC to wait till the music file is played</param>
        [DllImport("winmm.dll")]
        public static extern bool PlaySound(string szSound, IntPtr hMod, EnPlaySoundFlags flags);


        /// <summary>
        /// ShowWindow function sets the specified window's show state.
        /// </summary>
        /// <param name="hWnd">Handle of the Window to Show</param>
        /// <param name="nCmdShow">SW_NORMAL - To make the window visible</param>
        /// <returns>Not Used</returns>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern int ShowWindow(int hWnd, int nCmdShow);

        /// <summary>
        /// To redraw the window at any time, by calling the UpdateWindow function.
        /// UpdateWindow causes the window to receive a WM_PAINT message.
        /// </summary>
        /// <param name="hWnd">Handle of the Window</param>
        /// <returns>Not Used</returns>
        [DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, ExactSpelling = true)]
        public static extern int UpdateWindow(int hWnd);

        /// <summary>
        /// Windows may refuse to move a window to the foreground when the calling process is not
        /// allowed to.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(int hWnd);

        /// <summary>
        /// To Shell Execute any Web Page or File associated with Shell with default Browser or PDF Reader
        /// </summary>
        /// <param name="hwnd">Handle of the window</param>
        /// <param name="lpOperation"> A pointer to a null-terminated string, referred to in this case as a verb,                       specifying the action to be performed. The set of available verbs depends on the                     particular file or folder. Generally, the actions available from an object's shortcut menu                     are available verbs.
        ///
        ///The following verbs are commonly used.
        ///
        ///edit
        ///Launches an editor and opens the document for editing. If lpFile is not a document file, the function will fail.
        ///
        ///explore
        ///Explores a folder specified by lpFile.
        ///
        ///find
        ///Initiates a search starting from the specified directory.
        ///
        ///open
        ///Opens the file specified by the lpFile parameter. The file can be an executable file, a document file, or a folder.
        ///
        ///print
        ///Prints the document file specified by lpFile. If lpFile is not a document file, the function will fail.
        ///
        ///runas
        ///Launches an application as a different user. If lpFile is not an executable file, the function will fail. Windows 2000: This is not supported.
        ///
        ///This parameter can be NULL. In that case, the default verb is used if available. If not, the "open" verb is used. If neither verb is available, the system uses the first verb listed in the registry.</param>
        /// <param name="lpFile">A pointer to a null-terminated string that specifies the file or object on which to execute the specified verb. To specify a Shell namespace object, pass the fully qualified parse name. Note that not all verbs are supported on all objects. For example, not all document types support the "edit" verb.</param>
        /// <param name="lpParameters">
        /// A pointer to a null-terminated string that contains the application parameters. 
        ///The parameters must be separated by spaces. If the lpFile parameter specifies an                                 executable file associated with a document file, lpParameters should be NULL.</param>
        /// <param name="lpDirectory">A pointer to a null-terminated string that specifies the default (working) directory for the action. If this value is NULL, the current working directory is used. If relative path is provided at lpFile, do not use this parameter.</param>
        /// <param name="nShowCmd">Specifies how an application is to be displayed when it is opened. If lpFile specifies a document file, the flag is simply passed to the associated application. It is up to the application to decide how to handle it.
        ///SW_HIDE
        ///Hides the window and activates another window.
        ///SW_MAXIMIZE
        ///Maximizes the specified window.
        ///SW_MINIMIZE
        ///Minimizes the specified window and activates the next top-level window in the Z order.
        ///SW_RESTORE
        ///Activates and displays the window. If the window is minimized or maximized, the system restores it to its original size and position. An application should specify this flag when restoring a minimized window.
        ///SW_SHOW
        ///Activates the window and displays it in its current size and position.
        ///SW_SHOWDEFAULT
        ///Sets the show state based on the SW_* value specified in the STARTUPINFO structure passed to the CreateProcess function by the program that started the application.
        ///SW_SHOWMAXIMIZED
        ///Activates the window and displays it as a maximized window.
        ///SW_SHOWMINIMIZED
        ///Activates the window and displays it as a minimized window.
        ///SW_SHOWMINNOACTIVE
        ///Displays the window as a minimized window. The active window remains active.
        ///SW_SHOWNA
        ///Displays the window in its current state. The active window remains active.
        ///SW_SHOWNOACTIVATE
        ///Displays a window in its most recent size and position. The active window remains active.
        ///SW_SHOWNORMAL
        ///Activates and displays a window. If the window is minimized or maximized, the system restores it to its original size and position. An application should specify this flag when displaying the window for the first time.
        /// </param>
        [DllImport("shell32.dll", EntryPoint = "ShellExecute", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int ShellExecute(int hwnd, string lpOperation,
        string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
        #endregion

        #region Imports from user32.dll to Register Hot Keys
        /// <summary>
        /// The values match the native MOD_ALT, MOD_CONTROL, MOD_SHIFT and MOD_WIN bits and combine
        /// with |. For example, Control | Shift = 6.
        /// </summary>
        [Flags]
        public enum KeyModifiers
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            Windows = 8
        }

        /// <summary>
        /// To define the HotKeys with Key combination.
        /// When global hot key is pressed, system would send WM_HOTKEY message to window message queue.
        /// </summary>
        /// <param name="hWnd">The window which will be poping up when hotkey is occured.</param>
        /// <param name="id">Some integer number for identification, it will be used when accesses WM_HOTKEY message in TranslateMessage is defined.</param>
        /// <param name="fsModifiers">Modifier keys that will be pressed along with global hot key. May have 0 to 4 modifiers selected.</param>
        /// <param name="vk">The global hot key</param>
        /// <returns>Valid Hot Key Return non Zero Value</returns>
        [DllImport("user32.dll")]
        public static extern int RegisterHotKey(int hWnd, int id, KeyModifiers fsModifiers, Keys vk);
        
        /// <summary>
        /// Unregister the Registered Key
        /// </summary>
        /// <param name="hWnd">Window Handle Registered for this application</param>
        /// <param name="id">Id of the Hot Key to be Unregistered</param>
        /// <returns>Returns 1 When Hot Key UnRegistered. Else Returns 0.</returns>
        [DllImport("user32.dll")]
        public static extern int UnregisterHotKey(int hWnd, int id);
        #endregion

        #region Function to Play Sound
        /// <summary>
        /// Play the sound from File
        /// </summary>
        /// <param name="szSound">Full Path of the Sound File including the File Name</param>
        public static void PlayingSound(string szSound, EnPlaySoundFlags flags)
        {
            // The module handle is zero because szSound names a file or alias. The result is
            // discarded, so a failure to play is silent.
            PlaySound(szSound, IntPtr.Zero, flags);
        }

        #endregion
        #region Function to Sleep
        /// <summary>
        /// To Sleep for a Given Seconds
        /// </summary>
        public static void SleepInSec(int sec)
        {
            // Each second is five 195 ms sleeps, 975 ms in all, with queued messages pumped
            // between them so the UI keeps responding. A sec of 0 or less returns at once.
            for (int i = sec; i > 0; i--)
            {
                for (int j = 5; j > 0; j--)
                {
                    Thread.Sleep(195);
                    ReleaseMessages();
                }
            }
        }
        #endregion

    }
}
