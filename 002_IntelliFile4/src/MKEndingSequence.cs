/*
 * Lets the user pick a master key from a label list and build that key's ending sequence, shown as
 * one comma-joined text row in a single-row grid. Items reach the sequence by a drop on the grid
 * or a double-click in the KeyCodeAndDelay panel; while the sequence editor is visible,
 * double-clicked items go to the editor instead. m_SelectedMasterKey is shared state: the two
 * selection handlers set it, and the direct-add, drop and menu paths act only when it is above -1.
 * GetInfoFromMSU attaches the editor and double-click handlers and SetInfoInMSU detaches them, so
 * the two calls are meant to come in pairs. Each edit sets MSU.m_bModify.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia;
using LorvoTia.Common;
using PriroBex;
using JalviNo.IC2;

namespace IntelliFile4
{
    public class MKEndingSequence : UserControlBase
    {
        /// <summary>
        /// -1 means no key is selected; otherwise it indexes MSUDS.MasterKeys and is one above the
        /// row the label list reports, so row 0 selects MasterKeys[1].
        /// </summary>
        private int m_SelectedMasterKey = -1;

        /// <summary>
        /// The delegate instances are kept in fields so the same instances can later be removed
        /// with -=.
        /// </summary>
        private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;
        private event ptrHandleMKLabelSelectIndex m_ptrHandleMKLabelSelectIndex;
        private event UpdateSequenceText m_ptrDisplaySequenceText;
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        private System.ComponentModel.IContainer components;
        private MKLabels MKLabelsMKEndSeq;
        private System.Windows.Forms.Panel panelMKEndSeq;
        private PriroBex.ZalvazoShape nilesShapeMKEndSeq;
        private PriroBex.ZalvazoXGrid nilesXGridMKEndSeq;
        private KeyCodeAndDelay keyCodeAndDelay1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private System.Windows.Forms.Label labelRightClick;

        public MKEndingSequence(foMainForm mainForm)
            : base(mainForm)
        {
            InitializeComponent();


            this.labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.panelMKEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            this.nilesShapeMKEndSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeMKEndSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;



            // Set up delegate to handle MouseDown event for the MKLabels
            m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
            this.MKLabelsMKEndSeq.m_ptrHandleMKLabelMouseDown += m_ptrHandleMKLabelMouseDown;

            // Changing the selected index in the label list is handled like a mouse-down, so
            // keyboard and mouse selection both update m_SelectedMasterKey.
            m_ptrHandleMKLabelSelectIndex = new ptrHandleMKLabelSelectIndex(HandleMKLabelSelectIndex);
            this.MKLabelsMKEndSeq.m_ptrHandleMKLabelSelectIndex += m_ptrHandleMKLabelSelectIndex;
        }

        ~MKEndingSequence()
        {
            // Detaches the mouse-down handler from the label list and drops the stored delegate.
            MKLabelsMKEndSeq.m_ptrHandleMKLabelMouseDown -= m_ptrHandleMKLabelMouseDown;
            
            if (m_ptrHandleMKLabelMouseDown != null)
            {
                m_ptrHandleMKLabelMouseDown = null;
            }
            GC.Collect();
        }

        public override void GetInfoFromMSU()
        {

            
            ClearDataFields();

            // When the sequence editor raises m_UpdateSequenceText, the grid is redrawn from the
            // currently selected key. Each call adds a new subscription, and SetInfoInMSU removes
            // only the delegate stored last.
            m_ptrDisplaySequenceText = new UpdateSequenceText(DisplaySelectedMasterKeyEndingSequence);
            m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;


            m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
            this.keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

            this.keyCodeAndDelay1.ShowComponentList();
            this.keyCodeAndDelay1.SetRefToMainForm(this.MainForm);
            this.MKLabelsMKEndSeq.SetRefToMainForm(this.MainForm);

            
            // The label list is filled only when the data store is present.
            if (MSUDS != null)
            {
                this.MKLabelsMKEndSeq.PopulateGrid();
            }

            // Make sure nothing is selected in the BTM grid
            this.keyCodeAndDelay1.ComponentBTM.SelectedIndex = -1;
        }

        public override void SetInfoInMSU()
        {
            // Nothing is written to the data store here; this only detaches the two handlers that
            // GetInfoFromMSU attached, and the null checks make a second call do nothing.
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;

                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                m_ptrDisplaySequenceText = null;
            }

            GC.Collect();
        }

        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            SeqItem item = (SeqItem)sender;

            // Null items and items of type NONE are ignored.
            if ((item == null) || (item.SeqDataType == EnSeqDataType.NONE))
            {
                // Do Nothing
            }
            else
            {
                // While the editor window is visible, the item is added to the sequence being
                // edited there rather than directly to the master key.
                if ((m_pMainForm != null) &&
                    (m_pMainForm.m_SeqEditor != null) &&
                    (m_pMainForm.m_SeqEditor.Visible == true))
                {
                    m_pMainForm.m_SeqEditor.AddSequenceItem(item);
                }
                else
                {

                    // The direct path appends to the selected key's Event8.MkEndSeq and redraws
                    // the grid from it.
                    if (m_SelectedMasterKey > -1)
                    {
                        MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                        if (mk != null)
                        {
                            Sequence seq = mk.Event8.MkEndSeq;

                            if (seq != null)
                            {
                                seq.AddItem(item);
                                DisplayMasterKeyEndingSequence(mk);

                                JalviNo.IC2.MSU.m_bModify = true;
                            }
                        }
                    }
                }
            }
        }

        public override void ClearDataFields()
        {
        }

        public void HandleMKLabelMouseDown(int iSelectedMKRow)
        {
            // Row to key index: row 2 gives MasterKeys[3]. The grid is cleaned first, so a key
            // without a label leaves it empty.
            m_SelectedMasterKey = iSelectedMKRow + 1;
            this.nilesXGridMKEndSeq.Clean();

            MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

            // A key with an empty label counts as unassigned and resets the selection to -1, which
            // turns the add, drop and menu actions off. For a labeled key, its component port is
            // selected in the KeyCodeAndDelay panel.
            if ((mk != null) && (mk.Label != ""))
            {
                this.keyCodeAndDelay1.SelectBTM(mk.ComponentPort, mk.ComponentPortType);
                DisplayMasterKeyEndingSequence(mk);
            }
            else
            {
                m_SelectedMasterKey = -1;
            }
        }

        /// <summary>
        /// Like the mouse-down handler, this redraws and updates m_SelectedMasterKey, so edits,
        /// drops and menu actions apply to the key shown.
        /// </summary>
        public void HandleMKLabelSelectIndex(int iSelectedMKRow)
        {
            // Unlike the mouse-down handler, this does not clean the grid first, so selecting an
            // unlabeled key leaves the earlier text showing.
            m_SelectedMasterKey = iSelectedMKRow + 1;
            MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

            if ((mk != null) && (mk.Label != ""))
            {
                this.keyCodeAndDelay1.SelectBTM(mk.ComponentPort, mk.ComponentPortType);
                DisplayMasterKeyEndingSequence(mk);
            }
            else
            {
                m_SelectedMasterKey = -1;
            }
        }

        private void nilesXGridMKEndSeq_GridMouseDown(object sender, MouseEventArgs e)
        {
            // A click on the grid only clears its row highlight.
            this.nilesXGridMKEndSeq.SelectedIndex = -1;
        }

        private void nilesXGridMKEndSeq_DragOver(object sender, DragEventArgs e)
        {
            // Reads the key through the MSUDS indexer and offers the Copy effect only for a
            // labeled key, so drops are accepted only while a real key is selected.
            MasterKey mk = MSUDS[m_SelectedMasterKey];

            if ((mk != null) && (mk.Label != ""))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        private void nilesXGridMKEndSeq_DragDrop(object sender, DragEventArgs e)
        {

            // Any exception from reading the dropped data or from adding it is swallowed, so a
            // failed drop shows no error.
            try
            {
                if (m_SelectedMasterKey > -1)
                {
                    MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                    if ((mk != null) && (mk.Label != ""))
                    {
                        Sequence seq = mk.Event8.MkEndSeq;

                        if (seq != null)
                        {
                            SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));

                            seq.AddItem(item);
                            DisplayMasterKeyEndingSequence(mk);

                            JalviNo.IC2.MSU.m_bModify = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                if ((mk != null) && (mk.Label != "") &&
                   (m_pMainForm != null) && (m_pMainForm.m_SeqEditor != null))
                {
                    // The editor receives the key's own sequence object; its changes come back to
                    // this grid through m_UpdateSequenceText.
                    m_pMainForm.m_SeqEditor.GetSeqToEdit(mk.Event8.MkEndSeq);
                    m_pMainForm.m_SeqEditor.Show();
                }
            }
        }

        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {

            if (m_SelectedMasterKey > -1)
            {
                MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                if ((mk != null) && (mk.Label != ""))
                {
                    // Delete first saves the sequence into the shared m_SavedSequence, so it
                    // behaves like a cut and Paste can restore it. Clearing first makes the saved
                    // sequence hold only this key's items.
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(mk.Event8.MkEndSeq);
                    mk.Event8.MkEndSeq.Clear();
                    DisplayMasterKeyEndingSequence(mk);

                    JalviNo.IC2.MSU.m_bModify = true;
                }
            }
        }

        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                if ((mk != null) && (mk.Label != ""))                
                {
                    // Copy replaces whatever m_SavedSequence held before.
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(mk.Event8.MkEndSeq);
                }
            }
        }

        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];

                if ((mk != null) && (mk.Label != ""))                
                {
                    // Paste replaces the key's sequence rather than appending to it; with an empty
                    // saved sequence the key ends up with an empty sequence.
                    mk.Event8.MkEndSeq.Clear();
                    mk.Event8.MkEndSeq.Copy(MainForm.m_SavedSequence);

                    DisplayMasterKeyEndingSequence(mk);

                    JalviNo.IC2.MSU.m_bModify = true;
                }
            }
        }

        private void DisplaySelectedMasterKeyEndingSequence()
        {
            // The grid is cleaned first, so with no key selected it stays empty.
            nilesXGridMKEndSeq.Clean();

            if (m_SelectedMasterKey > -1)
            {
                MasterKey mk = MSUDS.MasterKeys[m_SelectedMasterKey];
                DisplayMasterKeyEndingSequence(mk);
            }
        }

        /// <summary>
        /// Each item is turned into text by ConvertSeqItemToString and joined with commas into cell
        /// (0, 0): items A, B and C give "A,B,C". A null key, a null sequence or an empty sequence
        /// writes "". Event8 is read without a null check.
        /// </summary>
        private void DisplayMasterKeyEndingSequence(MasterKey mk)
        {
            String strConvert = "";
            String strSeqDisplay = "";

            if ((mk == null) || (mk.Event8.MkEndSeq == null) || (mk.Event8.MkEndSeq.Count == 0))
            {
                nilesXGridMKEndSeq.SetItemText(0, 0, "");
            }
            else
            {
                for (int j = 0; j < mk.Event8.MkEndSeq.Count; j++)
                {
                    strConvert = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, mk.Event8.MkEndSeq[j]);

                    if (strSeqDisplay == "")
                    {
                        strSeqDisplay = strConvert;
                    }
                    else
                    {
                        strSeqDisplay = strSeqDisplay + "," + strConvert;
                    }
                }

                nilesXGridMKEndSeq.SetItemText(0, 0, strSeqDisplay);
            }

        }


        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the context menu, before the
            // base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a one-row grid that accepts drops but cannot be dragged from, a
        /// four-item context menu attached to it, the label list on the left and the
        /// KeyCodeAndDelay panel on the right. The colors set here are replaced by CommonColor
        /// values in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MKLabelsMKEndSeq = new IntelliFile4.MKLabels();
            this.panelMKEndSeq = new System.Windows.Forms.Panel();
            this.nilesShapeMKEndSeq = new PriroBex.ZalvazoShape();
            this.nilesXGridMKEndSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelay1 = new IntelliFile4.KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.panelMKEndSeq.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MKLabelsMKEndSeq
            // 
            this.MKLabelsMKEndSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.MKLabelsMKEndSeq.FirstAssignedMKRow = 0;
            this.MKLabelsMKEndSeq.Location = new System.Drawing.Point(31, 111);
            this.MKLabelsMKEndSeq.Name = "MKLabelsMKEndSeq";
            this.MKLabelsMKEndSeq.Size = new System.Drawing.Size(149, 314);
            this.MKLabelsMKEndSeq.TabIndex = 28;
            this.MKLabelsMKEndSeq.TabStop = false;
            // 
            // panelMKEndSeq
            // 
            this.panelMKEndSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKEndSeq.Controls.Add(this.nilesShapeMKEndSeq);
            this.panelMKEndSeq.Controls.Add(this.nilesXGridMKEndSeq);
            this.panelMKEndSeq.Location = new System.Drawing.Point(187, 114);
            this.panelMKEndSeq.Name = "panelMKEndSeq";
            this.panelMKEndSeq.Size = new System.Drawing.Size(415, 62);
            this.panelMKEndSeq.TabIndex = 31;
            // 
            // nilesShapeMKEndSeq
            // 
            this.nilesShapeMKEndSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMKEndSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMKEndSeq.Cut = 4;
            this.nilesShapeMKEndSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMKEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeMKEndSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeMKEndSeq.Name = "nilesShapeMKEndSeq";
            this.nilesShapeMKEndSeq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMKEndSeq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeMKEndSeq.TabIndex = 27;
            this.nilesShapeMKEndSeq.Text = "Ending Sequence (After all the sources are turned on)";
            this.nilesShapeMKEndSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridMKEndSeq
            // 
            this.nilesXGridMKEndSeq.AllowDrop = true;
            this.nilesXGridMKEndSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridMKEndSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKEndSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridMKEndSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridMKEndSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridMKEndSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridMKEndSeq.ColumnWrap = false;
            this.nilesXGridMKEndSeq.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridMKEndSeq.DoubleBufferingEnabled = true;
            this.nilesXGridMKEndSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridMKEndSeq.EditColumnWithF2 = -1;
            this.nilesXGridMKEndSeq.EnableDrag = false;
            this.nilesXGridMKEndSeq.EnableDrop = true;
            this.nilesXGridMKEndSeq.EnableMouseWheel = true;
            this.nilesXGridMKEndSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridMKEndSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKEndSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridMKEndSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridMKEndSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridMKEndSeq.HeaderWrap = true;
            this.nilesXGridMKEndSeq.Location = new System.Drawing.Point(3, 32);
            this.nilesXGridMKEndSeq.MaxRowDesign = 1;
            this.nilesXGridMKEndSeq.Name = "nilesXGridMKEndSeq";
            this.nilesXGridMKEndSeq.SelectedIndex = -1;
            this.nilesXGridMKEndSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridMKEndSeq.ShowSelected = true;
            this.nilesXGridMKEndSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridMKEndSeq.TabIndex = 1;
            this.nilesXGridMKEndSeq.TabStop = false;
            this.nilesXGridMKEndSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridMKEndSeq_GridMouseDown);
            this.nilesXGridMKEndSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKEndSeq_DragOver);
            this.nilesXGridMKEndSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKEndSeq_DragDrop);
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
            this.keyCodeAndDelay1.Location = new System.Drawing.Point(612, 112);
            this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
            this.keyCodeAndDelay1.Size = new System.Drawing.Size(376, 594);
            this.keyCodeAndDelay1.TabIndex = 34;
            this.keyCodeAndDelay1.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(104, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(811, 65);
            this.labelTitle.TabIndex = 35;
            this.labelTitle.Text = "Select Any Master Key and Create an Ending Sequence for the\r\nMaster Key Using Com" +
    "mands from the Library of Connected Devices";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightClick.Location = new System.Drawing.Point(255, 194);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(273, 16);
            this.labelRightClick.TabIndex = 42;
            this.labelRightClick.Text = "Right click sequence to edit or remove";
            this.labelRightClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKEndingSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Controls.Add(this.labelRightClick);
            this.Controls.Add(this.panelMKEndSeq);
            this.Controls.Add(this.MKLabelsMKEndSeq);
            this.Name = "MKEndingSequence";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKEndSeq.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
