/*
 * A setup screen that lists the IR-port components of the loaded MSUDS data in one grid and shows,
 * beside it, a second grid where each row is marked in one of two columns to choose whether that
 * component's LineOfSight flag is set. GetInfoFromMSU clears both grids and refills the
 * line-of-sight grid from each component's flag. It then fills the device grid through a shared
 * helper and disables rows 1 and 7 depending on the TV setup. m_iSelectedRow is shared by both
 * grids, so a click in either keeps the same row selected in the other. A click in a column of the
 * line-of-sight grid writes the flag back to the component at once, redraws the grid and sets the
 * modified flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PriroBex;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	public class AssignLineOfSight : UserControlBase
	{
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel panelIRDevice;
        private ZalvazoShape nilesShape2;
        private ZalvazoXGrid nilesXGridIRDevice;
		private System.Windows.Forms.Panel panelLOS;
        private ZalvazoShape nilesShape1;
        private ZalvazoXGrid nilesXGridLineOfSight;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label labelExample;
        // vars
        private int m_iSelectedRow;

		// dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Drawing.Font font2 = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            System.Drawing.Font font3 = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.panelIRDevice = new System.Windows.Forms.Panel();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesXGridIRDevice = new PriroBex.ZalvazoXGrid();
            this.panelLOS = new System.Windows.Forms.Panel();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.nilesXGridLineOfSight = new PriroBex.ZalvazoXGrid();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelExample = new System.Windows.Forms.Label();
            this.panelIRDevice.SuspendLayout();
            this.panelLOS.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelIRDevice
            // 
            this.panelIRDevice.Controls.Add(this.nilesShape2);
            this.panelIRDevice.Controls.Add(this.nilesXGridIRDevice);
            this.panelIRDevice.Location = new System.Drawing.Point(236, 183);
            this.panelIRDevice.Name = "panelIRDevice";
            this.panelIRDevice.Size = new System.Drawing.Size(367, 225);
            this.panelIRDevice.TabIndex = 11;
            // 
            // nilesShape2
            // 
            this.nilesShape2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = font2;
            this.nilesShape2.Location = new System.Drawing.Point(5, 4);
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
            this.nilesXGridIRDevice.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridIRDevice.HeaderFont = font3;
            this.nilesXGridIRDevice.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridIRDevice.HeaderWrap = true;
            this.nilesXGridIRDevice.Location = new System.Drawing.Point(6, 32);
            this.nilesXGridIRDevice.MaxRowDesign = 8;
            this.nilesXGridIRDevice.Name = "nilesXGridIRDevice";
            this.nilesXGridIRDevice.SelectedIndex = -1;
            this.nilesXGridIRDevice.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridIRDevice.ShowSelected = true;
            this.nilesXGridIRDevice.Size = new System.Drawing.Size(356, 188);
            this.nilesXGridIRDevice.TabIndex = 1;
            this.nilesXGridIRDevice.TabStop = false;
            this.nilesXGridIRDevice.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridIRDevice_GridMouseUp);
            // 
            // panelLOS
            // 
            this.panelLOS.Controls.Add(this.nilesShape1);
            this.panelLOS.Controls.Add(this.nilesXGridLineOfSight);
            this.panelLOS.Location = new System.Drawing.Point(600, 183);
            this.panelLOS.Name = "panelLOS";
            this.panelLOS.Size = new System.Drawing.Size(183, 225);
            this.panelLOS.TabIndex = 12;
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.Orange;
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = font2;
            this.nilesShape1.Location = new System.Drawing.Point(4, 4);
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape1.Size = new System.Drawing.Size(177, 23);
            this.nilesShape1.TabIndex = 5;
            this.nilesShape1.Text = "IR to Be Issued From";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridLineOfSight
            // 
            this.nilesXGridLineOfSight.AllowDrop = true;
            this.nilesXGridLineOfSight.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridLineOfSight.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridLineOfSight.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridLineOfSight.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridLineOfSight.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridLineOfSight.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridLineOfSight.ColumnWrap = false;
            this.nilesXGridLineOfSight.DoubleBufferingEnabled = true;
            this.nilesXGridLineOfSight.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridLineOfSight.EditColumnWithF2 = -1;
            this.nilesXGridLineOfSight.EnableDrag = true;
            this.nilesXGridLineOfSight.EnableDrop = false;
            this.nilesXGridLineOfSight.EnableMouseWheel = true;
            this.nilesXGridLineOfSight.GridDesign = "20!1!2!IRemoteTS!0!IRemoteTS!85!MSU!0!MSU!85!";
            this.nilesXGridLineOfSight.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridLineOfSight.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridLineOfSight.HeaderFont = font3;
            this.nilesXGridLineOfSight.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridLineOfSight.HeaderWrap = true;
            this.nilesXGridLineOfSight.Location = new System.Drawing.Point(6, 32);
            this.nilesXGridLineOfSight.MaxRowDesign = 8;
            this.nilesXGridLineOfSight.Name = "nilesXGridLineOfSight";
            this.nilesXGridLineOfSight.SelectedIndex = -1;
            this.nilesXGridLineOfSight.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridLineOfSight.ShowSelected = true;
            this.nilesXGridLineOfSight.Size = new System.Drawing.Size(175, 188);
            this.nilesXGridLineOfSight.TabIndex = 2;
            this.nilesXGridLineOfSight.TabStop = false;
            this.nilesXGridLineOfSight.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridLineOfSight_GridMouseUp);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(152, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(714, 98);
            this.labelTitle.TabIndex = 0;
            this.labelTitle.Text = "Select the IR Connected Devices To Be Controlled\r\n\"Line-of-Sight\" by IR Codes Issu" +
                "ed from the \r\niRemote TS Instead of the HT-MSU";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelExample
            // 
            this.labelExample.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelExample.Location = new System.Drawing.Point(167, 488);
            this.labelExample.Name = "labelExample";
            this.labelExample.Size = new System.Drawing.Size(684, 57);
            this.labelExample.TabIndex = 3;
            this.labelExample.Text = "Example: a flat panel TV hung above the fireplace with no flasher on it, the Remo" +
                "te\r\nwill send both RF comands to the HT-MSU and IR commands to the TV.";
            this.labelExample.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AssignLineOfSight
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelExample);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelIRDevice);
            this.Controls.Add(this.panelLOS);
            this.Name = "AssignLineOfSight";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelIRDevice.ResumeLayout(false);
            this.panelLOS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


        // Constructor
        public AssignLineOfSight(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();

            labelTitle.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;

            labelExample.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
            labelExample.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;

            panelIRDevice.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            panelLOS.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;


            // Colorize 
            nilesShape2.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            nilesShape2.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            nilesShape1.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            nilesShape1.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            nilesXGridIRDevice.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
            nilesXGridLineOfSight.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;

            // var init
            m_iSelectedRow = -1;
        }


        // overrides
        public override void GetInfoFromMSU()
        {
            // Both grids are emptied first so rows from an earlier load do not remain when the new
            // data has fewer components.
            ClearDataFields();

            if (MSUDS != null)
            {
                // PopulateLOSGrid runs before the device grid is filled because it may set
                // m_iSelectedRow to the first filled port, and that value is passed to the helper
                // so both grids start on the same row.
                PopulateLOSGrid();
                IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref nilesXGridIRDevice, EnPortType.IR, m_iSelectedRow, false);
                // Row enabling is applied only after both grids have been filled.
                DisableEnableDualTVTVArrayMKs();
            }
        }


        /// <summary>
        /// For IR ports 1 to MaxRowDesign (8 here), puts an "X" in column 0 when LineOfSight is
        /// true and in column 1 otherwise; ports whose component lacks a brand, type or model stay
        /// blank. m_iSelectedRow is -1 when nothing is selected yet, and then the first filled port
        /// is chosen: with ports 3 and 5 filled, row 3 is selected. With no filled ports,
        /// SelectedIndex ends up -1.
        /// </summary>
        private void PopulateLOSGrid()
        {
            // Populate LOS grid
            Component pComponent = null;
            nilesXGridLineOfSight.Clean();
            for (int ii = 1; ii <= nilesXGridLineOfSight.MaxRowDesign; ii++)
            {
                pComponent = MSUDS.GetComponentByTypeAndPort(EnPortType.IR, ii);
                if (pComponent != null && pComponent.Brand != "" && pComponent.Type != "" && pComponent.Model != "")
                {
                    if (m_iSelectedRow == -1)
                        m_iSelectedRow = ii;
                    if (pComponent.LineOfSight == true)
                        nilesXGridLineOfSight.SetItemText(ii, 0, "X");
                    else
                        nilesXGridLineOfSight.SetItemText(ii, 1, "X");

                }
            }
            nilesXGridLineOfSight.SelectedIndex = m_iSelectedRow; 
        }


        /// <summary>
        /// Row 7 is disabled for DUAL_TV and TV_ARRAY and row 1 only for TV_ARRAY; every other
        /// setup re-enables them, so a setup changed between loads is reflected. The line-of-sight
        /// click handler refuses the same rows.
        /// </summary>
        private void DisableEnableDualTVTVArrayMKs()
        {
            // Disable or Enable row 7 for Dual TV and TV Array
            if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
            {
               nilesXGridIRDevice.DisableRow(7);
                nilesXGridLineOfSight.DisableRow(7);
            }
            else
            {
                nilesXGridIRDevice.EnableRow(7);
                nilesXGridLineOfSight.EnableRow(7);
            }
                
            // Only disable Primary TV if is TV Array
            if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
            {
                nilesXGridIRDevice.DisableRow(1);
                nilesXGridLineOfSight.DisableRow(1);
            }
            else
            {
                nilesXGridIRDevice.EnableRow(1);
                nilesXGridLineOfSight.EnableRow(1);
            }
        }

        /// <summary>
        /// Only resets the selection so the next GetInfoFromMSU picks the first filled port again;
        /// flag changes are already stored on the components when clicked.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
                m_iSelectedRow = -1;
            }
        }

        public override void ClearDataFields()
        {
            nilesXGridIRDevice.Clean();
            nilesXGridLineOfSight.Clean();
        }

        /// <summary>
        /// A device-grid selection of rows 1 to 8 is copied to the line-of-sight grid; any other
        /// index, such as 0 or -1, puts both grids back on the kept row.
        /// </summary>
        private void nilesXGridIRDevice_GridMouseUp(object sender, MouseEventArgs e)
        {
            // get clicked row
            int iRow = nilesXGridIRDevice.SelectedIndex;

            if (iRow > 0 && iRow <= 8)
            {
                m_iSelectedRow = iRow;
                nilesXGridLineOfSight.SelectedIndex = iRow;
            }
            else
            {
                SetAllGridsToRow(m_iSelectedRow);
                return;
            }
        }

        private void nilesXGridLineOfSight_GridMouseUp(object sender, MouseEventArgs e)
        {
            // get clicked row and column
            int iRow = 0;
            int iColumn = 0;
            // Row and column come from the mouse position rather than SelectedIndex, because the
            // column decides which flag value is written.
            nilesXGridLineOfSight.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iColumn);

            if (iRow > 0 && iRow <= 8)
            {
                
                // Rows disabled by DisableEnableDualTVTVArrayMKs are refused here as well; a
                // TvSetup value other than these three refuses every row.
                if ((MSUDS.TvSetup == EnMSUTvSetup.SINGLE_TV) ||
                    (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV && iRow != 7) ||
                    (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY && iRow != 1 && iRow != 7))
                {
                    m_iSelectedRow = iRow;
                    nilesXGridIRDevice.SelectedIndex = iRow;

                    // The flag changes only when the device grid's first three columns of that row
                    // are filled. Column 0 sets LineOfSight true and column 1 sets it false; any
                    // other column leaves the flag as it is, but the grid is still redrawn and the
                    // modified flag is still set.
                    if (nilesXGridIRDevice.GetItemText(iRow, 0) != "" && nilesXGridIRDevice.GetItemText(iRow, 1) != "" && nilesXGridIRDevice.GetItemText(iRow, 2) != "")
                    {
                        Component pComponent = MSUDS.GetComponentByTypeAndPort(EnPortType.IR, iRow) as Component;
                        if (iColumn == 0)
                            pComponent.LineOfSight = true;
                        else if (iColumn == 1)
                            pComponent.LineOfSight = false;

                        // Redrawing from the component data moves the "X" to the clicked column.
                        PopulateLOSGrid();
                        MSU.m_bModify = true;
                        return;
                    }
                }
            }
            else
            {
                // Only clicks outside rows 1 to 8 restore the kept row; refused or empty rows
                // inside that range return without reselecting.
                SetAllGridsToRow(m_iSelectedRow);
            }
            return;
        }


        /// <summary>
        /// Does nothing when iRow is 0 or less, for example -1 before any port was found.
        /// </summary>
        private void SetAllGridsToRow(int iRow)
        {
            if (iRow > 0)
            {
                nilesXGridIRDevice.SelectedIndex = iRow;
                nilesXGridLineOfSight.SelectedIndex = iRow;
            }
            return;
        }

	} // end public class AssignLineOfSight
} // end namespace IntelliFile4
