/*
 * Shows and edits the system-on sequence held in MSUDS as one comma-joined row in a grid. Items
 * come from a double-click in the KeyCodeAndDelay list or from a drag-drop onto the grid. A
 * double-click goes to the sequence editor when it is visible, and otherwise is appended directly.
 * GetInfoFromMSU attaches the two handlers and SetInfoInMSU detaches them. Delete, Copy and Paste
 * share MainForm.m_SavedSequence as a buffer, and each change to the sequence sets MSU.m_bModify.
 */
using System;
using System.Windows.Forms;
using JalviNo.IC2;
using IntelliFile4;
using PriroBex;
using LorvoTia;
using CommonColor = LorvoTia.Common.CommonColor;

namespace IntelliFile4
{
	public class SystemOnSequence : UserControlBase
	{
		/// <summary>
		/// Keeps the exact delegate added to the editor's update event so SetInfoInMSU can remove
		/// that same instance.
		/// </summary>
		private event UpdateSequenceText m_ptrDisplaySequenceText;
		private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelSystemOnSeq;
		private PriroBex.ZalvazoShape nilesShapeSysOnSeq;
		private PriroBex.ZalvazoXGrid nilesXGridSystemOnSeq;
		private KeyCodeAndDelay keyCodeAndDelay1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;

		public SystemOnSequence(foMainForm mainForm):base(mainForm)
		{
			InitializeComponent();

			labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			panelSystemOnSeq.ForeColor	 = CommonColor.SCREEN_TITLE_DARK_BLUE;
			panelSystemOnSeq.BackColor = CommonColor.PANEL_BACKGROUND;
			nilesShapeSysOnSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeSysOnSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
		}

		public override void GetInfoFromMSU()
		{
			ClearDataFields();
			// Editor changes then refresh this grid through DisplaySystemONSequence.
			m_ptrDisplaySequenceText = new UpdateSequenceText(DisplaySystemONSequence);
			m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

			m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
			keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;
			keyCodeAndDelay1.ShowComponentList();
			keyCodeAndDelay1.SetRefToMainForm(MainForm);
			DisplaySystemONSequence();
		}

		public override void SetInfoInMSU()
		{
			if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
			{
				// Detaching and nulling the field makes a repeated call skip this block.
				keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
				m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
			}

			if( m_ptrDisplaySequenceText != null )
			{
				m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
				m_ptrDisplaySequenceText = null;
			}

			MSU msu = MSUDS;
			GC.Collect();
		}

		private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
		{
			SeqItem item = (SeqItem)sender;

			// Items typed NONE are ignored.
			if (item != null && item.SeqDataType != EnSeqDataType.NONE)
			{
				// Seq Editor is open
				if(m_pMainForm != null && m_pMainForm.m_SeqEditor !=null && m_pMainForm.m_SeqEditor.Visible)
				{
					// While the editor is open, the item joins the sequence being edited and not
					// MSUDS directly.
					m_pMainForm.m_SeqEditor.AddSequenceItem(item);
				}
				else   //only get item to temp sequence
				{
					// The item is appended to the end of the stored sequence, then the row is
					// rebuilt.
					Sequence temp = MSUDS.SystemOnSequence;
					if( temp != null )
					{
						temp.AddItem(item);
						DisplaySystemONSequence();
						MSU.m_bModify = true;
					}
				}
			}
		}

		public override void ClearDataFields()
		{
		}

		private void nilesXGridSystemOnSeq_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{			
			// Any click in the grid clears its selection.
			nilesXGridSystemOnSeq.SelectedIndex = -1;
		}

		private void nilesXGridSystemOnSeq_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
            // Every drag is offered a copy effect; the drop handler decides what to accept.
            e.Effect = System.Windows.Forms.DragDropEffects.Copy;
		}

		private void nilesXGridSystemOnSeq_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			try
			{
				if( MSUDS != null )
				{
					// Get Temp Sequence
					Sequence temp = MSUDS.SystemOnSequence;
					if( temp != null )
					{
						// GetData gives null when the dragged data holds no SeqItem; any exception
						// in this block is swallowed.
						SeqItem item = (SeqItem)(e.Data.GetData(typeof(SeqItem)));
						temp.AddItem(item);
						DisplaySystemONSequence();
						MSU.m_bModify = true;
					}
				}
			}
			catch(Exception)
			{
			}
		}

		private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
		{
			if (MSUDS != null && m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
			{
				// The editor receives the live sequence object. The modify flag is set when the
				// editor opens, even if nothing is edited.
				m_pMainForm.m_SeqEditor.GetSeqToEdit(MSUDS.SystemOnSequence);
				m_pMainForm.m_SeqEditor.Show();

				MSU.m_bModify = true;
			}
		}

		private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
		{
            // The sequence is saved in the buffer before it is cleared, so Paste can bring it
            // back.
            MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.SystemOnSequence);
            MSUDS.SystemOnSequence.Clear();
			DisplaySystemONSequence();
			MSU.m_bModify = true;
		}

		private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
		{			
			//copy the System-On Sequence into Memory.		
			MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.SystemOnSequence);
		}

		private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
		{			
			//copy the Item from Memory into the System-On Sequence.
            MSUDS.SystemOnSequence.Clear();
            MSUDS.SystemOnSequence.Copy(MainForm.m_SavedSequence);

            DisplaySystemONSequence();
			MSU.m_bModify = true;
		}

		private void DisplaySystemONSequence()
		{
			// The row is cleared and rebuilt from scratch on each call.
			nilesXGridSystemOnSeq.Clean();
			if( MSUDS != null )
			{
				String strSeqItem = "";
				String strSeqString = "";

				// Check if the Sequence is empty
				if( MSUDS.SystemOnSequence == null || MSUDS.SystemOnSequence.Count == 0 )
				{
					nilesXGridSystemOnSeq.SetItemText(0, 0, "");
					return;
				}

				// Keep adding until we run out of items
				for( int i = 0; i < MSUDS.SystemOnSequence.Count; i++ )
				{
					// Each item becomes a string. Items A, B, C give "A,B,C".
					strSeqItem = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, MSUDS.SystemOnSequence[i]);

					// No comma is added before the first item.
					if( strSeqString == "" )
					{
						strSeqString = strSeqItem;
					}
					else
					{
						strSeqString = strSeqString + "," + strSeqItem;
					}
				}
				nilesXGridSystemOnSeq.SetItemText(0, 0, strSeqString);
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the context menu.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout. The grid accepts drops but starts no drags, shows one row, and uses
		/// the Edit, Delete, Copy and Paste context menu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelSystemOnSeq = new System.Windows.Forms.Panel();
			this.nilesShapeSysOnSeq = new PriroBex.ZalvazoShape();
			this.nilesXGridSystemOnSeq = new PriroBex.ZalvazoXGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.keyCodeAndDelay1 = new KeyCodeAndDelay();
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelSystemOnSeq.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelSystemOnSeq
			// 
			this.panelSystemOnSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelSystemOnSeq.Controls.Add(this.nilesShapeSysOnSeq);
			this.panelSystemOnSeq.Controls.Add(this.nilesXGridSystemOnSeq);
			this.panelSystemOnSeq.Location = new System.Drawing.Point(94, 112);
			this.panelSystemOnSeq.Name = "panelSystemOnSeq";
			this.panelSystemOnSeq.Size = new System.Drawing.Size(415, 62);
			this.panelSystemOnSeq.TabIndex = 31;
			// 
			// nilesShapeSysOnSeq
			// 
			this.nilesShapeSysOnSeq.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeSysOnSeq.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeSysOnSeq.Cut = 4;
			this.nilesShapeSysOnSeq.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeSysOnSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeSysOnSeq.Location = new System.Drawing.Point(3, 6);
			this.nilesShapeSysOnSeq.Name = "nilesShapeSysOnSeq";
			this.nilesShapeSysOnSeq.Shape = PriroBex.EnShape.Rectangle;
			this.nilesShapeSysOnSeq.Size = new System.Drawing.Size(406, 23);
			this.nilesShapeSysOnSeq.TabIndex = 27;
			this.nilesShapeSysOnSeq.Text = "System-On Sequence";
			this.nilesShapeSysOnSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridSystemOnSeq
			// 
			this.nilesXGridSystemOnSeq.AllowDrop = true;
			this.nilesXGridSystemOnSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridSystemOnSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridSystemOnSeq.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGridSystemOnSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.nilesXGridSystemOnSeq.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridSystemOnSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridSystemOnSeq.ColumnWrap = false;
			this.nilesXGridSystemOnSeq.ContextMenuStrip = this.contextMenuStrip1;
			this.nilesXGridSystemOnSeq.DoubleBufferingEnabled = true;
			this.nilesXGridSystemOnSeq.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridSystemOnSeq.EditColumnWithF2 = -1;
			this.nilesXGridSystemOnSeq.EnableDrag = false;
			this.nilesXGridSystemOnSeq.EnableDrop = true;
			this.nilesXGridSystemOnSeq.EnableMouseWheel = true;
			this.nilesXGridSystemOnSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
			this.nilesXGridSystemOnSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridSystemOnSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
			this.nilesXGridSystemOnSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.nilesXGridSystemOnSeq.HeaderForeColor = System.Drawing.Color.White;
			this.nilesXGridSystemOnSeq.HeaderWrap = true;
			this.nilesXGridSystemOnSeq.Location = new System.Drawing.Point(3, 32);
			this.nilesXGridSystemOnSeq.MaxRowDesign = 1;
			this.nilesXGridSystemOnSeq.Name = "nilesXGridSystemOnSeq";
			this.nilesXGridSystemOnSeq.SelectedIndex = -1;
			this.nilesXGridSystemOnSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridSystemOnSeq.ShowSelected = true;
			this.nilesXGridSystemOnSeq.Size = new System.Drawing.Size(406, 26);
			this.nilesXGridSystemOnSeq.TabIndex = 1;
			this.nilesXGridSystemOnSeq.TabStop = false;
			this.nilesXGridSystemOnSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridSystemOnSeq_GridMouseDown);
			this.nilesXGridSystemOnSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridSystemOnSeq_DragOver);
			this.nilesXGridSystemOnSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridSystemOnSeq_DragDrop);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripMenuItem_EditSeq,
				this.toolStripMenuItem_DeleteSeq,
				this.toolStripMenuItem_CopySeq,
				this.toolStripMenuItem_PasteSeq});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(106, 92);
			// 
			// toolStripMenuItem_EditSeq
			// 
			this.toolStripMenuItem_EditSeq.Name = "toolStripMenuItem_EditSeq";
			this.toolStripMenuItem_EditSeq.Size = new System.Drawing.Size(105, 22);
			this.toolStripMenuItem_EditSeq.Text = "Edit";
			this.toolStripMenuItem_EditSeq.Click += new System.EventHandler(this.toolStripMenuItem_EditSeq_Click);
			// 
			// toolStripMenuItem_DeleteSeq
			// 
			this.toolStripMenuItem_DeleteSeq.Name = "toolStripMenuItem_DeleteSeq";
			this.toolStripMenuItem_DeleteSeq.Size = new System.Drawing.Size(105, 22);
			this.toolStripMenuItem_DeleteSeq.Text = "Delete";
			this.toolStripMenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem_DeleteSeq_Click);
			// 
			// toolStripMenuItem_CopySeq
			// 
			this.toolStripMenuItem_CopySeq.Name = "toolStripMenuItem_CopySeq";
			this.toolStripMenuItem_CopySeq.Size = new System.Drawing.Size(105, 22);
			this.toolStripMenuItem_CopySeq.Text = "Copy";
			this.toolStripMenuItem_CopySeq.Click += new System.EventHandler(this.toolStripMenuItem_CopySeq_Click);
			// 
			// toolStripMenuItem_PasteSeq
			// 
			this.toolStripMenuItem_PasteSeq.Name = "toolStripMenuItem_PasteSeq";
			this.toolStripMenuItem_PasteSeq.Size = new System.Drawing.Size(105, 22);
			this.toolStripMenuItem_PasteSeq.Text = "Paste";
			this.toolStripMenuItem_PasteSeq.Click += new System.EventHandler(this.toolStripMenuItem_PasteSeq_Click);
			// 
			// keyCodeAndDelay1
			// 
			this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(245, 249, 250);
			this.keyCodeAndDelay1.Location = new System.Drawing.Point(548, 110);
			this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
			this.keyCodeAndDelay1.Size = new System.Drawing.Size(376, 594);
			this.keyCodeAndDelay1.TabIndex = 34;
			this.keyCodeAndDelay1.TabStop = false;
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(239, 18);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(541, 65);
			this.labelTitle.TabIndex = 37;
			this.labelTitle.Text = "Create a System-On Sequence from\r\nthe Library of Connected Devices";
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// SystemOnSequence
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.panelSystemOnSeq);
			this.Controls.Add(this.keyCodeAndDelay1);
			this.Name = "SystemOnSequence";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelSystemOnSeq.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
