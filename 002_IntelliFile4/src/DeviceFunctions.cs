/*
 * Shows a device component's functions as label and key-code rows in a grid, and turns a click on
 * a row into a sequence item. PopulateGrid fills the grid from a component's key-code list and
 * keeps that component. The mouse-down handler reads it back to build the item from the
 * component's port type, its port number and the clicked row's key code, then starts a copy
 * drag-and-drop. The same item is kept so that a following double click can raise
 * m_ptrHandleDFDoubleClick with it. The lookup methods read grid cells by row or by key code.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using JalviNo.IC2;
using LorvoTia.Common;
using PriroBex;

namespace IntelliFile4
{
    /// <summary>
    /// Signature of the double-click event; it receives the item built by the first click of the
    /// double click.
    /// </summary>
    public delegate void	ptrHandleDFDoubleClick(SeqItem Item);

	public class DeviceFunctions : System.Windows.Forms.UserControl
	{
        #region Data
        private System.ComponentModel.IContainer components;
		private Panel				panelDeviceFunctions;
		private ZalvazoXGrid			zalvazoXGridDeviceFunctions;
		private ZalvazoShape			zalvazoShapeDevicefunctions;

		/// <summary>
		/// Taken from the main form in SetRefToMainForm; stays null until that is called with a
		/// non-null form.
		/// </summary>
		private JalviNo.IC2.MSU	    m_pMSU			= null;
		/// <summary>
		/// Grid row under the cursor while a mouse-down is handled; reset to -1 once the handler
		/// finishes.
		/// </summary>
		private	int					        m_iDraggedRow	= -1;
		/// <summary>
		/// Component last passed to PopulateGrid; the mouse-down handler reads its port data and
		/// key-code list, so grid row order must match that list.
		/// </summary>
		private Component			        m_Comp			= null;
        /// <summary>
        /// Holds the item from the last single-click drag. It is cleared on each first press, so a
        /// double click reports only the item built by its own first click.
        /// </summary>
        private SeqItem                     m_DblClickSeqItem = null;
        #endregion

        #region Events
        /// <summary>
        /// Raised on a grid double click, only when a subscriber exists and an item was built.
        /// </summary>
        public event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick;
        #endregion

        #region Disposal
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.panelDeviceFunctions = new System.Windows.Forms.Panel();
            this.zalvazoXGridDeviceFunctions = new PriroBex.ZalvazoXGrid();
            this.zalvazoShapeDevicefunctions = new PriroBex.ZalvazoShape();
            this.panelDeviceFunctions.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelDeviceFunctions
            // 
            this.panelDeviceFunctions.Controls.Add(this.zalvazoXGridDeviceFunctions);
            this.panelDeviceFunctions.Controls.Add(this.zalvazoShapeDevicefunctions);
            this.panelDeviceFunctions.Location = new System.Drawing.Point(0, 0);
            this.panelDeviceFunctions.Name = "panelDeviceFunctions";
            this.panelDeviceFunctions.Size = new System.Drawing.Size(131, 302);
            this.panelDeviceFunctions.TabIndex = 26;
            // 
            // zalvazoXGridDeviceFunctions
            // 
            this.zalvazoXGridDeviceFunctions.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridDeviceFunctions.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridDeviceFunctions.ColumnBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.zalvazoXGridDeviceFunctions.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridDeviceFunctions.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridDeviceFunctions.ColumnSelectedBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.zalvazoXGridDeviceFunctions.ColumnWrap = false;
            this.zalvazoXGridDeviceFunctions.DoubleBufferingEnabled = true;
            this.zalvazoXGridDeviceFunctions.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridDeviceFunctions.EnableDrag = true;
            this.zalvazoXGridDeviceFunctions.EnableDrop = false;
            this.zalvazoXGridDeviceFunctions.EnableMouseWheel = true;
            this.zalvazoXGridDeviceFunctions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoXGridDeviceFunctions.GridDesign = "20!0!2!Label!0!Label!100!Code!0!Code!20!";
            this.zalvazoXGridDeviceFunctions.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridDeviceFunctions.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.zalvazoXGridDeviceFunctions.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridDeviceFunctions.HeaderForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridDeviceFunctions.HeaderWrap = true;
            this.zalvazoXGridDeviceFunctions.Location = new System.Drawing.Point(4, 31);
            this.zalvazoXGridDeviceFunctions.MaxRowDesign = 100;
            this.zalvazoXGridDeviceFunctions.Name = "zalvazoXGridDeviceFunctions";
            this.zalvazoXGridDeviceFunctions.SelectedIndex = -1;
            this.zalvazoXGridDeviceFunctions.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridDeviceFunctions.ShowSelected = true;
            this.zalvazoXGridDeviceFunctions.Size = new System.Drawing.Size(122, 265);
            this.zalvazoXGridDeviceFunctions.TabIndex = 0;
            this.zalvazoXGridDeviceFunctions.TabStop = false;
            this.zalvazoXGridDeviceFunctions.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridDeviceFunctions_GridMouseDown);
            this.zalvazoXGridDeviceFunctions.GridDoubleClick += new PriroBex.SelectedClickDeleg(this.zalvazoXGridDeviceFunctions_GridDoubleClick);
            // 
            // zalvazoShapeDevicefunctions
            // 
            this.zalvazoShapeDevicefunctions.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeDevicefunctions.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeDevicefunctions.Cut = 4;
            this.zalvazoShapeDevicefunctions.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeDevicefunctions.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeDevicefunctions.Location = new System.Drawing.Point(2, 5);
            this.zalvazoShapeDevicefunctions.Name = "zalvazoShapeDevicefunctions";
            this.zalvazoShapeDevicefunctions.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeDevicefunctions.Size = new System.Drawing.Size(125, 23);
            this.zalvazoShapeDevicefunctions.TabIndex = 24;
            this.zalvazoShapeDevicefunctions.Text = "Device Functions";
            this.zalvazoShapeDevicefunctions.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // DeviceFunctions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelDeviceFunctions);
            this.Name = "DeviceFunctions";
            this.Size = new System.Drawing.Size(131, 301);
            this.panelDeviceFunctions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        #region Properties
        public int DraggedRow
        {
            get { return m_iDraggedRow; }
            set { m_iDraggedRow = value; }
        }

        public SeqItem DblClickSeqItem
        {
            get { return m_DblClickSeqItem; }
            set { m_DblClickSeqItem = value; }
        }
        #endregion

        #region Constructor

        public DeviceFunctions()
		{
			InitializeComponent();
            // Turns on buffered, user-drawn painting so the control redraws without flicker when
            // resized.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint , true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer , true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // CommonColor values replace the colors set in InitializeComponent, so the shared
            // palette decides the final look.
            this.BackColor                          = CommonColor.USER_CONTROL_BACK_COLOR;
            panelDeviceFunctions.BackColor          = CommonColor.PANEL_BACKGROUND;


            zalvazoXGridDeviceFunctions.ColumnBackColorRegion     = CommonColor.DEVICE_FUNCTION_GRID_COLUMN_BACK_COLOR;

            zalvazoShapeDevicefunctions.BackRegion    = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeDevicefunctions.ForeColor     = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            m_pMSU = null;
            m_Comp = null;
        }
        #endregion

        #region Methodes
        /// <summary>
        /// A null form leaves the current MSU reference unchanged.
        /// </summary>
        public void SetRefToMainForm(foMainForm pMainForm)
		{
			if(pMainForm != null)
			{
				m_pMSU		= pMainForm.m_pMSU;
			}
		}

		/// <summary>
		/// Clears the grid, then grows its row capacity before writing. For example, with 103
		/// entries and a capacity of 100, the first pass raises the capacity to 105 when the count
		/// reaches 100. Capacity only grows and never shrinks. A null component only clears the
		/// grid and keeps the previous m_Comp.
		/// </summary>
		public void PopulateGrid(Component Comp)
		{
			ClearDataFields();
			if(Comp != null)
			{
				int	iRowCnt	= 0;
				m_Comp = Comp;
				foreach(KeyCodeLabel pKCL in Comp.KeyCodeLabelList)
				{
					if(iRowCnt == zalvazoXGridDeviceFunctions.MaxRowDesign)
					{
						zalvazoXGridDeviceFunctions.MaxRowDesign += 5;
					}
					iRowCnt++;
				}
				iRowCnt	= 0;
				foreach(KeyCodeLabel pKCL in Comp.KeyCodeLabelList)
				{
					zalvazoXGridDeviceFunctions.SetItemText(iRowCnt, 0, pKCL.Label);
					zalvazoXGridDeviceFunctions.SetItemText(iRowCnt, 1, pKCL.KeyCode.ToString());

					iRowCnt++;
				}
				// Going to -1 first makes the switch to row 0 a change, even when row 0 was
				// already selected.
				zalvazoXGridDeviceFunctions.SelectedIndex = -1;
				zalvazoXGridDeviceFunctions.SelectedIndex =  0;

			}
		}

		public void SetGridTitle(string strTitle)
		{
			zalvazoShapeDevicefunctions.Text = strTitle;
		}

		/// <summary>
		/// Returns "" for a negative row; otherwise the label text in column 0.
		/// </summary>
		public string GetDFItemText(int iRow)
		{
			string strRetVal	= "";

			if(iRow >= 0)
			{
				strRetVal	= zalvazoXGridDeviceFunctions.GetItemText(iRow, 0);
			}

			return strRetVal;
		}

		public string GetDFItemKeyCode(int iRow)
		{
			string strRetVal	= "";

			if(iRow >= 0)
			{
				strRetVal	= zalvazoXGridDeviceFunctions.GetItemText(iRow, 1);
			}
			return strRetVal;
		}
		/// <summary>
		/// Scans every designed row for column-1 text equal to the decimal form of the key code, so
		/// key code 12 matches the cell "12". The first match wins, and "" comes back when nothing
		/// matches.
		/// </summary>
		public string GetDFItemKeyLabel(int iKeyCode)
		{
			string strRetVal	= "";
			for(int iRowCnt = 0; iRowCnt < zalvazoXGridDeviceFunctions.MaxRowDesign; iRowCnt++)
			{
				if(zalvazoXGridDeviceFunctions.GetItemText(iRowCnt, 1) == iKeyCode.ToString())
				{
					strRetVal	= zalvazoXGridDeviceFunctions.GetItemText(iRowCnt, 0);
					break;
				}
			}
			return strRetVal;
		}
		public void ClearDataFields()
		{
			zalvazoXGridDeviceFunctions.Clean();
		}
        #endregion

        #region XGrid_Eventhandler
        private void zalvazoXGridDeviceFunctions_GridMouseDown(object sender, MouseEventArgs e)
		{
            // Runs only on the first press; a double click's second press has Clicks == 2, so the
            // item from the first press survives for GridDoubleClick.
            if (e.Clicks == 1)
            {
                DblClickSeqItem = null;
                string strItemtext = "";
                Point pntRelativeInGrig = new Point();
                int iRow = 0;
                int iCol = 0;

                pntRelativeInGrig = new Point(MousePosition.X, MousePosition.Y);

                zalvazoXGridDeviceFunctions.GetRowColumnFromPoint(pntRelativeInGrig, ref iRow, ref iCol);

                m_iDraggedRow = iRow;

                if (m_iDraggedRow > -1)
                {
                    strItemtext = zalvazoXGridDeviceFunctions.GetItemText(m_iDraggedRow, iCol);
                }

                // A blank cell or a point outside the rows builds no item, so a later double click
                // raises nothing.
                if (m_iDraggedRow > -1 && strItemtext != "")
                {
                    SeqItem pNewItem = new SeqItem();
                    // RS232 and CiNet ports map to their own data types; any other port type is
                    // treated as IR.
                    if (m_Comp.PortType == EnPortType.RS232)
                    {
                        pNewItem.SeqDataType = EnSeqDataType.RS232;
                    }
                    else if (m_Comp.PortType == EnPortType.CiNet)
                    {
                        pNewItem.SeqDataType = EnSeqDataType.CINET;
                    }
                    else
                    {
                        pNewItem.SeqDataType = EnSeqDataType.IR;
                    }

                    pNewItem.Port = (byte)m_Comp.PortNumber;

                    KeyCodeLabel pKCL = (KeyCodeLabel)m_Comp.KeyCodeLabelList[iRow];
                    pNewItem.KeyCode = pKCL.KeyCode;
                    // DoDragDrop blocks until the drag ends, so the item is stored for double
                    // click only after the drop completes or is cancelled.
                    zalvazoXGridDeviceFunctions.DoDragDrop(pNewItem, System.Windows.Forms.DragDropEffects.Copy);
                    DblClickSeqItem = pNewItem;
                }

                m_iDraggedRow = -1;
            }
		}

        private void zalvazoXGridDeviceFunctions_GridDoubleClick(object sender, System.EventArgs e)
        {
            if (m_ptrHandleDFDoubleClick != null && DblClickSeqItem != null)
            {
                m_ptrHandleDFDoubleClick(DblClickSeqItem);
            }
        }
        #endregion

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
