/*
 * Lets the user build, for each master key, the input sequence of one TV and shows every key's
 * sequence as comma-joined text in a grid. The TV setup and TV type given to the constructor
 * decide whether that TV is TV1 (a single TV, or TV1 of a dual setup) or TV2 of a dual setup.
 * GetInfoFromMSU sizes the grid to the master key count, subscribes to the sequence editor's
 * update event and the code list's double-click event, and fills labels and sequence text.
 * SetInfoInMSU removes both handlers. A mouse-down on a row records it in m_SelectedMasterKey,
 * which edit, delete, copy, paste and double-click additions then act on. Delete, copy and paste
 * share MainForm.m_SavedSequence as a clipboard.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using LorvoTia;
using LorvoTia.Common;
using PriroBex;
using JalviNo.IC2;

namespace IntelliFile4
{
	/// <summary>
	/// The setup, port and receiver type are fixed at construction, and every handler uses them to
	/// pick between a master key's TV1InputSeq and TV2InputSeq.
	/// </summary>
	public class MKTVSequenceInput : UserControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelMKTVSeqInput;
		private PriroBex.ZalvazoXGrid zalvazoXGridMKTVSeqInput;
		private PriroBex.ZalvazoShape zalvazoShapeMK;
		private KeyCodeAndDelay keyCodeAndDelay1;
		private System.Windows.Forms.Label labelTVSeqInput;
		private System.Windows.Forms.Label labelTV;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
		private System.Windows.Forms.Label labelRightClick;
		private EnMSUTvSetup m_enTvSetup;
		private EnTVRecType m_enTVRecType;
		private EnPort m_enPort;
		/// <summary>
		/// One-based grid row of the master key that the handlers act on, or -1 for none.
		/// Mouse-down and drag-drop set it, and delete, copy and paste reset it to -1.
		/// </summary>
		private int m_SelectedMasterKey;
		
		public MKTVSequenceInput(foMainForm mainForm, EnMSUTvSetup enTvSetup, EnPort enPort, EnTVRecType enTVRecType)
			: base(mainForm)
		{
			m_enTvSetup = enTvSetup;
			m_enTVRecType = enTVRecType;
			m_enPort = enPort;
			m_SelectedMasterKey = -1;

			// The controls must exist before the colour assignments below replace the designer's
			// colours.
			InitializeComponent();

			this.labelTVSeqInput.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			this.labelTV.ForeColor = CommonColor.USER_CONTROL_DARK_BLUE;

			this.panelMKTVSeqInput.BackColor = CommonColor.PANEL_BACKGROUND;
			this.zalvazoShapeMK.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			this.zalvazoShapeMK.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			this.zalvazoXGridMKTVSeqInput.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			// This is the default title, which SetScreenGridTitle overwrites from GetInfoFromMSU
			// for single and dual setups.
			keyCodeAndDelay1.SetDFGridTitle(IF4Constant.TV_CODES);
		}

		//==============================================
		// override
		//==============================================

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelMKTVSeqInput = new System.Windows.Forms.Panel();
            this.zalvazoShapeMK = new PriroBex.ZalvazoShape();
            this.zalvazoXGridMKTVSeqInput = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelay1 = new IntelliFile4.KeyCodeAndDelay();
            this.labelTVSeqInput = new System.Windows.Forms.Label();
            this.labelTV = new System.Windows.Forms.Label();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.panelMKTVSeqInput.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMKTVSeqInput
            // 
            this.panelMKTVSeqInput.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKTVSeqInput.Controls.Add(this.zalvazoShapeMK);
            this.panelMKTVSeqInput.Controls.Add(this.zalvazoXGridMKTVSeqInput);
            this.panelMKTVSeqInput.Location = new System.Drawing.Point(45, 158);
            this.panelMKTVSeqInput.Name = "panelMKTVSeqInput";
            this.panelMKTVSeqInput.Size = new System.Drawing.Size(547, 307);
            this.panelMKTVSeqInput.TabIndex = 21;
            // 
            // zalvazoShapeMK
            // 
            this.zalvazoShapeMK.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeMK.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeMK.Cut = 4;
            this.zalvazoShapeMK.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
            this.zalvazoShapeMK.Location = new System.Drawing.Point(5, 7);
            this.zalvazoShapeMK.Name = "zalvazoShapeMK";
            this.zalvazoShapeMK.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeMK.Size = new System.Drawing.Size(536, 23);
            this.zalvazoShapeMK.TabIndex = 27;
            this.zalvazoShapeMK.Text = "Master Key";
            this.zalvazoShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridMKTVSeqInput
            // 
            this.zalvazoXGridMKTVSeqInput.AllowDrop = true;
            this.zalvazoXGridMKTVSeqInput.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridMKTVSeqInput.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKTVSeqInput.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridMKTVSeqInput.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridMKTVSeqInput.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridMKTVSeqInput.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridMKTVSeqInput.ColumnWrap = false;
            this.zalvazoXGridMKTVSeqInput.ContextMenuStrip = this.contextMenuStrip1;
            this.zalvazoXGridMKTVSeqInput.DoubleBufferingEnabled = true;
            this.zalvazoXGridMKTVSeqInput.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridMKTVSeqInput.EditColumnWithF2 = -1;
            this.zalvazoXGridMKTVSeqInput.EnableDrag = false;
            this.zalvazoXGridMKTVSeqInput.EnableDrop = true;
            this.zalvazoXGridMKTVSeqInput.EnableMouseWheel = true;
            this.zalvazoXGridMKTVSeqInput.GridDesign = "20!1!3!Key!0!Key!50!" +
                "Label!0!Label!100!TV Input Sequence!0!TV Input Sequence!385!";
            this.zalvazoXGridMKTVSeqInput.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKTVSeqInput.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridMKTVSeqInput.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridMKTVSeqInput.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridMKTVSeqInput.HeaderWrap = true;
            this.zalvazoXGridMKTVSeqInput.Location = new System.Drawing.Point(3, 36);
            this.zalvazoXGridMKTVSeqInput.MaxRowDesign = 12;
            this.zalvazoXGridMKTVSeqInput.Name = "zalvazoXGridMKTVSeqInput";
            this.zalvazoXGridMKTVSeqInput.SelectedIndex = -1;
            this.zalvazoXGridMKTVSeqInput.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridMKTVSeqInput.ShowSelected = true;
            this.zalvazoXGridMKTVSeqInput.Size = new System.Drawing.Size(540, 268);
            this.zalvazoXGridMKTVSeqInput.TabIndex = 1;
            this.zalvazoXGridMKTVSeqInput.TabStop = false;
            this.zalvazoXGridMKTVSeqInput.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridMKTVSeqInput_GridMouseDown);
            this.zalvazoXGridMKTVSeqInput.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKTVSeqInput_GridDragOver);
            this.zalvazoXGridMKTVSeqInput.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKTVSeqInput_GridDragDrop);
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
            this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelay1.Location = new System.Drawing.Point(618, 151);
            this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
            this.keyCodeAndDelay1.Size = new System.Drawing.Size(372, 332);
            this.keyCodeAndDelay1.TabIndex = 22;
            this.keyCodeAndDelay1.TabStop = false;
            // 
            // labelTVSeqInput
            // 
            this.labelTVSeqInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelTVSeqInput.Location = new System.Drawing.Point(167, 18);
            this.labelTVSeqInput.Name = "labelTVSeqInput";
            this.labelTVSeqInput.Size = new System.Drawing.Size(685, 61);
            this.labelTVSeqInput.TabIndex = 25;
            this.labelTVSeqInput.Text = "Select a Master Key and Create the         Input Sequence\r\nUsing Commands an" +
                "d Delays from the Lists\r\n";
            this.labelTVSeqInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTV
            // 
            this.labelTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelTV.Location = new System.Drawing.Point(593, 16);
            this.labelTV.Name = "labelTV";
            this.labelTV.Size = new System.Drawing.Size(60, 32);
            this.labelTV.TabIndex = 26;
            this.labelTV.Text = "TV";
            this.labelTV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.labelRightClick.Location = new System.Drawing.Point(169, 486);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(273, 16);
            this.labelRightClick.TabIndex = 41;
            this.labelRightClick.Text = "Right click sequence to edit or remove";
            this.labelRightClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKTVSequenceInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTV);
            this.Controls.Add(this.labelTVSeqInput);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Controls.Add(this.panelMKTVSeqInput);
            this.Controls.Add(this.labelRightClick);
            this.Name = "MKTVSequenceInput";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKTVSeqInput.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion


		//==============================================
		// public method
		//==============================================
		public override void GetInfoFromMSU()
		{
			// ClearDataFields has an empty body in this class, so this call leaves the grid as it
			// is.
			ClearDataFields();

			if(MSUDS != null)
			{
				zalvazoXGridMKTVSeqInput.MaxRowDesign = MSUDS.MaxMasterKeys;
				// Each row is taken as 20.6 pixels, plus one row for the header; e.g. 12 master
				// keys give (int)(20.6 * 13) = 267, and the panel becomes 308 so the Master Key
				// banner fits above the grid.
				int gridHeight = (int)(20.6 * (MSUDS.MaxMasterKeys + 1));
				zalvazoXGridMKTVSeqInput.Height = gridHeight;
				panelMKTVSeqInput.Height = gridHeight + 41;

				//Create Delegate for foMainForm.m_SeqEditor.m_UpdateSequenceText
				m_ptrDisplaySequenceText = new UpdateSequenceText(this.DisplaySelectedMasterKeySequence);
				// Each call adds a new delegate, so SetInfoInMSU must remove it; otherwise
				// repeated visits would redraw through several handlers.
				m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

				keyCodeAndDelay1.SetRefToMainForm(m_pMainForm);
				m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
				// A double-click in the code and delay lists now reaches
				// HandleKeyCodeDelayRelayAnd12VDblClick.
				keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

				SetScreenGridTitle();

				// The device-function list is filled only when this port and TV type have a
				// component whose brand, type and model are all non-empty.
				JalviNo.IC2.Component component = this.MSUDS.GetTVRecComponentByPortNumAndTVTecType((int)m_enPort, m_enTVRecType);
				if(component != null && 
					component.Brand != "" && 
					component.Type != "" && 
					component.Model != "")
				{
					component.LoadKeyCodeLabelList();
					this.keyCodeAndDelay1.PopulateDeviceFunction(component.PortType, component.PortNumber);
				}
				
				// Labels are written first, then the sequence text for keys that have a label.
				PopulateMKLabels();
				DisplayEachMasterKeySequence();
			}
		}
		
		public override void SetInfoInMSU()
		{
			if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null) 
			{
				keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
				m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
			}
			
			if(m_ptrDisplaySequenceText != null) 
			{
				m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
				m_ptrDisplaySequenceText = null;
			}

			GC.Collect();
		}

		/// <summary>
		/// These delegates are kept as fields so that SetInfoInMSU can remove the same instances it
		/// added.
		/// </summary>
		private event UpdateSequenceText m_ptrDisplaySequenceText;

		private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;
		/// <summary>
		/// Function to handle Key/Code/Delay/Relay/12V double clicked list item
		/// </summary>
		/// <param name="delgSource">object</param>
		private void HandleKeyCodeDelayRelayAnd12VDblClick (object delgSource)
		{
			// A null source or an item of type NONE is ignored; a source of any other class makes
			// the cast throw.
			SeqItem ptrSeqItem = (SeqItem)delgSource;
			if(ptrSeqItem != null && ptrSeqItem.SeqDataType != EnSeqDataType.NONE)
			{
				// Items are added only when the data set has a receiver component, whatever port
				// this control was built for.
				JalviNo.IC2.Component component = this.MSUDS.GetTVRecComponentByPortNumAndTVTecType((int)EnPort.RECEIVER, EnTVRecType.RECEIVER);
				if(component != null)
				{
					// While the sequence editor is visible it receives the item, and the grid and
					// master key are not touched here.
					if(m_pMainForm !=null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible == true)
					{
						m_pMainForm.m_SeqEditor.AddSequenceItem(ptrSeqItem);
					}
					else if(this.m_SelectedMasterKey > -1)
					{	
						MasterKey key = MSUDS.MasterKeys[m_SelectedMasterKey];
						if (key!=null) 
						{

							// If the setup is neither SINGLE_TV nor DUAL_TV, e.g. TV_ARRAY, no
							// sequence gets the item, yet the row is still redrawn and the
							// modified flag set.
							if(m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV1))
							{
								key.Event8.TV1InputSeq.AddItem(ptrSeqItem);
								
							}
							else if(m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV2)
							{
								key.Event8.TV2InputSeq.AddItem(ptrSeqItem);
							}

							DisplaySelectedMasterKeySequence();
							MSU.m_bModify = true;
						}
					}
				}
			}
		}
		

		public override void ClearDataFields()
		{
			
		}
		

		public void SetScreenGridTitle()
		{
			// Only SINGLE_TV and DUAL_TV change the titles, and other setups keep the
			// constructor's text. Column 2 is the sequence column.
			switch(m_enTvSetup)
			{
				case EnMSUTvSetup.SINGLE_TV:
					
					keyCodeAndDelay1.SetDFGridTitle(IF4Constant.TV_CODES);
					this.labelTV.Text = IF4Constant.TV;
					this.zalvazoXGridMKTVSeqInput.SetHeaderColumnText(2, IF4Constant.TV + " " + IF4Constant.INPUT + " " + IF4Constant.SEQUENCE);
					break;
				
				case EnMSUTvSetup.DUAL_TV:
					
					if(m_enTVRecType == EnTVRecType.TV1)
					{
						keyCodeAndDelay1.SetDFGridTitle(IF4Constant.TV1_CODES);
						this.labelTV.Text = IF4Constant.TV1;
						this.zalvazoXGridMKTVSeqInput.SetHeaderColumnText(2, IF4Constant.TV1 + " " + IF4Constant.INPUT + " " + IF4Constant.SEQUENCE);
					}
					else if (m_enTVRecType == EnTVRecType.TV2)
					{
						keyCodeAndDelay1.SetDFGridTitle(IF4Constant.TV2_CODES);
						this.labelTV.Text = IF4Constant.TV2;
						this.zalvazoXGridMKTVSeqInput.SetHeaderColumnText(2, IF4Constant.TV2 + " " + IF4Constant.INPUT + " " + IF4Constant.SEQUENCE);
					}
					break;
			}
		}
		
		private void PopulateMKLabels()
		{
			if(MSUDS != null)
			{
				// Grid rows and master keys are both numbered from 1, so row i shows key i.
				for(int i=1; i<=MSUDS.MaxMasterKeys; i++)
				{
					this.zalvazoXGridMKTVSeqInput.SetItemText(i, 0, i.ToString());
					this.zalvazoXGridMKTVSeqInput.SetItemText(i, 1, MSUDS[i].Label);

					//Grey out Master Key 8 for multi-TV setups
					if(i == 8 && (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY))
					{
						this.zalvazoXGridMKTVSeqInput.DisableRow(i);
					}

					if(MSUDS[i].AutomationBypass == true)
					{
						this.zalvazoXGridMKTVSeqInput.DisableRow(i);
					}
				}
			}
		}
		
		private void zalvazoXGridMKTVSeqInput_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int row = -1;
			int col = -1;
			
			// The selection is cleared before the hit test, so a click that finds no row above 0
			// leaves no key selected.
			m_SelectedMasterKey = -1;

			try
			{
				// The cursor's screen position is used here, not the event's e.Location.
				Point mousePosition = new Point();      
				mousePosition.X = Control.MousePosition.X;
				mousePosition.Y = Control.MousePosition.Y;
				
				this.zalvazoXGridMKTVSeqInput.GetRowColumnFromPoint(mousePosition, ref row, ref col);

				if(row > 0)
				{
					m_SelectedMasterKey = row;
				}
			}
			catch(Exception err)
			{
				// Errors are only written to debug output, and the selection stays -1.
				System.Diagnostics.Debug.WriteLine("zalvazoXGridMKTVSeqInput_MouseDown:\n" + err.Message + "\n" + err.StackTrace);
			}
		}
		
		private void toolStripMenuItem_EditSeq_Click(object sender, System.EventArgs e)
		{
			
			// The key's sequence is passed to the editor and the editor is shown. The modified
			// flag is set when the editor opens, before any change is made.
			if (this.m_SelectedMasterKey > -1)
			{
				MasterKey key = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (key!=null) 
				{
					Sequence sequence = null;

					if(this.m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV1))
					{
						sequence = key.Event8.TV1InputSeq;
					}
					else if(this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV2)
					{
						sequence = key.Event8.TV2InputSeq;
					}

					if(sequence != null && this.m_pMainForm != null && this.m_pMainForm.m_SeqEditor != null)
					{
						this.m_pMainForm.m_SeqEditor.GetSeqToEdit(sequence);
						this.m_pMainForm.m_SeqEditor.Show();
						MSU.m_bModify = true;
					}
				}
			}
		}

		
		private void toolStripMenuItem_DeleteSeq_Click(object sender, System.EventArgs e)
		{
			
            // The sequence is saved to MainForm.m_SavedSequence before it is cleared, so a later
            // Paste can restore it. The row's cell is then blanked.
            MasterKey key = MSUDS[m_SelectedMasterKey];
            if (key != null && m_SelectedMasterKey > -1)
            {

                if (this.m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV1))
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(key.Event8.TV1InputSeq);
                    key.Event8.TV1InputSeq.Clear();
                    DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV1InputSeq);
					MSU.m_bModify = true;
                }
                else if (this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV2)
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(key.Event8.TV2InputSeq);
                    key.Event8.TV2InputSeq.Clear();
                    DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV2InputSeq);
					MSU.m_bModify = true;
                }

            }

            // The selection is reset, so another menu action needs a new mouse-down on a row.
            m_SelectedMasterKey = -1;
			
		}
		
		private void toolStripMenuItem_CopySeq_Click(object sender, System.EventArgs e)
		{
			
			// Copy only fills the shared saved sequence and leaves the grid and data unchanged, so
			// the modified flag stays as it is.
			MasterKey key = MSUDS[m_SelectedMasterKey];
			if (key!=null && m_SelectedMasterKey > -1)
			{			
				if(this.m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV1))
				{
					MainForm.m_SavedSequence.Clear();
					MainForm.m_SavedSequence.Copy(key.Event8.TV1InputSeq);
				}
				else if(this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV2)
				{
					MainForm.m_SavedSequence.Clear();
					MainForm.m_SavedSequence.Copy(key.Event8.TV2InputSeq);
				}
			}

			m_SelectedMasterKey = -1;
		}

		private void toolStripMenuItem_PasteSeq_Click(object sender, System.EventArgs e)
		{
			
			// The key's sequence is replaced by the saved one; an empty saved sequence clears it
			// and leaves a blank cell.
			MasterKey key = MSUDS[m_SelectedMasterKey];
			if (key!=null && m_SelectedMasterKey > -1)
			{
				if(this.m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV1))
				{
					key.Event8.TV1InputSeq.Clear();
					key.Event8.TV1InputSeq.Copy(MainForm.m_SavedSequence);
					DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV1InputSeq);
					MSU.m_bModify = true;
				}
				else if(this.m_enTvSetup == EnMSUTvSetup.DUAL_TV && this.m_enTVRecType == EnTVRecType.TV2)
				{
					key.Event8.TV2InputSeq.Clear();
					key.Event8.TV2InputSeq.Copy(MainForm.m_SavedSequence);
					DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV2InputSeq);
					MSU.m_bModify = true;
				}
			}

			m_SelectedMasterKey = -1;
		}

		

		private void zalvazoXGridMKTVSeqInput_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			int row = -1;
			int col = -1;

			try
			{
				Point    mousePosition = new Point();
				MasterKey  key;
					
				mousePosition.X = Control.MousePosition.X;
				mousePosition.Y = Control.MousePosition.Y;
			
				this.zalvazoXGridMKTVSeqInput.GetRowColumnFromPoint(mousePosition, ref row, ref col);

				key = MSUDS.MasterKeys[row];
				// The drop cursor shows Copy only over column 2 of an enabled row whose key has a
				// label other than SWAP_TV or TV_ARRAY, and only when the source allows Copy; e.g.
				// hovering over the Label column gives None. If key is null, key.Label throws, the
				// catch logs it and Effect stays unset.
				if(col == 2 && (key.Label != "") && (key.Label != IF4Constant.SWAP_TV) && (key.Label != IF4Constant.TV_ARRAY) && this.zalvazoXGridMKTVSeqInput.IsRowEnabled(row) && ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)) 
				{ 
					e.Effect = DragDropEffects.Copy; 
				} 
				else 
				{ 
					e.Effect = DragDropEffects.None; 
				} 
			}

			catch(Exception err)
			{
				System.Diagnostics.Debug.WriteLine("zalvazoXGridMKTVSeqInput_GridDragOver:\n" + err.Message + "\n" + err.StackTrace);
			}
		}

		private void zalvazoXGridMKTVSeqInput_GridDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			int row = -1;
			int col = -1;

			try
			{
				Point    mousePosition = new Point();
				MasterKey  key;
			
				mousePosition.X = Control.MousePosition.X;
				mousePosition.Y = Control.MousePosition.Y;
			
				this.zalvazoXGridMKTVSeqInput.GetRowColumnFromPoint(mousePosition, ref row, ref col);
				key = MSUDS.MasterKeys[row];
				// Only a non-null key is checked here; the column, label and enabled-row tests
				// happen in GridDragOver.
				if(key != null)
				{	
					SeqItem ptrSeq = (SeqItem)e.Data.GetData(typeof(SeqItem));
					
					if(m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV1))
					{
						key.Event8.TV1InputSeq.AddItem(ptrSeq);
					}
					else if (m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV2)
					{
						key.Event8.TV2InputSeq.AddItem(ptrSeq);
					}

					// The drop row becomes the selection, so DisplaySelectedMasterKeySequence
					// redraws that row.
					m_SelectedMasterKey = row;
					DisplaySelectedMasterKeySequence();
					MSU.m_bModify = true;
				}
			}
			catch(Exception err)
			{
				System.Diagnostics.Debug.WriteLine("zalvazoXGridMKTVSeqInput_GridDragDrop:\n" + err.Message + "\n" + err.StackTrace);
			}
		}
		
		private void DisplayEachMasterKeySequence()
		{
			for(int i=1; i<=MSUDS.MaxMasterKeys; i++)
			{
				MasterKey key = MSUDS.MasterKeys[i];
			
				// Keys with an empty label are skipped, so their sequence cells are not written.
				if(key != null && key.Label != "")
				{
					if(m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV1))
					{
						DisplayMasterKeySequence(i, key.Event8.TV1InputSeq);
					}
					else if(m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV2)
					{
						DisplayMasterKeySequence(i, key.Event8.TV2InputSeq);
					}
				}
			}
		}
		

		private void DisplaySelectedMasterKeySequence()
		{
			// This redraws only the selected row, and it is called by the editor's update event,
			// by double-click additions and by drops.
			MasterKey key = MSUDS[m_SelectedMasterKey];
			if(key != null)
			{
				if(m_enTvSetup == EnMSUTvSetup.SINGLE_TV || (m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV1))
				{
					DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV1InputSeq);
				}
				else if(m_enTvSetup == EnMSUTvSetup.DUAL_TV && m_enTVRecType == EnTVRecType.TV2)
				{
					DisplayMasterKeySequence(m_SelectedMasterKey, key.Event8.TV2InputSeq);
				}
			}
		}
		

		private void DisplayMasterKeySequence(int mkNum, Sequence seq)
		{
			string strCommand = "";
			string strSequence = "";
			
			// Rows outside 1 to MaxMasterKeys are ignored, which includes the no-selection value
			// -1.
			if(mkNum < 1 || MSUDS.MaxMasterKeys < mkNum)
			{
				return;
			}

			// A null or empty sequence writes an empty string to the cell.
			if (seq == null || seq.Count == 0)
			{
				this.zalvazoXGridMKTVSeqInput.SetItemText(mkNum, 2, strSequence);
				return;
			}

			// Items are joined with commas and no trailing separator; e.g. items A, B, C give
			// "A,B,C". A leading item that converts to an empty string is dropped without a comma,
			// so "" then B gives "B".
			for(int j=0; j<seq.Count; j++)
			{	 
				strCommand = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, seq[j]);
				if(strSequence == "")
				{
					strSequence = strCommand;
				}
				else
				{
					strSequence = strSequence + "," + strCommand;
				}
			}

			this.zalvazoXGridMKTVSeqInput.SetItemText(mkNum, 2, strSequence);
			
		}

	}
}
