/*
 * Shows a grid of master keys, one row per key number with its label, in a panel sized from the
 * MSU's key count. SetRefToMainForm must run first: it stores the MSU that PopulateGrid and the
 * disable methods read, and the disable methods use that MSU without a null check. Grid mouse and
 * selection events are turned into row numbers and passed on through the three public events.
 * DisableRow and EnableRow take 1-based key numbers, while SetSelectedRow passes its index to the
 * grid unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LorvoTia.Common;

namespace IntelliFile4
{
    public delegate void ptrHandleMKLabelMouseDown(int iRow);//delegate for mouse down event
    public delegate void ptrHandleMKLabelSelectIndex(int iRow);//delegate for select index event
    public delegate void ptrHandleMKLabelMouseUp(int iRow);//delegate for mouse up event
    
    public partial class MKLabels : UserControl
    {
        
        /// <summary>
        /// Owners subscribe here; each event is raised only when it has a handler, and it gets the
        /// row the grid reports.
        /// </summary>
        public event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;
        public event ptrHandleMKLabelSelectIndex m_ptrHandleMKLabelSelectIndex;
        public event ptrHandleMKLabelMouseUp m_ptrHandleMKLabelMouseUp;
        
        /// <summary>
        /// Stays null until SetRefToMainForm supplies a main form whose MSU is not null.
        /// </summary>
        private JalviNo.IC2.MSU m_pMSU;// ref to the MSU
        private foMainForm m_pMainForm;// ref to the main form

        /// <summary>
        /// Holds the 1-based number of the first master key with a non-empty label, or 0 when there
        /// is none or no MSU. It is computed once in SetRefToMainForm and can be overwritten
        /// through the property.
        /// </summary>
        private int m_iFirstAssignedMKRow ;
        public Int32 FirstAssignedMKRow { get { return m_iFirstAssignedMKRow; } set { m_iFirstAssignedMKRow = value; } }

        public MKLabels()
        {
            InitializeComponent();
            
            // Set the Style
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            // Assign color schemes
            BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            panelMK.BackColor = CommonColor.PANEL_BACKGROUND;
            nilesShapeKey.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
            nilesShapeLabel.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
            nilesShapeMK.BackColor = CommonColor.USER_CONTROL_GOLD;

            // Zero ref pointers
            m_pMainForm = null;
            m_pMSU = null;
        }
        public void SetRefToMainForm(foMainForm pMainForm)
        {
            // These header colors are applied on every call, even when pMainForm is null.
            nilesShapeMK.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeMK.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
        
            nilesShapeKey.BackRegion = CommonColor.GRID_HEADER_TITLE;
            nilesShapeLabel.BackRegion = CommonColor.GRID_HEADER_TITLE;
            
            m_pMainForm = pMainForm;
            if (m_pMainForm != null)
            {
                m_pMSU = pMainForm.m_pMSU;
                if (m_pMSU != null)
                {
                    nilesXGridMK.MaxRowDesign = m_pMSU.MaxMasterKeys;
                    // Allows about 20.8 pixels per key, and the panel adds 62 for the headers
                    // above the grid, which starts at y=56. For example, 12 keys give 249.6,
                    // truncated to 249, so the panel is 311.
                    int iGridHeight = (int)(20.8 * (float)m_pMSU.MaxMasterKeys);
                    nilesXGridMK.Height = iGridHeight;
                    panelMK.Height = iGridHeight + 62;
                }
            
                 // Runs only when a main form is given; with a null MSU it yields 0.
                 FirstAssignedMKRow = GetFirstAssignedMKRow(); 
            }
        }
        public void PopulateGrid()
        {
            if (m_pMSU != null )
            {
                // Key numbers are 1-based and grid rows are zero-based, so every call uses i - 1.
                for(int i=1; i<=m_pMSU.MaxMasterKeys;i++) 
                {
                    nilesXGridMK.SetItemText(i - 1, 0, i.ToString());
                    nilesXGridMK.SetItemText(i - 1, 1, m_pMSU[i].Label);
                    // The row for key 8 is disabled in the DUAL_TV and TV_ARRAY setups; this
                    // method never re-enables it.
                    if( i == 8)
                    {
                        if (m_pMSU.TvSetup == JalviNo.IC2.EnMSUTvSetup.DUAL_TV || m_pMSU.TvSetup == JalviNo.IC2.EnMSUTvSetup.TV_ARRAY)
                        {
                            nilesXGridMK.DisableRow(i - 1);
                        }
                    }                    
                }
            }
        }
        public void DisbleMKWithCiNetComp()
        {
            // Every key whose component sits on a CiNet port has its row disabled; enabled rows
            // are left as they are.
            for (int i = 1; i <= m_pMSU.MaxMasterKeys; i++)
            {
                if (m_pMSU[i].ComponentPortType == JalviNo.IC2.EnPortType.CiNet)
                {
                    nilesXGridMK.DisableRow(i - 1);
                }
            }

        }
        public void DisbleMKWithCiNetCompExceptImAudio()
        {
            JalviNo.IC2.Component pComponent = null;
            JalviNo.IC2.MasterKey pMasterKey = null;

            for (int i = 1; i <= m_pMSU.MaxMasterKeys; i++)
            {
                pMasterKey = m_pMSU[i];
                if (pMasterKey.ComponentPortType == JalviNo.IC2.EnPortType.CiNet)
                {
                    // The component is looked up by its CiNet port. If no component is found, the
                    // row stays enabled, and the type is compared in lower case, so any casing of
                    // "im_audio" keeps the row enabled.
                    pComponent = m_pMSU.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.CiNet, pMasterKey.ComponentPort);
                    if (pComponent != null)
                    {
                        if( pComponent.Type.ToLower() != "im_audio" )
                        {
                         nilesXGridMK.DisableRow(i - 1);   
                        }
                    }
                }
            }
        }
        public void SetSelectedRow(Int32 iRow)
        {
            nilesXGridMK.SelectedIndex = iRow;
        }
        public void DisableRow(Int32 iRow)
        {
            // Converts the 1-based key number to the zero-based grid row.
            nilesXGridMK.DisableRow(iRow-1);
        }
        public void EnableRow(Int32 iRow)
        {
            nilesXGridMK.EnableRow(iRow-1);
        }
        private Int32 GetFirstAssignedMKRow()
        {
            Int32 iRow = 0;
            if (m_pMSU != null)
            {
                // The scan stops at the first key with a non-empty label.
                for (Int32 i = 1; i <= m_pMSU.MaxMasterKeys; i++)
                {
                    if (m_pMSU[i].Label != "")
                    {
                        iRow = i;
                        break;
                    }
                }
            }
            return iRow;
        }   

        // Event handlers for the grid

        private void nilesXGridMK_GridMouseDown(object sender, MouseEventArgs e)
        {
            Point p, pt;
            int iRow, iCol;
            
            // Takes the row from the current screen mouse position rather than from e. iRow is
            // preset to 0 before the lookup.
            pt = Control.MousePosition;
            p = new Point(pt.X, Control.MousePosition.Y);
            iRow=0;iCol=0;
            nilesXGridMK.GetRowColumnFromPoint(p, ref iRow, ref iCol);  //  get the row and column of the record we are on

            if (m_ptrHandleMKLabelMouseDown != null)
            {
                m_ptrHandleMKLabelMouseDown(iRow);
            }
        }

        private void nilesXGridMK_GridMouseUp(object sender, MouseEventArgs e)
        {
            
            Point p, pt;
            int iRow, iCol;
            
            pt = Control.MousePosition;
            p = new Point(pt.X, Control.MousePosition.Y);
            iRow=0;iCol=0;
            nilesXGridMK.GetRowColumnFromPoint(p, ref iRow, ref iCol);  //  get the row and column of the record we are on
            if (m_ptrHandleMKLabelMouseUp != null)
            {
                m_ptrHandleMKLabelMouseUp(iRow);
            }
        }

        private void nilesXGridMK_m_SelIndexChanged(object Item, int ItemIndex)
        {
            // A cleared selection (-1) is not passed on to subscribers.
            if (nilesXGridMK.SelectedIndex != -1)
            {
                if (m_ptrHandleMKLabelSelectIndex != null)
                {
                    m_ptrHandleMKLabelSelectIndex(nilesXGridMK.SelectedIndex);
                }
            }
        }

        // Paint handler
        protected override void OnPaint(PaintEventArgs e)
        {
            // Adds nothing beyond the base painting.
            base.OnPaint(e);
        }
    }
}
