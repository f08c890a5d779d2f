/*
 * A WinForms user control that shows a read-only summary of each master key's event settings in a
 * grid and offers buttons back to the screens that edit them. GetInfoFromMSU clears the grid and
 * resizes it to the number of master keys in MSUDS. It then moves the button panels to fit, fills
 * the label column control and fills the grid from each key's Event8 data. Right-clicking a grid
 * cell that shows the sequence marker stores that key and column in two fields. The View menu item
 * reads those fields to open the matching sequence in the main form's sequence editor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;

namespace IntelliFile4
{
	public class ReviewMK : UserControlBase
	{
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region VARIABLES
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel	panelReview;
		private PriroBex.ZalvazoXGrid	nilesXGridReview;
		private PriroBex.ZalvazoShape	nilesShapeMkEvents;
		private MKLabels					mkLabelsReview;
		private System.Windows.Forms.Label	labelTitle;
		private System.Windows.Forms.Panel panelEditMKLabel;
		private System.Windows.Forms.Panel panelTVRCVPower;
		private System.Windows.Forms.Button buttonEditTVRecPower;
		private System.Windows.Forms.Button buttonEditMKLabel;
		private System.Windows.Forms.Panel panelTVRCVSeq;
		private System.Windows.Forms.Button buttonEditTVRecSeq;
		private System.Windows.Forms.ContextMenuStrip contextMenuView;
		private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
		private System.Windows.Forms.Label labelClick;
		/// <summary>
		/// Grid column of the last right-clicked marker cell, written by contextMenuView_Opening
		/// and read by GetViewedSeq.
		/// </summary>
		private int m_SelectedCol;
		private MasterKey m_SelectdMK;
		#endregion 

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelReview = new System.Windows.Forms.Panel();
			this.nilesShapeMkEvents = new PriroBex.ZalvazoShape();
			this.nilesXGridReview = new PriroBex.ZalvazoXGrid();
			this.contextMenuView = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mkLabelsReview = new IntelliFile4.MKLabels();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelEditMKLabel = new System.Windows.Forms.Panel();
			this.buttonEditMKLabel = new System.Windows.Forms.Button();
			this.panelTVRCVPower = new System.Windows.Forms.Panel();
			this.buttonEditTVRecPower = new System.Windows.Forms.Button();
			this.panelTVRCVSeq = new System.Windows.Forms.Panel();
			this.buttonEditTVRecSeq = new System.Windows.Forms.Button();
			this.labelClick = new System.Windows.Forms.Label();
			this.panelReview.SuspendLayout();
			this.contextMenuView.SuspendLayout();
			this.panelEditMKLabel.SuspendLayout();
			this.panelTVRCVPower.SuspendLayout();
			this.panelTVRCVSeq.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelReview
			// 
			this.panelReview.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelReview.Controls.Add(this.nilesShapeMkEvents);
			this.panelReview.Controls.Add(this.nilesXGridReview);
			this.panelReview.Location = new System.Drawing.Point(346, 158);
			this.panelReview.Name = "panelReview";
			this.panelReview.Size = new System.Drawing.Size(474, 307);
			this.panelReview.TabIndex = 21;
			// 
			// nilesShapeMkEvents
			// 
			this.nilesShapeMkEvents.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeMkEvents.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeMkEvents.Cut = 4;
			this.nilesShapeMkEvents.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeMkEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nilesShapeMkEvents.Location = new System.Drawing.Point(5, 7);
			this.nilesShapeMkEvents.Name = "nilesShapeMkEvents";
			this.nilesShapeMkEvents.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeMkEvents.Size = new System.Drawing.Size(464, 23);
			this.nilesShapeMkEvents.TabIndex = 27;
			this.nilesShapeMkEvents.Text = "Master Key Events";
			this.nilesShapeMkEvents.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridReview
			// 
			this.nilesXGridReview.AllowDrop = true;
			this.nilesXGridReview.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridReview.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridReview.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGridReview.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.nilesXGridReview.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridReview.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridReview.ColumnWrap = false;
			this.nilesXGridReview.ContextMenuStrip = this.contextMenuView;
			this.nilesXGridReview.DoubleBufferingEnabled = true;
			this.nilesXGridReview.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridReview.EditColumnWithF2 = -1;
			this.nilesXGridReview.EnableDrag = true;
			this.nilesXGridReview.EnableDrop = false;
			this.nilesXGridReview.EnableMouseWheel = true;
			this.nilesXGridReview.GridDesign = @"20!1!5!TV!0!TV!80!Receiver!0!Receiver!80!TV Input!0!TV Input!100!RCV Input!0!RCV Input!100!Surround!0!Surround!100!";
			this.nilesXGridReview.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridReview.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
			this.nilesXGridReview.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.nilesXGridReview.HeaderForeColor = System.Drawing.Color.White;
			this.nilesXGridReview.HeaderWrap = true;
			this.nilesXGridReview.Location = new System.Drawing.Point(3, 36);
			this.nilesXGridReview.MaxRowDesign = 12;
			this.nilesXGridReview.Name = "nilesXGridReview";
			this.nilesXGridReview.SelectedIndex = -1;
			this.nilesXGridReview.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridReview.ShowSelected = false;
			this.nilesXGridReview.Size = new System.Drawing.Size(466, 268);
			this.nilesXGridReview.TabIndex = 1;
			this.nilesXGridReview.TabStop = false;
			// 
			// contextMenuView
			// 
			this.contextMenuView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem});
			this.contextMenuView.Name = "contextMenuView";
			this.contextMenuView.Size = new System.Drawing.Size(97, 26);
			this.contextMenuView.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuView_Opening);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(96, 22);
			this.viewToolStripMenuItem.Text = "View";
			this.viewToolStripMenuItem.Click += new System.EventHandler(this.viewToolStripMenuItem_Click);
			// 
			// mkLabelsReview
			// 
			this.mkLabelsReview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(249)), ((System.Byte)(250)));
			this.mkLabelsReview.FirstAssignedMKRow = 0;
			this.mkLabelsReview.Location = new System.Drawing.Point(199, 156);
			this.mkLabelsReview.Name = "mkLabelsReview";
			this.mkLabelsReview.Size = new System.Drawing.Size(144, 311);
			this.mkLabelsReview.TabIndex = 23;
			this.mkLabelsReview.TabStop = false;
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(327, 18);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(364, 47);
			this.labelTitle.TabIndex = 35;
			this.labelTitle.Text = "Review Master Key Events";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelEditMKLabel
			// 
			this.panelEditMKLabel.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelEditMKLabel.Controls.Add(this.buttonEditMKLabel);
			this.panelEditMKLabel.Location = new System.Drawing.Point(203, 465);
			this.panelEditMKLabel.Name = "panelEditMKLabel";
			this.panelEditMKLabel.Size = new System.Drawing.Size(140, 36);
			this.panelEditMKLabel.TabIndex = 40;
			// 
			// buttonEditMKLabel
			// 
			this.buttonEditMKLabel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonEditMKLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEditMKLabel.Location = new System.Drawing.Point(27, 4);
			this.buttonEditMKLabel.Name = "buttonEditMKLabel";
			this.buttonEditMKLabel.Size = new System.Drawing.Size(87, 28);
			this.buttonEditMKLabel.TabIndex = 1;
			this.buttonEditMKLabel.Text = "Edit\r\n";
			this.buttonEditMKLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonEditMKLabel.UseVisualStyleBackColor = false;
			this.buttonEditMKLabel.Click += new System.EventHandler(this.buttonEditMKLabel_Click);
			// 
			// panelTVRCVPower
			// 
			this.panelTVRCVPower.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelTVRCVPower.Controls.Add(this.buttonEditTVRecPower);
			this.panelTVRCVPower.Location = new System.Drawing.Point(347, 465);
			this.panelTVRCVPower.Name = "panelTVRCVPower";
			this.panelTVRCVPower.Size = new System.Drawing.Size(163, 36);
			this.panelTVRCVPower.TabIndex = 41;
			// 
			// buttonEditTVRecPower
			// 
			this.buttonEditTVRecPower.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonEditTVRecPower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEditTVRecPower.Location = new System.Drawing.Point(38, 4);
			this.buttonEditTVRecPower.Name = "buttonEditTVRecPower";
			this.buttonEditTVRecPower.Size = new System.Drawing.Size(87, 28);
			this.buttonEditTVRecPower.TabIndex = 2;
			this.buttonEditTVRecPower.Text = "Edit\r\n";
			this.buttonEditTVRecPower.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonEditTVRecPower.UseVisualStyleBackColor = false;
			this.buttonEditTVRecPower.Click += new System.EventHandler(this.buttonEditTVRecPower_Click);
			// 
			// panelTVRCVSeq
			// 
			this.panelTVRCVSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelTVRCVSeq.Controls.Add(this.buttonEditTVRecSeq);
			this.panelTVRCVSeq.Location = new System.Drawing.Point(576, 465);
			this.panelTVRCVSeq.Name = "panelTVRCVSeq";
			this.panelTVRCVSeq.Size = new System.Drawing.Size(176, 36);
			this.panelTVRCVSeq.TabIndex = 42;
			// 
			// buttonEditTVRecSeq
			// 
			this.buttonEditTVRecSeq.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonEditTVRecSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEditTVRecSeq.Location = new System.Drawing.Point(45, 4);
			this.buttonEditTVRecSeq.Name = "buttonEditTVRecSeq";
			this.buttonEditTVRecSeq.Size = new System.Drawing.Size(87, 28);
			this.buttonEditTVRecSeq.TabIndex = 3;
			this.buttonEditTVRecSeq.Text = "Edit";
			this.buttonEditTVRecSeq.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonEditTVRecSeq.UseVisualStyleBackColor = false;
			this.buttonEditTVRecSeq.Click += new System.EventHandler(this.buttonEditTVRecSeq_Click);
			// 
			// labelClick
			// 
			this.labelClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelClick.Location = new System.Drawing.Point(368, 62);
			this.labelClick.Name = "labelClick";
			this.labelClick.Size = new System.Drawing.Size(284, 29);
			this.labelClick.TabIndex = 43;
			this.labelClick.Text = "Click edit to go back and modify";
			this.labelClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// ReviewMK
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelClick);
			this.Controls.Add(this.panelTVRCVSeq);
			this.Controls.Add(this.panelTVRCVPower);
			this.Controls.Add(this.panelEditMKLabel);
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.mkLabelsReview);
			this.Controls.Add(this.panelReview);
			this.Name = "ReviewMK";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelReview.ResumeLayout(false);
			this.contextMenuView.ResumeLayout(false);
			this.panelEditMKLabel.ResumeLayout(false);
			this.panelTVRCVPower.ResumeLayout(false);
			this.panelTVRCVSeq.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		public ReviewMK(foMainForm mainForm ) : base(mainForm)
		{
			InitializeComponent();
			
			this.labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			this.labelClick.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			
			this.panelReview.BackColor				= CommonColor.PANEL_BACKGROUND;
            this.panelEditMKLabel.BackColor         = CommonColor.PANEL_BACKGROUND;
            this.panelTVRCVPower.BackColor          = CommonColor.PANEL_BACKGROUND;
            this.panelTVRCVSeq.BackColor            = CommonColor.PANEL_BACKGROUND;
			
			this.nilesShapeMkEvents.BackRegion		= CommonColor.PANEL_HEADER_TITLE;
			this.nilesShapeMkEvents.ForeColor		= CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

			this.nilesXGridReview.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			this.buttonEditMKLabel.BackColor		= CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
			this.buttonEditTVRecPower.BackColor		= CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
			this.buttonEditTVRecSeq.BackColor		= CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
			
			// Starting with no column and no key makes the View item do nothing until a marker
			// cell has been right-clicked.
			m_SelectedCol = -1;
			m_SelectdMK = null;
		}

		/// <summary>
		/// Gets current info from MSU
		/// </summary>
		public override void GetInfoFromMSU()
		{
			// Emptying the grid first means rows left unfilled below stay blank rather than
			// showing stale text.
			this.ClearDataFields();

			if(MSUDS != null) 
			{
				nilesXGridReview.MaxRowDesign = MSUDS.MaxMasterKeys;
		
				// One row height per key plus one for the header. With 12 keys, 20.6 × 13 = 267.8,
				// which truncates to 267. The panel is then 308, because the extra 41 covers the
				// grid's 36-pixel top offset plus a margin.
				int gridHeight = (int) (20.6 * (float) (MSUDS.MaxMasterKeys + 1));
				nilesXGridReview.Height = gridHeight;
				panelReview.Height = gridHeight + 41;
			
				Point pt = new Point();
				// The three button panels keep their X positions but move so their tops sit on the
				// review panel's bottom edge.
				pt.Y = panelReview.Location.Y + panelReview.Size.Height;

				pt.X = panelEditMKLabel.Location.X;
				panelEditMKLabel.Location = pt;

				pt.X = panelTVRCVPower.Location.X;
				panelTVRCVPower.Location = pt;

				pt.X = panelTVRCVSeq.Location.X;
				panelTVRCVSeq.Location = pt;

				// The label control gets the main form reference before PopulateGrid fills it.
				this.mkLabelsReview.SetRefToMainForm(MainForm);
				this.mkLabelsReview.PopulateGrid();
			
				this.PupulateReviewGrid();
			}
		}

		
		#region DISPLAY INFO

		/// <summary>
		/// PupulateReviewGrid : Pupulate review grid
		/// </summary>
		private void PupulateReviewGrid()
		{
			// Indexed by the power event value cast to int, so the value must be 0, 1 or 2.
			string[] p_TVRecPower = new string[3] {"Off", "On", "N/A"};
			MasterKey mk = null; 
			Component compTV, compRec;

			// The TV component is looked up on port 7 and the receiver on port 8. When one is
			// null, its single-step sequence cells stay blank.
			compTV  = MSUDS.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
			compRec = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);

			// Grid rows start at 1, and the same number indexes MSUDS.MasterKeys, so grid row i
			// shows master key i.
			for(int i = 1; i <= nilesXGridReview.MaxRowDesign; i++) 
			{
				mk = MSUDS.MasterKeys[i];
				// In dual or single TV setups, row 8 is disabled and left empty.
				if(i==8 && (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV || MSUDS.TvSetup == EnMSUTvSetup.SINGLE_TV))
				{
					nilesXGridReview.DisableRow(i);
					continue;
				}

				// Only keys with a label, a positive port and a port type other than NONE are
				// shown; other rows stay blank.
				if(mk.Label != "" && mk.ComponentPort > 0 && mk.ComponentPortType != EnPortType.NONE)
				{
					nilesXGridReview.SetItemText(i, 0, p_TVRecPower[(int) mk.Event8.TVPowerEvent]); 
					nilesXGridReview.SetItemText(i, 1, p_TVRecPower[(int) mk.Event8.RecPowerEvent]); 
			
					Sequence seq;
					SeqItem seqItem;
					seq = mk.Event8.TV1InputSeq;
					seqItem = seq[0];
					// A one-step sequence shows that step's key label. More than one step shows
					// the SEQ marker, which the context menu looks for. An empty sequence leaves
					// the cell blank.
					if(seq.GetCount() ==1 && compTV != null) 
					{
						nilesXGridReview.SetItemText(i, 2, compTV.GetkeyCodeLabel((int) seqItem.KeyCode));
					}				
					else if (seq.GetCount() > 1) 
					{
						nilesXGridReview.SetItemText(i, 2, IF4Constant.SEQ);
					}

					seq = mk.Event8.RecvInputSeq;
					seqItem = seq[0];
					if(seq.GetCount() ==1 && compRec != null)
					{
						nilesXGridReview.SetItemText(i, 3, compRec.GetkeyCodeLabel((int) seqItem.KeyCode));
					}				
					else if (seq.GetCount() > 1) 
					{
						nilesXGridReview.SetItemText(i, 3, IF4Constant.SEQ);
					}

					seq = mk.Event8.RecvSurrInputSeq;
					seqItem = seq[0];
					if(seq.GetCount() ==1 && compRec != null)
					{
						nilesXGridReview.SetItemText(i, 4, compRec.GetkeyCodeLabel((int) seqItem.KeyCode));
					}				
					else if (seq.GetCount() > 1) 
					{
						nilesXGridReview.SetItemText(i, 4, IF4Constant.SEQ);
					}
				}
			}
		}		

		#endregion

		
		/// <summary>
		/// Places edited info from screen into datastore
		/// </summary>
		public override void SetInfoInMSU()
		{
			if(MSUDS == null) 
			{
				return;
			}
		}
		
		/// <summary>
		/// Clears all display fields.
		/// </summary>
		public override void ClearDataFields()
		{
			// Clean empties the grid before each refill.
			nilesXGridReview.Clean();
		}

		private void buttonEditMKLabel_Click(object sender, System.EventArgs e)
		{
			// Navigation is by the target control's full type name.
			MainForm.GoToControl("IntelliFile4.LabelMasterKeys");
		}

		private void buttonEditTVRecPower_Click(object sender, System.EventArgs e)
		{
			MainForm.GoToControl("IntelliFile4.AssignMKTVRecPowerSetting");

		}

		private void buttonEditTVRecSeq_Click(object sender, System.EventArgs e)
		{
			MainForm.GoToControl("IntelliFile4.TVVideoInputsInquiry");

		}

		private void viewToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// A selected key with an empty label or no sequence editor leaves the menu item doing
			// nothing.
			if (m_SelectdMK != null && m_SelectdMK.Label != "" &&  MainForm != null && MainForm.m_SeqEditor != null)
			{
				Sequence seq = GetViewedSeq(m_SelectedCol);
				
				if (seq != null)
				{
					MainForm.m_SeqEditor.GetSeqToEdit(seq, false);
					MainForm.m_SeqEditor.Show();
				}
			}
		}
		
		/// <summary>
		/// Columns 2, 3 and 4 map to the TV input, receiver input and receiver surround sequences.
		/// Any other column returns null.
		/// </summary>
		private Sequence GetViewedSeq(int iCol)
		{
			Sequence ViewSeq = null;

			switch (iCol)
			{
				case 2:
					ViewSeq = m_SelectdMK.Event8.TV1InputSeq;
					break;
				case 3:
					ViewSeq = m_SelectdMK.Event8.RecvInputSeq;
					break;
				case 4:
					ViewSeq = m_SelectdMK.Event8.RecvSurrInputSeq;
					break;
			}
			return ViewSeq;
		}

		private void contextMenuView_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int row							= 0;
			int col							= 0;
			try 
			{
				
				// Finds the grid cell under the mouse. The menu opens only when that cell shows
				// the SEQ marker.
				nilesXGridReview.GetRowColumnFromPoint(Control.MousePosition, ref row , ref col);
				if(nilesXGridReview.GetItemText(row, col) != IF4Constant.SEQ) 
				{
					e.Cancel  = true; 
				} 
				else 
				{
					// The grid row is used directly as the master key index, matching the
					// numbering used when the grid was filled.
					m_SelectdMK = MSUDS.MasterKeys[row];
					m_SelectedCol = col;
				}
			} 
			catch (Exception) 
			{
				// Any exception during the lookup cancels the menu instead of showing it.
				e.Cancel  = true; 
			}
		}

	}

}
