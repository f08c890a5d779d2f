/*
 * Lets the user build, for each master key, the receiver surround sequence stored in that key's
 * Event8.RecvSurrInputSeq, shown as text in column 2 of a grid with one row per key.
 * GetInfoFromMSU sizes the grid, subscribes to the sequence editor's update event and the key-code
 * panel's double-click event, loads the port-8 receiver's key codes, then fills labels and
 * sequence text; SetInfoInMSU removes both subscriptions. A grid mouse-down or drop sets
 * m_SelectedMasterKey, which the menu handlers, the double-click handler and the display methods
 * read. Items added by double-click or drag-drop are appended straight into the MSU data, which
 * sets MSU.m_bModify. Delete, Copy and Paste share MainForm.m_SavedSequence as a clipboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
    public class MKRecSequenceSurround : UserControlBase
    {
        /// <summary>
        /// Grid row of the master key last clicked or dropped on, or -1 for none; row numbers equal
        /// master key numbers because row 0 is the header. Delete, Copy and Paste reset it to -1
        /// after acting.
        /// </summary>
        private int m_SelectedMasterKey = -1;

        /// <summary>
        /// Kept so that SetInfoInMSU can remove the same delegate from the sequence editor's event
        /// that GetInfoFromMSU added.
        /// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;
        /// <summary>
        /// Kept so that SetInfoInMSU can detach the same delegate from the key-code panel's
        /// double-click event.
        /// </summary>
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        #region Setup Dialog Components

        private IContainer components;
        private Panel panelMKRecSeqSurround;
        private PriroBex.ZalvazoXGrid zalvazoXGridMKRecSeqSurround;
        private PriroBex.ZalvazoShape zalvazoShapeMK;
        private KeyCodeAndDelay keyCodeAndDelayRecSeqSurround;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private System.Windows.Forms.Label labelRightClick;

        #endregion

        #region IF4 Constructor / Destructor
        public MKRecSequenceSurround(foMainForm mainForm)
            : base(mainForm)
        {
            m_SelectedMasterKey = -1;

            InitializeComponent();

            // Set after InitializeComponent so the shared color scheme overrides the colors
            // assigned in the designer code.
            labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelMKRecSeqSurround.BackColor = CommonColor.PANEL_BACKGROUND;
            zalvazoShapeMK.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeMK.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            zalvazoXGridMKRecSeqSurround.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            keyCodeAndDelayRecSeqSurround.SetDFGridTitle(IF4Constant.REC_CODES);
        }
        #endregion

        #region Overridden Definitions

        public override void GetInfoFromMSU()
        {
            // ClearDataFields is empty in this control, so nothing is reset here.
            this.ClearDataFields();

            if (MSUDS != null)
            {
                zalvazoXGridMKRecSeqSurround.MaxRowDesign = MSUDS.MaxMasterKeys;
                // Allows 20.6 pixels per row for every key plus the header row; with 12 keys, 20.6
                // * 13 = 267.8, which the cast truncates to 267, and the panel becomes 267 + 41 =
                // 308.
                int dynamicHeight = (int)((20.6 * ((float)MSUDS.MaxMasterKeys + 1)));
                zalvazoXGridMKRecSeqSurround.Height = dynamicHeight;
                panelMKRecSeqSurround.Height = dynamicHeight + 41;

                // Multi Component Event locked when user dbl clicks a key/label on the dynamic grid
                m_ptrDisplaySequenceText = DisplaySelectedMasterKeySequence;
                // Each call adds a handler; only SetInfoInMSU removes it, so two calls without
                // SetInfoInMSU between them leave the handler subscribed twice.
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

                keyCodeAndDelayRecSeqSurround.SetRefToMainForm(MainForm);
                m_HandleKeyCodeDelayRelayAnd12VDblClick = HandleKeyCodeDelayRelayAnd12VDblClick;
                keyCodeAndDelayRecSeqSurround.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

                // The function list is filled only when a port-8 receiver exists and has a
                // non-empty brand, type and model; otherwise the panel is not repopulated here.
                JalviNo.IC2.Component receiverComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (receiverComponent != null &&
                    receiverComponent.Brand != "" && receiverComponent.Type != "" && receiverComponent.Model != "")
                {
                    receiverComponent.LoadKeyCodeLabelList();

                    keyCodeAndDelayRecSeqSurround.PopulateDeviceFunction(receiverComponent.PortType, receiverComponent.PortNumber);
                }

                // Labels are written first, and the sequence column is then filled only for keys
                // whose label is non-empty.
                PopulateMKLabels();          
                DisplayEachMasterKeySequence();
            }
        }

        /// <summary>
        /// Writes the key number to column 0 and its label to column 1 for keys 1..MaxMasterKeys.
        /// Row 8 is disabled in DUAL_TV and TV_ARRAY setups, and any key with AutomationBypass set
        /// is disabled; GridDragOver refuses drops on disabled rows.
        /// </summary>
        private void PopulateMKLabels()
        {
            if (MSUDS != null)
            {
                for (int iMK = 1; iMK <= MSUDS.MaxMasterKeys; iMK++)
                {
                    zalvazoXGridMKRecSeqSurround.SetItemText(iMK, 0, iMK.ToString());
                    zalvazoXGridMKRecSeqSurround.SetItemText(iMK, 1, MSUDS[iMK].Label);

                    if (iMK == 8)
                    {
                        if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                        {
                            zalvazoXGridMKRecSeqSurround.DisableRow(iMK);
                        }
                    }
                    //Disable dynamic grid row when automation Bypass is enabled
                    if (MSUDS[iMK].AutomationBypass == true)
                        zalvazoXGridMKRecSeqSurround.DisableRow(iMK);
                }
            }
        }

        /// <summary>
        /// Writes nothing into the MSU, since every edit on this screen goes into the master key
        /// sequences when it is made; it only detaches the two event handlers.
        /// </summary>
        public override void SetInfoInMSU()
        {
            // MC Event locked when user dbl clicks a key/label on the dynamic grid
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelayRecSeqSurround.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                m_ptrDisplaySequenceText = null;
            }

            MSU pMSUDS = MSUDS;
            GC.Collect();
        }

        /// <summary>
        /// Delay items are ignored, and a port-8 receiver component must exist. When the sequence
        /// editor is visible it gets the item; otherwise the item is appended to the selected key's
        /// sequence and that row is redrawn. With no key selected, nothing happens.
        /// </summary>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            SeqItem SeqItem = (SeqItem)sender;

            if ((SeqItem != null) && (SeqItem.SeqDataType != EnSeqDataType.DELAY))
            {
                // Get the receiver component so we know the device type
                JalviNo.IC2.Component receiverComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (receiverComponent != null)
                {
                    if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible)
                    {
                        m_pMainForm.m_SeqEditor.AddSequenceItem(SeqItem);
                    }
                    // Add the selected sequence item to the proper MK Event MSU data store
                    else if (m_SelectedMasterKey > -1)
                    {
                        MasterKey pMasterKey = MSUDS.MasterKeys[m_SelectedMasterKey];
                        if (pMasterKey != null)
                        {
                            pMasterKey.Event8.RecvSurrInputSeq.AddItem(SeqItem);

                            // Update the master key sequence text
                            this.DisplaySelectedMasterKeySequence();

                            //Flag that the MSU configs have changed.
                            MSU.m_bModify = true;
                        }
                    }
                }
            }
        }

        public override void ClearDataFields()
        {

        }

        #endregion

        #region ZALVAZO MK Control's Definitions

        /// <summary>
        /// Clears the selection first, so a click on the header row, off the grid or one that
        /// throws leaves no key selected. The row comes from the screen mouse position, not from
        /// the event arguments.
        /// </summary>
        private void zalvazoXGridMKRecSeqSurround_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = -1;
            int col = -1;
            m_SelectedMasterKey = -1;
            try
            {
                Point pt = new Point();
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;

                zalvazoXGridMKRecSeqSurround.GetRowColumnFromPoint(pt, ref row, ref col);
                if (row > 0)
                {
                    // Master Keys start on line 1.
                    m_SelectedMasterKey = row;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Passes the key's sequence object to the editor and shows it; the editor's update event
        /// then calls DisplaySelectedMasterKeySequence, which depends on m_SelectedMasterKey still
        /// holding this key, so Edit does not reset it. The modify flag is set as soon as the
        /// editor opens.
        /// </summary>
        private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {                
                MasterKey pMasterKey = MSUDS.MasterKeys[m_SelectedMasterKey];
                if (pMasterKey != null)
                {
                    Sequence MKSeq = pMasterKey.Event8.RecvSurrInputSeq;
                    if (MKSeq != null&&m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
                    {
                        m_pMainForm.m_SeqEditor.GetSeqToEdit(MKSeq);
                        m_pMainForm.m_SeqEditor.Show();

                        //Flag that the MSU configs have changed.
                        MSU.m_bModify = true;
                    }
                }
            }
        }


        /// <summary>
        /// The sequence is copied to the shared saved sequence before it is cleared, so Paste can
        /// restore it elsewhere. The selection is cleared afterwards, so the next menu action needs
        /// a new click.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            MasterKey pMasterKey = MSUDS[m_SelectedMasterKey];
            if (pMasterKey != null && m_SelectedMasterKey > -1)
            {
                // Store sequence in case they want to paste it someplace else.
                MainForm.m_SavedSequence.Clear();
                MainForm.m_SavedSequence.Copy(pMasterKey.Event8.RecvSurrInputSeq);
                pMasterKey.Event8.RecvSurrInputSeq.Clear();
                DisplayMasterKeySequence(m_SelectedMasterKey, pMasterKey.Event8.RecvSurrInputSeq);

                //Flag that the MSU configs have changed.
                MSU.m_bModify = true;

            }
            m_SelectedMasterKey = -1;

        }

        /// <summary>
        /// Does not set the modify flag, since copying leaves the MSU data unchanged.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            MasterKey pMasterKey = MSUDS[m_SelectedMasterKey];
            if (pMasterKey != null && m_SelectedMasterKey > -1)
            {
                MainForm.m_SavedSequence.Clear();
                MainForm.m_SavedSequence.Copy(pMasterKey.Event8.RecvSurrInputSeq);
            }
            m_SelectedMasterKey = -1;
        }

        /// <summary>
        /// Replaces the key's sequence rather than appending: it is cleared, then filled from the
        /// saved sequence.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            MasterKey pMasterKey = MSUDS[m_SelectedMasterKey];
            if (pMasterKey != null && m_SelectedMasterKey > -1)
            {
                pMasterKey.Event8.RecvSurrInputSeq.Clear();
                pMasterKey.Event8.RecvSurrInputSeq.Copy(MainForm.m_SavedSequence);
                DisplayMasterKeySequence(m_SelectedMasterKey, pMasterKey.Event8.RecvSurrInputSeq);

                //Flag that the MSU configs have changed.
                MSU.m_bModify = true;
            }
            m_SelectedMasterKey = -1;
        }



        /// <summary>
        /// Accepts a copy only over column 2 of an enabled row whose key has a label that is not
        /// empty, SWAP_TV or TV_ARRAY, and only when the source allows Copy. If anything throws,
        /// e.Effect keeps its prior value.
        /// </summary>
        private void zalvazoXGridMKRecSeqSurround_GridDragOver(object sender, DragEventArgs e)
        {
            int row = -1;
            int col = -1;
            try
            {
                Point pt = new Point();
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;
                zalvazoXGridMKRecSeqSurround.GetRowColumnFromPoint(pt, ref row, ref col);
                MasterKey pMasterKey = MSUDS.MasterKeys[row];
                if (col == 2 &&
                          pMasterKey.Label != "" &&
                          pMasterKey.Label != IF4Constant.SWAP_TV &&
                          pMasterKey.Label != IF4Constant.TV_ARRAY &&
                          zalvazoXGridMKRecSeqSurround.IsRowEnabled(row) &&
                          ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy))
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Column and label are not checked again here; acceptance relies on GridDragOver. The drop
        /// row becomes the selection so that DisplaySelectedMasterKeySequence redraws it.
        /// </summary>
        private void zalvazoXGridMKRecSeqSurround_GridDragDrop(object sender, DragEventArgs e)
        {
            int row = -1;
            int col = -1;
            try
            {
                Point pt = new Point();
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;
                zalvazoXGridMKRecSeqSurround.GetRowColumnFromPoint(pt, ref row, ref col);
                MasterKey pMasterKey = MSUDS.MasterKeys[row];
                if (pMasterKey != null)
                {
                    SeqItem SeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
                    pMasterKey.Event8.RecvSurrInputSeq.AddItem(SeqItem);
                    m_SelectedMasterKey = row;
                    // Update the master key sequence text
                    this.DisplaySelectedMasterKeySequence();

                    //Flag that the MSU configs have changed.
                    MSU.m_bModify = true;
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region IF MSU Members

        /// <summary>
        /// Rows whose key label is empty are skipped and keep their current column-2 text.
        /// </summary>
        private void DisplayEachMasterKeySequence()
        {
            for (int lCurrentRow = 1; lCurrentRow <= MSUDS.MaxMasterKeys; lCurrentRow++)
            {
                MasterKey pMasterKey = MSUDS.MasterKeys[lCurrentRow];

                if (pMasterKey != null)
                {
                    if (pMasterKey.Label != "")
                    {
                        this.DisplayMasterKeySequence(lCurrentRow, pMasterKey.Event8.RecvSurrInputSeq);
                    }
                }
            }
        }

        /// <summary>
        /// Reads m_SelectedMasterKey, so it must be set before the editor event fires or before an
        /// item is added.
        /// </summary>
        private void DisplaySelectedMasterKeySequence()
        {
            MasterKey pMasterKey = MSUDS[m_SelectedMasterKey];
            if (pMasterKey != null)
            {
                this.DisplayMasterKeySequence(m_SelectedMasterKey, pMasterKey.Event8.RecvSurrInputSeq);
            }
        }

        /// <summary>
        /// Joins each item's text with commas into column 2; items converting to A, B and C give
        /// "A,B,C". Key numbers outside 1..MaxMasterKeys, including -1, are ignored, and a null or
        /// empty sequence blanks the cell.
        /// </summary>
        private void DisplayMasterKeySequence(int mkNum, Sequence Seq)
        {
            string szCurSeqItem = "";
            string szDisplaySeq = "";

            if ((mkNum < 1) ||
                (mkNum > MSUDS.MaxMasterKeys))
            {
                return;
            }

            if ((Seq == null) || (Seq.Count == 0))	// no sequence yet
            {
                zalvazoXGridMKRecSeqSurround.SetItemText(mkNum, 2, "");
                return;
            }

            for (int i = 0; i < Seq.Count; i++)
            {
                szCurSeqItem = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);

                if (szDisplaySeq == "")
                {
                    szDisplaySeq = szCurSeqItem;
                }
                else
                {
                    szDisplaySeq += ("," + szCurSeqItem);
                }
            }

            zalvazoXGridMKRecSeqSurround.SetItemText(mkNum, 2, szDisplaySeq);
        }

        #endregion

        #region Clean up

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu strip created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMKRecSeqSurround = new System.Windows.Forms.Panel();
            this.zalvazoShapeMK = new PriroBex.ZalvazoShape();
            this.zalvazoXGridMKRecSeqSurround = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelayRecSeqSurround = new KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.panelMKRecSeqSurround.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMKRecSeqSurround
            // 
            this.panelMKRecSeqSurround.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKRecSeqSurround.Controls.Add(this.zalvazoShapeMK);
            this.panelMKRecSeqSurround.Controls.Add(this.zalvazoXGridMKRecSeqSurround);
            this.panelMKRecSeqSurround.Location = new System.Drawing.Point(45, 158);
            this.panelMKRecSeqSurround.Name = "panelMKRecSeqSurround";
            this.panelMKRecSeqSurround.Size = new System.Drawing.Size(547, 307);
            this.panelMKRecSeqSurround.TabIndex = 21;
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
            this.zalvazoShapeMK.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeMK.Size = new System.Drawing.Size(536, 23);
            this.zalvazoShapeMK.TabIndex = 27;
            this.zalvazoShapeMK.Text = "Master Key";
            this.zalvazoShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridMKRecSeqSurround
            // 
            this.zalvazoXGridMKRecSeqSurround.AllowDrop = true;
            this.zalvazoXGridMKRecSeqSurround.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridMKRecSeqSurround.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKRecSeqSurround.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridMKRecSeqSurround.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridMKRecSeqSurround.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridMKRecSeqSurround.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridMKRecSeqSurround.ColumnWrap = false;
            this.zalvazoXGridMKRecSeqSurround.ContextMenuStrip = this.contextMenuStrip1;
            this.zalvazoXGridMKRecSeqSurround.DoubleBufferingEnabled = true;
            this.zalvazoXGridMKRecSeqSurround.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridMKRecSeqSurround.EditColumnWithF2 = -1;
            this.zalvazoXGridMKRecSeqSurround.EnableDrag = false;
            this.zalvazoXGridMKRecSeqSurround.EnableDrop = true;
            this.zalvazoXGridMKRecSeqSurround.EnableMouseWheel = true;
            this.zalvazoXGridMKRecSeqSurround.GridDesign = "20!1!3!Key!0!Key!50!Label!0!Label!100!Receiver Surround Mode Sequence!0!Receiver Sur" +
                "round Mode Sequence!385!";
            this.zalvazoXGridMKRecSeqSurround.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridMKRecSeqSurround.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridMKRecSeqSurround.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridMKRecSeqSurround.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridMKRecSeqSurround.HeaderWrap = true;
            this.zalvazoXGridMKRecSeqSurround.Location = new System.Drawing.Point(3, 36);
            this.zalvazoXGridMKRecSeqSurround.MaxRowDesign = 12;
            this.zalvazoXGridMKRecSeqSurround.Name = "zalvazoXGridMKRecSeqSurround";
            this.zalvazoXGridMKRecSeqSurround.SelectedIndex = -1;
            this.zalvazoXGridMKRecSeqSurround.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridMKRecSeqSurround.ShowSelected = true;
            this.zalvazoXGridMKRecSeqSurround.Size = new System.Drawing.Size(540, 268);
            this.zalvazoXGridMKRecSeqSurround.TabIndex = 1;
            this.zalvazoXGridMKRecSeqSurround.TabStop = false;
            this.zalvazoXGridMKRecSeqSurround.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridMKRecSeqSurround_GridMouseDown);
            this.zalvazoXGridMKRecSeqSurround.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecSeqSurround_GridDragOver);
            this.zalvazoXGridMKRecSeqSurround.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridMKRecSeqSurround_GridDragDrop);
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
            // keyCodeAndDelayRecSeqSurround
            // 
            this.keyCodeAndDelayRecSeqSurround.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelayRecSeqSurround.Location = new System.Drawing.Point(618, 151);
            this.keyCodeAndDelayRecSeqSurround.Name = "keyCodeAndDelayRecSeqSurround";
            this.keyCodeAndDelayRecSeqSurround.Size = new System.Drawing.Size(372, 332);
            this.keyCodeAndDelayRecSeqSurround.TabIndex = 22;
            this.keyCodeAndDelayRecSeqSurround.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(178, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(662, 65);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = "Select a Master Key and Create the Receiver Surround\r\nMode Sequence from the Prov" +
                "ided Lists\r\n";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold);
            this.labelRightClick.Location = new System.Drawing.Point(185, 484);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(273, 16);
            this.labelRightClick.TabIndex = 43;
            this.labelRightClick.Text = "Right click sequence to edit or remove";
            this.labelRightClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKRecSequenceSurround
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRightClick);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.keyCodeAndDelayRecSeqSurround);
            this.Controls.Add(this.panelMKRecSeqSurround);
            this.Name = "MKRecSequenceSurround";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKRecSeqSurround.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }

}
