/*
 * A Windows Forms screen for editing the command sequences attached to the function keys of master
 * keys. Choosing a master key in the left list fills the grid with one row per handheld key, and
 * each row shows that key's sequence as text. Sequence items come from the list on the right, by
 * drag-drop or double-click, or from the shared sequence editor. The context menu edits, deletes,
 * copies or pastes a row's sequence through MainForm.m_SavedSequence. GetInfoFromMSU must run
 * before the screen is used, because it attaches the double-click and editor-update handlers;
 * SetInfoInMSU detaches them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PriroBex;
using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
    public class EditFunctionKeySequenceBBR : UserControlBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Master-key list on the left; its mouse-down and select-index events decide which master
        /// key the grid shows.
        /// </summary>
        private MKLabels MKLabelsEditFKSeqBBR;
        private System.Windows.Forms.Panel panelFKSeq;
        private PriroBex.ZalvazoShape nilesShapeFKSeq;
        /// <summary>
        /// Function-key grid, addressed by the EnTSF4Col columns Label, Key and Sequence; the Key
        /// column holds the numeric key code as text, and the menu and drop handlers parse it back.
        /// </summary>
        private PriroBex.ZalvazoXGrid nilesXGridFKSeq;
        private PriroBex.ZalvazoShape nilesShapeLabel;
        private PriroBex.ZalvazoShape nilesShapeSeq;
        /// <summary>
        /// List that supplies sequence items, both as a drag source and through its double-click
        /// event.
        /// </summary>
        private KeyCodeAndDelay keyCodeAndDelayEditSeq;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private System.Windows.Forms.Label labelSharedSource;

        /// <summary>
        /// Handler delegates are kept in fields so that the same instances can later be removed
        /// from the publishers' events.
        /// </summary>
        event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown = null;
        event ptrHandleMKLabelSelectIndex m_ptrHandleMKLabelSelectIndex = null;
        event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
        event UpdateSequenceText m_ptrDisplaySequenceText = null;
        /// <summary>
        /// Master key that the grid currently shows and that every edit writes into; null until one
        /// is selected.
        /// </summary>
        MasterKey m_SelectedMK;
        /// <summary>
        /// One-based master-key number; the matching row in the master-key list is this value minus
        /// one.
        /// </summary>
        int m_iSelectedMKNum;
        /// <summary>
        /// Within this class, only the constructor and the PortType property touch this field.
        /// </summary>
        EnPortType m_enPortType;
        int m_iPortNum;
        /// <summary>
        /// Grid row recorded at the last mouse-down; Edit, Delete, Copy, Paste and double-click
        /// assignment all act on it. It starts as INVALID_ID, so those actions do nothing until a
        /// row is clicked.
        /// </summary>
        int m_iSelectedFKRow;
        /// <summary>
        /// Fixed at construction; it picks the panel header and decides whether
        /// PopulateFunctionKeyGrid builds BBR rows or touch-screen rows.
        /// </summary>
        EnHandheldType m_enHandheldType;
        
        public EditFunctionKeySequenceBBR(foMainForm mainForm, EnHandheldType enHandHeldType)
            : base(mainForm)
        {
            m_enHandheldType = enHandHeldType;
            // InitializeComponent creates every child control, so it must run before any of the
            // styling below.
            InitializeComponent();
            labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            
            nilesShapeLabel.BackRegion = CommonColor.GRID_HEADER_TITLE;
            nilesShapeSeq.BackRegion = CommonColor.GRID_HEADER_TITLE;
            
            panelFKSeq.BackColor = CommonColor.PANEL_BACKGROUND;
            nilesShapeFKSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeFKSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // Only OBI and IREMOTE_TS replace the header text; every other type keeps the text set
            // in InitializeComponent.
            if (m_enHandheldType == EnHandheldType.OBI)
            {
                nilesShapeFKSeq.Text = IF4Constant.BBR_FK_SEQUENCE;
            }
            else if (m_enHandheldType == EnHandheldType.IREMOTE_TS)
            {
                nilesShapeFKSeq.Text = IF4Constant.TS_FK_SEQUENCE;
            }

            // The mouse-down path sets m_iSelectedMKNum and redisplays; the select-index path
            // reloads the master key and also sets the context-menu state.
            m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
            MKLabelsEditFKSeqBBR.m_ptrHandleMKLabelMouseDown += m_ptrHandleMKLabelMouseDown;
            m_ptrHandleMKLabelSelectIndex = new ptrHandleMKLabelSelectIndex(HandleMKLabelSelectIndex);
            MKLabelsEditFKSeqBBR.m_ptrHandleMKLabelSelectIndex += m_ptrHandleMKLabelSelectIndex;

            // Everything starts out unselected, so the menu and double-click handlers stay idle
            // until a master key and a row are chosen.
            m_SelectedMK = null;
            m_iSelectedMKNum = JPLDefs.INVALID_ID;
            m_enPortType = EnPortType.NONE;
            m_iPortNum = JPLDefs.INVALID_ID;
            m_iSelectedFKRow = JPLDefs.INVALID_ID;
        }

        /// <summary>
        /// Detaches the mouse-down handler if it is still attached, clears the field, then requests
        /// a garbage collection.
        /// </summary>
        ~EditFunctionKeySequenceBBR()
        {
            if (m_ptrHandleMKLabelMouseDown != null)
            {
                MKLabelsEditFKSeqBBR.m_ptrHandleMKLabelMouseDown -= m_ptrHandleMKLabelMouseDown;
                m_ptrHandleMKLabelMouseDown = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Disposing the container also disposes the context menu, because the menu was created
        /// with it.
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
        /// Builds the layout: the master-key list, a panel holding three header shapes and the
        /// grid, a four-item context menu, the sequence-item list and two labels. The grid accepts
        /// drops, carries the context menu, and sends its mouse-down, drag-over and drop events to
        /// the handlers below. EnableContextMenu relies on the menu order Edit, Delete, Copy,
        /// Paste.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MKLabelsEditFKSeqBBR = new MKLabels();
            this.panelFKSeq = new System.Windows.Forms.Panel();
            this.nilesShapeSeq = new PriroBex.ZalvazoShape();
            this.nilesShapeLabel = new PriroBex.ZalvazoShape();
            this.nilesShapeFKSeq = new PriroBex.ZalvazoShape();
            this.nilesXGridFKSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelayEditSeq = new KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSharedSource = new System.Windows.Forms.Label();
            this.panelFKSeq.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // MKLabelsEditFKSeqBBR
            // 
            this.MKLabelsEditFKSeqBBR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.MKLabelsEditFKSeqBBR.FirstAssignedMKRow = 0;
            this.MKLabelsEditFKSeqBBR.Location = new System.Drawing.Point(21, 95);
            this.MKLabelsEditFKSeqBBR.Name = "MKLabelsEditFKSeqBBR";
            this.MKLabelsEditFKSeqBBR.Size = new System.Drawing.Size(149, 314);
            this.MKLabelsEditFKSeqBBR.TabIndex = 28;
            this.MKLabelsEditFKSeqBBR.TabStop = false;
            // 
            // panelFKSeq
            // 
            this.panelFKSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelFKSeq.Controls.Add(this.nilesShapeSeq);
            this.panelFKSeq.Controls.Add(this.nilesShapeLabel);
            this.panelFKSeq.Controls.Add(this.nilesShapeFKSeq);
            this.panelFKSeq.Controls.Add(this.nilesXGridFKSeq);
            this.panelFKSeq.Location = new System.Drawing.Point(190, 95);
            this.panelFKSeq.Name = "panelFKSeq";
            this.panelFKSeq.Size = new System.Drawing.Size(415, 503);
            this.panelFKSeq.TabIndex = 31;
            // 
            // nilesShapeSeq
            // 
            this.nilesShapeSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeSeq.Cut = 4;
            this.nilesShapeSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeSeq.ForeColor = System.Drawing.Color.White;
            this.nilesShapeSeq.Location = new System.Drawing.Point(106, 33);
            this.nilesShapeSeq.Name = "nilesShapeSeq";
            this.nilesShapeSeq.Shape = default(PriroBex.EnShape);
            this.nilesShapeSeq.Size = new System.Drawing.Size(305, 20);
            this.nilesShapeSeq.TabIndex = 29;
            this.nilesShapeSeq.Text = "Sequence";
            this.nilesShapeSeq.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeLabel
            // 
            this.nilesShapeLabel.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeLabel.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeLabel.Cut = 4;
            this.nilesShapeLabel.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeLabel.ForeColor = System.Drawing.Color.White;
            this.nilesShapeLabel.Location = new System.Drawing.Point(3, 33);
            this.nilesShapeLabel.Name = "nilesShapeLabel";
            this.nilesShapeLabel.Shape = default(PriroBex.EnShape);
            this.nilesShapeLabel.Size = new System.Drawing.Size(102, 20);
            this.nilesShapeLabel.TabIndex = 28;
            this.nilesShapeLabel.Text = "Key";
            this.nilesShapeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeFKSeq
            // 
            this.nilesShapeFKSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeFKSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeFKSeq.Cut = 4;
            this.nilesShapeFKSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeFKSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeFKSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeFKSeq.Name = "nilesShapeFKSeq";
            this.nilesShapeFKSeq.Shape = default(PriroBex.EnShape);
            this.nilesShapeFKSeq.Size = new System.Drawing.Size(408, 23);
            this.nilesShapeFKSeq.TabIndex = 27;
            this.nilesShapeFKSeq.Text = "BBR Function Key Commands";
            this.nilesShapeFKSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridFKSeq
            // 
            this.nilesXGridFKSeq.AllowDrop = true;
            this.nilesXGridFKSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridFKSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridFKSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridFKSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridFKSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridFKSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridFKSeq.ColumnWrap = false;
            this.nilesXGridFKSeq.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridFKSeq.DoubleBufferingEnabled = true;
            this.nilesXGridFKSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridFKSeq.EditColumnWithF2 = -1;
            this.nilesXGridFKSeq.EnableDrag = true;
            this.nilesXGridFKSeq.EnableDrop = true;
            this.nilesXGridFKSeq.EnableMouseWheel = true;
            this.nilesXGridFKSeq.GridDesign = "20!0!3!KEY!0!Receiver Input Sequence!100!Function Key Command!0!Function Key Command!285!KeyCode!0!KeyCode!20!";
            this.nilesXGridFKSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridFKSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridFKSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridFKSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridFKSeq.HeaderWrap = true;
            this.nilesXGridFKSeq.Location = new System.Drawing.Point(3, 56);
            this.nilesXGridFKSeq.MaxRowDesign = 60;
            this.nilesXGridFKSeq.Name = "nilesXGridFKSeq";
            this.nilesXGridFKSeq.SelectedIndex = -1;
            this.nilesXGridFKSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridFKSeq.ShowSelected = true;
            this.nilesXGridFKSeq.Size = new System.Drawing.Size(407, 446);
            this.nilesXGridFKSeq.TabIndex = 1;
            this.nilesXGridFKSeq.TabStop = false;
            this.nilesXGridFKSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridFKSeq_GridMouseDown);
            this.nilesXGridFKSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridFKSeq_GridDragOver);
            this.nilesXGridFKSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridFKSeq_GridDragDrop);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_EditSeq,
            this.toolStripMenuItem_DeleteSeq,
            this.toolStripMenuItem_CopySeq,
            this.toolStripMenuItem_PasteSeq});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(153, 114);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem_EditSeq
            // 
            this.toolStripMenuItem_EditSeq.Name = "toolStripMenuItem_EditSeq";
            this.toolStripMenuItem_EditSeq.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_EditSeq.Text = "Edit";
            this.toolStripMenuItem_EditSeq.Click += new System.EventHandler(this.toolStripMenuItem_EditSeq_Click);
            // 
            // toolStripMenuItem_DeleteSeq
            // 
            this.toolStripMenuItem_DeleteSeq.Name = "toolStripMenuItem_DeleteSeq";
            this.toolStripMenuItem_DeleteSeq.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_DeleteSeq.Text = "Delete";
            this.toolStripMenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStripMenuItem_DeleteSeq_Click);
            // 
            // toolStripMenuItem_CopySeq
            // 
            this.toolStripMenuItem_CopySeq.Name = "toolStripMenuItem_CopySeq";
            this.toolStripMenuItem_CopySeq.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_CopySeq.Text = "Copy";
            this.toolStripMenuItem_CopySeq.Click += new System.EventHandler(this.toolStripMenuItem_CopySeq_Click);
            // 
            // toolStripMenuItem_PasteSeq
            // 
            this.toolStripMenuItem_PasteSeq.Name = "toolStripMenuItem_PasteSeq";
            this.toolStripMenuItem_PasteSeq.Size = new System.Drawing.Size(152, 22);
            this.toolStripMenuItem_PasteSeq.Text = "Paste";
            this.toolStripMenuItem_PasteSeq.Click += new System.EventHandler(this.toolStripMenuItem_PasteSeq_Click);
            // 
            // keyCodeAndDelayEditSeq
            // 
            this.keyCodeAndDelayEditSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelayEditSeq.Location = new System.Drawing.Point(621, 93);
            this.keyCodeAndDelayEditSeq.Name = "keyCodeAndDelayEditSeq";
            this.keyCodeAndDelayEditSeq.Size = new System.Drawing.Size(376, 594);
            this.keyCodeAndDelayEditSeq.TabIndex = 34;
            this.keyCodeAndDelayEditSeq.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(142, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(778, 65);
            this.labelTitle.TabIndex = 35;
            this.labelTitle.Text = "Select a Master Key, Choose a Function Key, and Create\r\nFunction Key Sequence from the Provided Lists\r\n";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSharedSource
            // 
            this.labelSharedSource.AutoSize = true;
            this.labelSharedSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSharedSource.Location = new System.Drawing.Point(353, 606);
            this.labelSharedSource.Name = "labelSharedSource";
            this.labelSharedSource.Size = new System.Drawing.Size(109, 16);
            this.labelSharedSource.TabIndex = 43;
            this.labelSharedSource.Text = "Shared source";
            this.labelSharedSource.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditFunctionKeySequenceBBR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSharedSource);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.keyCodeAndDelayEditSeq);
            this.Controls.Add(this.panelFKSeq);
            this.Controls.Add(this.MKLabelsEditFKSeqBBR);
            this.Name = "EditFunctionKeySequenceBBR";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelFKSeq.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Loads the screen from the data set. It prepares the sequence-item list and hooks the
        /// double-click and sequence-editor update events. When MSUDS exists, it also sizes the
        /// grid, fills the master-key list and selects the first usable master key. Each call
        /// subscribes new handler objects, so each call must be paired with SetInfoInMSU.
        /// </summary>
        public override void GetInfoFromMSU()
        {
            ClearDataFields();
            keyCodeAndDelayEditSeq.ShowComponentList();
            keyCodeAndDelayEditSeq.SetRefToMainForm(MainForm);
            MKLabelsEditFKSeqBBR.SetRefToMainForm(MainForm);
            
            // The instance is kept so that SetInfoInMSU can remove exactly this subscription.
            m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
            keyCodeAndDelayEditSeq.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;
            
            // Each update from the sequence editor rebuilds the whole grid, so sequences edited in
            // the editor show up at once.
            m_ptrDisplaySequenceText = new UpdateSequenceText(DisplayBBRSelectedFunctionKeySequence);
            m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;
            
            // The menu starts fully enabled; selecting a shared-source master key later reduces it
            // to Delete only.
            EnableContextMenu(true);

            if (MSUDS != null)
            {
                // The row count comes from the data set's handheld type, while the rows that get
                // filled depend on m_enHandheldType. A type outside these four leaves the designer
                // row count of 60.
                if ((MSUDS.HandheldType == EnHandheldType.IREMOTE_TS) || (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY))
                {
                    nilesXGridFKSeq.MaxRowDesign = CommonMsg.TSF4_KEY_COUNT;
                }
                else if ((MSUDS.HandheldType == EnHandheldType.OBI) || (MSUDS.HandheldType == EnHandheldType.NONE))
                {
                    nilesXGridFKSeq.MaxRowDesign = CommonMsg.BBR_KEY_COUNT;
                }
                MKLabelsEditFKSeqBBR.PopulateGrid();
                // Disabling CiNet master keys other than the IM audio component matches the rule
                // GetFirstValidMK uses to pick a default.
                MKLabelsEditFKSeqBBR.DisbleMKWithCiNetCompExceptImAudio();
                DisplayFirstValidMKSelection();
            }
        }

        /// <summary>
        /// Sets the four menu items by position: 0 Edit, 1 Delete, 2 Copy, 3 Paste. Passing false
        /// leaves only Delete usable.
        /// </summary>
        public void EnableContextMenu(bool flag)
        {
            if (flag == true)
            {
                contextMenuStrip1.Items[0].Enabled = true;
                contextMenuStrip1.Items[1].Enabled = true;
                contextMenuStrip1.Items[2].Enabled = true;
                contextMenuStrip1.Items[3].Enabled = true;
            }
            else
            {
                contextMenuStrip1.Items[0].Enabled = false;
                contextMenuStrip1.Items[1].Enabled = true; // always allow delete
                contextMenuStrip1.Items[2].Enabled = false;
                contextMenuStrip1.Items[3].Enabled = false;
            }
        }

        /// <summary>
        /// GetFirstValidMK only returns numbers from 1 upward, so a found key always passes the
        /// test. When no key qualifies, nothing is selected and the grid keeps its contents.
        /// </summary>
        private void DisplayFirstValidMKSelection()
        {
            m_iSelectedMKNum = GetFirstValidMK();
            if (m_iSelectedMKNum > 0)
            {
                DisplayCurrentSelectedMK();
            }
        }

        /// this function is to set the default selected MK, it gets the first one that has data
        private int GetFirstValidMK()
        {
            // Returns the first master key, in number order, that has a label, a port above zero
            // and a port type other than NONE. A CiNet key qualifies only if its component's
            // lowercased type equals the IM audio id. Example: key 1 unlabelled, key 2 on CiNet
            // with another component, key 3 on a non-CiNet port gives 3. If none qualifies,
            // INVALID_ID is returned.
            int iFirstValidMK = JPLDefs.INVALID_ID;

            // Master keys are numbered from 1 here, so the loop includes MaxMasterKeys itself.
            for (int iMK = 1; iMK <= MSUDS.MaxMasterKeys; iMK++)
            {
                if (MSUDS.MasterKeys[iMK].Label != string.Empty && MSUDS.MasterKeys[iMK].ComponentPort > 0)
                {
                    if (MSUDS.MasterKeys[iMK].ComponentPortType != EnPortType.NONE)
                    {
                        // Is this a shared source?
                        if (MSUDS.MasterKeys[iMK].ComponentPortType == EnPortType.CiNet)
                        {
                            JalviNo.IC2.Component comp = MSUDS.GetComponentByTypeAndPort(EnPortType.CiNet, MSUDS.MasterKeys[iMK].ComponentPort);
                            if (comp != null && comp.Type.ToLower() == CommonMsg.COMPONENT_ID_IM_AUDIO)
                            {
                                iFirstValidMK = iMK;
                                break;
                            }
                        }
                        else
                        {
                            iFirstValidMK = iMK;
                            break;
                        }
                    }
                }
            }

            return iFirstValidMK;
        }

        /// <summary>
        /// Highlights row m_iSelectedMKNum - 1 and loads that master key from MSUDS. For a labelled
        /// key it points the item list at the key's component port, rebuilds the grid and shows the
        /// shared-source label for CiNet ports. A null or unlabelled key still moves the highlight
        /// and replaces m_SelectedMK but leaves the grid as it was. This path does not change the
        /// context menu.
        /// </summary>
        private void DisplayCurrentSelectedMK()
        {
            MKLabelsEditFKSeqBBR.SetSelectedRow(m_iSelectedMKNum - 1);
            m_SelectedMK = MSUDS[m_iSelectedMKNum];
            if (m_SelectedMK != null && m_SelectedMK.Label != string.Empty)
            {
                keyCodeAndDelayEditSeq.SelectBTM(m_SelectedMK.ComponentPort, m_SelectedMK.ComponentPortType);
                PopulateFunctionKeyGrid();
                if (m_SelectedMK.ComponentPortType == EnPortType.CiNet)
                {
                    labelSharedSource.Visible = true;
                }
                else
                {
                    labelSharedSource.Visible = false;
                }
            }
        }

        /// <summary>
        /// Counts the touch-screen keys of the selected master key whose display mode is TEXT; keys
        /// the master key does not define are skipped. m_SelectedMK must be set.
        /// </summary>
        private int TotalShownTSKeys()
        {
            int iTotalDisplayShown = 0;
            HandheldKey hrd = null;

            // get the shown keys count
            for (int i = 0; i < CommonMsg.TOTAL_TS_TOUCH_SCREEN_KEYS; ++i)
            {
                // Every key lookup in this class uses 0 as the first index.
                hrd = m_SelectedMK[0, CommonMsg.TSTouchScreenKeyCodes[i]];

                if ( hrd != null) 
                {
                    if (hrd.DisplayMode == (int)DisplayMode.TEXT)
                    {
                        ++iTotalDisplayShown;
                    }
                }
            }
            return iTotalDisplayShown;
        }

        /// <summary>
        /// OBI and NONE build BBR rows; IREMOTE_TS and IREMOTE_TS_ONLY build hard-key rows followed
        /// by touch-screen rows. Any other type leaves the grid untouched. Both builders read
        /// m_SelectedMK, so it must not be null.
        /// </summary>
        private void PopulateFunctionKeyGrid()
        {
            if (m_enHandheldType == EnHandheldType.OBI || m_enHandheldType == EnHandheldType.NONE)
            {
                PopulateForBBRKeys();
            }
            
            if (m_enHandheldType == EnHandheldType.IREMOTE_TS || m_enHandheldType == EnHandheldType.IREMOTE_TS_ONLY)
            {
                PopulateForTSKeys();
            }
        }

        /// <summary>
        /// Clears the grid, then writes row i from BBRKeyCodes[i] and BBRKeyLabels[i]. The Sequence
        /// cell is blanked first and filled only when the master key defines that key, so keys with
        /// no definition show empty.
        /// </summary>
        private void PopulateForBBRKeys()
        {
            HandheldKey hrd = null;

            nilesXGridFKSeq.Clean();
            for (int i = 0; i < CommonMsg.BBR_KEY_COUNT; ++i)
            {
                int iKeyCode = CommonMsg.BBRKeyCodes[i];
                nilesXGridFKSeq.SetItemText(i, (int)EnTSF4Col.Label, CommonMsg.BBRKeyLabels[i]);
                nilesXGridFKSeq.SetItemText(i, (int)EnTSF4Col.Key, iKeyCode.ToString());
                nilesXGridFKSeq.SetItemText(i, (int)EnTSF4Col.Sequence, string.Empty);

                hrd = m_SelectedMK[0, iKeyCode];
                if (hrd != null)
                {
                    nilesXGridFKSeq.SetItemText(i, (int)EnTSF4Col.Sequence, GetSeqString(hrd));
                }

                // Scan keys are not allowed to be assigned to a Master Key that
                // has scan speed control enabled, so disable the row if needed.
                if ((iKeyCode == JPLDefs.SCAN_UP) ||
                    (iKeyCode == JPLDefs.SCAN_DOWN) ||
                    (iKeyCode == JPLDefs.SCAN_STOP))
                {
                    // Scan rows are disabled when VolumeControl is NONE and enabled otherwise, and
                    // all other rows are enabled. A disabled row refuses drops, the context menu
                    // and double-click assignment.
                    if ((m_SelectedMK.VolumeControl == EnMKVolumeControl.NONE) ||
                        (m_SelectedMK.VolumeControl == EnMKVolumeControl.NONE))
                    {
                        nilesXGridFKSeq.DisableRow(i);
                    }
                    else
                    {
                        nilesXGridFKSeq.EnableRow(i);
                    }
                }
                else
                {
                    nilesXGridFKSeq.EnableRow(i);
                }
            }
        }

        /// <summary>
        /// Both loops share iGridRow, so the touch-screen rows continue directly after the hard-key
        /// rows. Example: with N hard keys, touch-screen key i lands in grid row N + i.
        /// </summary>
        private void PopulateForTSKeys()
        {
            HandheldKey hrd = null;
            int iGridRow = 0;
            int i = 0;
            int iKeyCode = JPLDefs.INVALID_ID;

            nilesXGridFKSeq.Clean();

            // iGridRow advances together with i here, so each hard key's row equals its index.
            for (i = 0; i < CommonMsg.TOTAL_TS_HARD_KEYS; ++i, ++iGridRow)
            {
                iKeyCode = CommonMsg.TSHardKeyCodes[i];
                nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Label, CommonMsg.TSHardKeyLabels[i]);
                nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Key, iKeyCode.ToString());
                nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Sequence, string.Empty);

                hrd = m_SelectedMK[0, iKeyCode];
                if (hrd != null)
                {
                    nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Sequence, GetSeqString(hrd));
                }

                // Scan keys are not allowed to be assigned to a Master Key that
                // has scan speed control enabled, so disable the row if needed.
                if ((iKeyCode == JPLDefs.SCAN_UP) ||
                    (iKeyCode == JPLDefs.SCAN_DOWN) ||
                    (iKeyCode == JPLDefs.SCAN_STOP))
                {
                    // The same scan-key rule as for BBR rows: disabled when VolumeControl is NONE,
                    // enabled otherwise.
                    if ((m_SelectedMK.VolumeControl == EnMKVolumeControl.NONE) ||
                        (m_SelectedMK.VolumeControl == EnMKVolumeControl.NONE))
                    {
                        nilesXGridFKSeq.DisableRow(iGridRow);
                    }
                    else
                    {
                        nilesXGridFKSeq.EnableRow(iGridRow);
                    }
                }
                else
                {
                    nilesXGridFKSeq.EnableRow(iGridRow);
                }
            }

                for (i = 0; i < CommonMsg.TOTAL_TS_TOUCH_SCREEN_KEYS; ++i)
                {
                    iKeyCode = CommonMsg.TSTouchScreenKeyCodes[i];
                    hrd = m_SelectedMK[0, iKeyCode];

                    // The label shown is the key's own label when the key exists and its label is
                    // non-empty; otherwise it is the default label for that slot.
                    string strLabel = hrd != null && hrd.Label != string.Empty ? hrd.Label : CommonMsg.TSTouchScreenKeyDefaultLabels[i];
                    nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Label, strLabel);
                    nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Key, iKeyCode.ToString());
                    nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Sequence, string.Empty);

                    if (hrd != null)
                    {
                        nilesXGridFKSeq.SetItemText(iGridRow, (int)EnTSF4Col.Sequence, GetSeqString(hrd));
                    }
                    // This loop's header only advances i, so the shared grid row is advanced here.
                    ++iGridRow;
                }
        }

        /// <summary>
        /// Joins the text of each sequence item with OPTION_SEPARATOR. Items of type NONE show the
        /// key's own label instead. Example: items A, NONE, C on a key labelled Play give A, sep,
        /// Play, sep, C. A null key, null sequence or empty sequence returns an empty string.
        /// </summary>
        private string GetSeqString(HandheldKey key)
        {
            string strOneSeqItem = string.Empty;
            string strWholeSeqItem = string.Empty;

            if (key != null && key.Sequence != null)
            {
                int iCount = key.Sequence.Count;

                if (iCount > 0)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        if (key.Sequence[i].SeqDataType == EnSeqDataType.NONE)
                        {
                            strOneSeqItem = key.Label;
                        }
                        else
                        {
                            strOneSeqItem = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, key.Sequence[i]);
                        }
                        // The test looks at the text built so far, not at the index, so if leading
                        // items convert to empty text, the first non-empty item still gets no
                        // separator.
                        if (strWholeSeqItem == string.Empty)
                        {
                            strWholeSeqItem = strOneSeqItem;
                        }
                        else
                        {
                            strWholeSeqItem = strWholeSeqItem + CommonMsg.OPTION_SEPARATOR + strOneSeqItem;
                        }
                    }
                }
            }
            return strWholeSeqItem;
        }
        
        /// <summary>
        /// Handler for the sequence editor's update event; it rebuilds every row rather than only
        /// the edited one.
        /// </summary>
        private void DisplayBBRSelectedFunctionKeySequence()
        {
            PopulateFunctionKeyGrid();
        }
        
        /// <summary>
        /// Writes nothing to the data set. It detaches the two handlers GetInfoFromMSU attached and
        /// nulls their fields, so a repeated call does nothing.
        /// </summary>
        public override void SetInfoInMSU()
        {
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelayEditSeq.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                m_ptrDisplaySequenceText = null;
            }
        }
        
        /// <summary>
        /// Has no body; GetInfoFromMSU calls it first.
        /// </summary>
        public override void ClearDataFields()
        {
        }

        /// <summary>
        /// Turns the zero-based list row into a one-based number and redisplays. For example, row 2
        /// shows master key 3.
        /// </summary>
        public void HandleMKLabelMouseDown(int iSelectedMKRow)
        {
            m_iSelectedMKNum = iSelectedMKRow + 1;
            DisplayCurrentSelectedMK();
        }

        /// <summary>
        /// Loads master key row + 1 without updating m_iSelectedMKNum, then refreshes the item list
        /// and the grid. For a CiNet key, the shared source, the menu is reduced to Delete;
        /// otherwise all items are enabled. An unlabelled key still replaces m_SelectedMK but
        /// leaves the grid unchanged.
        /// </summary>
        public void HandleMKLabelSelectIndex(int iSelectedMKRow)
        {
            m_SelectedMK = MSUDS[(iSelectedMKRow + 1)];
            if (m_SelectedMK != null && m_SelectedMK.Label != string.Empty)
            {
                keyCodeAndDelayEditSeq.SelectBTM(m_SelectedMK.ComponentPort, m_SelectedMK.ComponentPortType);
                PopulateFunctionKeyGrid();
                
                if (m_SelectedMK.ComponentPortType == EnPortType.CiNet)
                {
                    EnableContextMenu(false);
                }
                else
                {
                    EnableContextMenu(true);
                }
            }
        }

        /// <summary>
        /// Plain accessors with no validation.
        /// </summary>
        public EnPortType PortType
        {
            get
            {
                return m_enPortType;
            }
            set
            {
                m_enPortType = value;
            }
        }

        public int PortNum
        {
            get
            {
                return m_iPortNum;
            }
            set
            {
                m_iPortNum = value;
            }
        }

        /// <summary>
        /// Setting this changes the row that the menu and double-click handlers act on; there is no
        /// range check.
        /// </summary>
        public int SelectedFKRow
        {
            get
            {
                return m_iSelectedFKRow;
            }
            set
            {
                m_iSelectedFKRow = value;
            }
        }

        /// <summary>
        /// Setting this replaces the master key that later edits write into; it does not refresh
        /// the grid or SelectedMKNum.
        /// </summary>
        public MasterKey SelectedMK
        {
            get
            {
                return m_SelectedMK;
            }
            set
            {
                m_SelectedMK = value;
            }
        }

        public int SelectedMKNum
        {
            get
            {
                return m_iSelectedMKNum;
            }
            set
            {
                m_iSelectedMKNum = value;
            }
        }

        /// <summary>
        /// Maps the screen mouse position to a grid cell. Copy is offered only over the Sequence
        /// column of a row that has a label and is enabled; every other position gets None, which
        /// blocks the drop.
        /// </summary>
        private void nilesXGridFKSeq_GridDragOver(object sender, DragEventArgs e)
        {
            Point point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            int iRow = 0;
            int iCol = 0;
            nilesXGridFKSeq.GetRowColumnFromPoint(point, ref iRow, ref iCol);
            
            if ((iRow >= 0) && (iCol == (int)EnTSF4Col.Sequence))
            {
                if (nilesXGridFKSeq.GetItemText(iRow, (int)EnTSF4Col.Label) != string.Empty)
                {
                    if (nilesXGridFKSeq.IsRowEnabled(iRow))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }

        }

        /// <summary>
        /// Finds the cell under the pointer and appends the dropped item to that row, then marks
        /// the data as modified. Only the row is used; the column test happens in DragOver.
        /// </summary>
        private void nilesXGridFKSeq_GridDragDrop(object sender, DragEventArgs e)
        {
            Point point = new Point(Control.MousePosition.X, Control.MousePosition.Y);
            int iRow = 0;
            int iCol = 0;
            nilesXGridFKSeq.GetRowColumnFromPoint(point, ref iRow, ref iCol);
            // The payload is read by the SeqItem type, so a drag source must put a SeqItem in the
            // data object.
            SeqItem selectedSeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
            AssignFunctionKeySeq(iRow, selectedSeqItem);
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Parses the row's key code and looks the key up on the selected master key. An existing
        /// key gets the item appended; a missing key is created holding just this item and then
        /// added. Touch-screen keys are set to TEXT display mode, using MSUDS.HandheldType for
        /// existing keys and m_enHandheldType for new ones. The grid is rebuilt afterwards.
        /// </summary>
        private void AssignFunctionKeySeq(int iRow, SeqItem selectedSeqItem)
        {
            // Convert.ToInt32 throws on text that is not a number, so iRow must be a row that a
            // populate method filled.
            int iKeyCode = Convert.ToInt32(nilesXGridFKSeq.GetItemText(iRow, (int)EnTSF4Col.Key));
            HandheldKey hrd = m_SelectedMK[0, iKeyCode];
            if (hrd != null)
            {
                hrd.Sequence.AddItem(selectedSeqItem);

                if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS || MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                {
                    hrd.DisplayMode = (int)DisplayMode.TEXT;
                }
            }
            else
            {
                HandheldKey newHrd = new HandheldKey(m_SelectedMK.HandheldType, iKeyCode, false);
                newHrd.Sequence.AddItem(selectedSeqItem);
                if (m_enHandheldType == EnHandheldType.IREMOTE_TS || m_enHandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                {
                    newHrd.DisplayMode = (int)DisplayMode.TEXT;
                }
                m_SelectedMK.AddFunctionKey(iKeyCode, newHrd);
            }
            PopulateFunctionKeyGrid();
        }

        /// <summary>
        /// Records the grid's selected index on each mouse-down; the menu actions and double-click
        /// use this row.
        /// </summary>
        private void nilesXGridFKSeq_GridMouseDown(object sender, MouseEventArgs e)
        {
            m_iSelectedFKRow = nilesXGridFKSeq.SelectedIndex;
        }

        /// <summary>
        /// sender must be a SeqItem or null, or the cast throws. An item of a type other than NONE
        /// goes to the sequence editor when it is visible; otherwise it is appended to the recorded
        /// row, provided that row is valid and enabled.
        /// </summary>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            SeqItem oSenderSeqItemVal = (SeqItem)sender;
            if (oSenderSeqItemVal != null && oSenderSeqItemVal.SeqDataType != EnSeqDataType.NONE)
            {
                if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible == true)
                {
                    m_pMainForm.m_SeqEditor.AddSequenceItem(oSenderSeqItemVal);
                }
                else
                {
                    // Without the editor open, add the item to the selected function key row.
                    if (m_iSelectedFKRow > JPLDefs.INVALID_ID && nilesXGridFKSeq.IsRowEnabled(m_iSelectedFKRow))
                    {
                        AssignFunctionKeySeq(m_iSelectedFKRow, oSenderSeqItemVal);
                        MSU.m_bModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Cancels the menu unless the pointer is over a labelled, enabled row; any column of such
        /// a row opens it. The menu actions then use m_iSelectedFKRow, not the row tested here.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            int iRow = 0;
            int iCol = 0;
            nilesXGridFKSeq.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);
            if (iRow < 0 || nilesXGridFKSeq.GetItemText(iRow, (int)EnTSF4Col.Label) == string.Empty || nilesXGridFKSeq.IsRowEnabled(iRow) == false)
            {
                e.Cancel = true;
            }
        }
        
        /// <summary>
        /// Loads the row key's sequence into the shared editor and shows it; the editor's update
        /// event later rebuilds the grid. Data is marked modified as soon as the editor opens. A
        /// row with no defined key does nothing.
        /// </summary>
        private void toolStripMenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (m_iSelectedFKRow > JPLDefs.INVALID_ID)
            {
                int iKeyCode = Convert.ToInt32(nilesXGridFKSeq.GetItemText(m_iSelectedFKRow, (int)EnTSF4Col.Key));
                HandheldKey hrd = m_SelectedMK[0, iKeyCode];
                if (hrd != null)
                {
                    if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
                    {
                        m_pMainForm.m_SeqEditor.GetSeqToEdit(hrd.Sequence);
                        m_pMainForm.m_SeqEditor.Show();
                        MSU.m_bModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the sequence into MainForm.m_SavedSequence before clearing it, so Paste can
        /// restore it. A CiNet master key keeps its first item through ClearFrom(1); any other
        /// clears everything. The key is removed only when the sequence ends up empty, so a CiNet
        /// key with 3 items stays, holding 1.
        /// </summary>
        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            if (m_iSelectedFKRow > JPLDefs.INVALID_ID)
            {
                int iKeyCode = Convert.ToInt32(nilesXGridFKSeq.GetItemText(m_iSelectedFKRow, (int)EnTSF4Col.Key));
                HandheldKey hrd = m_SelectedMK[0, iKeyCode];
                if (hrd != null)
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(hrd.Sequence);

                    // If the selected master key is a shared source, clear beyond the first column.
                    if (m_SelectedMK.ComponentPortType == EnPortType.CiNet)
                    {
                        hrd.Sequence.ClearFrom(1);
                    }
                    else
                    {
                        hrd.Sequence.Clear();
                    }

                    if (hrd.Sequence.GetCount() == 0)
                    {
                        m_SelectedMK.DeleteFunctionKey(iKeyCode);
                    }
                    PopulateFunctionKeyGrid();
                    MSU.m_bModify = true;
                }
            }
        }

        /// <summary>
        /// Replaces the saved sequence with a copy of this row's sequence; a row with no defined
        /// key leaves the saved sequence unchanged.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            if (m_iSelectedFKRow > JPLDefs.INVALID_ID)
            {
                int iKeyCode = Convert.ToInt32(nilesXGridFKSeq.GetItemText(m_iSelectedFKRow, (int)EnTSF4Col.Key));
                HandheldKey hrd = m_SelectedMK[0, iKeyCode];
                if (hrd != null)
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(hrd.Sequence);
                }
            }
        }

        /// <summary>
        /// Replaces the row key's sequence with the saved one, creating and adding the key when it
        /// is missing, and sets TEXT display mode for touch-screen handhelds. With no recorded row
        /// or no master key it returns at once. A missing key is added even when the saved sequence
        /// is empty.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            if (m_iSelectedFKRow <= JPLDefs.INVALID_ID || m_SelectedMK == null)
            {
                return;
            }

            int iKeyCode = Convert.ToInt32(nilesXGridFKSeq.GetItemText(m_iSelectedFKRow, (int)EnTSF4Col.Key));
            HandheldKey hrd = m_SelectedMK[0, iKeyCode];
            if (hrd != null)
            {
                hrd.Sequence.Clear();
                hrd.Sequence.Copy(MainForm.m_SavedSequence);
            }
            else
            {
                HandheldKey newHrd = new HandheldKey(m_SelectedMK.HandheldType, iKeyCode, false);
                newHrd.Sequence.Clear();
                newHrd.Sequence.Copy(MainForm.m_SavedSequence);
                if (m_enHandheldType == EnHandheldType.IREMOTE_TS || m_enHandheldType == EnHandheldType.IREMOTE_TS_ONLY)
                {
                    newHrd.DisplayMode = (int)DisplayMode.TEXT;
                }
                m_SelectedMK.AddFunctionKey(iKeyCode, newHrd);
            }
            PopulateFunctionKeyGrid();
            MSU.m_bModify = true;

        }

    }
}
