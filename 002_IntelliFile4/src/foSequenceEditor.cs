/*
 * Edits a working copy of a sequence of items shown in a grid, and writes it back to the caller's
 * sequence only on OK. GetSeqToEdit copies the given sequence into m_LocalSeq and redraws the
 * grid. Items then arrive through AddSequenceItem or by dragging SeqItem data onto the grid, and a
 * right-click picks a row for the Delete and Delete All menu. OK copies the working copy back and
 * raises m_UpdateSequenceText, Cancel only hides, and closing is turned into hiding so the same
 * form is reused. GetSeqToEdit must run before OK, since OK copies into m_Seq.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using PriroBex;
using IC2 = JalviNo.IC2;

namespace IntelliFile4
{
    /// <summary>
    /// Raised after OK commits the edited sequence, so a listener can refresh whatever shows it.
    /// </summary>
    public delegate void UpdateSequenceText();

    public partial class foSequenceEditor : Form
    {
        #region Private Members

        /// <summary>
        /// The caller's sequence; it is changed only when OK is pressed while editing is enabled.
        /// </summary>
        private IC2.Sequence m_Seq;
        /// <summary>
        /// All edits land here, so Cancel discards them simply by not copying back.
        /// </summary>
        private IC2.Sequence m_LocalSeq;
        /// <summary>
        /// Grid row under the last right-click, or -1 when there is none; set by GridMouseDown,
        /// then read and reset by the two menu handlers.
        /// </summary>
        private int m_RightClickedRow;
        /// <summary>
        /// Gives UpdateSequenceGrid access to m_pMSU for the component lookups.
        /// </summary>
        private foMainForm m_MainForm;

        /// <summary>
        /// Shared across all instances; raised in the constructor and lowered in Dispose and in the
        /// finalizer.
        /// </summary>
        private static int s_InstanceCount = 0;

        #endregion

        #region Public Members

        /// <summary>
        /// When false, drags are refused, the delete menu is removed, AddSequenceItem does nothing
        /// and OK does not copy back; OK and Cancel set it back to true.
        /// </summary>
        public bool m_EnableEdit;

        #endregion

        #region Delegates

        public event UpdateSequenceText m_UpdateSequenceText;

        #endregion

        #region Display

        public foSequenceEditor(foMainForm mainForm)
        {
            // If an editor is already counted, this one closes at once and skips
            // InitializeComponent and field setup.
            if (s_InstanceCount > 0)
            {
                this.Close();
                return;
            }
            s_InstanceCount++;

            InitializeComponent();
            m_LocalSeq = new IC2.Sequence();
            m_RightClickedRow = -1;
            m_MainForm = mainForm;

            this.StartPosition = FormStartPosition.CenterScreen;
            m_EnableEdit = true;
        }

        ~foSequenceEditor()
        {
            s_InstanceCount--;
        }

        /// <summary>
        /// Load the sequence data and populate the grid.
        /// </summary>
        public void GetSeqToEdit(IC2.Sequence Seq)
        {
            // Keeps the reference for OK, while edits go to a separate copy so Seq is untouched
            // until then.
            m_Seq = Seq;
            m_LocalSeq = new JalviNo.IC2.Sequence();
            m_LocalSeq.Copy(Seq);
            m_RightClickedRow = -1;
            UpdateSequenceGrid();
            m_EnableEdit = true;
        }
        /// <summary>
        /// Lets the caller open the sequence read-only by passing false.
        /// </summary>
        public void GetSeqToEdit(IC2.Sequence Seq, bool enableEdit)
        {
            m_Seq = Seq;
            m_LocalSeq = new JalviNo.IC2.Sequence();
            m_LocalSeq.Copy(Seq);
            m_RightClickedRow = -1;
            UpdateSequenceGrid();
            m_EnableEdit = enableEdit;
        }

        /// <summary>
        /// Add sequence item to sequence.
        /// </summary>
        /// <param name="seqItem">new sequence item</param>
        public void AddSequenceItem(IC2.SeqItem seqItem)
        {
            // Add a new item at the next spot in the list.
            if (!m_EnableEdit)
            {
                return;
            }
            int selIndx = -1;
            if (zalvazoXGrid_Sequence.SelectedIndex > -1)
                selIndx = zalvazoXGrid_Sequence.SelectedIndex;
            // Column 1 holds the type text, which UpdateSequenceGrid writes for every item, so an
            // empty cell marks a row past the end. With no selection or an empty row, the item is
            // appended and the new last row selected; otherwise it is inserted at the selected
            // index. Example: with 3 items and row 1 selected, the new item becomes index 1 and
            // the old one moves to 2.
            if (selIndx == -1 || zalvazoXGrid_Sequence.GetItemText(selIndx, 1) == "")
            {
                m_LocalSeq.AddItem(seqItem);
                zalvazoXGrid_Sequence.SelectedIndex = m_LocalSeq.GetCount() - 1;
            }
            else
            {
                m_LocalSeq.InsertItemAt(selIndx, seqItem);
            }
            UpdateSequenceGrid();
            // Runs after the redraw so it works on the refreshed rows.
            IF4CommonFunctions.SelectNextRow(zalvazoXGrid_Sequence);
        }

        #endregion

        #region Events

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (m_EnableEdit == true)
            {
                // Commits the working copy into the caller's object, then notifies listeners.
                m_Seq.Copy(m_LocalSeq);
                if (m_UpdateSequenceText != null)
                    m_UpdateSequenceText();
            }
            // Resets so the next use starts editable unless GetSeqToEdit says otherwise.
            m_EnableEdit = true;
            Hide();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            m_EnableEdit = true;
            Hide();
        }

        private void zalvazoXGrid_Sequence_GridDragOver(object sender, DragEventArgs e)
        {
            if (m_EnableEdit == false)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // Accepts only copy drags that carry SeqItem data.
            if ((e.AllowedEffect & DragDropEffects.Copy) == DragDropEffects.Copy && e.Data.GetDataPresent(typeof(IC2.SeqItem)))
            {
                e.Effect = DragDropEffects.Copy;
                return;
            }
            e.Effect = DragDropEffects.None;
        }

        private void zalvazoXGrid_Sequence_GridDragDrop(object sender, DragEventArgs e)
        {
            int rowIndx = 0;
            int colIndx = 0;

            // Expects sender to be a ListBox whose Parent is the grid.
            ListBox list = (ListBox)sender;
            ZalvazoXGrid grid = (ZalvazoXGrid)list.Parent;
            Point pt;
            Point mPos = Control.MousePosition;
            pt = new Point(mPos.X, Control.MousePosition.Y);
            grid.GetRowColumnFromPoint(pt, ref rowIndx, ref colIndx);
            // Same rule as AddSequenceItem: a drop on an empty row appends, a drop on a filled row
            // inserts before it. Read-only mode is enforced by GridDragOver refusing the drop.
            if (grid.GetItemText(rowIndx, 1) == "")
            {
                IC2.SeqItem seqItem = (IC2.SeqItem)e.Data.GetData(typeof(IC2.SeqItem));
                m_LocalSeq.AddItem(seqItem);
            }
            else
            {
                IC2.SeqItem seqItem = (IC2.SeqItem)e.Data.GetData(typeof(IC2.SeqItem));
                m_LocalSeq.InsertItemAt(rowIndx, seqItem);
            }
            UpdateSequenceGrid();
        }

        private void toolStripMenuItem_Delete_Click(object sender, EventArgs e)
        {
            // Grid rows map one to one onto m_LocalSeq indices, because UpdateSequenceGrid writes
            // item i to row i.
            if (m_RightClickedRow > -1)
            {
                m_LocalSeq.DeleteItemAt(m_RightClickedRow);
                UpdateSequenceGrid();
            }
            m_RightClickedRow = -1;
        }

        private void toolStripMenuItem_DeleteAll_Click(object sender, EventArgs e)
        {
            // Clears everything, but only after a right-click has recorded some row.
            if (m_RightClickedRow > -1)
            {
                m_LocalSeq.Clear();
                UpdateSequenceGrid();
            }
            m_RightClickedRow = -1;
        }

        #endregion

        #region Private Support Functions

        /// <summary>
        /// Empties the grid and writes one row per item, up to MaxRowDesign (32 in the designer);
        /// items beyond that stay in the sequence but are not shown. Columns: 0 port, 1 type, 2
        /// code label or value, 3 to 5 brand, type and model, 6 raw key code.
        /// </summary>
        private void UpdateSequenceGrid()
        {
            int row = 0;

            zalvazoXGrid_Sequence.Clean();
            for (int i = 0; i < m_LocalSeq.Count; i++)
            {
                if (row < zalvazoXGrid_Sequence.MaxRowDesign)
                {
                    IC2.SeqItem TheItem = (IC2.SeqItem)m_LocalSeq[i];

                    zalvazoXGrid_Sequence.SetItemText(row, 0, TheItem.Port.ToString());
                    zalvazoXGrid_Sequence.SetItemText(row, 1, TheItem.SeqDataType.ToString());
                    // IR and RS232 items look up their component by port type and port number to
                    // show its key label and descriptors.
                    if (TheItem.SeqDataType == IC2.EnSeqDataType.IR)
                    {
                        IC2.Component comp = m_MainForm.m_pMSU.GetComponentByTypeAndPort(IC2.EnPortType.IR, (int)TheItem.Port);
                        zalvazoXGrid_Sequence.SetItemText(row, 2, comp.GetkeyCodeLabel((int)TheItem.KeyCode));
                        zalvazoXGrid_Sequence.SetItemText(row, 3, comp.Brand);
                        zalvazoXGrid_Sequence.SetItemText(row, 4, comp.Type);
                        zalvazoXGrid_Sequence.SetItemText(row, 5, comp.Model);
                        zalvazoXGrid_Sequence.SetItemText(row, 6, TheItem.KeyCode.ToString());
                    }
                    else if (TheItem.SeqDataType == IC2.EnSeqDataType.RS232)
                    {
                        IC2.Component comp = m_MainForm.m_pMSU.GetComponentByTypeAndPort(IC2.EnPortType.RS232, (int)TheItem.Port);
                        zalvazoXGrid_Sequence.SetItemText(row, 2, comp.GetkeyCodeLabel((int)TheItem.KeyCode));
                        zalvazoXGrid_Sequence.SetItemText(row, 3, comp.Brand);
                        zalvazoXGrid_Sequence.SetItemText(row, 4, comp.Type);
                        zalvazoXGrid_Sequence.SetItemText(row, 5, comp.Model);
                        zalvazoXGrid_Sequence.SetItemText(row, 6, TheItem.KeyCode.ToString());
                    }
                    else if (TheItem.SeqDataType == IC2.EnSeqDataType.DELAY)
                    {
                        // The key code is divided by ten for display, so 25 shows as 2.5.
                        float et = TheItem.KeyCode/10.0f;
                        zalvazoXGrid_Sequence.SetItemText(row, 2, et.ToString());
                        zalvazoXGrid_Sequence.SetItemText(row, 6, TheItem.KeyCode.ToString());
                    }
                    else if (TheItem.SeqDataType == IC2.EnSeqDataType.RELAY)
                    {
                        zalvazoXGrid_Sequence.SetItemText(row, 2, TheItem.KeyCode.ToString());
                        zalvazoXGrid_Sequence.SetItemText(row, 6, TheItem.KeyCode.ToString());
                    }
                    else if (TheItem.SeqDataType == IC2.EnSeqDataType.l2V)
                    {
                        zalvazoXGrid_Sequence.SetItemText(row, 2, TheItem.KeyCode.ToString());
                        zalvazoXGrid_Sequence.SetItemText(row, 6, TheItem.KeyCode.ToString());
                    }
                    row++;
                }
            }
        }

        /// <summary>
        /// Any click clears the recorded row first. A right-click records the row under the pointer
        /// and attaches the delete menu, or in read-only mode removes it and clears the selection.
        /// Exceptions from the hit test are swallowed, which leaves the row at -1.
        /// </summary>
        private void zalvazoXGrid_Sequence_GridMouseDown(object sender, MouseEventArgs e)
        {
            int rowIndx = -1;
            int colIndx = -1;
            m_RightClickedRow = -1;

            try
            {
                Point pt = new Point();
                Point mPos = Control.MousePosition;
                pt.X = mPos.X;
                pt.Y = Control.MousePosition.Y;
                zalvazoXGrid_Sequence.GetRowColumnFromPoint(pt, ref rowIndx, ref colIndx);
                if (e.Button == MouseButtons.Right)
                {
                    m_RightClickedRow = rowIndx;

                    if (m_EnableEdit == true)
                        zalvazoXGrid_Sequence.ContextMenuStrip = contextMenuStrip_DeleteSeqItem;
                    else
                    {
                        zalvazoXGrid_Sequence.ContextMenuStrip = null;
                        zalvazoXGrid_Sequence.SelectedIndex = -1;
                    }
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion

        private void foSequenceEditor_VisibleChanged(object sender, EventArgs e)
        {
            // Restores the width to 544 whenever the form is hidden.
            if (!Visible)
                Width = 544;
        }

        private void foSequenceEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            // Cancelling the close keeps the instance alive for reuse, so s_InstanceCount is not
            // lowered here.
            e.Cancel = true;
        }
    }
}
