/*
 * Shows and edits the flasher mode of three IR outputs as a three-row grid, where an X marks
 * either the High Output column (1) or the Normal column (2). GetInfoFromMSU clears the fields
 * and, when MSUDS is set, PopulateGrid redraws the marks from MSUDS's three EnFlasherMode values.
 * A click on a mode cell writes the new mode into MSUDS, redraws the grid from MSUDS and raises
 * the shared MSU.m_bModify flag.
 */
namespace IntelliFile4
{
	using JalviNo.IC2;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;


	public class FlashOutput : UserControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelFlashMode;
		private PriroBex.ZalvazoXGrid zalvazoXGridFlasherMode;
		private PriroBex.ZalvazoShape zalvazoShapeFlasherMode;
		private System.Windows.Forms.Label labelTitle;
        /// <summary>
        /// Row titles in grid order; the constructor reads entries 0 to MaxRowDesign-1, so this
        /// array needs at least MaxRowDesign (3) entries.
        /// </summary>
        private string[]	m_TitleArray = {"Global IR Output", "TV IR Output", "Source 1-IR Output"};
        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        private void InitializeComponent()
        {
            this.panelFlashMode = new System.Windows.Forms.Panel();
            this.zalvazoShapeFlasherMode = new PriroBex.ZalvazoShape();
            this.zalvazoXGridFlasherMode = new PriroBex.ZalvazoXGrid();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelFlashMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelFlashMode
            // 
            this.panelFlashMode.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelFlashMode.Controls.Add(this.zalvazoShapeFlasherMode);
            this.panelFlashMode.Controls.Add(this.zalvazoXGridFlasherMode);
            this.panelFlashMode.Location = new System.Drawing.Point(311, 181);
            this.panelFlashMode.Name = "panelFlashMode";
            this.panelFlashMode.Size = new System.Drawing.Size(396, 124);
            this.panelFlashMode.TabIndex = 21;
            // 
            // zalvazoShapeFlasherMode
            // 
            this.zalvazoShapeFlasherMode.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeFlasherMode.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeFlasherMode.Cut = 4;
            this.zalvazoShapeFlasherMode.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeFlasherMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeFlasherMode.Location = new System.Drawing.Point(5, 6);
            this.zalvazoShapeFlasherMode.Name = "zalvazoShapeFlasherMode";
            this.zalvazoShapeFlasherMode.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeFlasherMode.Size = new System.Drawing.Size(385, 23);
            this.zalvazoShapeFlasherMode.TabIndex = 27;
            this.zalvazoShapeFlasherMode.Text = "Flasher Mode";
            this.zalvazoShapeFlasherMode.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridFlasherMode
            // 
            this.zalvazoXGridFlasherMode.AllowDrop = true;
            this.zalvazoXGridFlasherMode.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridFlasherMode.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridFlasherMode.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridFlasherMode.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridFlasherMode.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridFlasherMode.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridFlasherMode.ColumnWrap = false;
            this.zalvazoXGridFlasherMode.DoubleBufferingEnabled = true;
            this.zalvazoXGridFlasherMode.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridFlasherMode.EditColumnWithF2 = -1;
            this.zalvazoXGridFlasherMode.EnableDrag = true;
            this.zalvazoXGridFlasherMode.EnableDrop = false;
            this.zalvazoXGridFlasherMode.EnableMouseWheel = true;
            this.zalvazoXGridFlasherMode.GridDesign = "20!1!3!KEY!0! !180!High Output!0!High Output!100!Normal!0!Normal!100!";
            this.zalvazoXGridFlasherMode.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridFlasherMode.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridFlasherMode.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridFlasherMode.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridFlasherMode.HeaderWrap = true;
            this.zalvazoXGridFlasherMode.Location = new System.Drawing.Point(3, 31);
            this.zalvazoXGridFlasherMode.MaxRowDesign = 3;
            this.zalvazoXGridFlasherMode.Name = "zalvazoXGridFlasherMode";
            this.zalvazoXGridFlasherMode.SelectedIndex = -1;
            this.zalvazoXGridFlasherMode.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridFlasherMode.ShowSelected = true;
            this.zalvazoXGridFlasherMode.Size = new System.Drawing.Size(387, 87);
            this.zalvazoXGridFlasherMode.TabIndex = 1;
            this.zalvazoXGridFlasherMode.TabStop = false;
            this.zalvazoXGridFlasherMode.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridFlasherMode_GridMouseDown);
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(166, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(686, 65);
            this.labelTitle.TabIndex = 37;
            this.labelTitle.Text = "Select a Flasher IR Output and Choose Either Normal or \r\nHigh Output if an IRB1 H" +
    "igh Output Flasher Is Being Used";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FlashOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelFlashMode);
            this.Name = "FlashOutput";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelFlashMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#region Constructor
		public FlashOutput(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();
			
			labelTitle.BackColor				= LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
			labelTitle.ForeColor				= LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
			panelFlashMode.BackColor				= LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
			zalvazoShapeFlasherMode.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
			zalvazoShapeFlasherMode.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			zalvazoXGridFlasherMode.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
			

			// Titles go in column 0; entry i lands on row i+1, so "TV IR Output" goes on row 2.
			for(int i = 0; i < zalvazoXGridFlasherMode.MaxRowDesign; i++)
			{
				zalvazoXGridFlasherMode.SetItemText(i+1, 0, m_TitleArray[i]);
			}			
		}
		#endregion
		
		public override void GetInfoFromMSU()
		{
			ClearDataFields();
			if (MSUDS != null)
			{
				PopulateGrid();
			}
		}
			
		private void PopulateGrid()
		{
			// Any mode other than NORMAL shows as High Output, with the X in column 1 and column 2
			// blanked, so each row ends with one marked cell.
			if(MSUDS.GlobalIROutput	== EnFlasherMode.NORMAL)
			{
			
				zalvazoXGridFlasherMode.SetItemText(1, 2, "X");
				zalvazoXGridFlasherMode.SetItemText(1, 1, "");
			}
			else
			{
				zalvazoXGridFlasherMode.SetItemText(1, 2, "");
				zalvazoXGridFlasherMode.SetItemText(1, 1, "X");		
			}
					
			if(MSUDS.TvIROutput	== EnFlasherMode.NORMAL)
			{
				zalvazoXGridFlasherMode.SetItemText(2, 2, "X");
				zalvazoXGridFlasherMode.SetItemText(2, 1, "");		
			}
			else
			{
				zalvazoXGridFlasherMode.SetItemText(2, 2, "");
				zalvazoXGridFlasherMode.SetItemText(2, 1, "X");		
			}
						
			if(MSUDS.Source1IROutput == EnFlasherMode.NORMAL)
			{
				zalvazoXGridFlasherMode.SetItemText(3, 2, "X");
				zalvazoXGridFlasherMode.SetItemText(3, 1, "");								
			}
			else
			{
				zalvazoXGridFlasherMode.SetItemText(3, 2, "");
				zalvazoXGridFlasherMode.SetItemText(3, 1, "X");				
			}
						
		}
		
		public override void SetInfoInMSU()
		{
			MSU thisMSU = MSUDS;		  
		}
			
		public override void ClearDataFields()
		{
		
		}
				
		private void zalvazoXGridFlasherMode_GridMouseDown(object sender, MouseEventArgs e)
		{
			int iRow = 0;
			int iCol	= 0;
			// Control.MousePosition is in screen coordinates and the grid resolves it to a cell;
			// clicks in column 0, the title column, are ignored below.
			zalvazoXGridFlasherMode.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);
				
			if (MSUDS != null && iCol > 0)
			{
				// Column 2 maps to NORMAL and column 1 to BLAST, matching PopulateGrid; for
				// example, a click on row 2, column 1 sets TvIROutput to BLAST.
				if(iRow == 1 && iCol == 2)
				{
					MSUDS.GlobalIROutput = EnFlasherMode.NORMAL;
				}
				else if(iRow == 1 && iCol == 1)
				{
					MSUDS.GlobalIROutput = EnFlasherMode.BLAST;
				}
				else if(iRow == 2 && iCol == 2)
				{
					MSUDS.TvIROutput = EnFlasherMode.NORMAL;
				}
				else if(iRow == 2 && iCol == 1)
				{
					MSUDS.TvIROutput = EnFlasherMode.BLAST;
				}
				else if(iRow == 3 && iCol == 2)
				{
					MSUDS.Source1IROutput = EnFlasherMode.NORMAL;
				}
				else if(iRow == 3	&& iCol == 1)
				{
					MSUDS.Source1IROutput = EnFlasherMode.BLAST;
				}
				
				// Redrawing from MSUDS moves the X to the clicked cell before the static modify
				// flag is set.
				PopulateGrid();
				MSU.m_bModify = true;

			}
		}
		
	}

}
