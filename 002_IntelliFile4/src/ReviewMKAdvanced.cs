/*
 * Builds a review screen that fills one grid row per master key with a summary of its event
 * sequences read from MSUDS, plus a small text-entry dialog and a brand/type/model/port record.
 * GetInfoFromMSU clears the grid, sizes it to the number of master keys, moves the three edit
 * panels below it and then fills the cells. Each cell shows the text of a one-item sequence, the
 * IF4Constant.SEQ marker for longer sequences, or stays blank. Right-clicking a marker cell
 * records the key and column, which the View item then uses to open that sequence in the main
 * form's sequence editor, so the menu's Opening handler must run before the click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;
using PriroBex;
using LorvoTia;

namespace IntelliFile4
{
	/// <summary>
	/// Summary description for ReviewMKAdvanced.
	/// </summary>
	public class ReviewMKAdvanced : UserControlBase
	{
		private IContainer components;
		private Panel panelReview;
		private ZalvazoXGrid nilesXGridReview;
		private ZalvazoShape nilesShapeMkEvents;
		private MKLabels mkLabelsReview;

        private Label labelTitle;
		private Panel panelTVBeginSeq;
		private Button buttonEditTvBegSeq;
		private Panel panelTVEndSeq;
		private Button buttonEditTVEndSeq;
		private Panel panelMKEndSeq;
		private Button buttonEditMKEndingSeq;
		private ContextMenuStrip contextMenuView;
		private ToolStripMenuItem viewToolStripMenuItem;
		private Label labelClick;
		/// <summary>
		/// Grid column of the last cell where the context menu opened on a marker cell; -1 until
		/// one is chosen.
		/// </summary>
		private int m_SelectedCol;
        /// <summary>
        /// Master key of the row where the context menu last opened on a marker cell; read by the
        /// View handler.
        /// </summary>
        private JalviNo.IC2.MasterKey m_SelectdMK = null;



		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose (disposing);
		}

		#region Private Methods

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReviewMKAdvanced));
            this.panelReview = new System.Windows.Forms.Panel();
            this.nilesShapeMkEvents = new PriroBex.ZalvazoShape();
            this.nilesXGridReview = new PriroBex.ZalvazoXGrid();
            this.contextMenuView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mkLabelsReview = new IntelliFile4.MKLabels();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelTVBeginSeq = new System.Windows.Forms.Panel();
            this.buttonEditTvBegSeq = new System.Windows.Forms.Button();
            this.panelTVEndSeq = new System.Windows.Forms.Panel();
            this.buttonEditTVEndSeq = new System.Windows.Forms.Button();
            this.panelMKEndSeq = new System.Windows.Forms.Panel();
            this.buttonEditMKEndingSeq = new System.Windows.Forms.Button();
            this.labelClick = new System.Windows.Forms.Label();
            this.panelReview.SuspendLayout();
            this.contextMenuView.SuspendLayout();
            this.panelTVBeginSeq.SuspendLayout();
            this.panelTVEndSeq.SuspendLayout();
            this.panelMKEndSeq.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReview
            // 
            this.panelReview.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelReview.Controls.Add(this.nilesShapeMkEvents);
            this.panelReview.Controls.Add(this.nilesXGridReview);
            this.panelReview.Location = new System.Drawing.Point(176, 156);
            this.panelReview.Name = "panelReview";
            this.panelReview.Size = new System.Drawing.Size(812, 307);
            this.panelReview.TabIndex = 21;
            // 
            // nilesShapeMkEvents
            // 
            this.nilesShapeMkEvents.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMkEvents.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMkEvents.Cut = 4;
            this.nilesShapeMkEvents.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMkEvents.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.nilesShapeMkEvents.Location = new System.Drawing.Point(5, 7);
            this.nilesShapeMkEvents.Name = "nilesShapeMkEvents";
            this.nilesShapeMkEvents.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMkEvents.Size = new System.Drawing.Size(801, 23);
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
            this.nilesXGridReview.GridDesign = resources.GetString("nilesXGridReview.GridDesign");
            this.nilesXGridReview.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridReview.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridReview.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridReview.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridReview.HeaderWrap = true;
            this.nilesXGridReview.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridReview.MaxRowDesign = 12;
            this.nilesXGridReview.Name = "nilesXGridReview";
            this.nilesXGridReview.SelectedIndex = -1;
            this.nilesXGridReview.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridReview.ShowSelected = false;
            this.nilesXGridReview.Size = new System.Drawing.Size(803, 268);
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
            this.mkLabelsReview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.mkLabelsReview.FirstAssignedMKRow = 0;
            this.mkLabelsReview.Location = new System.Drawing.Point(30, 153);
            this.mkLabelsReview.Name = "mkLabelsReview";
            this.mkLabelsReview.Size = new System.Drawing.Size(144, 313);
            this.mkLabelsReview.TabIndex = 23;
            this.mkLabelsReview.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(266, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(487, 37);
            this.labelTitle.TabIndex = 34;
            this.labelTitle.Text = "Review the Events for Each Master Key";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTVBeginSeq
            // 
            this.panelTVBeginSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTVBeginSeq.Controls.Add(this.buttonEditTvBegSeq);
            this.panelTVBeginSeq.Location = new System.Drawing.Point(179, 463);
            this.panelTVBeginSeq.Name = "panelTVBeginSeq";
            this.panelTVBeginSeq.Size = new System.Drawing.Size(107, 36);
            this.panelTVBeginSeq.TabIndex = 45;
            // 
            // buttonEditTvBegSeq
            // 
            this.buttonEditTvBegSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonEditTvBegSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEditTvBegSeq.Location = new System.Drawing.Point(10, 4);
            this.buttonEditTvBegSeq.Name = "buttonEditTvBegSeq";
            this.buttonEditTvBegSeq.Size = new System.Drawing.Size(87, 28);
            this.buttonEditTvBegSeq.TabIndex = 1;
            this.buttonEditTvBegSeq.Text = "Edit";
            this.buttonEditTvBegSeq.UseVisualStyleBackColor = false;
            this.buttonEditTvBegSeq.Click += new System.EventHandler(this.buttonEditTvBegSeq_Click);
            // 
            // panelTVEndSeq
            // 
            this.panelTVEndSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTVEndSeq.Controls.Add(this.buttonEditTVEndSeq);
            this.panelTVEndSeq.Location = new System.Drawing.Point(368, 463);
            this.panelTVEndSeq.Name = "panelTVEndSeq";
            this.panelTVEndSeq.Size = new System.Drawing.Size(113, 36);
            this.panelTVEndSeq.TabIndex = 46;
            // 
            // buttonEditTVEndSeq
            // 
            this.buttonEditTVEndSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonEditTVEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEditTVEndSeq.Location = new System.Drawing.Point(13, 4);
            this.buttonEditTVEndSeq.Name = "buttonEditTVEndSeq";
            this.buttonEditTVEndSeq.Size = new System.Drawing.Size(87, 28);
            this.buttonEditTVEndSeq.TabIndex = 2;
            this.buttonEditTVEndSeq.Text = "Edit";
            this.buttonEditTVEndSeq.UseVisualStyleBackColor = false;
            this.buttonEditTVEndSeq.Click += new System.EventHandler(this.buttonTVEndSeq_Click);
            // 
            // panelMKEndSeq
            // 
            this.panelMKEndSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKEndSeq.Controls.Add(this.buttonEditMKEndingSeq);
            this.panelMKEndSeq.Location = new System.Drawing.Point(864, 462);
            this.panelMKEndSeq.Name = "panelMKEndSeq";
            this.panelMKEndSeq.Size = new System.Drawing.Size(113, 36);
            this.panelMKEndSeq.TabIndex = 47;
            // 
            // buttonEditMKEndingSeq
            // 
            this.buttonEditMKEndingSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonEditMKEndingSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.buttonEditMKEndingSeq.Location = new System.Drawing.Point(13, 4);
            this.buttonEditMKEndingSeq.Name = "buttonEditMKEndingSeq";
            this.buttonEditMKEndingSeq.Size = new System.Drawing.Size(87, 28);
            this.buttonEditMKEndingSeq.TabIndex = 3;
            this.buttonEditMKEndingSeq.Text = "Edit\r\n";
            this.buttonEditMKEndingSeq.UseVisualStyleBackColor = false;
            this.buttonEditMKEndingSeq.Click += new System.EventHandler(this.buttonEditMKEndingSeq_Click);
            // 
            // labelClick
            // 
            this.labelClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labelClick.Location = new System.Drawing.Point(364, 55);
            this.labelClick.Name = "labelClick";
            this.labelClick.Size = new System.Drawing.Size(284, 29);
            this.labelClick.TabIndex = 48;
            this.labelClick.Text = "Click edit to go back and modify";
            this.labelClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReviewMKAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelClick);
            this.Controls.Add(this.panelMKEndSeq);
            this.Controls.Add(this.panelTVEndSeq);
            this.Controls.Add(this.panelTVBeginSeq);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.mkLabelsReview);
            this.Controls.Add(this.panelReview);
            this.Name = "ReviewMKAdvanced";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelReview.ResumeLayout(false);
            this.contextMenuView.ResumeLayout(false);
            this.panelTVBeginSeq.ResumeLayout(false);
            this.panelTVEndSeq.ResumeLayout(false);
            this.panelMKEndSeq.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
		#region Constructors
		/// <summary>
		/// The theme colours are applied after InitializeComponent, because the designer colours
		/// set there would otherwise overwrite them.
		/// </summary>
		public ReviewMKAdvanced(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();
            labelTitle.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
			labelClick.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelReview.BackColor = CommonColor.PANEL_BACKGROUND;
            panelTVBeginSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            panelTVEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            panelMKEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            nilesShapeMkEvents.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeMkEvents.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesXGridReview.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            
            buttonEditTvBegSeq.BackColor = LorvoTia.Common.CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
            buttonEditTVEndSeq.BackColor = LorvoTia.Common.CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
            buttonEditMKEndingSeq.BackColor = LorvoTia.Common.CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;

			// Neither a column nor a key is selected until contextMenuView_Opening records one.
			m_SelectedCol = -1;
			m_SelectdMK = null;

		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Does nothing beyond clearing the grid when MSUDS is null.
		/// </summary>
		public override void GetInfoFromMSU()
		{
			ClearDataFields();
			if(MSUDS != null)
			{

                nilesXGridReview.MaxRowDesign = MSUDS.MaxMasterKeys;
                // One row more than the key count, at 20.6 px per row, truncated to an int; for
                // example, 8 keys give 20.6 * 9 = 185.4, so 185 for the grid and 226 for the
                // panel.
                int TotalHeight = (int)(20.6 * (float)(MSUDS.MaxMasterKeys + 1));
                nilesXGridReview.Height = TotalHeight;
                panelReview.Height = TotalHeight + 41;
                Point p = new Point();
                // All three edit panels keep their X position and move to the review panel's new
                // bottom edge.
                p.Y = panelReview.Location.Y + panelReview.Size.Height;
                p.X = panelTVBeginSeq.Location.X;
                panelTVBeginSeq.Location = p;
                p.X = panelTVEndSeq.Location.X;
                panelTVEndSeq.Location = p;
                p.X = panelMKEndSeq.Location.X;
                panelMKEndSeq.Location = p;

				// The label column is filled from the same main form before the grid rows, so both
				// list the keys in the same order.
				mkLabelsReview.SetRefToMainForm(MainForm);
				mkLabelsReview.PopulateGrid();
				PupulateReviewGrid();
			}
		}

		/// <summary>
		/// Rows 1 to MaxRowDesign index MSUDS.MasterKeys directly, so that collection must be
		/// usable at indexes 1 up to MaxMasterKeys.
		/// </summary>
		private void PupulateReviewGrid()
		{
			// The power event enums are cast and used as indexes here, so their values must lie in
			// 0 to 2.
			string[] strTvPow = new string[3]{"Off", "On", "N/A"}; 
			JalviNo.IC2.MasterKey compTV = null;
			int ir;

			// The TV component on port 7 and the receiver component on port 8 supply key labels
			// for columns 4 to 6. When either is null, a one-item sequence in its columns leaves
			// the cell blank.
			JalviNo.IC2.Component compTVRec = MSUDS.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
			JalviNo.IC2.Component compRec = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);

      
	  
			for(ir = 1; ir <= nilesXGridReview.MaxRowDesign; ir++)
			{
                compTV = MSUDS.MasterKeys[ir];
                // ignore MK8 seq defn if TV and Pvr are HDMI
                if (ir == 8)
                {
                    if ((MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
                        || (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY))
                    {
                        // Row 8 is greyed out, and continue leaves its cells empty.
                        nilesXGridReview.DisableRow(ir);
                        continue;
                    }
                }
                // A key is filled only if it has a label, a port above zero and a port type. Other
                // rows stay blank after the Clean call.
                if (compTV.Label != ""
                    && compTV.ComponentPort > 0
                    && compTV.ComponentPortType != EnPortType.NONE)
                {
                    JalviNo.IC2.Sequence tempSeq = compTV.Event8.TV1InitialSeq;
                    JalviNo.IC2.SeqItem seqTv = tempSeq[0];
                    if (tempSeq.GetCount() == 1)
                        nilesXGridReview.SetItemText(ir, 0, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, seqTv));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 0, IF4Constant.SEQ);

                    // Column 1 shows the TV power setting and column 3 the receiver power setting.
                    nilesXGridReview.SetItemText(ir, 1, strTvPow[(int)compTV.Event8.TVPowerEvent]);

                    tempSeq = compTV.Event8.TV1EndSeq;
                    seqTv = tempSeq[0];
                    if (tempSeq.GetCount() == 1)
                        nilesXGridReview.SetItemText(ir, 2, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, seqTv));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 2, IF4Constant.SEQ);

                    nilesXGridReview.SetItemText(ir, 3, strTvPow[(int)compTV.Event8.RecPowerEvent]);

                    tempSeq = compTV.Event8.TV1InputSeq;
                    seqTv = tempSeq[0];
                    // The input columns show the component's label for the key code, not the
                    // converted sequence text.
                    if (tempSeq.GetCount() == 1 && compTVRec != null)
                        nilesXGridReview.SetItemText(ir, 4, compTVRec.GetkeyCodeLabel((int)seqTv.KeyCode));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 4, IF4Constant.SEQ);


                    tempSeq = compTV.Event8.RecvInputSeq;
                    seqTv = tempSeq[0];
                    if (tempSeq.GetCount() == 1 && compRec != null)
                        nilesXGridReview.SetItemText(ir, 5, compRec.GetkeyCodeLabel((int)seqTv.KeyCode));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 5, IF4Constant.SEQ);

                    tempSeq = compTV.Event8.RecvSurrInputSeq;
                    seqTv = tempSeq[0];
                    if (tempSeq.GetCount() == 1 && compRec != null)
                        nilesXGridReview.SetItemText(ir, 6, compRec.GetkeyCodeLabel((int)seqTv.KeyCode));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 6, IF4Constant.SEQ);


                    // MK ending Seq
                    tempSeq = compTV.Event8.MkEndSeq;
                    seqTv = tempSeq[0];
                    if (tempSeq.GetCount() == 1)
                        nilesXGridReview.SetItemText(ir, 7, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, seqTv));
                    else if (tempSeq.GetCount() > 1)
                        nilesXGridReview.SetItemText(ir, 7, IF4Constant.SEQ);
                }
			}
		}



		/// <summary>
		/// This screen only displays data, so it writes nothing back to MSUDS.
		/// </summary>
		public override void SetInfoInMSU()
		{
			if(MSUDS == null)
				return;
		}

		/// <summary>
		/// Called at the start of GetInfoFromMSU so that rows from an earlier load do not remain.
		/// </summary>
		public override void ClearDataFields()
		{
			nilesXGridReview.Clean();
		
		}
		#endregion

		#region events methods

		/// <summary>
		/// Each edit button changes screens only when its MSUDS flag is set; otherwise the click
		/// does nothing.
		/// </summary>
		private void buttonEditTvBegSeq_Click(object sender, EventArgs e)
		{
			if(MSUDS.CreateTVInitEndSeq == true)
				MainForm.GoToControl("IntelliFile4.MKTVInitialSequence");
		}

		private void buttonTVEndSeq_Click(object sender, EventArgs e)
		{
			if(MSUDS.CreateTVInitEndSeq == true)
				MainForm.GoToControl("IntelliFile4.MKTVEndingSequence");
		}

		private void buttonEditMKEndingSeq_Click(object sender, EventArgs e)
		{
			if(MSUDS.CreateMKEndingSeq == true)
				MainForm.GoToControl("IntelliFile4.MKEndingSequence");
		}

		private void viewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Depends on contextMenuView_Opening having stored the key and column for the cell
			// under the mouse.
			if(m_SelectdMK != null && m_SelectdMK.Label != "")
			{
				if(MainForm != null && MainForm.m_SeqEditor != null )
				{
					Sequence Seq = GetViewedSeq(m_SelectedCol);
					if (Seq != null)
					{
						// The editor is handed the master key's own Sequence object, not a copy
						// made here.
						MainForm.m_SeqEditor.GetSeqToEdit(Seq,false);
						MainForm.m_SeqEditor.Show();
					}
				}
			}

		}

		/// <summary>
		/// Only columns 0, 2 and 7 map to a stored sequence. Every other column returns null, and
		/// then View opens nothing.
		/// </summary>
		Sequence GetViewedSeq(int iCol)
		{
			Sequence Seq = null;
			switch(iCol)
			{
				case 0:
					Seq = m_SelectdMK.Event8.TV1InitialSeq;
					break;
				
				case 2:
					Seq = m_SelectdMK.Event8.TV1EndSeq;
					break;
				
				case 7:
					Seq = m_SelectdMK.Event8.MkEndSeq;
					break;
				case 1:
				case 3:
				case 4:
				case 5:
				case 6:
				default:
					break;			

			}
			return Seq ;
		}

		//view each grid cell
		private void contextMenuView_Opening(object sender, CancelEventArgs e)
		{
			// Control.MousePosition is in screen coordinates, and it is passed unchanged to
			// GetRowColumnFromPoint. The menu opens only over a marker cell; any other cell or any
			// exception cancels it.
			int iRow = 0;
			int iCol = 0;
			try
			{
				//determine which row/col point is over, if any 
				nilesXGridReview.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);
				if(nilesXGridReview.GetItemText(iRow, iCol) != IF4Constant.SEQ)
                    e.Cancel = true;
				else
				{
					// The row number indexes MasterKeys the same way PupulateReviewGrid filled the
					// rows.
					m_SelectdMK = MSUDS.MasterKeys[iRow];
					m_SelectedCol = iCol;
				}
			}
			catch(Exception)
			{
				e.Cancel = true;
			}
		}

		#endregion

	}



	/// <summary>
	/// Summary description for foLabelEditor.
	/// </summary>
	public class foLabelEditor : System.Windows.Forms.Form
	{
		/// <summary>
		/// Starts as the label passed in and is replaced only by OK or Enter, so after Cancel or
		/// Escape UserInput still returns the original text.
		/// </summary>
		private string m_strUserInput;
		/// <summary>
		/// A value of zero or less means no length limit.
		/// </summary>
		private int m_iMaxLen;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.TextBox textBoxUserInput;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public string UserInput
		{
			get
			{return m_strUserInput;}
			set
			{m_strUserInput = value;}
		}

		#region Constructors
		public foLabelEditor(string strMsg, string strLabel, int iMaxLen, string strPromptMsg)
		{
			InitializeComponent();

			m_strUserInput = strLabel;
			m_iMaxLen = iMaxLen;

			textBoxUserInput.Text = strLabel;

			Point p;
			p = new Point();
			Size s;
			s = new Size();
			// Copying the current Size keeps the width, so only the height changes below.
			s = this.Size;

			if(m_iMaxLen > 0)
			{
				// For example, "Edit Label" with a limit of 16 becomes the title "Edit Label  (16
				// Char. Max)".
				strMsg = strMsg + "  (" + m_iMaxLen.ToString() + " Char. Max)" ;
			}
			this.Text = strMsg;

			// With a prompt the text box sits at Y 43, the buttons at 76 and the form is 143 high.
			// Without one everything moves up 20 px.
			if(strPromptMsg != "")
			{
				labelPrompt.Visible = true;
				labelPrompt.Text = strPromptMsg;
				p.X = textBoxUserInput.Location.X;
				p.Y = 43;
				textBoxUserInput.Location = p;

				p.X = buttonOK.Location.X;
				p.Y = 76;
				buttonOK.Location = p;

				p.X = buttonCancel.Location.X;
				buttonCancel.Location = p;

				s.Height = 143;
				this.Size = s;
			}
			else
			{
				labelPrompt.Visible = false;
				labelPrompt.Text = "";
				p.X = textBoxUserInput.Location.X;
				p.Y = 23;
				textBoxUserInput.Location = p;

				p.X = buttonOK.Location.X;
				p.Y = 56;
				buttonOK.Location = p;

				p.X = buttonCancel.Location.X;
				buttonCancel.Location = p;

				s.Height = 123;
				this.Size = s;
			}
		}
		#endregion
		#region UI Events


		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			m_strUserInput = textBoxUserInput.Text;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// At the length limit, every character except backspace (8), Enter (13) and Escape (27) is
		/// replaced with char 0, which drops it. For example, with a limit of 4 and the text
		/// "abcd", typing "e" is ignored but backspace still works.
		/// </summary>
		private void textBoxUserInput_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar != (char)8 && e.KeyChar != (char)13 && e.KeyChar != (char)27
				&& m_iMaxLen > 0
				&& (this.textBoxUserInput.Text.Length >= m_iMaxLen))
			{
				e.KeyChar = (char)0;
			}
		}
		/// <summary>
		/// Enter behaves like OK by saving the text before closing, and Escape behaves like Cancel.
		/// </summary>
		private void textBoxUserInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return )
			{
				m_strUserInput = textBoxUserInput.Text;
				this.Close();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				this.Close();
			}
		}
		#endregion
		#region Clean Up
		/// <summary>
		/// Releases the designer container's components before the base Form cleanup.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelPrompt = new System.Windows.Forms.Label();
			this.textBoxUserInput = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(35, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(318, 19);
			this.labelPrompt.TabIndex = 0;
			this.labelPrompt.Text = "Label";
			this.labelPrompt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxUserInput
			// 
			this.textBoxUserInput.Location = new System.Drawing.Point(35, 43);
			this.textBoxUserInput.Name = "textBoxUserInput";
			this.textBoxUserInput.Size = new System.Drawing.Size(318, 20);
			this.textBoxUserInput.TabIndex = 1;
			this.textBoxUserInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxUserInput_KeyPress);
			this.textBoxUserInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUserInput_KeyDown);
			// 
			// buttonOK
			// 
			this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonOK.Location = new System.Drawing.Point(63, 76);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(66, 24);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.buttonCancel.Location = new System.Drawing.Point(260, 76);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(66, 24);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// foLabelEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(389, 111);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxUserInput);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "foLabelEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}



	/// <summary>
	/// Summary description for BTM.
	/// </summary>
	public class BTM
	{
		/// <summary>
		/// Brand, Type and Model are empty strings rather than null after either constructor, as
		/// long as the copied source was built the same way.
		/// </summary>
		public string Brand;
		public string Type;
		public string Model;
		/// <summary>
		/// NONE with port 0 is the cleared state set by Clear.
		/// </summary>
		public EnPortType enPortType;
		public int iPort;
		public BTM()
		{
			Clear();
		}
		/// <summary>
		/// Copies field by field; the strings are immutable, so changing the copy never affects
		/// btm. A null btm throws NullReferenceException.
		/// </summary>
		public BTM(BTM btm)
		{
			Brand = btm.Brand;
			Type = btm.Type;
			Model = btm.Model;
			enPortType = btm.enPortType;
			iPort = btm.iPort;

		}
		public void Clear()
		{
			Brand = "";
			Type = "";
			Model = "";
			enPortType = EnPortType.NONE;
			iPort = 0;
		}
		/// <summary>
		/// Only the three text fields decide validity; the port type and port number are not
		/// checked.
		/// </summary>
		public bool IsValid()
		{
			if(Brand.Length == 0)
				return false;
			if(Type.Length == 0)
				return false;
			if(Model.Length == 0)
				return false;
			return true;
		}
	}
}
