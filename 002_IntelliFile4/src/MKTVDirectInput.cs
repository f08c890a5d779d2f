/*
 * Lets the user give each master key one TV input item, chosen from a code list for the TV picked
 * by the constructor's setup and receiver type. GetInfoFromMSU sizes the grid to
 * MSUDS.MaxMasterKeys and fills the code list from the matching TV component. It then writes key
 * numbers and labels, calls ClearFrom(1) on each labelled key's sequence and shows the sequences
 * in column 2. An item reaches a key by a drop on column 2, or by a double-click in the code list
 * after a mouse-down has stored the row in m_SelectedMasterKey. Both paths go through
 * SetMKTVDirectInput and set MSU.m_bModify, and a context menu clears the stored key's sequence.
 * SINGLE_TV, or DUAL_TV with TV1, uses Event8.TV1InputSeq; DUAL_TV with TV2 uses TV2InputSeq; any
 * other setup changes no sequence.
 */
using System;
using System.Collections.Generic;
using JalviNo.IC2;
using PriroBex;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;
using LorvoTia;

namespace IntelliFile4
{
    public class MKTVDirectInput : UserControlBase
    {
        EnMSUTvSetup m_enTvSetup;
        EnTVRecType m_enTVRecType;
        EnPort m_enPort;
        /// <summary>
        /// Grid row of the key the menu and double-click act on; -1 means no row, and only
        /// GridMouseDown sets it to a row above 0.
        /// </summary>
        int m_SelectedMasterKey;
        #region DoubleClick delegate pointer
        /// <summary>
        /// Kept in a field so the finalizer can unsubscribe the same delegate instance that the
        /// constructor subscribed.
        /// </summary>
        ptrHandleDFDoubleClick ptrHandleDFDoubleClick;
        #endregion

        #region OnDFDoubleClick stuff
        event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick
        {
            add { ptrHandleDFDoubleClick += value; }
            remove { ptrHandleDFDoubleClick -= value; }
        }
        #endregion

        /// <summary>
        /// Setup, port and receiver type are stored before anything else, because every later
        /// method uses them to choose the TV and the sequence.
        /// </summary>
        public MKTVDirectInput(foMainForm mainForm, EnMSUTvSetup enTvSetup, EnPort enPort, EnTVRecType enTVRecType)
            : base(mainForm)
        {
            m_enTvSetup = enTvSetup;
            m_enTVRecType = enTVRecType;
            m_enPort = enPort;
            m_SelectedMasterKey = -1;

            InitializeComponent();

            // These colours replace the ones set in InitializeComponent, so they must come after
            // that call.
            this.labelTVDirectInput.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.labelTV.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.labelCodes.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.panelMKTVDirectInput.BackColor = CommonColor.PANEL_BACKGROUND;
            this.nilesShapeMK.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeMK.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.nilesXGridMKTVDirectInput.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

            // Double-clicking an item in the code list then calls HandleDFDoubleClick with that
            // item.
            ptrHandleDFDoubleClick = HandleDFDoubleClick;
            deviceFunctionsTVDirectInput.m_ptrHandleDFDoubleClick += ptrHandleDFDoubleClick;
        }

        /// <summary>
        /// Removes the subscription that the constructor added to the code list's double-click
        /// event.
        /// </summary>
        ~MKTVDirectInput()
        {
            deviceFunctionsTVDirectInput.m_ptrHandleDFDoubleClick -= ptrHandleDFDoubleClick;
            if (ptrHandleDFDoubleClick != null)
            {
                ptrHandleDFDoubleClick = null;
            }
            GC.Collect();
        }

        #region Base class implementations
        /// <summary>
        /// The order of steps matters: the grid is sized before rows are written, and sequences are
        /// displayed only after ClearFrom(1) has run on them.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null)
            {
                nilesXGridMKTVDirectInput.MaxRowDesign = MSUDS.MaxMasterKeys;

                // Allows one row more than the key count at 20.6 pixels each, truncated; with 12
                // keys, 20.6 * 13 = 267.8 gives 267.
                int iHeight = (int)(20.6 * (float)(MSUDS.MaxMasterKeys + 1));
                nilesXGridMKTVDirectInput.Height = iHeight;

                // Extra 41 pixels leave room above the grid for the header shape (grid sits at y
                // 36); with 12 keys the panel becomes 308.
                this.panelMKTVDirectInput.Height = iHeight + 41;

                deviceFunctionsTVDirectInput.SetRefToMainForm(MainForm);
                SetScreenGridTitle();

                Component comp = MSUDS.GetTVRecComponentByPortNumAndTVTecType((int)m_enPort, m_enTVRecType);
                // The code list is filled only when a component exists for this port and receiver
                // type, with non-empty brand, type and model; otherwise it is left as it was.
                if ((comp != null) && (comp.Brand != "") && (comp.Type != "") && (comp.Model != ""))
                {
                    comp.LoadKeyCodeLabelList();
                    deviceFunctionsTVDirectInput.PopulateGrid(comp);
                }

                PopulateMKLabels();
                CleanEachMasterKeySequence(1);
                DisplayEachMasterKeySequence();
            }
        }
        /// <summary>
        /// Only SINGLE_TV and DUAL_TV with TV1 or TV2 change the titles; any other case keeps the
        /// designer text ("TV", "TV Codes", "TV Input").
        /// </summary>
        public void SetScreenGridTitle()
        {
            if (m_enTvSetup == EnMSUTvSetup.SINGLE_TV)
            {
                deviceFunctionsTVDirectInput.SetGridTitle(IF4Constant.TV_CODES);
                labelTV.Text = IF4Constant.TV;
                labelCodes.Text = IF4Constant.TV_CODES;
                nilesXGridMKTVDirectInput.SetHeaderColumnText(2, IF4Constant.TV + " " + IF4Constant.INPUT);
            }
            else if (m_enTvSetup == EnMSUTvSetup.DUAL_TV)
            {
                if (m_enTVRecType == EnTVRecType.TV1)
                {
                    deviceFunctionsTVDirectInput.SetGridTitle(IF4Constant.TV1_CODES);
                    labelTV.Text = IF4Constant.TV1;
                    labelCodes.Text = IF4Constant.TV1_CODES;
                    nilesXGridMKTVDirectInput.SetHeaderColumnText(2, IF4Constant.TV1 + " " + IF4Constant.INPUT);
                }
                else if (m_enTVRecType == EnTVRecType.TV2)
                {
                    deviceFunctionsTVDirectInput.SetGridTitle(IF4Constant.TV2_CODES);
                    labelTV.Text = IF4Constant.TV2;
                    labelCodes.Text = IF4Constant.TV2_CODES;
                    nilesXGridMKTVDirectInput.SetHeaderColumnText(2, IF4Constant.TV2 + " " + IF4Constant.INPUT);
                }
            }
        }
        /// <summary>
        /// Rows run from 1 to MaxMasterKeys, matching the master key indexes. Disabled rows refuse
        /// drops and double-click assignments, because both check IsRowEnabled.
        /// </summary>
        private void PopulateMKLabels()
        {
            if (MSUDS != null)
            {
                for (int iRow = 1; iRow <= MSUDS.MaxMasterKeys; iRow++)
                {
                    nilesXGridMKTVDirectInput.SetItemText(iRow, 0, iRow.ToString());
                    nilesXGridMKTVDirectInput.SetItemText(iRow, 1, MSUDS[iRow].Label);
                    // Key 8 is disabled in DUAL_TV and TV_ARRAY setups.
                    if (iRow == 8)
                    {
                        if ((MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV) || (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY))
                        {
                            nilesXGridMKTVDirectInput.DisableRow(iRow);
                        }
                    }

                    if (MSUDS[iRow].AutomationBypass)
                        nilesXGridMKTVDirectInput.DisableRow(iRow);
                }
            }
        }
        public override void SetInfoInMSU()
        {
            if (MSUDS != null)
            {
            }
        }
        public override void ClearDataFields()
        {
        }
        #endregion

        #region Events
        /// <summary>
        /// Clears the stored key first, so a click that hits no row above 0, or that throws, leaves
        /// no key stored. The row is found from Cursor.Position (screen coordinates), not from the
        /// event arguments.
        /// </summary>
        private void nilesXGridMKTVDirectInput_GridMouseDown(object sender, MouseEventArgs e)
        {
            int iSelectedRow = -1;
            int iSelectedColumn = -1;
            m_SelectedMasterKey = -1;
            try
            {
                Point pt = new Point();
                pt.X = Cursor.Position.X;
                pt.Y = Cursor.Position.Y;
                nilesXGridMKTVDirectInput.GetRowColumnFromPoint(pt, ref iSelectedRow, ref iSelectedColumn);
                if (iSelectedRow > 0)
                {
                    m_SelectedMasterKey = iSelectedRow;
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Clears the whole active sequence of the stored key, using the same TV1/TV2 rule as
        /// SetMKTVDirectInput, and redraws the cell, which becomes empty.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if ((masterKey != null) && (m_SelectedMasterKey > -1))
            {
                if ((EnMSUTvSetup.SINGLE_TV == m_enTvSetup) || ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV1 == m_enTVRecType)))
                {
                    masterKey.Event8.TV1InputSeq.Clear();
                    DisplayMasterKeySequence(m_SelectedMasterKey, masterKey.Event8.TV1InputSeq);
                    MSU.m_bModify = true;
                }
                else if ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV2 == m_enTVRecType))
                {
                    masterKey.Event8.TV2InputSeq.Clear();
                    DisplayMasterKeySequence(m_SelectedMasterKey, masterKey.Event8.TV2InputSeq);
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Stops the menu from opening unless the stored key exists and has a non-empty label, so
        /// Delete only appears for labelled keys.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if ((masterKey == null) || (masterKey.Label == ""))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Shows Copy only over column 2 of an enabled row whose key is labelled and is not SWAP_TV
        /// or TV_ARRAY, and only if the source allows Copy. If anything throws, Effect is left
        /// unchanged.
        /// </summary>
        private void nilesXGridMKTVDirectInput_GridDragOver(object sender, DragEventArgs e)
        {
            int iSelectedRow = -1;
            int iSelectedColumn = -1;
            try
            {
                Point pt = new Point();
                pt.X = Cursor.Position.X;
                pt.Y = Cursor.Position.Y;
                nilesXGridMKTVDirectInput.GetRowColumnFromPoint(pt, ref iSelectedRow, ref iSelectedColumn);
                MasterKey masterKey = MSUDS.MasterKeys[iSelectedRow];
                if ((iSelectedColumn == 2) && (masterKey.Label != "") && (masterKey.Label != IF4Constant.SWAP_TV) && (masterKey.Label != IF4Constant.TV_ARRAY) && nilesXGridMKTVDirectInput.IsRowEnabled(iSelectedRow) && ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)) 
                    e.Effect = DragDropEffects.Copy;
                else e.Effect = DragDropEffects.None;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The dropped data is read as a SeqItem. The modify flag is set even when
        /// SetMKTVDirectInput skips an unlabelled key; an exception skips both.
        /// </summary>
        private void nilesXGridMKTVDirectInput_GridDragDrop(object sender, DragEventArgs e)
        {
            int iSelectedRow = -1;
            int iSelectedColumn = -1;
            try
            {
                Point pt = new Point();
                pt.X = Cursor.Position.X;
                pt.Y = Cursor.Position.Y;
                nilesXGridMKTVDirectInput.GetRowColumnFromPoint(pt, ref iSelectedRow, ref iSelectedColumn);
                SeqItem selectedSeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
                SetMKTVDirectInput(iSelectedRow, selectedSeqItem);
                MSU.m_bModify = true;
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Replaces the active sequence with the one given item, so after an assignment the key
        /// holds exactly that item. Unlabelled or null keys are left as they are.
        /// </summary>
        private void SetMKTVDirectInput(int iRow, SeqItem selectedSeqItem)
        {
            MasterKey masterKey = MSUDS.MasterKeys[iRow];
            if ((masterKey != null) && (masterKey.Label != ""))
            {
                if ((EnMSUTvSetup.SINGLE_TV == m_enTvSetup) || ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV1 == m_enTVRecType)))
                {
                    masterKey.Event8.TV1InputSeq.Clear();
                    masterKey.Event8.TV1InputSeq.AddItem(selectedSeqItem);
                    DisplayMasterKeySequence(iRow, masterKey.Event8.TV1InputSeq);
                }
                else if ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV2 == m_enTVRecType))
                {
                    masterKey.Event8.TV2InputSeq.Clear();
                    masterKey.Event8.TV2InputSeq.AddItem(selectedSeqItem);
                    DisplayMasterKeySequence(iRow, masterKey.Event8.TV2InputSeq);
                }
            }
        }
        /// <summary>
        /// For every labelled key, calls ClearFrom(1) on the sequence chosen by the TV1/TV2 rule;
        /// the index argument is not read.
        /// </summary>
        private void CleanEachMasterKeySequence(int index)
        {
            for (int iMasterKeyIndex = 1; iMasterKeyIndex <= MSUDS.MaxMasterKeys; iMasterKeyIndex++)
            {
                MasterKey masterKey = MSUDS.MasterKeys[iMasterKeyIndex];
                if ((masterKey != null) && (masterKey.Label != ""))
                {
                    if ((EnMSUTvSetup.SINGLE_TV == m_enTvSetup) || ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV1 == m_enTVRecType)))
                    {
                        masterKey.Event8.TV1InputSeq.ClearFrom(1);
                    }
                    else if ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV2 == m_enTVRecType))
                    {
                        masterKey.Event8.TV2InputSeq.ClearFrom(1);
                    }
                }
            }
        }
        /// <summary>
        /// Redraws column 2 for every labelled key from its active sequence; rows of unlabelled
        /// keys are not touched.
        /// </summary>
        private void DisplayEachMasterKeySequence()
        {
            for (int iMasterKeyIndex = 1; iMasterKeyIndex <= MSUDS.MaxMasterKeys; iMasterKeyIndex++)
            {
                MasterKey masterKey = MSUDS.MasterKeys[iMasterKeyIndex];
                if ((masterKey != null) && (masterKey.Label != ""))
                {
                    if ((EnMSUTvSetup.SINGLE_TV == m_enTvSetup) || ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV1 == m_enTVRecType)))
                    {
                        DisplayMasterKeySequence(iMasterKeyIndex, masterKey.Event8.TV1InputSeq);
                    }
                    else if ((EnMSUTvSetup.DUAL_TV == m_enTvSetup) && (EnTVRecType.TV2 == m_enTVRecType))
                    {
                        DisplayMasterKeySequence(iMasterKeyIndex, masterKey.Event8.TV2InputSeq);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one grid cell: key numbers outside 1..MaxMasterKeys are ignored, and a null or
        /// empty sequence blanks the cell. Otherwise item strings are joined with commas, so two
        /// items "A" and "B" show as "A,B".
        /// </summary>
        private void DisplayMasterKeySequence(int mkNum, Sequence Seq)
        {
            string seqLabel = "";
            string display = "";
            if (mkNum < 1 || mkNum > MSUDS.MaxMasterKeys)
                return;

            if ((Seq == null) || (Seq.Count == 0))
            {
                nilesXGridMKTVDirectInput.SetItemText(mkNum, 2, "");
                return;
            }
            for (int i = 0; i < Seq.Count; i++)
            {
                seqLabel = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);
                if (display == "")
                    display = seqLabel;
                else
                    display += ("," + seqLabel);
            }
            nilesXGridMKTVDirectInput.SetItemText(mkNum, 2, display);
        }

        /// <summary>
        /// Works only after a mouse-down stored a row above 0 that is enabled, and skips SWAP_TV
        /// and TV_ARRAY keys as drag-over does. The empty-label check is left to
        /// SetMKTVDirectInput, but the modify flag is set either way.
        /// </summary>
        public void HandleDFDoubleClick(SeqItem selectedSeqItem)
        {
            if ((m_SelectedMasterKey > 0) && nilesXGridMKTVDirectInput.IsRowEnabled(m_SelectedMasterKey))
            {
                MasterKey masterKey = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((masterKey == null) || (masterKey.Label == IF4Constant.SWAP_TV) || (masterKey.Label == IF4Constant.TV_ARRAY))
                    return;
                SetMKTVDirectInput(m_SelectedMasterKey, selectedSeqItem);
                MSU.m_bModify = true;
            }
        }
        #endregion

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelMKTVDirectInput;
        private PriroBex.ZalvazoXGrid nilesXGridMKTVDirectInput;
        private PriroBex.ZalvazoShape nilesShapeMK;
        /// <summary>
        /// Code list panel: drags and double-clicks of its items are what give keys their inputs.
        /// </summary>
        private DeviceFunctions deviceFunctionsTVDirectInput;
        private System.Windows.Forms.Label labelTVDirectInput;
        private System.Windows.Forms.Label labelTV;
        private System.Windows.Forms.Label labelCodes;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;

        /// <summary>
        /// Disposes the designer container (which owns the context menu) when called from Dispose,
        /// then lets the base class dispose the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls and wires the grid's mouse-down, drag-over and drop events,
        /// plus the menu's Opening and Delete Click events, to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMKTVDirectInput = new System.Windows.Forms.Panel();
            this.nilesShapeMK = new PriroBex.ZalvazoShape();
            this.nilesXGridMKTVDirectInput = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.deviceFunctionsTVDirectInput = new DeviceFunctions();
            this.labelTVDirectInput = new System.Windows.Forms.Label();
            this.labelTV = new System.Windows.Forms.Label();
            this.labelCodes = new System.Windows.Forms.Label();
            this.panelMKTVDirectInput.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMKTVDirectInput
            // 
            this.panelMKTVDirectInput.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKTVDirectInput.Controls.Add(this.nilesShapeMK);
            this.panelMKTVDirectInput.Controls.Add(this.nilesXGridMKTVDirectInput);
            this.panelMKTVDirectInput.Location = new System.Drawing.Point(249, 158);
            this.panelMKTVDirectInput.Name = "panelMKTVDirectInput";
            this.panelMKTVDirectInput.Size = new System.Drawing.Size(265, 307);
            this.panelMKTVDirectInput.TabIndex = 21;
            // 
            // nilesShapeMK
            // 
            this.nilesShapeMK.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMK.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMK.Cut = 4;
            this.nilesShapeMK.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeMK.Location = new System.Drawing.Point(5, 7);
            this.nilesShapeMK.Name = "nilesShapeMK";
            this.nilesShapeMK.Shape = default(PriroBex.EnShape);
            this.nilesShapeMK.Size = new System.Drawing.Size(254, 23);
            this.nilesShapeMK.TabIndex = 27;
            this.nilesShapeMK.Text = "Master Key";
            this.nilesShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridMKTVDirectInput
            // 
            this.nilesXGridMKTVDirectInput.AllowDrop = true;
            this.nilesXGridMKTVDirectInput.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridMKTVDirectInput.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKTVDirectInput.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridMKTVDirectInput.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridMKTVDirectInput.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridMKTVDirectInput.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridMKTVDirectInput.ColumnWrap = false;
            this.nilesXGridMKTVDirectInput.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridMKTVDirectInput.DoubleBufferingEnabled = true;
            this.nilesXGridMKTVDirectInput.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridMKTVDirectInput.EditColumnWithF2 = -1;
            this.nilesXGridMKTVDirectInput.EnableDrag = false;
            this.nilesXGridMKTVDirectInput.EnableDrop = true;
            this.nilesXGridMKTVDirectInput.EnableMouseWheel = true;
            this.nilesXGridMKTVDirectInput.GridDesign = "20!1!3!Key!0!Key!50!Label!0!Label!100!TV Input!0!TV Input!100!";
            this.nilesXGridMKTVDirectInput.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKTVDirectInput.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridMKTVDirectInput.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridMKTVDirectInput.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridMKTVDirectInput.HeaderWrap = true;
            this.nilesXGridMKTVDirectInput.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridMKTVDirectInput.MaxRowDesign = 12;
            this.nilesXGridMKTVDirectInput.Name = "nilesXGridMKTVDirectInput";
            this.nilesXGridMKTVDirectInput.SelectedIndex = -1;
            this.nilesXGridMKTVDirectInput.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridMKTVDirectInput.ShowSelected = true;
            this.nilesXGridMKTVDirectInput.Size = new System.Drawing.Size(256, 268);
            this.nilesXGridMKTVDirectInput.TabIndex = 1;
            this.nilesXGridMKTVDirectInput.TabStop = false;
            this.nilesXGridMKTVDirectInput.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridMKTVDirectInput_GridMouseDown);
            this.nilesXGridMKTVDirectInput.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKTVDirectInput_GridDragOver);
            this.nilesXGridMKTVDirectInput.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKTVDirectInput_GridDragDrop);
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
            // deviceFunctionsTVDirectInput
            // 
            this.deviceFunctionsTVDirectInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.deviceFunctionsTVDirectInput.DblClickSeqItem = null;
            this.deviceFunctionsTVDirectInput.DraggedRow = 0;
            this.deviceFunctionsTVDirectInput.Location = new System.Drawing.Point(657, 157);
            this.deviceFunctionsTVDirectInput.Name = "deviceFunctionsTVDirectInput";
            this.deviceFunctionsTVDirectInput.Size = new System.Drawing.Size(134, 308);
            this.deviceFunctionsTVDirectInput.TabIndex = 22;
            this.deviceFunctionsTVDirectInput.TabStop = false;
            // 
            // labelTVDirectInput
            // 
            this.labelTVDirectInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTVDirectInput.Location = new System.Drawing.Point(167, 18);
            this.labelTVDirectInput.Name = "labelTVDirectInput";
            this.labelTVDirectInput.Size = new System.Drawing.Size(685, 61);
            this.labelTVDirectInput.TabIndex = 23;
            this.labelTVDirectInput.Text = "Select Each Master Key and Assign the Appropriate Input\r\non the         from the List of              \r\n";
            this.labelTVDirectInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTV
            // 
            this.labelTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTV.Location = new System.Drawing.Point(379, 46);
            this.labelTV.Name = "labelTV";
            this.labelTV.Size = new System.Drawing.Size(60, 32);
            this.labelTV.TabIndex = 24;
            this.labelTV.Text = "TV";
            this.labelTV.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCodes
            // 
            this.labelCodes.AutoSize = true;
            this.labelCodes.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCodes.Location = new System.Drawing.Point(615, 48);
            this.labelCodes.Name = "labelCodes";
            this.labelCodes.Size = new System.Drawing.Size(129, 29);
            this.labelCodes.TabIndex = 25;
            this.labelCodes.Text = "TV Codes";
            // 
            // MKTVDirectInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCodes);
            this.Controls.Add(this.labelTV);
            this.Controls.Add(this.labelTVDirectInput);
            this.Controls.Add(this.deviceFunctionsTVDirectInput);
            this.Controls.Add(this.panelMKTVDirectInput);
            this.Name = "MKTVDirectInput";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKTVDirectInput.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }

}
