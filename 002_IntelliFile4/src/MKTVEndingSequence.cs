/*
 * A user control for building the two TV ending sequences, TV1EndSeq and TV2EndSeq, stored on the
 * Event8 of a chosen master key. Picking a row in the MKLabels list sets m_SelectedMasterKey and
 * redraws both one-row grids. Items are added to a sequence in three ways: by dragging onto a
 * grid, by double-clicking an item in keyCodeAndDelay1, or through the main form's sequence
 * editor. Each grid has an Edit/Delete/Copy/Paste menu that shares MainForm.m_SavedSequence as its
 * clipboard. GetInfoFromMSU subscribes to the editor and double-click events, and SetInfoInMSU
 * removes those subscriptions, so the two are meant to be called in pairs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using LorvoTia;
using LorvoTia.Common;
using JalviNo.IC2;
using PriroBex;

namespace IntelliFile4
{
    public class MKTVEndingSequence : UserControlBase
    {
        #region Events...
        /// <summary>
        /// Stored so the finalizer can remove the same delegate instance from MKLabelsTVEndSeq.
        /// </summary>
        private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;
        /// <summary>
        /// Holds the select-index handler that the constructor adds to MKLabelsTVEndSeq.
        /// </summary>
        private event ptrHandleMKLabelSelectIndex m_ptrHandleMKLabelSelectIndex;
        /// <summary>
        /// Set in GetInfoFromMSU and removed and nulled in SetInfoInMSU; a null value means this
        /// control is not subscribed to the sequence editor.
        /// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;
        /// <summary>
        /// Same pattern as m_ptrDisplaySequenceText, but for double-clicks in keyCodeAndDelay1;
        /// null means not subscribed.
        /// </summary>
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;
        #endregion

        /// <summary>
        /// Index into MSUDS.MasterKeys of the chosen key, or -1 when none is chosen. The MKLabels
        /// callbacks set it to row + 1. Every handler checks for a value above -1 before indexing.
        /// </summary>
        private int m_SelectedMasterKey;
        /// <summary>
        /// The grid last clicked, dragged over or dropped on. It decides which sequence a
        /// double-clicked item goes to, and which grid the TV1 menu's Delete and Paste redraw. It
        /// stays null until a grid is touched, so until then GetSeqBasedOnSelectedGrid returns null
        /// and double-click adds do nothing.
        /// </summary>
        private ZalvazoXGrid m_SelGrid;

        public MKTVEndingSequence(foMainForm mainForm) : base(mainForm)
        {
            // No key is chosen until the user picks a row in MKLabelsTVEndSeq.
            m_SelectedMasterKey = -1;
            InitializeComponent();

            //Setup back and header colors
            this.labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.panelTVEndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            this.nilesShapeTVEndSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeTVEndSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            this.panelTV2EndSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            this.nilesShapeTV2EndSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            this.nilesShapeTV2EndSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            //Add the callbacks...
            this.m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
            // A row click in the key list runs HandleMKLabelMouseDown with the clicked row number.
            this.MKLabelsTVEndSeq.m_ptrHandleMKLabelMouseDown += this.m_ptrHandleMKLabelMouseDown;

            this.m_ptrHandleMKLabelSelectIndex = new ptrHandleMKLabelSelectIndex(this.HandleMKLabelSelectIndex);
            MKLabelsTVEndSeq.m_ptrHandleMKLabelSelectIndex += this.m_ptrHandleMKLabelSelectIndex;

        }

        /// <summary>
        /// Runs when the object is finalized; it detaches the mouse-down handler from
        /// MKLabelsTVEndSeq and then forces a garbage collection.
        /// </summary>
        ~MKTVEndingSequence()
        {
            MKLabelsTVEndSeq.m_ptrHandleMKLabelMouseDown -= this.m_ptrHandleMKLabelMouseDown;
            if (m_ptrHandleMKLabelMouseDown != null)
            {
                m_ptrHandleMKLabelMouseDown = null;
            }
            GC.Collect();
        }

        //Populate screen with data from CIDatastore
        public override void GetInfoFromMSU()
        {
            //Populate screen with data from CIDatastore
            ClearDataFields();

            // Each call adds a new delegate and overwrites the field. If GetInfoFromMSU runs twice
            // without SetInfoInMSU in between, the earlier delegate stays subscribed and can no
            // longer be removed through this field.
            this.m_ptrDisplaySequenceText = new UpdateSequenceText(this.DisplaySelectedMasterKeyEndingSequence);
            MainForm.m_SeqEditor.m_UpdateSequenceText += this.m_ptrDisplaySequenceText;

            m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(this.HandleKeyCodeDelayRelayAnd12VDblClick);
            keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;

            // Prepares the command library and gives both child controls the main form they work
            // against.
            keyCodeAndDelay1.ShowComponentList();
            keyCodeAndDelay1.SetRefToMainForm(this.MainForm);
            MKLabelsTVEndSeq.SetRefToMainForm(this.MainForm);

            // The TV2 panel, with its grid and menu, is shown only in the dual-TV setup; otherwise
            // only TV1's sequence is reachable on screen.
            if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
            {
                panelTV2EndSeq.Visible = true;
            }
            else
            {
                panelTV2EndSeq.Visible = false;
            }

            //Populate MKLabels
            if (MSUDS != null)
            {
                // Fills the key list first; the two IF4CommonFunctions calls then take the filled
                // list by ref and disable keys based on MSUDS settings.
                MKLabelsTVEndSeq.PopulateGrid();
                IF4CommonFunctions.DisableMKWithAutomationBypass(MSUDS, ref MKLabelsTVEndSeq);
                IF4CommonFunctions.DisableMKWithTVPowerOff(MSUDS, ref MKLabelsTVEndSeq);
            }
            // Clears any selection left in the component list from an earlier visit.
            keyCodeAndDelay1.ComponentBTM.SelectedIndex = -1;
        }

        /// <summary>
        /// Writes nothing back to the store, because sequences are changed in place on the
        /// MasterKey objects. It only detaches the handlers that GetInfoFromMSU attached.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }
          
            if (this.m_ptrDisplaySequenceText != null)
            {
                this.MainForm.m_SeqEditor.m_UpdateSequenceText -= this.m_ptrDisplaySequenceText;
                this.m_ptrDisplaySequenceText = null;
            }

            MSU dummy = MSUDS;
            GC.Collect();
        }

        /// <summary>
        /// The sender is the double-clicked SeqItem itself; a null sender or an item of type NONE
        /// is ignored.
        /// </summary>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            SeqItem SelectedSeqItem = (SeqItem)sender;
            if (SelectedSeqItem != null && SelectedSeqItem.SeqDataType != EnSeqDataType.NONE)
            {
                //if sequence editor is open add to it, otherwise, add to selected masterkey
                if (MainForm != null && MainForm.m_SeqEditor != null && MainForm.m_SeqEditor.Visible == true)
                {
                    MainForm.m_SeqEditor.AddSequenceItem(SelectedSeqItem);
                }
                else
                {
                    if (m_SelectedMasterKey > -1)
                    {
                        MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                        if (SelectedMK != null)
                        {
                            // The target is the sequence of whichever grid was touched last, so a
                            // double-click before any grid click adds nothing.
                            Sequence Seq = GetSeqBasedOnSelectedGrid(m_SelGrid);
                            if (Seq != null)
                            {
                                Seq.AddItem(SelectedSeqItem);
                                DisplayMasterKeyEndingSequence(SelectedMK, m_SelGrid);
                                MSU.m_bModify = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps a grid to a sequence of the chosen key: nilesXGridTVEndSeq gives TV1EndSeq and
        /// nilesXGridTV2EndSeq gives TV2EndSeq. It returns null when no key is chosen or when the
        /// grid is neither of these, including null.
        /// </summary>
        public Sequence GetSeqBasedOnSelectedGrid(ZalvazoXGrid xGrd)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

                if (xGrd == this.nilesXGridTVEndSeq)
                {
                    return SelectedMK.Event8.TV1EndSeq;
                }
                else if (xGrd == this.nilesXGridTV2EndSeq)
                {
                    return SelectedMK.Event8.TV2EndSeq;
                }
            }

            return null;
        }
        
        #region Clears UI
        public override void ClearDataFields()
        {

        }
        #endregion

        #region MKLabelCallBacks

        /// <summary>
        /// Handles a click on a key row. The row is turned into a key index, the TV1 grid is
        /// cleaned, and both grids are redrawn. A key with an empty label resets the selection to
        /// -1 and leaves the grids as they are.
        /// </summary>
        public void HandleMKLabelMouseDown(int iSelectedMKRow)
        {
            // The row is offset by one before indexing, e.g. row 0 selects MasterKeys[1] and row 2
            // selects MasterKeys[3].
            m_SelectedMasterKey = iSelectedMKRow + 1;

            nilesXGridTVEndSeq.Clean();

            MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
            if (SelectedMK != null && SelectedMK.Label != "")
            {
                // Points the command library at the key's component port, so the list shows that
                // component's commands.
                this.keyCodeAndDelay1.SelectBTM(SelectedMK.ComponentPort, SelectedMK.ComponentPortType);

                DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTVEndSeq);
                DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTV2EndSeq);
            }
            else
            {
                m_SelectedMasterKey = -1;
            }
        }

        /// <summary>
        /// Like the mouse-down handler, this redraws both grids and updates m_SelectedMasterKey.
        /// </summary>
        public void HandleMKLabelSelectIndex(int iSelectedMKRow)
        {
            // Unlike HandleMKLabelMouseDown, this does not clean nilesXGridTVEndSeq first;
            // DisplayMasterKeyEndingSequence overwrites cell 0,0 in either case.
            m_SelectedMasterKey = iSelectedMKRow + 1;
            MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
            if (SelectedMK != null && SelectedMK.Label != "")
            {
                this.keyCodeAndDelay1.SelectBTM(SelectedMK.ComponentPort, SelectedMK.ComponentPortType);

                DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTVEndSeq);
                DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTV2EndSeq);
            }
            else
            {
                m_SelectedMasterKey = -1;
            }
        }
        #endregion
        #region TV Ending Sequence Callbacks
        /// <summary>
        /// Clears the grid's row highlight and makes TV1 the target for double-click adds and for
        /// the TV1 menu's redraws.
        /// </summary>
        private void nilesXGridTVEndSeq_GridMouseDown(object sender, MouseEventArgs e)
        {
            this.nilesXGridTVEndSeq.SelectedIndex = -1;
            m_SelGrid = this.nilesXGridTVEndSeq;
        }

        /// <summary>
        /// Offers a copy drop only when the key has a label and AutomationBypass is off; in any
        /// other case e.Effect is left untouched.
        /// </summary>
        private void nilesXGridTVEndSeq_DragOver(object sender, DragEventArgs e)
        {
            m_SelGrid = this.nilesXGridTVEndSeq;
            MasterKey SelectedMK = MSUDS[m_SelectedMasterKey];
            if ((SelectedMK != null) && (SelectedMK.Label != ""))
            {
                //allow add if Automation Bypass is disabled.
                if (!SelectedMK.AutomationBypass)
                {
                    e.Effect = DragDropEffects.Copy;
                }
            }
        }

        /// <summary>
        /// Reads the dragged SeqItem from the drop data, appends it to TV1EndSeq, and redraws the
        /// grid. Any exception thrown while reading or adding is caught and dropped without a
        /// message.
        /// </summary>
        private void nilesXGridTVEndSeq_DragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (m_SelectedMasterKey > -1)
                {
                    MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                    m_SelGrid = this.nilesXGridTVEndSeq;

                    if ((SelectedMK != null) && (SelectedMK.Label != ""))
                    {
                        Sequence Seq = SelectedMK.Event8.TV1EndSeq;
                        if (Seq != null)
                        {
                            SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));
                            Seq.AddItem(item);
                            this.DisplayMasterKeyEndingSequence(SelectedMK, m_SelGrid);
                            MSU.m_bModify = true;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Loads TV1EndSeq into the shared sequence editor and shows it. When the editor raises
        /// m_UpdateSequenceText, DisplaySelectedMasterKeyEndingSequence redraws both grids. The
        /// modified flag is set as soon as the editor opens.
        /// </summary>
        private void toolStripMenuItem_EditSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != "") && (MainForm != null) && (MainForm.m_SeqEditor != null))
                {
                    MainForm.m_SeqEditor.GetSeqToEdit(SelectedMK.Event8.TV1EndSeq);
                    MainForm.m_SeqEditor.Show();
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Copies the sequence into MainForm.m_SavedSequence before clearing it, so a later Paste
        /// can restore what was deleted.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    this.MainForm.m_SavedSequence.Clear();
                    this.MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV1EndSeq);
                    SelectedMK.Event8.TV1EndSeq.Clear();
                    this.DisplayMasterKeyEndingSequence(SelectedMK, m_SelGrid);
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Replaces the shared m_SavedSequence with TV1's items. The key itself is unchanged, so
        /// the modified flag is not set.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    this.MainForm.m_SavedSequence.Clear();
                    this.MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV1EndSeq);
                }
            }
        }

        /// <summary>
        /// Replaces TV1EndSeq with the shared saved sequence. Because both grids' menus use
        /// m_SavedSequence, a sequence copied from TV2 can be pasted here.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    SelectedMK.Event8.TV1EndSeq.Clear();
                    SelectedMK.Event8.TV1EndSeq.Copy(this.MainForm.m_SavedSequence);
                    this.DisplayMasterKeyEndingSequence(SelectedMK, m_SelGrid);
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Target of the sequence editor's update event. It cleans the TV1 grid and redraws both
        /// grids for the chosen key, and does nothing more when no key is chosen.
        /// </summary>
        private void DisplaySelectedMasterKeyEndingSequence()
        {
            this.nilesXGridTVEndSeq.Clean();
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                DisplayMasterKeyEndingSequence(SelectedMK, this.nilesXGridTVEndSeq);
                DisplayMasterKeyEndingSequence(SelectedMK, this.nilesXGridTV2EndSeq);
            }
        }

        /// <summary>
        /// Shows a sequence as one comma-joined string in cell 0,0. The sequence is picked by the
        /// grid passed in, through GetSeqBasedOnSelectedGrid and m_SelectedMasterKey; mk is only
        /// checked for null. A missing or empty sequence blanks the cell.
        /// </summary>
        private void DisplayMasterKeyEndingSequence(MasterKey mk, ZalvazoXGrid xGrd)
        {
            string temp = "";
            string seqText = "";

            Sequence Seq = GetSeqBasedOnSelectedGrid(xGrd);

            if ((mk == null) || (Seq == null) || (Seq.Count == 0))
            {
                xGrd.SetItemText(0, 0, "");
                return;
            }

            for (int i = 0; i < Seq.Count; i++)
            {
                temp = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, Seq[i]);
                // Joins without a leading comma: items shown as A, B and C become "A,B,C", and a
                // single item A becomes "A".
                if (seqText == "")
                {
                    seqText = temp;
                }
                else
                {
                    seqText += "," + temp;
                }
            }
            xGrd.SetItemText(0, 0, seqText);
        }

        #endregion

        #region TV2 Ending Sequence Callbacks
        /// <summary>
        /// Clears the grid's row highlight and makes TV2 the target for double-click adds.
        /// </summary>
        private void nilesXGridTV2EndSeq_GridMouseDown(object sender, MouseEventArgs e)
        {
            this.nilesXGridTV2EndSeq.SelectedIndex = -1;
            m_SelGrid = this.nilesXGridTV2EndSeq;
        }

        /// <summary>
        /// Unlike the TV1 handler, this offers a copy drop without checking AutomationBypass.
        /// </summary>
        private void nilesXGridTV2EndSeq_GridDragOver(object sender, DragEventArgs e)
        {
            m_SelGrid = this.nilesXGridTV2EndSeq;
            MasterKey SelectedMK = MSUDS[m_SelectedMasterKey];
            if ((SelectedMK != null) && (SelectedMK.Label != ""))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Same as the TV1 drop, but appends to TV2EndSeq and always redraws nilesXGridTV2EndSeq;
        /// any exception is caught and ignored.
        /// </summary>
        private void nilesXGridTV2EndSeq_GridDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (m_SelectedMasterKey > -1)
                {
                    MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                    m_SelGrid = this.nilesXGridTV2EndSeq;

                    if ((SelectedMK != null) && (SelectedMK.Label != ""))
                    {
                        Sequence Seq = SelectedMK.Event8.TV2EndSeq;
                        if (Seq != null)
                        {
                            SeqItem item = (SeqItem)e.Data.GetData(typeof(SeqItem));
                            Seq.AddItem(item);
                            this.DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTV2EndSeq);
                            MSU.m_bModify = true;
                        }
                    }

                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Opens the shared sequence editor on TV2EndSeq and sets the modified flag when the editor
        /// opens.
        /// </summary>
        private void toolStripMenuItem2_EditSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != "") && (MainForm != null) && (MainForm.m_SeqEditor != null))
                {
                    MainForm.m_SeqEditor.GetSeqToEdit(SelectedMK.Event8.TV2EndSeq);
                    MainForm.m_SeqEditor.Show();
                    MSU.m_bModify = true;
                }
            }

        }

        /// <summary>
        /// Saves TV2's items into m_SavedSequence before clearing them, then redraws the TV2 grid
        /// directly rather than through m_SelGrid.
        /// </summary>
        private void toolStripMenuItem2_DeleteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    this.MainForm.m_SavedSequence.Clear();
                    this.MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV2EndSeq);
                    SelectedMK.Event8.TV2EndSeq.Clear();
                    this.DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTV2EndSeq);
                    MSU.m_bModify = true;
                }
            }

        }

        /// <summary>
        /// Replaces the shared m_SavedSequence with TV2's items without marking the data as
        /// modified.
        /// </summary>
        private void toolStripMenuItem2_CopySeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    this.MainForm.m_SavedSequence.Clear();
                    this.MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV2EndSeq);
                }
            }
        }

        /// <summary>
        /// Overwrites TV2EndSeq with the shared saved sequence, which may have come from either
        /// grid.
        /// </summary>
        private void toolStripMenuItem2_PasteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
                if ((SelectedMK != null) && (SelectedMK.Label != ""))
                {
                    SelectedMK.Event8.TV2EndSeq.Clear();
                    SelectedMK.Event8.TV2EndSeq.Copy(this.MainForm.m_SavedSequence);
                    this.DisplayMasterKeyEndingSequence(SelectedMK, nilesXGridTV2EndSeq);
                    MSU.m_bModify = true;
                }
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The context menus are created with components as their container, so disposing
            // components also frees both menus.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MKLabelsTVEndSeq = new IntelliFile4.MKLabels();
            this.panelTVEndSeq = new System.Windows.Forms.Panel();
            this.nilesShapeTVEndSeq = new PriroBex.ZalvazoShape();
            this.nilesXGridTVEndSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelay1 = new KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelTV2EndSeq = new System.Windows.Forms.Panel();
            this.nilesShapeTV2EndSeq = new PriroBex.ZalvazoShape();
            this.nilesXGridTV2EndSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.panelTVEndSeq.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelTV2EndSeq.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MKLabels
            // 
            this.MKLabelsTVEndSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.MKLabelsTVEndSeq.FirstAssignedMKRow = 0;
            this.MKLabelsTVEndSeq.Location = new System.Drawing.Point(31, 111);
            this.MKLabelsTVEndSeq.Name = "MKLabelsTVEndSeq";
            this.MKLabelsTVEndSeq.Size = new System.Drawing.Size(149, 314);
            this.MKLabelsTVEndSeq.TabIndex = 28;
            this.MKLabelsTVEndSeq.TabStop = false;
            // 
            // panelTVEndSeq
            // 
            this.panelTVEndSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTVEndSeq.Controls.Add(this.nilesShapeTVEndSeq);
            this.panelTVEndSeq.Controls.Add(this.nilesXGridTVEndSeq);
            this.panelTVEndSeq.Location = new System.Drawing.Point(187, 114);
            this.panelTVEndSeq.Name = "panelTVEndSeq";
            this.panelTVEndSeq.Size = new System.Drawing.Size(415, 62);
            this.panelTVEndSeq.TabIndex = 31;
            // 
            // nilesShapeTVEndSeq
            // 
            this.nilesShapeTVEndSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTVEndSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTVEndSeq.Cut = 4;
            this.nilesShapeTVEndSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTVEndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTVEndSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeTVEndSeq.Name = "nilesShapeTVEndSeq";
            this.nilesShapeTVEndSeq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeTVEndSeq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeTVEndSeq.TabIndex = 27;
            this.nilesShapeTVEndSeq.Text = "TV Ending Sequence (After the TV turns on)";
            this.nilesShapeTVEndSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridTVEndSeq
            // 
            this.nilesXGridTVEndSeq.AllowDrop = true;
            this.nilesXGridTVEndSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridTVEndSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVEndSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridTVEndSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridTVEndSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridTVEndSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridTVEndSeq.ColumnWrap = false;
            this.nilesXGridTVEndSeq.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridTVEndSeq.DoubleBufferingEnabled = true;
            this.nilesXGridTVEndSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridTVEndSeq.EditColumnWithF2 = -1;
            this.nilesXGridTVEndSeq.EnableDrag = false;
            this.nilesXGridTVEndSeq.EnableDrop = true;
            this.nilesXGridTVEndSeq.EnableMouseWheel = true;
            this.nilesXGridTVEndSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridTVEndSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVEndSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridTVEndSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridTVEndSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridTVEndSeq.HeaderWrap = true;
            this.nilesXGridTVEndSeq.Location = new System.Drawing.Point(3, 32);
            this.nilesXGridTVEndSeq.MaxRowDesign = 1;
            this.nilesXGridTVEndSeq.Name = "nilesXGridTVEndSeq";
            this.nilesXGridTVEndSeq.SelectedIndex = -1;
            this.nilesXGridTVEndSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridTVEndSeq.ShowSelected = true;
            this.nilesXGridTVEndSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridTVEndSeq.TabIndex = 1;
            this.nilesXGridTVEndSeq.TabStop = false;
            this.nilesXGridTVEndSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridTVEndSeq_GridMouseDown);
            this.nilesXGridTVEndSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTVEndSeq_DragOver);
            this.nilesXGridTVEndSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTVEndSeq_DragDrop);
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
            this.labelTitle.Location = new System.Drawing.Point(153, 19);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(761, 65);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = "Select Any Master Key and Create an Ending Sequence for\r\nthe TV Using Commands fr" +
                "om the Library of Connected Devices\r\n";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTV2EndSeq
            // 
            this.panelTV2EndSeq.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.panelTV2EndSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTV2EndSeq.Controls.Add(this.nilesShapeTV2EndSeq);
            this.panelTV2EndSeq.Controls.Add(this.nilesXGridTV2EndSeq);
            this.panelTV2EndSeq.Location = new System.Drawing.Point(187, 278);
            this.panelTV2EndSeq.Name = "panelTV2EndSeq";
            this.panelTV2EndSeq.Size = new System.Drawing.Size(415, 62);
            this.panelTV2EndSeq.TabIndex = 37;
            // 
            // nilesShapeTV2EndSeq
            // 
            this.nilesShapeTV2EndSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTV2EndSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTV2EndSeq.Cut = 4;
            this.nilesShapeTV2EndSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTV2EndSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTV2EndSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeTV2EndSeq.Name = "nilesShapeTV2EndSeq";
            this.nilesShapeTV2EndSeq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeTV2EndSeq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeTV2EndSeq.TabIndex = 27;
            this.nilesShapeTV2EndSeq.Text = "TV2 Ending Sequence (After TV2 turns on)";
            this.nilesShapeTV2EndSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridTV2EndSeq
            // 
            this.nilesXGridTV2EndSeq.AllowDrop = true;
            this.nilesXGridTV2EndSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridTV2EndSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTV2EndSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridTV2EndSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridTV2EndSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridTV2EndSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridTV2EndSeq.ColumnWrap = false;
            this.nilesXGridTV2EndSeq.ContextMenuStrip = this.contextMenuStrip2;
            this.nilesXGridTV2EndSeq.DoubleBufferingEnabled = true;
            this.nilesXGridTV2EndSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridTV2EndSeq.EditColumnWithF2 = -1;
            this.nilesXGridTV2EndSeq.EnableDrag = false;
            this.nilesXGridTV2EndSeq.EnableDrop = true;
            this.nilesXGridTV2EndSeq.EnableMouseWheel = true;
            this.nilesXGridTV2EndSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridTV2EndSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTV2EndSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridTV2EndSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridTV2EndSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridTV2EndSeq.HeaderWrap = true;
            this.nilesXGridTV2EndSeq.Location = new System.Drawing.Point(3, 32);
            this.nilesXGridTV2EndSeq.MaxRowDesign = 1;
            this.nilesXGridTV2EndSeq.Name = "nilesXGridTV2EndSeq";
            this.nilesXGridTV2EndSeq.SelectedIndex = -1;
            this.nilesXGridTV2EndSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridTV2EndSeq.ShowSelected = true;
            this.nilesXGridTV2EndSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridTV2EndSeq.TabIndex = 1;
            this.nilesXGridTV2EndSeq.TabStop = false;
            this.nilesXGridTV2EndSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridTV2EndSeq_GridMouseDown);
            this.nilesXGridTV2EndSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTV2EndSeq_GridDragOver);
            this.nilesXGridTV2EndSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTV2EndSeq_GridDragDrop);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2_EditSeq,
            this.toolStripMenuItem2_DeleteSeq,
            this.toolStripMenuItem2_CopySeq,
            this.toolStripMenuItem2_PasteSeq});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(106, 92);
            // 
            // toolStripMenuItem2_EditSeq
            // 
            this.toolStripMenuItem2_EditSeq.Name = "toolStripMenuItem2_EditSeq";
            this.toolStripMenuItem2_EditSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem2_EditSeq.Text = "Edit";
            this.toolStripMenuItem2_EditSeq.Click += new System.EventHandler(this.toolStripMenuItem2_EditSeq_Click);
            // 
            // toolStripMenuItem2_DeleteSeq
            // 
            this.toolStripMenuItem2_DeleteSeq.Name = "toolStripMenuItem2_DeleteSeq";
            this.toolStripMenuItem2_DeleteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem2_DeleteSeq.Text = "Delete";
            this.toolStripMenuItem2_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem2_DeleteSeq_Click);
            // 
            // toolStripMenuItem2_CopySeq
            // 
            this.toolStripMenuItem2_CopySeq.Name = "toolStripMenuItem2_CopySeq";
            this.toolStripMenuItem2_CopySeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem2_CopySeq.Text = "Copy";
            this.toolStripMenuItem2_CopySeq.Click += new System.EventHandler(this.toolStripMenuItem2_CopySeq_Click);
            // 
            // toolStripMenuItem2_PasteSeq
            // 
            this.toolStripMenuItem2_PasteSeq.Name = "toolStripMenuItem2_PasteSeq";
            this.toolStripMenuItem2_PasteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStripMenuItem2_PasteSeq.Text = "Paste";
            this.toolStripMenuItem2_PasteSeq.Click += new System.EventHandler(this.toolStripMenuItem2_PasteSeq_Click);
            // 
            // MKTVEndingSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTV2EndSeq);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Controls.Add(this.panelTVEndSeq);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.MKLabelsTVEndSeq);
            this.Name = "MKTVEndingSequence";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTVEndSeq.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelTV2EndSeq.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private MKLabels MKLabelsTVEndSeq;
        private System.Windows.Forms.Panel panelTVEndSeq;
        private PriroBex.ZalvazoShape nilesShapeTVEndSeq;
        /// <summary>
        /// The designer sets it to a single row (MaxRowDesign 1), and code only ever writes cell
        /// 0,0 of it.
        /// </summary>
        private PriroBex.ZalvazoXGrid nilesXGridTVEndSeq;
        private KeyCodeAndDelay keyCodeAndDelay1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Panel panelTV2EndSeq;
        private PriroBex.ZalvazoShape nilesShapeTV2EndSeq;
        private PriroBex.ZalvazoXGrid nilesXGridTV2EndSeq;
        /// <summary>
        /// Menu for the TV2 grid; its items call the toolStripMenuItem2_ handlers, which work on
        /// TV2EndSeq.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_DeleteSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_PasteSeq;

    }
}
