/*
 * Shows a nine-row grid of IR flasher ports and lets the user mark each port as Pass or Don't
 * Pass, storing the choice in the shared MSUDS.IRFlasherPorts array. GetInfoFromMSU clears the
 * grid and, when MSUDS exists, writes the port names and an "X" in the Pass or Don't Pass column
 * for each row. A mouse press on a grid cell writes the new value straight into MSUDS, sets
 * MSU.m_bModify and redraws that row. Grid row numbers are 1-based and map to array slot row - 1,
 * so row 1 reads IRFlasherPorts[0].
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LorvoTia;
using LorvoTia.Common;
using JalviNo.IC2;


namespace IntelliFile4
{
    /// <summary>
    /// Summary description for foConfigSteps_IRPassing.
    /// </summary>
    public class IRPassing : UserControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelIRPorts;
        private PriroBex.ZalvazoShape zalvazoShapeIRPorts;
        private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Per its GridDesign string the grid has three columns: port name (0), Pass (1) and Don't
        /// Pass (2). Every column index used in this class refers to that layout.
        /// </summary>
        private PriroBex.ZalvazoXGrid zalvazoXGridIRPorts;

        #region constructor/destructor
        //===========================================================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm"></param>
        public IRPassing(foMainForm mainForm)
            : base(mainForm)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //initialize label color
            this.labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            // These assignments must follow InitializeComponent, because the controls only exist
            // once it has run. They replace the designer colours with the shared CommonColor
            // palette.
            this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.zalvazoShapeIRPorts.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.zalvazoShapeIRPorts.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.zalvazoXGridIRPorts.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            this.panelIRPorts.BackColor = CommonColor.PANEL_BACKGROUND;
        }

        #endregion // constructor/destructor

        #region base overrides

        //========================================================================================
        /// <summary>
        /// Gets the setup information from the MSU.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // Clearing comes first, so the grid is emptied even when MSUDS is null and nothing is
            // reloaded.
            ClearDataFields();

            #region Ask MSU for information from here...

            if (MSUDS != null)
            {
                //IR Flasher Ports
                PopulateIRPortsGrid();
            }

            #endregion
        }

        //===========================================================================
        /// <summary>
        /// Populate the IR Ports Grid
        /// </summary>
        private void PopulateIRPortsGrid()
        {
            // MaxRowDesign is 9 in the designer, so rows 1 to 9 are filled. Rows 7, 8 and 9 get
            // fixed names; any other row gets SRC followed by its number, e.g. row 3 becomes SRC +
            // "3".
            for (int i = 1; i <= this.zalvazoXGridIRPorts.MaxRowDesign; i++)
            {
                // set up the port name
                string portName;
                if (i == 7)
                {
                    portName = IF4Constant.TV7;
                }
                else if (i == 8)
                {
                    portName = IF4Constant.RCV8;
                }
                else if (i == 9)
                {
                    portName = IF4Constant.GLOBALIR;
                }
                else
                {
                    portName = IF4Constant.SRC + i.ToString();
                }
               
                this.zalvazoXGridIRPorts.SetItemText(i, 0, portName);
                this.UpdateGridRow(i);
            }
        }

        //===========================================================================
        /// <summary>
        /// Update Grid Row  
        /// </summary>
        /// <param name="iRow">row number</param>
        private void UpdateGridRow(int iRow)
        {
            // The 1..9 bound keeps iRow - 1 inside slots 0..8 of IRFlasherPorts. A port holding
            // neither PASS nor DO_NOT_PASS leaves both check cells as they were.
            if (iRow > 0 && iRow <= 9)
            {
                if (MSUDS.IRFlasherPorts[iRow - 1] == EnIRFlasher.PASS)
                {
                    this.zalvazoXGridIRPorts.SetItemText(iRow, 1, "X");
                    this.zalvazoXGridIRPorts.SetItemText(iRow, 2, "");
                }
                else if (MSUDS.IRFlasherPorts[iRow - 1] == EnIRFlasher.DO_NOT_PASS)
                {
                    this.zalvazoXGridIRPorts.SetItemText(iRow, 1, "");
                    this.zalvazoXGridIRPorts.SetItemText(iRow, 2, "X");
                }
            }
        }

        //===========================================================================
        /// <summary>
        /// Apply the setup changes to the MSU.
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Nothing is written here, because the mouse handler already stores each choice in
            // MSUDS.IRFlasherPorts as it is made.
            if (MSUDS == null)
                return;
        }

        //===========================================================================
        /// <summary>
        /// Clear all of the items on this form.
        /// </summary>
        public override void ClearDataFields()
        {
            zalvazoXGridIRPorts.Clean();
         
        }

        #endregion
        #region mouse event handling

        //===========================================================================
        /// <summary>
        /// Grid Mouse Down Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zalvazoXGridIRPorts_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = 0;
            int col = 0;
            // Control.MousePosition is read at the moment the handler runs. The grid resolves it
            // to a row and column through the ref arguments, and both stay 0 if nothing is set.
            zalvazoXGridIRPorts.GetRowColumnFromPoint(Control.MousePosition, ref row, ref col);
            // Row 0 is excluded, so a press that resolves to row 0 changes nothing. A press on
            // column 0 changes no data but still redraws the row.
            if (row > 0)
            {
                if (col == 1)
                {
                    MSUDS.IRFlasherPorts[row - 1] = EnIRFlasher.PASS;
                    // Marks the MSU setup as modified.
                    MSU.m_bModify = true;
                }
                else if (col == 2)
                {
                    MSUDS.IRFlasherPorts[row - 1] = EnIRFlasher.DO_NOT_PASS;
                    MSU.m_bModify = true;
                }
                // The row is redrawn so the "X" moves to the clicked column.
                UpdateGridRow(row);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container when disposing managed resources, then
            // defers to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelIRPorts = new System.Windows.Forms.Panel();
            this.zalvazoXGridIRPorts = new PriroBex.ZalvazoXGrid();
            this.zalvazoShapeIRPorts = new PriroBex.ZalvazoShape();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelIRPorts.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIRPorts
            // 
            this.panelIRPorts.Controls.Add(this.zalvazoXGridIRPorts);
            this.panelIRPorts.Controls.Add(this.zalvazoShapeIRPorts);
            this.panelIRPorts.Location = new System.Drawing.Point(376, 161);
            this.panelIRPorts.Name = "panelIRPorts";
            this.panelIRPorts.Size = new System.Drawing.Size(267, 245);
            this.panelIRPorts.TabIndex = 5;
            // 
            // zalvazoXGridIRPorts
            // 
            this.zalvazoXGridIRPorts.AllowDrop = true;
            this.zalvazoXGridIRPorts.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridIRPorts.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridIRPorts.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridIRPorts.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridIRPorts.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridIRPorts.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridIRPorts.ColumnWrap = false;
            this.zalvazoXGridIRPorts.DoubleBufferingEnabled = true;
            this.zalvazoXGridIRPorts.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridIRPorts.EditColumnWithF2 = -1;
            this.zalvazoXGridIRPorts.EnableDrag = true;
            this.zalvazoXGridIRPorts.EnableDrop = false;
            this.zalvazoXGridIRPorts.EnableMouseWheel = true;
            this.zalvazoXGridIRPorts.GridDesign = "20!1!3!Port!0!Port!80!Pass!0!Pass!85!Don't Pass!0!Don't Pass!85!";
            this.zalvazoXGridIRPorts.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridIRPorts.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.zalvazoXGridIRPorts.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridIRPorts.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridIRPorts.HeaderWrap = true;
            this.zalvazoXGridIRPorts.Location = new System.Drawing.Point(5, 33);
            this.zalvazoXGridIRPorts.MaxRowDesign = 9;
            this.zalvazoXGridIRPorts.Name = "zalvazoXGridIRPorts";
            this.zalvazoXGridIRPorts.SelectedIndex = -1;
            this.zalvazoXGridIRPorts.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridIRPorts.ShowSelected = true;
            this.zalvazoXGridIRPorts.Size = new System.Drawing.Size(257, 207);
            this.zalvazoXGridIRPorts.TabIndex = 6;
            this.zalvazoXGridIRPorts.TabStop = false;
            this.zalvazoXGridIRPorts.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridIRPorts_GridMouseDown);
            // 
            // zalvazoShapeIRPorts
            // 
            this.zalvazoShapeIRPorts.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.zalvazoShapeIRPorts.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeIRPorts.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeIRPorts.Cut = 4;
            this.zalvazoShapeIRPorts.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeIRPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeIRPorts.Location = new System.Drawing.Point(4, 4);
            this.zalvazoShapeIRPorts.Name = "zalvazoShapeIRPorts";
            this.zalvazoShapeIRPorts.Shape = default(PriroBex.EnShape);
            this.zalvazoShapeIRPorts.Size = new System.Drawing.Size(258, 23);
            this.zalvazoShapeIRPorts.TabIndex = 5;
            this.zalvazoShapeIRPorts.Text = "IR Flasher Ports";
            this.zalvazoShapeIRPorts.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(95, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(828, 96);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = "Select IR Flasher Port and Choose \"Pass\" to Allow IR Codes\r\nfrom the IR Sensor Input of the HT-MSU to Pass Through,\r\nor \"Don't Pass\" to Block the IR Codes";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // IRPassing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelIRPorts);
            this.Name = "IRPassing";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelIRPorts.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
