/*
 * Lets the user build, for each master key, the receiver input sequence held in its
 * Event8.RecvInputSeq, and shows each sequence as comma-joined text in column 2 of the grid.
 * GetInfoFromMSU sizes the grid to MSUDS.MaxMasterKeys, hooks the sequence editor's update event
 * and the key-code panel's double-click, loads the functions of the receiver on port 8, then fills
 * in the labels and sequences. SetInfoInMSU unhooks both handlers. Items reach a sequence by
 * double-click, by drag-drop onto the grid, or by copy and paste through the main form's shared
 * m_SavedSequence, and each edit sets MSU.m_bModify. m_SelectedMasterKey, set by mouse-down or
 * drop, is the row that every menu and display action works on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;

namespace IntelliFile4
{
    public partial class MKRecSequenceInput : UserControlBase
    {
        /// <summary>
        /// Grid row of the targeted master key; grid rows and master key numbers are both 1-based,
        /// and -1 means no selection. It is reset before each mouse-down hit test and after Delete,
        /// Copy and Paste.
        /// </summary>
        private int m_SelectedMasterKey;

        /// <summary>
        /// Held so that SetInfoInMSU can remove the same delegate instance GetInfoFromMSU added to
        /// the sequence editor's event.
        /// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;
        /// <summary>
        /// Held for the same reason, for the key-code panel's double-click event.
        /// </summary>
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        public MKRecSequenceInput(foMainForm mainForm)
            : base(mainForm)
        {
            m_SelectedMasterKey = -1;
            // The colors below are applied after InitializeComponent, so they replace the designer
            // values.
            InitializeComponent();
            labelTitle.BackColor = LorvoTia.Common.CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelMKRecSeqInput.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
            nilesShapeMK.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
            nilesShapeMK.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesXGridMKRecSeqInput.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
            keyCodeAndDelayRecSeqInput.SetDFGridTitle(IF4Constant.REC_CODES);
        }

        /// <summary>
        /// Rebuilds the screen from MSUDS and does nothing when MSUDS is null. Each call subscribes
        /// new delegates, and SetInfoInMSU can remove only the ones stored in the fields, so calls
        /// alternate with SetInfoInMSU.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            if (MSUDS != null)
            {
                nilesXGridMKRecSeqInput.MaxRowDesign = MSUDS.MaxMasterKeys;
                // Allows about 20.6 px per master key row plus the header row. For example, 12
                // keys give (int)(20.6 * 13) = 267 px, and the panel adds 41 px for the title
                // shape above the grid, for 308 px.
                int gridHeight = (int)(20.6 * (float)(MSUDS.MaxMasterKeys + 1));
                nilesXGridMKRecSeqInput.Height = gridHeight;
                panelMKRecSeqInput.Height = gridHeight + 41;

                m_ptrDisplaySequenceText = new UpdateSequenceText(DisplaySelectedMasterKeySequence);
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

                keyCodeAndDelayRecSeqInput.SetRefToMainForm(MainForm);
                m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
                keyCodeAndDelayRecSeqInput.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

                // The receiver on port 8 supplies the codes. Its function list loads only when
                // brand, type and model are all non-empty.
                Component receiver = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (receiver != null && receiver.Brand != "" && receiver.Type != "" && receiver.Model != "")
                {
                    receiver.LoadKeyCodeLabelList();
                    keyCodeAndDelayRecSeqInput.PopulateDeviceFunction(receiver.PortType, receiver.PortNumber);
                }

                PopulateMKLabels();
                DisplayEachMasterKeySequence();
            }
        }

        /// <summary>
        /// Writes the key number to column 0 and the label to column 1 for rows 1 to MaxMasterKeys.
        /// Row 8 is disabled in dual-TV and TV-array setups, and any row with AutomationBypass is
        /// disabled. Drag-over refuses disabled rows.
        /// </summary>
        private void PopulateMKLabels()
        {
            if (MSUDS != null)
            {
                for (int key = 1; key <= MSUDS.MaxMasterKeys; key++)
                {
                    nilesXGridMKRecSeqInput.SetItemText(key, 0, key.ToString());
                    nilesXGridMKRecSeqInput.SetItemText(key, 1, MSUDS[key].Label);
                    if (key == 8)
                    {
                        if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                        {
                            nilesXGridMKRecSeqInput.DisableRow(key);
                        }
                    }
                    if (MSUDS[key].AutomationBypass)
                    {
                        nilesXGridMKRecSeqInput.DisableRow(key);
                    }
                }
            }
        }

        /// <summary>
        /// Writes no data, because edits are applied to the MSUDS objects as they happen. It only
        /// unsubscribes the handlers and nulls the fields, so a repeated call does nothing.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelayRecSeqInput.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }
            if (m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                m_ptrDisplaySequenceText = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Handles a double-click on an item in the key-code panel. If the sequence editor is
        /// visible, the item goes there instead. Otherwise the item is appended to the selected
        /// master key's sequence and that row is redrawn. Nothing happens for an item of type NONE,
        /// when no receiver is on port 8, or when no key is selected.
        /// </summary>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            SeqItem item = (SeqItem)sender;
            if (item != null && item.SeqDataType != EnSeqDataType.NONE)
            {
                Component receiver = MSUDS.GetTVRecComponentByPortNumAndTVTecType(8, EnTVRecType.RECEIVER);
                if (receiver != null)
                {
                    if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible)
                    {
                        m_pMainForm.m_SeqEditor.AddSequenceItem(item);
                        return;
                    }
                    if (m_SelectedMasterKey > -1)
                    {
                        MasterKey masterKey = MSUDS.MasterKeys[m_SelectedMasterKey];
                        if (masterKey != null)
                        {
                            masterKey.Event8.RecvInputSeq.AddItem(item);
                            DisplaySelectedMasterKeySequence();
                            MSU.m_bModify = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empty, because PopulateMKLabels and the display methods overwrite the grid cells
        /// themselves.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        private void nilesXGridMKRecSeqInput_GridMouseDown(object sender, MouseEventArgs e)
        {
            int row = -1;
            int column = -1;
            // Cleared first, so a failed hit test or a click on header row 0 leaves no selection.
            m_SelectedMasterKey = -1;
            try
            {
                Point pt = new Point();
                // Reads the cursor from Control.MousePosition, which is in screen coordinates,
                // instead of from the event arguments.
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;
                nilesXGridMKRecSeqInput.GetRowColumnFromPoint(pt, ref row, ref column);
                if (row > 0)
                {
                    m_SelectedMasterKey = row;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hands the master key's own Sequence object to the editor, not a copy, and marks the data
        /// modified before any change is made. Later changes come back through m_UpdateSequenceText
        /// to DisplaySelectedMasterKeySequence.
        /// </summary>
        private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey masterKey = MSUDS.MasterKeys[m_SelectedMasterKey];
                if (masterKey != null)
                {
                    Sequence seq = masterKey.Event8.RecvInputSeq;
                    if (seq != null && m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
                    {
                        m_pMainForm.m_SeqEditor.GetSeqToEdit(seq);
                        m_pMainForm.m_SeqEditor.Show();
                        MSU.m_bModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Stores the sequence in m_SavedSequence before clearing it, so a following Paste can
        /// restore it. The selection is then reset, so the next menu action needs a new mouse-down.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if (masterKey != null && m_SelectedMasterKey > -1)
            {
                MainForm.m_SavedSequence.Clear();
                MainForm.m_SavedSequence.Copy(masterKey.Event8.RecvInputSeq);
                masterKey.Event8.RecvInputSeq.Clear();
                DisplayMasterKeySequence(m_SelectedMasterKey, masterKey.Event8.RecvInputSeq);
                MSU.m_bModify = true;
            }
            m_SelectedMasterKey = -1;
        }

        /// <summary>
        /// Replaces the shared saved sequence with this key's sequence. Nothing in the data
        /// changes, so m_bModify is left as it is.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if (masterKey != null && m_SelectedMasterKey > -1)
            {
                MainForm.m_SavedSequence.Clear();
                MainForm.m_SavedSequence.Copy(masterKey.Event8.RecvInputSeq);
            }
            m_SelectedMasterKey = -1;
        }

        /// <summary>
        /// Clears the target key's sequence, fills it from the shared saved sequence, and redraws
        /// that row.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if (masterKey != null && m_SelectedMasterKey > -1)
            {
                masterKey.Event8.RecvInputSeq.Clear();
                masterKey.Event8.RecvInputSeq.Copy(MainForm.m_SavedSequence);
                DisplayMasterKeySequence(m_SelectedMasterKey, masterKey.Event8.RecvInputSeq);
                MSU.m_bModify = true;
            }
            m_SelectedMasterKey = -1;
        }

        /// <summary>
        /// Offers Copy only over column 2 of an enabled row whose label is non-empty and is neither
        /// SWAP_TV nor TV_ARRAY, and only when the source allows Copy. An exception from the hit
        /// test or row lookup is swallowed and leaves e.Effect unchanged.
        /// </summary>
        private void nilesXGridMKRecSeqInput_GridDragOver(object sender, DragEventArgs e)
        {
            int row = -1;
            int column = -1;
            try
            {
                Point pt = new Point();
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;
                nilesXGridMKRecSeqInput.GetRowColumnFromPoint(pt, ref row, ref column);
                MasterKey masterKey = MSUDS.MasterKeys[row];
                if (column == 2 && masterKey.Label != "" && masterKey.Label != IF4Constant.SWAP_TV && masterKey.Label != IF4Constant.TV_ARRAY
                    && nilesXGridMKRecSeqInput.IsRowEnabled(row)
                    && (e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy)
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
        /// Repeats the hit test and appends the dropped SeqItem to that row's sequence. The row
        /// becomes the selection so that DisplaySelectedMasterKeySequence redraws it.
        /// </summary>
        private void nilesXGridMKRecSeqInput_GridDragDrop(object sender, DragEventArgs e)
        {
            int row = -1;
            int column = -1;
            try
            {
                Point pt = new Point();
                pt.X = Control.MousePosition.X;
                pt.Y = Control.MousePosition.Y;
                nilesXGridMKRecSeqInput.GetRowColumnFromPoint(pt, ref row, ref column);
                MasterKey masterKey = MSUDS.MasterKeys[row];
                if (masterKey != null)
                {
                    SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));
                    masterKey.Event8.RecvInputSeq.AddItem(item);
                    m_SelectedMasterKey = row;
                    DisplaySelectedMasterKeySequence();
                    MSU.m_bModify = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only master keys with a non-empty label get sequence text. Unlabeled rows keep whatever
        /// column 2 already holds.
        /// </summary>
        private void DisplayEachMasterKeySequence()
        {
            for (int key = 1; key <= MSUDS.MaxMasterKeys; key++)
            {
                MasterKey masterKey = MSUDS.MasterKeys[key];
                if (masterKey != null && masterKey.Label != "")
                {
                    DisplayMasterKeySequence(key, masterKey.Event8.RecvInputSeq);
                }
            }
        }

        private void DisplaySelectedMasterKeySequence()
        {
            MasterKey masterKey = MSUDS[m_SelectedMasterKey];
            if (masterKey != null)
            {
                DisplayMasterKeySequence(m_SelectedMasterKey, masterKey.Event8.RecvInputSeq);
            }
        }

        /// <summary>
        /// Ignores key numbers outside 1 to MaxMasterKeys and blanks column 2 for a null or empty
        /// sequence. Otherwise it joins the text of each item with commas: items A, B and C give
        /// "A,B,C".
        /// </summary>
        private void DisplayMasterKeySequence(int mkNum, Sequence Seq)
        {
            string itemText = "";
            string seqText = "";
            if (mkNum < 1 || MSUDS.MaxMasterKeys < mkNum)
            {
                return;
            }
            if (Seq == null || Seq.Count == 0)
            {
                nilesXGridMKRecSeqInput.SetItemText(mkNum, 2, "");
                return;
            }
            for (int i = 0; i < Seq.Count; i++)
            {
                itemText = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);
                if (seqText == "")
                {
                    seqText = itemText;
                }
                else
                {
                    seqText = seqText + "," + itemText;
                }
            }
            nilesXGridMKRecSeqInput.SetItemText(mkNum, 2, seqText);
        }
    }
}
