/*
 * Shows each IR port's connected device beside a Pass or Don't Pass choice for global IR output,
 * read from and written to the data store in MSUDS. GetInfoFromMSU fills the Global IR Output grid
 * first, which may pick a default row, then fills the device grid at that row. Both grids share
 * one selected row, m_iSelectedRow, whose number equals the IR port number, and a click on either
 * grid moves the other to match. Clicking a Pass or Don't Pass cell writes GlobalIR on that port's
 * component, redraws the grid and sets the modified flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IntelliFile4
{
    public class GlobalIRRouting : UserControlBase
    {
        // Defining Variables
		#region Class Data Members

        private int m_iSelectedRow;

		#endregion
		
        // Defining Controls Used
		#region Controls

        private System.Windows.Forms.Panel panelIRDevice;
        /// <summary>
        /// Lists Port, Brand, Type and Model for up to eight IR ports, one row per port.
        /// </summary>
        private PriroBex.ZalvazoXGrid nilesXGridIRDevice;
        private PriroBex.ZalvazoShape nilesShape2;
        private System.Windows.Forms.Panel panel1;
        private PriroBex.ZalvazoShape nilesShapeGlobalIROutput;
        /// <summary>
        /// Holds an X under Pass or Don't Pass for each configured port, in rows that line up with
        /// the device grid.
        /// </summary>
        private PriroBex.ZalvazoXGrid nilesXGridGlobalIROutput;
        private System.Windows.Forms.Label labelTitle;
		#endregion //Member Data Variable Declarations  
        #region Constructor
        public GlobalIRRouting(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            //Set Screen Title Text Color
            labelTitle.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;

            //Set control color
            nilesShape2.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            nilesShape2.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            nilesShapeGlobalIROutput.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            nilesShapeGlobalIROutput.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            nilesXGridIRDevice.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
            nilesXGridGlobalIROutput.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;

            panelIRDevice.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;

            // -1 means no row chosen yet, so the next PopulateGlobalIRGrid call selects the first
            // configured port.
            m_iSelectedRow = -1;

        }
        #endregion

        #region Override Methods
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                // Runs before the device grid is filled because it may set m_iSelectedRow, which
                // PopulateGrid then uses as the row to select.
                PopulateGlobalIRGrid();
                IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref nilesXGridIRDevice, JalviNo.IC2.EnPortType.IR, m_iSelectedRow, false);
            }
        }
        /// <summary>
        /// Walks ports 1 through MaxRowDesign and, for each IR component with non-empty Brand, Type
        /// and Model, puts an X in column 0 for PASS or column 1 for any other value; other ports
        /// stay blank, and if none qualifies and no row was chosen, SelectedIndex ends as -1.
        /// </summary>
        private void PopulateGlobalIRGrid()
        {
            JalviNo.IC2.Component c = null;
            nilesXGridGlobalIROutput.Clean();

            for (int i = 1; i <= nilesXGridGlobalIROutput.MaxRowDesign; i++)
            {
                c = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.IR, i);

                if (c != null &&
                (c.Brand != string.Empty && c.Type != string.Empty && c.Model != string.Empty))
                {
                    //Select first Source Component on Global IR Routing 
                    if (m_iSelectedRow == -1)
                    {
                        m_iSelectedRow = i;
                    }       

                    if (c.GlobalIR == JalviNo.IC2.EnGlobalIR.PASS) //True
                    {
                        nilesXGridGlobalIROutput.SetItemText(i, 0, "X");
                    }
                    else
                    {
                        nilesXGridGlobalIROutput.SetItemText(i, 1, "X");
                    }
                }
            }

            nilesXGridGlobalIROutput.SelectedIndex = m_iSelectedRow;
        }

        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                // Resetting to -1 makes the next GetInfoFromMSU select the first configured port
                // again instead of the last row clicked.
                m_iSelectedRow = -1;
            }
        }

        public override void ClearDataFields()
        {
            nilesXGridIRDevice.Clean();
            nilesXGridGlobalIROutput.Clean();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// A click that leaves no data row selected (index 0 or less) puts both grids back on the
        /// shared row.
        /// </summary>
        private void nilesXGridIRDevice_GridMouseUp(object sender, MouseEventArgs e)
        {
            int iSelectedItem = nilesXGridIRDevice.SelectedIndex;

            if (iSelectedItem > 0)
            {
                m_iSelectedRow = iSelectedItem;
                nilesXGridGlobalIROutput.SelectedIndex = iSelectedItem;
            }
            else
            {
                SetAllGridsToRow(m_iSelectedRow);
            }
        }

        private void nilesXGridGlobalIROutput_GridMouseUp(object sender, MouseEventArgs e)
        {
            int iRow = 0;
            int iCol = 0;

            // Control.MousePosition gives screen coordinates at the moment this handler runs, not
            // the point carried in e.
            nilesXGridGlobalIROutput.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);

            if (iRow > 0)
            {

                m_iSelectedRow = iRow;
                nilesXGridIRDevice.SelectedIndex = iRow;

                // Only ports whose first three device-grid cells hold text can be changed; a click
                // on an empty port just moves the selection.
                if (nilesXGridIRDevice.GetItemText(iRow, 0) != string.Empty &&
                nilesXGridIRDevice.GetItemText(iRow, 1) != string.Empty &&
                nilesXGridIRDevice.GetItemText(iRow, 2) != string.Empty)
                {
                    JalviNo.IC2.Component c = MSUDS.GetComponentByTypeAndPort(JalviNo.IC2.EnPortType.IR, iRow);

                    // A column other than 0 or 1 leaves GlobalIR unchanged, yet the grid is still
                    // redrawn and the data still marked modified.
                    if (iCol == 0)
                    {
                        c.GlobalIR = JalviNo.IC2.EnGlobalIR.PASS;
                    }
                    else if (iCol == 1)
                    {
                        c.GlobalIR = JalviNo.IC2.EnGlobalIR.DO_NOT_PASS;
                    }

                    PopulateGlobalIRGrid();
                    JalviNo.IC2.MSU.m_bModify = true;
                }
            }
            else
            {
                SetAllGridsToRow(m_iSelectedRow);
            }
        }

        /// <summary>
        /// Values of 0 or less, including the initial -1, are ignored, so this never selects a
        /// non-data row.
        /// </summary>
        private void SetAllGridsToRow(int iRow)
        {
            if (iRow > 0)
            {
                nilesXGridIRDevice.SelectedIndex = iRow;
                nilesXGridGlobalIROutput.SelectedIndex = iRow;
            }
        }

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GlobalIRRouting));
            this.panelIRDevice = new System.Windows.Forms.Panel();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesXGridIRDevice = new PriroBex.ZalvazoXGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.nilesShapeGlobalIROutput = new PriroBex.ZalvazoShape();
            this.nilesXGridGlobalIROutput = new PriroBex.ZalvazoXGrid();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelIRDevice.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIRDevice
            // 
            this.panelIRDevice.Controls.Add(this.nilesShape2);
            this.panelIRDevice.Controls.Add(this.nilesXGridIRDevice);
            this.panelIRDevice.Location = new System.Drawing.Point(234, 217);
            this.panelIRDevice.Name = "panelIRDevice";
            this.panelIRDevice.Size = new System.Drawing.Size(367, 226);
            this.panelIRDevice.TabIndex = 5;
            // 
            // nilesShape2
            // 
            this.nilesShape2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape2.Location = new System.Drawing.Point(4, 4);
            this.nilesShape2.Name = "nilesShape2";
            this.nilesShape2.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape2.Size = new System.Drawing.Size(357, 23);
            this.nilesShape2.TabIndex = 5;
            this.nilesShape2.Text = "IR Connected  Device";
            this.nilesShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridIRDevice
            // 
            this.nilesXGridIRDevice.AllowDrop = true;
            this.nilesXGridIRDevice.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridIRDevice.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevice.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridIRDevice.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridIRDevice.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridIRDevice.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridIRDevice.ColumnWrap = false;
            this.nilesXGridIRDevice.DoubleBufferingEnabled = true;
            this.nilesXGridIRDevice.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridIRDevice.EditColumnWithF2 = -1;
            this.nilesXGridIRDevice.EnableDrag = true;
            this.nilesXGridIRDevice.EnableDrop = false;
            this.nilesXGridIRDevice.EnableMouseWheel = true;
            this.nilesXGridIRDevice.GridDesign = "20!1!4!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.nilesXGridIRDevice.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridIRDevice.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesXGridIRDevice.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridIRDevice.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridIRDevice.HeaderWrap = true;
            this.nilesXGridIRDevice.Location = new System.Drawing.Point(6, 32);
            this.nilesXGridIRDevice.MaxRowDesign = 8;
            this.nilesXGridIRDevice.Name = "nilesXGridIRDevice";
            this.nilesXGridIRDevice.SelectedIndex = -1;
            this.nilesXGridIRDevice.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridIRDevice.ShowSelected = true;
            this.nilesXGridIRDevice.Size = new System.Drawing.Size(356, 188);
            this.nilesXGridIRDevice.TabIndex = 2;
            this.nilesXGridIRDevice.TabStop = false;
            this.nilesXGridIRDevice.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridIRDevice_GridMouseUp);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.nilesShapeGlobalIROutput);
            this.panel1.Controls.Add(this.nilesXGridGlobalIROutput);
            this.panel1.Location = new System.Drawing.Point(598, 217);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(183, 226);
            this.panel1.TabIndex = 7;
            // 
            // nilesShapeGlobalIROutput
            // 
            this.nilesShapeGlobalIROutput.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeGlobalIROutput.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeGlobalIROutput.Cut = 4;
            this.nilesShapeGlobalIROutput.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeGlobalIROutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeGlobalIROutput.Location = new System.Drawing.Point(4, 4);
            this.nilesShapeGlobalIROutput.Name = "nilesShapeGlobalIROutput";
            this.nilesShapeGlobalIROutput.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShapeGlobalIROutput.Size = new System.Drawing.Size(177, 23);
            this.nilesShapeGlobalIROutput.TabIndex = 5;
            this.nilesShapeGlobalIROutput.Text = "Global IR Output";
            this.nilesShapeGlobalIROutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridGlobalIROutput
            // 
            this.nilesXGridGlobalIROutput.AllowDrop = true;
            this.nilesXGridGlobalIROutput.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridGlobalIROutput.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridGlobalIROutput.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridGlobalIROutput.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridGlobalIROutput.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridGlobalIROutput.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridGlobalIROutput.ColumnWrap = false;
            this.nilesXGridGlobalIROutput.DoubleBufferingEnabled = true;
            this.nilesXGridGlobalIROutput.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridGlobalIROutput.EditColumnWithF2 = -1;
            this.nilesXGridGlobalIROutput.EnableDrag = true;
            this.nilesXGridGlobalIROutput.EnableDrop = false;
            this.nilesXGridGlobalIROutput.EnableMouseWheel = true;
            this.nilesXGridGlobalIROutput.GridDesign = "20!1!2!Pass!0!Pass!85!Don't Pass!0!Don't Pass!85!";
            this.nilesXGridGlobalIROutput.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridGlobalIROutput.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.nilesXGridGlobalIROutput.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridGlobalIROutput.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridGlobalIROutput.HeaderWrap = true;
            this.nilesXGridGlobalIROutput.Location = new System.Drawing.Point(6, 32);
            this.nilesXGridGlobalIROutput.MaxRowDesign = 8;
            this.nilesXGridGlobalIROutput.Name = "nilesXGridGlobalIROutput";
            this.nilesXGridGlobalIROutput.SelectedIndex = -1;
            this.nilesXGridGlobalIROutput.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridGlobalIROutput.ShowSelected = true;
            this.nilesXGridGlobalIROutput.Size = new System.Drawing.Size(175, 188);
            this.nilesXGridGlobalIROutput.TabIndex = 2;
            this.nilesXGridGlobalIROutput.TabStop = false;
            this.nilesXGridGlobalIROutput.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridGlobalIROutput_GridMouseUp);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(99, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(821, 122);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = resources.GetString("labelTitle.Text");
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // GlobalIRRouting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelIRDevice);
            this.Name = "GlobalIRRouting";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelIRDevice.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion // Component Designer generated code
    }
}
