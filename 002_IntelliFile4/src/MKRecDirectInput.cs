/*
 * Lets the user assign a single receiver-input key to each master key by dragging or
 * double-clicking an entry from a DeviceFunctions list onto a three-column grid (key number,
 * label, receiver input). GetInfoFromMSU sizes the grid to MSUDS.MaxMasterKeys and loads the list
 * from the receiver component on port 8. It then writes key numbers and labels, disables locked
 * rows, trims and displays each labelled key's Event8.RecvInputSeq. A mouse press records the
 * chosen row in m_SelectedMasterKey, which the Delete menu, the context-menu Opening check and the
 * double-click callback all read. Every edit changes the MasterKey objects in MSUDS directly and
 * sets MSU.m_bModify, so SetInfoInMSU writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;


using LorvoTia;
using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
	/// <summary>
	/// Summary description for foConfigSteps_MKRecDirectInput.
	/// </summary>
    public class MKRecDirectInput : UserControlBase
	{
        /// <summary>
        /// Grid row number of the last pressed master key, which is also its master-key number. It
        /// is set to -1 by each mouse press that does not hit a row above 0.
        /// </summary>
        private int m_SelectedMasterKey;

        // Delegates
        private event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelMKRecInput;
        private PriroBex.ZalvazoXGrid zalvazoXGridMKRecDirectInput;
        private PriroBex.ZalvazoShape zalvazoShapeMKRecSurr;
        private DeviceFunctions deviceFunctionsRecDirectInput;
        private System.Windows.Forms.Label labelRecDirectInput;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;

        #region constructor/destructor

        //===========================================================================
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mainForm"></param>
        public MKRecDirectInput(foMainForm mainForm)
            : base(mainForm)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            //initialize label color
            this.labelRecDirectInput.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.panelMKRecInput.BackColor = CommonColor.PANEL_BACKGROUND;
            this.zalvazoShapeMKRecSurr.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.zalvazoShapeMKRecSurr.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.zalvazoXGridMKRecDirectInput.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            //load and setup device function
            deviceFunctionsRecDirectInput.SetGridTitle(IF4Constant.REC_CODES);


            // add callbacks
            this.m_ptrHandleDFDoubleClick = new ptrHandleDFDoubleClick(this.HandleDFDoubleClick);
            // Routes double-clicks in the device-functions list to HandleDFDoubleClick. The
            // destructor removes this subscription again.
            this.deviceFunctionsRecDirectInput.m_ptrHandleDFDoubleClick += this.m_ptrHandleDFDoubleClick;

        }
        //===========================================================================
        /// <summary>
        /// Destructor
        /// </summary>
        ~MKRecDirectInput()
        {
            // removing callbacks to prevent event triggers after disposed
            this.deviceFunctionsRecDirectInput.m_ptrHandleDFDoubleClick -= this.m_ptrHandleDFDoubleClick;
            // The destructor has already detached the handler from the device-functions control.
            // Dropping the delegate reference here completes the cleanup.
            if (this.m_ptrHandleDFDoubleClick != null)
                this.m_ptrHandleDFDoubleClick = null;

            GC.Collect();
        }

        #endregion // constructor/destructor

        #region base overrides

        //========================================================================================
        /// <summary>
        /// Gets the setup information from the MSU.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            #region Ask MSU for information from here...

            if (MSUDS != null)
            {
                // The row count comes from MSUDS and replaces the designer value of 12.
                this.zalvazoXGridMKRecDirectInput.MaxRowDesign = MSUDS.MaxMasterKeys;             

                // Height grows by 20.6 pixels for each of MaxMasterKeys + 1 rows, truncated, and
                // the panel is 41 pixels taller than the grid. For example, 12 keys give
                // (int)(20.6 * 13) = 267 for the grid and 308 for the panel.
                int rows = (int)(20.6 * (float)(MSUDS.MaxMasterKeys + 1));
                this.zalvazoXGridMKRecDirectInput.Height = rows;
                this.panelMKRecInput.Height = rows + 41;
				// The list gets its main-form reference before it is populated below.
				this.deviceFunctionsRecDirectInput.SetRefToMainForm(MainForm);
                // Looks up the RECEIVER-type component for port number 8. If none exists, the list
                // is left unpopulated.
                JalviNo.IC2.Component comp = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (comp != null)
                {
                    // Key labels are loaded and the list is filled only when brand, type and model
                    // are all non-empty.
                    if (comp.Brand != "" && comp.Type != "" && comp.Model != "")
                    {
                        // Key-code labels are loaded onto the component before PopulateGrid reads
                        // it.
                        comp.LoadKeyCodeLabelList();
                        deviceFunctionsRecDirectInput.PopulateGrid(comp);
                    }
                }
				// Order matters here: labels and disabled rows are set first, then sequences are
				// trimmed, then displayed, so the grid shows the trimmed sequences.
				PopulateMKLabels();
                CleanEachMasterKeySequence(1);
                DisplayEachMasterKeySequence();
				
            }

            #endregion
        }

        //===========================================================================
        /// <summary>
        /// Populate the Master Keys Label Field
        /// </summary>
        private void PopulateMKLabels()
        {
            if (MSUDS != null)
            {
                // Row iMK shows the key number in column 0 and its label in column 1.
                for (int iMK = 1; iMK <= MSUDS.MaxMasterKeys; iMK++)
                {
                    this.zalvazoXGridMKRecDirectInput.SetItemText(iMK, 0, iMK.ToString());
                    this.zalvazoXGridMKRecDirectInput.SetItemText(iMK, 1, MSUDS[iMK].Label);

                    // event 8 is reserved for tv/rcv automation, so user cannot changed the settings
                    if (iMK == 8 && 
                        (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY ||
                         MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY))
                    {
                        // A disabled row is refused by the Delete menu, by drag-over and by
                        // double-click, since each checks IsRowEnabled.
                        this.zalvazoXGridMKRecDirectInput.DisableRow(iMK); 
                    }

                    // Any key with AutomationBypass set is disabled as well, independently of the
                    // row-8 rule.
                    if (MSUDS[iMK].AutomationBypass == true)
                    {
                        // disable Media Link Mk's
                        // user cannot change the TV/RCV Input on Media Editor 
                        this.zalvazoXGridMKRecDirectInput.DisableRow(iMK);
                    }
                }

            }

        }

        //===========================================================================
        /// <summary>
        /// Apply the setup changes to the MSU.
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Nothing is written, because assignments are stored in each MasterKey's
            // Event8.RecvInputSeq as they happen.
            if (MSUDS == null)
                return;

        }

        //===========================================================================
        /// <summary>
        /// Clear all of the items on this form.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        #endregion

        #region context menu event handlers

        //===========================================================================
        /// <summary>
        /// Grid MouseDown handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zalvazoXGridMKRecDirectInput_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = -1;
            int col = -1;
            // The selection is reset before the lookup, so a press that misses every row, or
            // throws, leaves it at -1.
            this.m_SelectedMasterKey = -1;
            try
            {
                Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                zalvazoXGridMKRecDirectInput.GetRowColumnFromPoint(p, ref row, ref col);
                // Only rows above 0 count as a master-key selection.
                if (row > 0)
                {
                    this.m_SelectedMasterKey = row;
                }
            }
            catch (Exception ex)
            {
            }
        }

        //===========================================================================
        /// <summary>
        /// Handle Selection of "Delete" from the Context Menu.  Delete 
        /// the Sequence for this MasterKey 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            // The key is fetched by the current selection before the range check that follows.
            MasterKey mkTemp = MSUDS[this.m_SelectedMasterKey];

            // The command requires a found key, a selection above -1 and an enabled row.
            if (mkTemp != null && this.m_SelectedMasterKey > -1 &&
                this.zalvazoXGridMKRecDirectInput.IsRowEnabled(this.m_SelectedMasterKey) == true)
            {
                // Deletion empties the whole sequence, and the redisplay then blanks the Receiver
                // Input cell.
                mkTemp.Event8.RecvInputSeq.Clear();
                DisplayMasterKeySequence(this.m_SelectedMasterKey, mkTemp.Event8.RecvInputSeq);
				MSU.m_bModify = true;
            }
        }


        //===========================================================================
        /// <summary>
        /// Handle the ContextMenu Opening... don't show if the MK is blank
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            MasterKey mkTemp = MSUDS[this.m_SelectedMasterKey];

            // The menu is cancelled when the selected key is missing or has a blank label, so
            // Delete is only offered for labelled keys.
            if (mkTemp == null || mkTemp.Label == "")
            {
                e.Cancel = true;
            }
        }
        #endregion

        #region drag and drop

        //===========================================================================
        /// <summary>
        /// Drag Over Handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zalvazoXGridMKRecDirectInput_GridDragOver(object sender, DragEventArgs e)
        {
            int row = -1;
            int col = -1;

            try
            {
                Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                zalvazoXGridMKRecDirectInput.GetRowColumnFromPoint(p, ref row, ref col);
                // A drop is allowed only on column 2 of an enabled row whose key has a label other
                // than SWAP_TV or TV_ARRAY, and only when the source permits Copy. Any exception,
                // for example from the row lookup, exits without touching e.Effect.
                MasterKey mk = MSUDS.MasterKeys[row];

                // Empty MK or occupied by Swap TV or TVArray...cannot drop anything here
                if (col == 2 && mk.Label != "" && 
                    mk.Label != IF4Constant.SWAP_TV && mk.Label != IF4Constant.TV_ARRAY && 
                    this.zalvazoXGridMKRecDirectInput.IsRowEnabled(row) == true && 
                    (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    // Any other position shows the no-drop cursor.
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception ex)
            {
            }
        }

        //===========================================================================
        /// <summary>
        /// Drag Drop Handling
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zalvazoXGridMKRecDirectInput_GridDragDrop(object sender, DragEventArgs e)
        {
            int row = -1;
            int col = -1;


            try
            {

                Point p = new Point(Control.MousePosition.X, Control.MousePosition.Y);
                zalvazoXGridMKRecDirectInput.GetRowColumnFromPoint(p, ref row, ref col);
                // The dragged payload is read as a SeqItem.
                SeqItem seqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
                SetMKRecDirectInput(row, seqItem);
                // The modified flag is set whether or not SetMKRecDirectInput changed the key; a
                // blank label leaves the key untouched.
                MSU.m_bModify = true;

            }
            catch (Exception ex)
            {
            }
        }

        //===========================================================================
        /// <summary>
        /// Set the Receiver input for the selected MasterKey 
        /// </summary>
        /// <param name="iRow"></param>
        /// <param name="selectedSeqItem"></param>
        private void SetMKRecDirectInput(int iRow, SeqItem selectedSeqItem)
        {         
            // The drop or double-click replaces, rather than appends to, the key's receiver-input
            // sequence, leaving exactly one item. Keys that are null or have a blank label are
            // skipped.
            MasterKey mk = MSUDS.MasterKeys[iRow];

            if (mk != null  && mk.Label != "")
            {      
                mk.Event8.RecvInputSeq.Clear();
                mk.Event8.RecvInputSeq.AddItem(selectedSeqItem);
                DisplayMasterKeySequence(iRow, mk.Event8.RecvInputSeq);
                
            }
        }
        #endregion

        #region Display Methods

        //===========================================================================
        /// <summary>
        /// Clean each Master Key Sequence from 1 (don't need to clean MK Zero Seq)
        /// </summary>
        private void CleanEachMasterKeySequence(int index)
        {
            // The index argument is not read; every key from 1 to MaxMasterKeys is visited.
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                MasterKey mk = MSUDS.MasterKeys[i];
                if (mk != null && mk.Label != "")
                {
                    // For each labelled key, ClearFrom(1) is applied to its receiver-input
                    // sequence.
                    mk.Event8.RecvInputSeq.ClearFrom(1);
                }
            }
        }

        //===========================================================================
        /// <summary>
        /// Display each Master Key Sequence
        /// </summary>
        private void DisplayEachMasterKeySequence()
        {
            // Only labelled keys are redrawn. Rows of unlabelled keys keep whatever text column 2
            // already had.
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                MasterKey mk = MSUDS.MasterKeys[i];
                if (mk != null && mk.Label != "")
                {
                    DisplayMasterKeySequence(i, mk.Event8.RecvInputSeq);
                }
            }
        }

        //===========================================================================
        /// <summary>
        /// Display the Master Key Sequence
        /// </summary>
        /// <param name="mkNum"></param>
        /// <param name="Seq"></param>
        private void DisplayMasterKeySequence(int mkNum, Sequence Seq)
        {
            string seqStr = "";
            string keyDesc;

            // Key numbers outside 1..MaxMasterKeys are ignored, so no grid row outside that range
            // is written.
            if (mkNum > MSUDS.MaxMasterKeys || mkNum < 1)
                return;

            // no seq to display! 
            if (Seq == null || Seq.Count == 0)
            {
                // A null or empty sequence shows as an empty cell.
                this.zalvazoXGridMKRecDirectInput.SetItemText(mkNum, 2, "");
                return;
            }

            // first one, no comma needed 
            for (int jj = 0; jj < Seq.Count; jj++)
            {
                keyDesc = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[jj]);

                // Items are joined with commas, e.g. descriptions A, B, C give "A,B,C". Because
                // the test is on an empty result, leading empty descriptions disappear: "" then
                // "X" gives "X".
                if (seqStr == "")
                {
                    seqStr = keyDesc;
                }
                else
                {
                    seqStr = seqStr + "," + keyDesc;
                }
            }

            this.zalvazoXGridMKRecDirectInput.SetItemText(mkNum, 2, seqStr);
        }
        #endregion

        #region Delegate Handlers

        //===========================================================================
        /// <summary>
        /// Handle the Double-Click Event from the Device Functions 
        /// </summary>
        /// <param name="selectedSeqItem"></param>
        public void HandleDFDoubleClick(SeqItem selectedSeqItem)
        {
            // A double-click only applies to a selected, enabled row.
            if (this.m_SelectedMasterKey > 0 &&
                this.zalvazoXGridMKRecDirectInput.IsRowEnabled(this.m_SelectedMasterKey) == true)
            {
                MasterKey mk = MSUDS.MasterKeys[this.m_SelectedMasterKey];
                // SWAP_TV and TV_ARRAY keys are skipped here. A blank label is not checked until
                // SetMKRecDirectInput, yet the modified flag is still set.
                if (mk != null && mk.Label != IF4Constant.SWAP_TV && mk.Label != IF4Constant.TV_ARRAY)
                {
                    SetMKRecDirectInput(this.m_SelectedMasterKey, selectedSeqItem);
                    MSU.m_bModify = true;
                }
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
            // Disposes the component container, which owns the context menu, when disposing
            // managed resources.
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
            this.components = new System.ComponentModel.Container();
            this.panelMKRecInput = new System.Windows.Forms.Panel();
            this.zalvazoShapeMKRecSurr = new PriroBex.ZalvazoShape();
            this.zalvazoXGridMKRecDirectInput = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceFunctionsRecDirectInput = new DeviceFunctions();
            this.labelRecDirectInput = new System.Windows.Forms.Label();
            this.panelMKRecInput.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMKRecInput
            // 
            this.panelMKRecInput.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKRecInput.Controls.Add(this.zalvazoShapeMKRecSurr);
            this.panelMKRecInput.Controls.Add(this.zalvazoXGridMKRecDirectInput);
            this.panelMKRecInput.Location = new System.Drawing.Point(249, 158);
            this.panelMKRecInput.Name = "panelMKRecInput";
            this.panelMKRecInput.Size = new System.Drawing.Size(265, 307);
            this.panelMKRecInput.TabIndex = 21;
            // 
            // zalvazoShapeMKRecSurr
            // 
            this.zalvazoShapeMKRecSurr.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeMKRecSurr.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeMKRecSurr.Cut = 4;
            this.zalvazoShapeMKRecSurr.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeMKRecSurr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeMKRecSurr.Location = new System.Drawing.Point(5, 7);
            this.zalvazoShapeMKRecSurr.Name = "zalvazoShapeMKRecSurr";
            this.zalvazoShapeMKRecSurr.Shape = default(PriroBex.EnShape);
            this.zalvazoShapeMKRecSurr.Size = new System.Drawing.Size(254, 23);
            this.zalvazoShapeMKRecSurr.TabIndex = 27;
            this.zalvazoShapeMKRecSurr.Text = "Master Key";
            this.zalvazoShapeMKRecSurr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridMKRecDirectInput
            // 
            this.zalvazoXGridMKRecDirectInput.AllowDrop = true;
            this.zalvazoXGridMKRecDirectInput.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridMKRecDirectInput.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKRecDirectInput.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridMKRecDirectInput.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridMKRecDirectInput.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridMKRecDirectInput.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridMKRecDirectInput.ColumnWrap = false;
            this.zalvazoXGridMKRecDirectInput.ContextMenuStrip = this.contextMenuStrip1;
            this.zalvazoXGridMKRecDirectInput.DoubleBufferingEnabled = true;
            this.zalvazoXGridMKRecDirectInput.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridMKRecDirectInput.EditColumnWithF2 = -1;
            this.zalvazoXGridMKRecDirectInput.EnableDrag = false;
            this.zalvazoXGridMKRecDirectInput.EnableDrop = true;
            this.zalvazoXGridMKRecDirectInput.EnableMouseWheel = true;
            this.zalvazoXGridMKRecDirectInput.GridDesign = "20!1!3!Key!0!Key!50!Label!0!Label!100!Receiver Input!0!Receiver Input!100!";
            this.zalvazoXGridMKRecDirectInput.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKRecDirectInput.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
            this.zalvazoXGridMKRecDirectInput.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridMKRecDirectInput.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridMKRecDirectInput.HeaderWrap = true;
            this.zalvazoXGridMKRecDirectInput.Location = new System.Drawing.Point(3, 36);
            this.zalvazoXGridMKRecDirectInput.MaxRowDesign = 12;
            this.zalvazoXGridMKRecDirectInput.Name = "zalvazoXGridMKRecDirectInput";
            this.zalvazoXGridMKRecDirectInput.SelectedIndex = -1;
            this.zalvazoXGridMKRecDirectInput.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridMKRecDirectInput.ShowSelected = true;
            this.zalvazoXGridMKRecDirectInput.Size = new System.Drawing.Size(256, 268);
            this.zalvazoXGridMKRecDirectInput.TabIndex = 1;
            this.zalvazoXGridMKRecDirectInput.TabStop = false;
            this.zalvazoXGridMKRecDirectInput.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridMKRecDirectInput_GridMouseDown);
            this.zalvazoXGridMKRecDirectInput.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecDirectInput_GridDragOver);
            this.zalvazoXGridMKRecDirectInput.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecDirectInput_GridDragDrop);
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
            // deviceFunctionsRecDirectInput
            // 
            this.deviceFunctionsRecDirectInput.BackColor = System.Drawing.Color.FromArgb(245, 249, 250);
            this.deviceFunctionsRecDirectInput.DblClickSeqItem = null;
            this.deviceFunctionsRecDirectInput.DraggedRow = 0;
            this.deviceFunctionsRecDirectInput.Location = new System.Drawing.Point(657, 157);
            this.deviceFunctionsRecDirectInput.Name = "deviceFunctionsRecDirectInput";
            this.deviceFunctionsRecDirectInput.Size = new System.Drawing.Size(135, 308);
            this.deviceFunctionsRecDirectInput.TabIndex = 22;
            this.deviceFunctionsRecDirectInput.TabStop = false;
            // 
            // labelRecDirectInput
            // 
            this.labelRecDirectInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRecDirectInput.Location = new System.Drawing.Point(193, 18);
            this.labelRecDirectInput.Name = "labelRecDirectInput";
            this.labelRecDirectInput.Size = new System.Drawing.Size(632, 61);
            this.labelRecDirectInput.TabIndex = 24;
            this.labelRecDirectInput.Text = "Select Each Master Key and Assign the Appropriate\r\nReceiver Input from the Provided List";
            this.labelRecDirectInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKRecDirectInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRecDirectInput);
            this.Controls.Add(this.deviceFunctionsRecDirectInput);
            this.Controls.Add(this.panelMKRecInput);
            this.Name = "MKRecDirectInput";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKRecInput.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
