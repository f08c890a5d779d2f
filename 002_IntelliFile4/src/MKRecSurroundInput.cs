#region Using directives

using System;
using PriroBex;
using JalviNo.IC2;
using LorvoTia.Common;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

#endregion

namespace IntelliFile4
{
	/// <summary>
	/// Screen for assigning a receiver surround mode to each master key.
	/// </summary>
	public class MKRecSurroundInput: UserControlBase
	{

		#region Class member declarations

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelMKRecSurround;
		private ZalvazoXGrid zalvazoXGridMKRecSurround;
		private ZalvazoShape zalvazoShapeMKRecSurr;
		private DeviceFunctions deviceFunctionsRecSurround;
		private System.Windows.Forms.Label labelRecSurrInput;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
	
		#endregion

		#region Constructor and Destructor

		public MKRecSurroundInput(foMainForm mainForm) : base(mainForm)
		{
			// Start with no key selected, so a double-click in the code list does nothing until a
			// grid row has been clicked.
			m_SelectedMasterKey = -1;
			
			InitializeComponent();
			
			// These colors replace the designer values, so they must be set after
			// InitializeComponent or they would be overwritten.
			this.labelRecSurrInput.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			this.panelMKRecSurround.BackColor = CommonColor.PANEL_BACKGROUND;
			this.zalvazoShapeMKRecSurr.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			this.zalvazoShapeMKRecSurr.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			zalvazoXGridMKRecSurround.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			deviceFunctionsRecSurround.SetGridTitle(IF4Constant.REC_CODES);
			m_ptrHandleDFDoubleClick_MKRecSurround = new ptrHandleDFDoubleClick(HandleDFDoubleClick);
			// A double-click in the code list goes to HandleDFDoubleClick, which assigns the code
			// to the key last clicked in the grid.
			deviceFunctionsRecSurround.m_ptrHandleDFDoubleClick += m_ptrHandleDFDoubleClick_MKRecSurround;
		}

		~MKRecSurroundInput()
		{
			deviceFunctionsRecSurround.m_ptrHandleDFDoubleClick -= m_ptrHandleDFDoubleClick_MKRecSurround;
			if (m_ptrHandleDFDoubleClick_MKRecSurround != null)
			{
				m_ptrHandleDFDoubleClick_MKRecSurround = null;
			}
			GC.Collect();
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Deallocate resources
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Web generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panelMKRecSurround = new System.Windows.Forms.Panel();
			this.zalvazoShapeMKRecSurr = new PriroBex.ZalvazoShape();
			this.zalvazoXGridMKRecSurround = new PriroBex.ZalvazoXGrid();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
			this.deviceFunctionsRecSurround = new IntelliFile4.DeviceFunctions();
			this.labelRecSurrInput = new System.Windows.Forms.Label();
			this.panelMKRecSurround.SuspendLayout();
			this.contextMenuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMKRecSurround
			// 
			this.panelMKRecSurround.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelMKRecSurround.Controls.Add(this.zalvazoShapeMKRecSurr);
			this.panelMKRecSurround.Controls.Add(this.zalvazoXGridMKRecSurround);
			this.panelMKRecSurround.Location = new System.Drawing.Point(249, 158);
			this.panelMKRecSurround.Name = "panelMKRecSurround";
			this.panelMKRecSurround.Size = new System.Drawing.Size(265, 307);
			this.panelMKRecSurround.TabIndex = 21;
			// 
			// zalvazoShapeMKRecSurr
			// 
			this.zalvazoShapeMKRecSurr.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeMKRecSurr.BackRegion = System.Drawing.Color.Orange;
			this.zalvazoShapeMKRecSurr.Cut = 4;
			this.zalvazoShapeMKRecSurr.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeMKRecSurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.zalvazoShapeMKRecSurr.Location = new System.Drawing.Point(5, 7);
			this.zalvazoShapeMKRecSurr.Name = "zalvazoShapeMKRecSurr";
			this.zalvazoShapeMKRecSurr.Shape = PriroBex.EnShape.Rectangle;
			this.zalvazoShapeMKRecSurr.Size = new System.Drawing.Size(254, 23);
			this.zalvazoShapeMKRecSurr.TabIndex = 27;
			this.zalvazoShapeMKRecSurr.Text = "Master Key";
			this.zalvazoShapeMKRecSurr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoXGridMKRecSurround
			// 
			this.zalvazoXGridMKRecSurround.AllowDrop = true;
			this.zalvazoXGridMKRecSurround.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.zalvazoXGridMKRecSurround.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridMKRecSurround.ColumnBackColorRegion = System.Drawing.Color.White;
			this.zalvazoXGridMKRecSurround.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.zalvazoXGridMKRecSurround.ColumnForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridMKRecSurround.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridMKRecSurround.ColumnWrap = false;
			this.zalvazoXGridMKRecSurround.ContextMenuStrip = this.contextMenuStrip1;
			this.zalvazoXGridMKRecSurround.DoubleBufferingEnabled = true;
			this.zalvazoXGridMKRecSurround.EdgeColor = System.Drawing.Color.Navy;
			this.zalvazoXGridMKRecSurround.EditColumnWithF2 = -1;
			this.zalvazoXGridMKRecSurround.EnableDrag = false;
			this.zalvazoXGridMKRecSurround.EnableDrop = true;
			this.zalvazoXGridMKRecSurround.EnableMouseWheel = true;
			this.zalvazoXGridMKRecSurround.GridDesign = "20!1!3!Key!0!Key!50!Label!0!Label!100!Surround!0!Surround!100!";
			this.zalvazoXGridMKRecSurround.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridMKRecSurround.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
			this.zalvazoXGridMKRecSurround.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.zalvazoXGridMKRecSurround.HeaderForeColor = System.Drawing.Color.White;
			this.zalvazoXGridMKRecSurround.HeaderWrap = true;
			this.zalvazoXGridMKRecSurround.Location = new System.Drawing.Point(3, 36);
			this.zalvazoXGridMKRecSurround.MaxRowDesign = 12;
			this.zalvazoXGridMKRecSurround.Name = "zalvazoXGridMKRecSurround";
			this.zalvazoXGridMKRecSurround.SelectedIndex = -1;
			this.zalvazoXGridMKRecSurround.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.zalvazoXGridMKRecSurround.ShowSelected = true;
			this.zalvazoXGridMKRecSurround.Size = new System.Drawing.Size(256, 268);
			this.zalvazoXGridMKRecSurround.TabIndex = 1;
			this.zalvazoXGridMKRecSurround.TabStop = false;
			this.zalvazoXGridMKRecSurround.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridMKRecSurround_GridMouseDown);
			this.zalvazoXGridMKRecSurround.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecSurround_GridDragOver);
			this.zalvazoXGridMKRecSurround.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecSurround_GridDragDrop);
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_DeleteSeq});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(106, 26);
			this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
			// 
			// toolStripMenuItem_DeleteSeq
			// 
			this.toolStripMenuItem_DeleteSeq.Name = "toolStripMenuItem_DeleteSeq";
			this.toolStripMenuItem_DeleteSeq.Size = new System.Drawing.Size(105, 22);
			this.toolStripMenuItem_DeleteSeq.Text = "Delete";
			this.toolStripMenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem_DeleteSeq_Click);
			// 
			// deviceFunctionsRecSurround
			// 
			this.deviceFunctionsRecSurround.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(249)), ((System.Byte)(250)));
			this.deviceFunctionsRecSurround.DblClickSeqItem = null;
			this.deviceFunctionsRecSurround.DraggedRow = 0;
			this.deviceFunctionsRecSurround.Location = new System.Drawing.Point(657, 157);
			this.deviceFunctionsRecSurround.Name = "deviceFunctionsRecSurround";
			this.deviceFunctionsRecSurround.Size = new System.Drawing.Size(135, 308);
			this.deviceFunctionsRecSurround.TabIndex = 22;
			this.deviceFunctionsRecSurround.TabStop = false;
			// 
			// labelRecSurrInput
			// 
			this.labelRecSurrInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.labelRecSurrInput.Location = new System.Drawing.Point(214, 18);
			this.labelRecSurrInput.Name = "labelRecSurrInput";
			this.labelRecSurrInput.Size = new System.Drawing.Size(590, 61);
			this.labelRecSurrInput.TabIndex = 25;
			this.labelRecSurrInput.Text = "Select a Master Key and Assign the Appropriate\r\nReceiver Surround Mode from the " +
				"Provided List\r\n";
			this.labelRecSurrInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MKRecSurroundInput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelRecSurrInput);
			this.Controls.Add(this.deviceFunctionsRecSurround);
			this.Controls.Add(this.panelMKRecSurround);
			this.Name = "MKRecSurroundInput";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelMKRecSurround.ResumeLayout(false);
			this.contextMenuStrip1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Interface

		public override void GetInfoFromMSU()
		{
			ClearDataFields();
			if (MSUDS != null)
			{
				zalvazoXGridMKRecSurround.MaxRowDesign = MSUDS.MaxMasterKeys;
				// Row 0 is the header, so the grid needs MaxMasterKeys + 1 rows of about 20.6
				// pixels each. With 12 keys that is 20.6 * 13 = 267.8, which truncates to 267.
				int height = (int)(20.6 * (float)(MSUDS.MaxMasterKeys+1));
				
				zalvazoXGridMKRecSurround.Height = height;
				// The extra 41 pixels leave room above the grid for the title shape, since the
				// grid starts at y = 36 inside the panel.
				panelMKRecSurround.Height = height + 41;

				deviceFunctionsRecSurround.SetRefToMainForm(this.MainForm);

				JalviNo.IC2.Component recComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);

				if(recComponent != null)
				{
					// Key code labels are loaded only when brand, type and model are all set.
					// Otherwise the code list is left unpopulated.
					if (recComponent.Brand != string.Empty && recComponent.Type != string.Empty && recComponent.Model != string.Empty)
					{
						// Load the Component's Key Code Label List
						recComponent.LoadKeyCodeLabelList();

						deviceFunctionsRecSurround.PopulateGrid(recComponent);
					}
				}

				// Put the Name of each Master Key in the Master Key Grid
				PopulateMKLabels();

				// Clear the Master Key Sequences
				CleanEachMasterKeySequence(1);

				// Put the key codes of each Master Key into the grid
				DisplayEachMasterKeySequence();
			}
		}

		private void PopulateMKLabels()
		{
			if (MSUDS != null)
			{
				for (int index = 1; index <= MSUDS.MaxMasterKeys; index++)
				{
					zalvazoXGridMKRecSurround.SetItemText(index, 0, index.ToString());
					zalvazoXGridMKRecSurround.SetItemText(index, 1, MSUDS[index].Label);

					// Row 8 is disabled only for the Single and Multiple TV setups. The automation
					// bypass check below can disable any row, this one included.
					if (index == 8)
					{
						if ((MSUDS.TvSetup == EnMSUTvSetup.SINGLE_TV) || (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV))
						{
							zalvazoXGridMKRecSurround.DisableRow(index);
						}
					}

					// Disable the grid row of an automation bypass device
					if (MSUDS[index].AutomationBypass)
					{
						zalvazoXGridMKRecSurround.DisableRow(index);
					}
				}
			}
		}

		public override void SetInfoInMSU()
		{

		}
		
		public override void ClearDataFields()
		{
			
		}

		#endregion

		#region Local Functions

		/// <summary>
		/// Event handler for mouse down over the grid.  Get the currently selected master key.
		/// </summary>
		private void zalvazoXGridMKRecSurround_GridMouseDown(object sender, MouseEventArgs e)
		{
			int iRow=-1, iCol=-1;

			// Initialize the member variables first as a Sanity Check
			m_SelectedMasterKey = NOT_SELECTED;

			try
			{
				Point p = new Point();
				p.X = Control.MousePosition.X;
				p.Y = Control.MousePosition.Y;

				zalvazoXGridMKRecSurround.GetRowColumnFromPoint(p, ref iRow, ref iCol);

				// Row 0 is the header. Rows 1 to MaxMasterKeys map directly to master key numbers.
				if (iRow > 0)
				{
					m_SelectedMasterKey = iRow;
				}
			}
			catch (Exception)
			{
				// For some reason, the row and col are not retrieved sometimes.
				// This results in an index out of bounds exception, so ignore it.
			}
		}

		/// <summary>
		/// Event handler for when the delete context menu is clicked.
		/// </summary>
		private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
		{
			MasterKey mk = MSUDS[m_SelectedMasterKey];

			if (mk != null && m_SelectedMasterKey > NOT_SELECTED)
			{
				// Emptying the sequence leaves the Surround cell blank. The modified flag is set
				// only when a key was actually cleared.
				mk.Event8.RecvSurrInputSeq.Clear();

				DisplayMasterKeySequence(m_SelectedMasterKey, mk.Event8.RecvSurrInputSeq);

				MSU.m_bModify = true;
			}
		}

		/// <summary>
		/// Event handler for when the context menu is opening
		/// </summary>
		private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
		{
			// Check to see if the item is empty or not
			MasterKey mk = MSUDS[m_SelectedMasterKey];

			// Keys without a label never show a code, so there is nothing for the menu to delete.
			if (mk == null || mk.Label == "")
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Event handler for EVT_GRID_DRAG_OVER.  Save the row and column that is being dragged over.
		/// </summary>
		private void zalvazoXGridMKRecSurround_GridDragOver(object sender, DragEventArgs e)
		{
			int iRow=-1, iCol=-1;

			try
			{
				Point p = new Point();
				p.X = Control.MousePosition.X;
				p.Y = Control.MousePosition.Y;

				zalvazoXGridMKRecSurround.GetRowColumnFromPoint(p, ref iRow, ref iCol);

				MasterKey mk = MSUDS.MasterKeys[iRow];

				// Check to make sure the swap tv master key cell is empty also
				if ((iCol == 2) && (mk.Label != string.Empty) && 
					(mk.Label != IF4Constant.SWAP_TV) && 
					(mk.Label != IF4Constant.TV_ARRAY) && zalvazoXGridMKRecSurround.IsRowEnabled(iRow) &&
					((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy))
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
					e.Effect = DragDropEffects.None;
			}
			catch (Exception)
			{
				// For some reason, the row and col are not retrieved sometimes.
				// This results in an index out of bounds exception, so ignore it.
			}
		}

		/// <summary>
		/// Event handler for EVT_GRID_DRAG_DROP.  Retrieve the row and column that are being
		/// dragged to and process the drop.
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// </summary>
		private void zalvazoXGridMKRecSurround_GridDragDrop(object sender, DragEventArgs e)
		{
			int iRow=-1, iCol=-1;

			try
			{
				Point p = new Point();
				p.X = Control.MousePosition.X;
				p.Y = Control.MousePosition.Y;

				zalvazoXGridMKRecSurround.GetRowColumnFromPoint(p, ref iRow, ref iCol);

				SeqItem selectedSeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));

				SetMKRecSurround(iRow, selectedSeqItem);

				MSU.m_bModify = true;
			}
			catch (Exception)
			{
				// For some reason, the row and col are not retrieved sometimes.
				// This results in an index out of bounds exception, so ignore it.
			}
		}

		/// <summary>
		/// Set the MKRecSurround
		/// </summary>
		/// <param name="iRow"></param>
		/// <param name="selectedSeqItem"></param>
		private void SetMKRecSurround(int iRow, SeqItem selectedSeqItem)
		{
			MasterKey mk = MSUDS.MasterKeys[iRow];

			// Check to make sure the master key exists and has a label
			if (mk != null && mk.Label != string.Empty)
			{
				// Clearing first makes a drop or double-click replace the key's code rather than
				// append to it, so each key holds exactly one code.
				mk.Event8.RecvSurrInputSeq.Clear();
				mk.Event8.RecvSurrInputSeq.AddItem(selectedSeqItem);

				DisplayMasterKeySequence(iRow, mk.Event8.RecvSurrInputSeq);
			}
		}

		/// <summary>
		/// Clean the sequence for each master key.  This is used to clean up the Order of Mult keys 
		/// I in case order of mult keys is set.
		/// </summary>
		private void CleanEachMasterKeySequence(int index)
		{
			for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
			{
				MasterKey mk = MSUDS.MasterKeys[i];

				Sequence seq;

				if (mk != null && mk.Label != string.Empty)
				{
					seq = mk.Event8.RecvSurrInputSeq;

					// Remove everything after the first item so that we never 
					// have any additional key codes left over.
					seq.ClearFrom(1);
				}
			}
		}

		/// <summary>
		/// Display the key code sequence of each master key in the grid
		/// </summary>
		private void DisplayEachMasterKeySequence()
		{
			for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
			{
				MasterKey mk = MSUDS.MasterKeys[i];
				
				Sequence seq;

				if (mk != null && mk.Label != string.Empty)
				{
					seq = mk.Event8.RecvSurrInputSeq;

					DisplayMasterKeySequence(i, seq);
				}
			}
		}

		/// <summary>
		/// Display the key code sequence of the master key in the grid
		/// </summary>
		/// <param name="mkNum"></param>
		/// <param name="Seq"></param>
		private void DisplayMasterKeySequence(int mkNum, Sequence Seq)
		{
			string seqStr = string.Empty;
			string displayStr = string.Empty;

			// Values outside this range are ignored, including NOT_SELECTED.
			if (mkNum < 1 || MSUDS.MaxMasterKeys < mkNum) return;     // Valid Master Key numbers are between 1 and MaxMasterKeys

			if (Seq == null || Seq.Count == 0)
			{
				zalvazoXGridMKRecSurround.SetItemText(mkNum, 2, string.Empty);

				return;

			}

			// Items are joined with commas. Two items shown as "X" and "Y" give "X,Y".
			for (int i = 0; i < Seq.Count; i ++)
			{
				seqStr = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);

				if (displayStr == string.Empty)
				{
					displayStr = seqStr;
				}
				else
				{
					displayStr += ("," + seqStr);
				}
			}

            // Column 2 is the Surround column defined in GridDesign.
            zalvazoXGridMKRecSurround.SetItemText(mkNum, 2, displayStr);
		}

		public void HandleDFDoubleClick(SeqItem selectedSeqItem)
		{
			// This only applies when a grid row was selected by a mouse down. Header clicks and
			// failed lookups leave the key unselected.
			if (m_SelectedMasterKey > 0 && zalvazoXGridMKRecSurround.IsRowEnabled(m_SelectedMasterKey))
			{
				MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
				if (mk != null && mk.Label != IF4Constant.SWAP_TV && mk.Label != IF4Constant.TV_ARRAY)
				{
					SetMKRecSurround(m_SelectedMasterKey, selectedSeqItem);
					MSU.m_bModify = true;
				}
			}
		}
		
		#endregion

		#region Class Attributes

		private const int NOT_SELECTED = -1;

		private int m_SelectedMasterKey;

		// Declare an instance of the delegate
		private ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick_MKRecSurround = null;

		private event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				m_ptrHandleDFDoubleClick_MKRecSurround += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				m_ptrHandleDFDoubleClick_MKRecSurround -= value;
			}
		}

		#endregion
	}
}
