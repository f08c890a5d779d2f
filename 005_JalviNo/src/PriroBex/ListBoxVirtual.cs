using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;

namespace PriroBex
{
    /// <summary>
    /// List box that handles scrolling, mouse wheel and painting messages for the grid.
    /// </summary>
    public class ListBoxVirtual : ListBox
    {
        #region SendMessage defines

        /// <summary>
        /// Line and page codes share values because the same codes serve both vertical and
        /// horizontal scrolling; only the message tells them apart.
        /// </summary>
        private const int SB_LINEUP = 0;        // up arrow clicked
        private const int SB_LINELEFT = 0;      // left arrow clicked 
        private const int SB_LINEDOWN = 1;      // down arrow clicked
        private const int SB_LINERIGHT = 1;     // right arrow clicked
        private const int SB_PAGEUP = 2;        // bar clicked up from slider
        private const int SB_PAGELEFT = 2;      // bar clicked left from slider
        private const int SB_PAGEDOWN = 3;      // bar clicked right from slider
        private const int SB_PAGERIGHT = 3;     // bar clicked right from slider

        #region Event Notify Windows Messages
        private const int WM_ERASEBKGND = 0x0014;                   // Control Needs Painting

        private const int WM_MOUSEWHEEL = 0x020A;                   // Mouse Wheel
        private const int WM_VSCROLL = 0x0115;                      // Vertical Scrollbar Only
        private const int WM_KEYDOWN = 0x100;                       // Key has been pressed down

        private const int WM_NCPAINT = 0x0085;                      // Draw Paint

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(int hWnd,				// handle to destination window 
            uint Msg,           // message 
            int wParam,			// first message parameter 
            int lParam          // second message parameter 
            );

        #endregion
        #endregion
       
        #region Local Parameters

        public event EventHandler m_fnUpdateEv;                     // Update an event to an entity
        public event EventHandler m_fnRepaintControls;              // Repaint an event to an entity

        private System.ComponentModel.Container m_Components = null;    // Child container 

        /// <summary>
        /// It starts true, so background erasing is suppressed until a wheel, key or scroll message
        /// clears it.
        /// </summary>
        private bool m_bBlockEraseBackGnd = true;                   // when set true to perform the following work around
        																// the while() loop of the SedctionDescend will trigger a
        																// WM_ERASEBKGND event, which will inturn cause the control
        																// to flicker.... ugly...
        																// by trapping it within the class we control it more!
        private bool m_bEnableWheel = true;

        /// <summary>
        /// MaxRow is the limit for wheel-down selection. It stays 0 until it is set, and while it
        /// is 0 wheel-down never moves the selection.
        /// </summary>
        private int m_iMaxRow = 0;

        private bool m_bHeader = true;

        private ZalvazoXGrid m_pParent;

        private ZalvazoXGridEdit m_TxtBox;

        #endregion

        #region Constructor / Destructor
        public ListBoxVirtual(ZalvazoXGrid pParent)
        {
            m_pParent = pParent;

            InitializeComponent();
            Controls.Add((Control)m_TxtBox);
        }
        #endregion

        #region Services 

        internal bool BlockEraseBackGnd
        {
            get
            {
                return m_bBlockEraseBackGnd;
            }
            set
            {
                m_bBlockEraseBackGnd = value;
            }
        }
        internal bool EnableMouseWheel
        {
            get
            {
                return m_bEnableWheel;
            }
            set
            {
                m_bEnableWheel = value;
            }
        }

        internal int MaxRow
        {
            get
            {
                return m_iMaxRow;
            }
            set
            {
                m_iMaxRow = value;
            }
        }
        internal bool Header
        {
            get
            {
                return m_bHeader;
            }
            set
            {
                m_bHeader = value;
            }
        }

        public ZalvazoXGridEdit TxtBox
        {
            get
            {
                return m_TxtBox;
            }
        }
        #endregion

        #region User Define Helpers
        
        /// <summary>
        /// Splits the low 32 bits into two signed 16-bit halves. For a wheel WParam the high half
        /// is the wheel delta, so one notch up gives Y = 120 and one notch down gives Y = -120.
        /// </summary>
        private void GetXY(IntPtr Param,out int X,out int Y)
        {
            byte[] b = BitConverter.GetBytes(unchecked((int)Param.ToInt64()));

            X = BitConverter.ToInt16(b,0);
            Y = BitConverter.ToInt16(b,2);
        }

        #endregion

        #region WndProc Override

        ///<summary>overload</summary>
        ///<param name="ref message">simply needed for overloading</param>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // The owner is notified, but the message still falls through to the base handler
                // so the frame is still drawn.
                case WM_NCPAINT:
                    if (m_fnRepaintControls != null)
                    {
                        m_fnRepaintControls(null, null);
                    }
                    break;

                case WM_ERASEBKGND:
                    // Returning without calling base handling leaves the background unerased,
                    // which prevents flicker while selection changes repaint.
                    if (m_bBlockEraseBackGnd)
                        return;
                    break;
                case WM_MOUSEWHEEL:
                    if (!m_bEnableWheel)
                        return;

                    // The wheel moves the selection instead of scrolling, so it only works in
                    // single-selection mode. In other modes the wheel is ignored completely.
                    if (SelectionMode != SelectionMode.One)
                        return;

                    m_bBlockEraseBackGnd = false;

                    int X,Y;
                    GetXY(m.WParam,out X,out Y);

                    // A positive delta means the wheel moved up, so the selection moves up one
                    // row. The row at iH is the top limit, which skips a header row at index 0.
                    if ( Y >0 ) // 120
                    {
                        int iH;
                        if (m_bHeader)
                        {
                            iH = 1;
                        }
                        else
                        {
                            iH = 0;
                        }

                        bool bDec = false;
                        if (SelectedIndex > iH)
                        {
                            SelectedIndex--;
                            
                            bDec = true;
                        }
                        if (m_bHeader == true)
                        {
                            if (bDec == true)
                            {
                                if (SelectedIndex == 1)
                                {
                                    // When the selection reaches row 1 under a header, scrolling
                                    // one more line brings the header row 0 back into view.
                                    SendMessage(Handle.ToInt32(), WM_VSCROLL, SB_LINEUP, 0);
                                    return;
                                }
                            }
                        }
                    }
                    else
                    {
                        if (SelectedIndex < m_iMaxRow - 1)
                        {
                            SelectedIndex++;
                        }
                    }
                    // Wheel messages never reach the base handler, so the default list box
                    // scrolling does not happen.
                    return;

                case WM_KEYDOWN:        
                case WM_VSCROLL:

                    // Keyboard and scrollbar input turn erasing back on and notify the owner
                    // before the default handling runs.
                    m_bBlockEraseBackGnd = false;

                    if (m_fnUpdateEv != null)
                    {
                        m_fnUpdateEv(null, null);
                    }
                    break;
            }
            // Every message not returned above reaches the base handler, including WM_ERASEBKGND
            // once blocking has been turned off.
            base.WndProc(ref m);
        }
        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // ListBoxVirtual
            // 
            this.Name = "ListBoxVirtual";
            this.Size = new System.Drawing.Size(174, 192);

            m_TxtBox = new ZalvazoXGridEdit(m_pParent);

            m_TxtBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            m_TxtBox.MaxLength = 25;
            m_TxtBox.Name = "txtBox";
            m_TxtBox.ForeColor = Color.Black;

            m_TxtBox.Hide();

        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_Components != null)
                {
                    m_Components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
