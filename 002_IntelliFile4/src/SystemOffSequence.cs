/*
 * Displays and edits two System-OFF sequences held in MSUDS, the initial one and the ending one.
 * Each is shown as a single comma-joined text row in its own grid. Items reach a sequence by being
 * dropped onto a grid, by a double-click in the keyCodeAndDelay1 list, or through the shared
 * sequence editor opened from a grid's context menu. Copy, paste and delete go through
 * MainForm.m_SavedSequence. GetInfoFromMSU attaches the editor and list callbacks and SetInfoInMSU
 * removes them again, and each change to a sequence redraws its grid and sets MSU.m_bModify.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using PriroBex;
using LorvoTia;
using LorvoTia.Common;
using JalviNo.IC2;

#endregion

namespace IntelliFile4
{
    /// <summary>
    /// User control used for Creating System-OFF Sequences
    /// </summary>
    public class SystemOffSequence : UserControlBase
    {
        #region Events

        /// <summary>
        /// The event to update Sequence text when the sequence editor changes a sequence
        /// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;

        /// <summary>
        /// Delegate of handling double-clicked key codes in KeyCodeAndDelay.cs
        /// </summary>
        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        #endregion

        private System.ComponentModel.IContainer components;
        private Panel panelSystemOff1Seq;
        private ZalvazoShape nilesShapeSysOff1Seq;
        private ZalvazoXGrid nilesXGridInitialSystemOffSeq;
        private Panel panelSysOff2Seq;
        private ZalvazoShape nilesShapeSysOff2Seq;
        private ZalvazoXGrid nilesXGridEndingSystemOffSeq;
        private KeyCodeAndDelay keyCodeAndDelay1;

        /// <summary>
        /// Which sequence a double-clicked list item goes to while the sequence editor is hidden:
        /// -1 none, 0 initial, 1 ending; set by the two grids' mouse-down handlers.
        /// </summary>
        private int m_SelectSeq;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStrip1MenuItem_EditSeq;
        private ToolStripMenuItem toolStrip1MenuItem_DeleteSeq;
        private ContextMenuStrip contextMenuStrip2;
        private ToolStripMenuItem toolStrip2MenuItem_EditSeq;
        private ToolStripMenuItem toolStrip2MenuItem_DeleteSeq;
        private Label labelTitle;
        private ToolStripMenuItem toolStripMenuItem_CopySeq;
        private ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private ToolStripMenuItem toolStrip2MenuItem_CopySeq;
        private ToolStripMenuItem toolStrip2MenuItem_PasteSeq;

        /// <summary>
        /// components owns the two context menus, which were created with it, so disposing it
        /// disposes them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows UI Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelSystemOff1Seq = new System.Windows.Forms.Panel();
            this.nilesShapeSysOff1Seq = new PriroBex.ZalvazoShape();
            this.nilesXGridInitialSystemOffSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip1MenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1MenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.panelSysOff2Seq = new System.Windows.Forms.Panel();
            this.nilesShapeSysOff2Seq = new PriroBex.ZalvazoShape();
            this.nilesXGridEndingSystemOffSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStrip2MenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2MenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2MenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip2MenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelay1 = new IntelliFile4.KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelSystemOff1Seq.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelSysOff2Seq.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSystemOff1Seq
            // 
            this.panelSystemOff1Seq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelSystemOff1Seq.Controls.Add(this.nilesShapeSysOff1Seq);
            this.panelSystemOff1Seq.Controls.Add(this.nilesXGridInitialSystemOffSeq);
            this.panelSystemOff1Seq.Location = new System.Drawing.Point(105, 112);
            this.panelSystemOff1Seq.Name = "panelSystemOff1Seq";
            this.panelSystemOff1Seq.Size = new System.Drawing.Size(415, 62);
            this.panelSystemOff1Seq.TabIndex = 31;
            // 
            // nilesShapeSysOff1Seq
            // 
            this.nilesShapeSysOff1Seq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeSysOff1Seq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeSysOff1Seq.Cut = 4;
            this.nilesShapeSysOff1Seq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeSysOff1Seq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeSysOff1Seq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeSysOff1Seq.Name = "nilesShapeSysOff1Seq";
            this.nilesShapeSysOff1Seq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeSysOff1Seq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeSysOff1Seq.TabIndex = 27;
            this.nilesShapeSysOff1Seq.Text = "System-Off Initial Sequence (Before anything turns off)";
            this.nilesShapeSysOff1Seq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridInitialSystemOffSeq
            // 
            this.nilesXGridInitialSystemOffSeq.AllowDrop = true;
            this.nilesXGridInitialSystemOffSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridInitialSystemOffSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridInitialSystemOffSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridInitialSystemOffSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridInitialSystemOffSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridInitialSystemOffSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridInitialSystemOffSeq.ColumnWrap = false;
            this.nilesXGridInitialSystemOffSeq.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridInitialSystemOffSeq.DoubleBufferingEnabled = true;
            this.nilesXGridInitialSystemOffSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridInitialSystemOffSeq.EditColumnWithF2 = -1;
            this.nilesXGridInitialSystemOffSeq.EnableDrag = false;
            this.nilesXGridInitialSystemOffSeq.EnableDrop = true;
            this.nilesXGridInitialSystemOffSeq.EnableMouseWheel = true;
            this.nilesXGridInitialSystemOffSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridInitialSystemOffSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridInitialSystemOffSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridInitialSystemOffSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridInitialSystemOffSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridInitialSystemOffSeq.HeaderWrap = true;
            this.nilesXGridInitialSystemOffSeq.Location = new System.Drawing.Point(3, 32);
            this.nilesXGridInitialSystemOffSeq.MaxRowDesign = 1;
            this.nilesXGridInitialSystemOffSeq.Name = "nilesXGridInitialSystemOffSeq";
            this.nilesXGridInitialSystemOffSeq.SelectedIndex = -1;
            this.nilesXGridInitialSystemOffSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridInitialSystemOffSeq.ShowSelected = true;
            this.nilesXGridInitialSystemOffSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridInitialSystemOffSeq.TabIndex = 1;
            this.nilesXGridInitialSystemOffSeq.TabStop = false;
            this.nilesXGridInitialSystemOffSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridInitialSystemOffSeq_GridMouseDown);
            this.nilesXGridInitialSystemOffSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridInitialSystemOffSeq_GridDragOver);
            this.nilesXGridInitialSystemOffSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridInitialSystemOffSeq_GridDragDrop);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip1MenuItem_EditSeq,
            this.toolStrip1MenuItem_DeleteSeq,
            this.toolStripMenuItem_CopySeq,
            this.toolStripMenuItem_PasteSeq});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(106, 92);
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStrip1MenuItem_EditSeq
            // 
            this.toolStrip1MenuItem_EditSeq.Name = "toolStrip1MenuItem_EditSeq";
            this.toolStrip1MenuItem_EditSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip1MenuItem_EditSeq.Text = "Edit";
            this.toolStrip1MenuItem_EditSeq.Click += new System.EventHandler(this.toolStrip1MenuItem_EditSeq_Click);
            // 
            // toolStrip1MenuItem_DeleteSeq
            // 
            this.toolStrip1MenuItem_DeleteSeq.Name = "toolStrip1MenuItem_DeleteSeq";
            this.toolStrip1MenuItem_DeleteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip1MenuItem_DeleteSeq.Text = "Delete";
            this.toolStrip1MenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStrip1MenuItem_DeleteSeq_Click);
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
            // panelSysOff2Seq
            // 
            this.panelSysOff2Seq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelSysOff2Seq.Controls.Add(this.nilesShapeSysOff2Seq);
            this.panelSysOff2Seq.Controls.Add(this.nilesXGridEndingSystemOffSeq);
            this.panelSysOff2Seq.Location = new System.Drawing.Point(105, 321);
            this.panelSysOff2Seq.Name = "panelSysOff2Seq";
            this.panelSysOff2Seq.Size = new System.Drawing.Size(415, 62);
            this.panelSysOff2Seq.TabIndex = 32;
            // 
            // nilesShapeSysOff2Seq
            // 
            this.nilesShapeSysOff2Seq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeSysOff2Seq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeSysOff2Seq.Cut = 4;
            this.nilesShapeSysOff2Seq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeSysOff2Seq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeSysOff2Seq.Location = new System.Drawing.Point(6, 6);
            this.nilesShapeSysOff2Seq.Name = "nilesShapeSysOff2Seq";
            this.nilesShapeSysOff2Seq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeSysOff2Seq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeSysOff2Seq.TabIndex = 27;
            this.nilesShapeSysOff2Seq.Text = "System-Off Ending Sequence (After everything turns off)";
            this.nilesShapeSysOff2Seq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridEndingSystemOffSeq
            // 
            this.nilesXGridEndingSystemOffSeq.AllowDrop = true;
            this.nilesXGridEndingSystemOffSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridEndingSystemOffSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridEndingSystemOffSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridEndingSystemOffSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridEndingSystemOffSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridEndingSystemOffSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridEndingSystemOffSeq.ColumnWrap = false;
            this.nilesXGridEndingSystemOffSeq.ContextMenuStrip = this.contextMenuStrip2;
            this.nilesXGridEndingSystemOffSeq.DoubleBufferingEnabled = true;
            this.nilesXGridEndingSystemOffSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridEndingSystemOffSeq.EditColumnWithF2 = -1;
            this.nilesXGridEndingSystemOffSeq.EnableDrag = false;
            this.nilesXGridEndingSystemOffSeq.EnableDrop = true;
            this.nilesXGridEndingSystemOffSeq.EnableMouseWheel = true;
            this.nilesXGridEndingSystemOffSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridEndingSystemOffSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridEndingSystemOffSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridEndingSystemOffSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridEndingSystemOffSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridEndingSystemOffSeq.HeaderWrap = true;
            this.nilesXGridEndingSystemOffSeq.Location = new System.Drawing.Point(3, 32);
            this.nilesXGridEndingSystemOffSeq.MaxRowDesign = 1;
            this.nilesXGridEndingSystemOffSeq.Name = "nilesXGridEndingSystemOffSeq";
            this.nilesXGridEndingSystemOffSeq.SelectedIndex = -1;
            this.nilesXGridEndingSystemOffSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridEndingSystemOffSeq.ShowSelected = true;
            this.nilesXGridEndingSystemOffSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridEndingSystemOffSeq.TabIndex = 1;
            this.nilesXGridEndingSystemOffSeq.TabStop = false;
            this.nilesXGridEndingSystemOffSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridEndingSystemOffSeq_GridMouseDown);
            this.nilesXGridEndingSystemOffSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridEndingSystemOffSeq_GridDragOver);
            this.nilesXGridEndingSystemOffSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridEndingSystemOffSeq_GridDragDrop);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStrip2MenuItem_EditSeq,
            this.toolStrip2MenuItem_DeleteSeq,
            this.toolStrip2MenuItem_CopySeq,
            this.toolStrip2MenuItem_PasteSeq});
            this.contextMenuStrip2.Name = "contextMenuStrip1";
            this.contextMenuStrip2.Size = new System.Drawing.Size(106, 92);
            // 
            // toolStrip2MenuItem_EditSeq
            // 
            this.toolStrip2MenuItem_EditSeq.Name = "toolStrip2MenuItem_EditSeq";
            this.toolStrip2MenuItem_EditSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip2MenuItem_EditSeq.Text = "Edit";
            this.toolStrip2MenuItem_EditSeq.Click += new System.EventHandler(this.toolStrip2MenuItem_EditSeq_Click);
            // 
            // toolStrip2MenuItem_DeleteSeq
            // 
            this.toolStrip2MenuItem_DeleteSeq.Name = "toolStrip2MenuItem_DeleteSeq";
            this.toolStrip2MenuItem_DeleteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip2MenuItem_DeleteSeq.Text = "Delete";
            this.toolStrip2MenuItem_DeleteSeq.Click += new System.EventHandler(this.toolStrip2MenuItem_DeleteSeq_Click);
            // 
            // toolStrip2MenuItem_CopySeq
            // 
            this.toolStrip2MenuItem_CopySeq.Name = "toolStrip2MenuItem_CopySeq";
            this.toolStrip2MenuItem_CopySeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip2MenuItem_CopySeq.Text = "Copy";
            this.toolStrip2MenuItem_CopySeq.Click += new System.EventHandler(this.toolStrip2MenuItem_CopySeq_Click);
            // 
            // toolStrip2MenuItem_PasteSeq
            // 
            this.toolStrip2MenuItem_PasteSeq.Name = "toolStrip2MenuItem_PasteSeq";
            this.toolStrip2MenuItem_PasteSeq.Size = new System.Drawing.Size(105, 22);
            this.toolStrip2MenuItem_PasteSeq.Text = "Paste";
            this.toolStrip2MenuItem_PasteSeq.Click += new System.EventHandler(this.toolStrip2MenuItem_PasteSeq_Click);
            // 
            // keyCodeAndDelay1
            // 
            this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelay1.Location = new System.Drawing.Point(546, 110);
            this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
            this.keyCodeAndDelay1.Size = new System.Drawing.Size(376, 594);
            this.keyCodeAndDelay1.TabIndex = 35;
            this.keyCodeAndDelay1.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(287, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(445, 65);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = "Create a System-Off Sequence from\r\nthe Library of Connected Devices";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SystemOffSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Controls.Add(this.panelSysOff2Seq);
            this.Controls.Add(this.panelSystemOff1Seq);
            this.Name = "SystemOffSequence";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelSystemOff1Seq.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelSysOff2Seq.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SystemOffSequence(foMainForm mainForm)
            : base(mainForm)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set UI colors
            labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            // Like the title colors above, panel and header colors come from CommonColor and
            // override the designer values, so restyling must be done through CommonColor rather
            // than InitializeComponent.
            panelSystemOff1Seq.BackColor = CommonColor.PANEL_BACKGROUND;
            panelSysOff2Seq.BackColor = CommonColor.PANEL_BACKGROUND;

            nilesShapeSysOff1Seq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeSysOff1Seq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            nilesShapeSysOff2Seq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            nilesShapeSysOff2Seq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // No grid is chosen yet, so a double-click while the editor is hidden adds nothing
            // until one of the grids has been clicked.
            m_SelectSeq = -1;

        }

        /// <summary>
        /// Attach the sequence editor and key code handlers, then display the System-OFF sequences from the MSU structure
        /// </summary>
        /// <remarks> This function is to implement the abstract function in Base class : UserControlBase</remarks>
        public override void GetInfoFromMSU()
        {
            // ClearDataFields is empty in this class, so this call changes nothing here.
            ClearDataFields();

            // The delegate is kept in a field so SetInfoInMSU can unsubscribe the same instance;
            // through it the editor redraws both grids when it raises m_UpdateSequenceText.
            m_ptrDisplaySequenceText = new UpdateSequenceText(DisplaySystemOFFSequences);
            m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

            m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick);
            this.keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;
            keyCodeAndDelay1.ShowComponentList();
            keyCodeAndDelay1.SetRefToMainForm(MainForm);


            // Display runs after the subscriptions so the grids show the current MSUDS content as
            // soon as the control is shown.
            DisplaySystemOFFSequences();
        }

        /// <summary>
        /// Detach the handlers attached in GetInfoFromMSU
        /// </summary>
        /// <remarks> This function is to implement the abstract function in Base class : UserControlBase</remarks>
        public override void SetInfoInMSU()
        {
            // Each detach is guarded and its field is nulled afterwards, so a second call, or a
            // call before GetInfoFromMSU, removes nothing.
            if (this.m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                this.keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                this.m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (this.m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                this.m_ptrDisplaySequenceText = null;
            }

            _ = MSUDS;
            GC.Collect();
        }

        /// <summary>
        /// When double click the key code from ListView, put it in to sequence editor if visible, otherwise in the selected sequence
        /// </summary>
        /// <param name="sender"> passed in Key code for sequence item</param>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
        {
            // A direct cast: a sender that is not a SeqItem throws here, while a null sender
            // passes the cast and is filtered out by the test below.
            SeqItem pseqItem = (SeqItem)sender;

            // Items whose SeqDataType is NONE are ignored on both paths.
            if ((pseqItem != null) && (pseqItem.SeqDataType != EnSeqDataType.NONE))
            {
                // A visible sequence editor takes priority, and the item goes to the editor
                // instead of to either grid.
                if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible == true)
                {
                    m_pMainForm.m_SeqEditor.AddSequenceItem(pseqItem);
                }

                else
                {
                    if (MSUDS != null)
                    {
                        Sequence mySeq = null;

                        // With m_SelectSeq still -1, mySeq stays null, so nothing is added and the
                        // modified flag is not set.
                        if (m_SelectSeq == 0)
                        {
                            mySeq = MSUDS.InitialSystemOffSequence;
                        }
                        else if (m_SelectSeq == 1)
                        {
                            mySeq = MSUDS.EndingSystemOffSequence;
                        }

                        if (mySeq != null)
                        {
                            mySeq.AddItem(pseqItem);
                            DisplaySystemOFFSequences();
                            MSU.m_bModify = true;
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Clear information display on control UI
        /// </summary>
        public override void ClearDataFields()
        {

        }

        #region Sequence Item Drag and Drop Events
        /// <summary>
        /// Mouse-down clears the grid's row highlight and makes the initial sequence the
        /// double-click target.
        /// </summary>
        private void nilesXGridInitialSystemOffSeq_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            nilesXGridInitialSystemOffSeq.SelectedIndex = -1;
            m_SelectSeq = 0;
        }

        /// <summary>
        /// Same as the handler above, for the ending sequence (target 1).
        /// </summary>
        private void nilesXGridEndingSystemOffSeq_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            nilesXGridEndingSystemOffSeq.SelectedIndex = -1;
            m_SelectSeq = 1;
        }

        /// <summary>
        /// Reporting Copy is what allows a drop on this grid; without an effect set, GridDragDrop
        /// would not be reached.
        /// </summary>
        private void nilesXGridInitialSystemOffSeq_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void nilesXGridEndingSystemOffSeq_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// The dropped data is read as a SeqItem and added to the initial sequence, and only that
        /// grid is redrawn. Any exception in the drop is caught and ignored with no message.
        /// m_bModify is set only when the whole path completes.
        /// </summary>
        private void nilesXGridInitialSystemOffSeq_GridDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (MSUDS != null)
                {
                    Sequence mySeq = null;

                    mySeq = MSUDS.InitialSystemOffSequence;
                    if (mySeq != null)
                    {
                        SeqItem seqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
                        mySeq.AddItem(seqItem);
                        DisplayInitialSystemOffSequence();
                        MSU.m_bModify = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same as the initial-grid drop, for the ending sequence and its grid.
        /// </summary>
        private void nilesXGridEndingSystemOffSeq_GridDragDrop(object sender, DragEventArgs e)
        {
            try
            {
                if (MSUDS != null)
                {
                    Sequence mySeq = null;

                    mySeq = MSUDS.EndingSystemOffSequence;
                    if (mySeq != null)
                    {
                        SeqItem seqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
                        mySeq.AddItem(seqItem);
                        DisplayEndingSystemOffSequence();
                        MSU.m_bModify = true;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private void toolStripMenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {

        }
        #endregion

        #region Display functions
        /// <summary>
        /// Redraws both grids; it is also the callback the sequence editor invokes through
        /// m_UpdateSequenceText.
        /// </summary>
        private void DisplaySystemOFFSequences()
        {
            DisplayInitialSystemOffSequence();
            DisplayEndingSystemOffSequence();
        }

        /// <summary>
        /// Builds one comma-separated line from each item's text via ConvertSeqItemToString and
        /// writes it into row 0, column 0. Example: items rendering as A, B and C give "A,B,C". A
        /// null or empty sequence writes an empty cell, and with MSUDS null the grid is only
        /// cleaned.
        /// </summary>
        private void DisplayInitialSystemOffSequence()
        {
            nilesXGridInitialSystemOffSeq.Clean();

            if (MSUDS != null)
            {
                string seqItemString = "";
                string strBuff = "";
                if (MSUDS.InitialSystemOffSequence == null || MSUDS.InitialSystemOffSequence.Count == 0)
                {
                    nilesXGridInitialSystemOffSeq.SetItemText(0, 0, "");
                    return;
                }
                for (int i = 0; i < MSUDS.InitialSystemOffSequence.Count; i++)
                {
                    seqItemString = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, MSUDS.InitialSystemOffSequence[i]);
                    // The separator is added only once strBuff is non-empty, so a first item that
                    // renders as an empty string gets no leading comma: "" followed by X gives
                    // "X".
                    if (strBuff == "")
                    {
                        strBuff = seqItemString;
                    }
                    else
                    {
                        strBuff = strBuff + "," + seqItemString;
                    }
                }

                nilesXGridInitialSystemOffSeq.SetItemText(0, 0, strBuff);
            }
        }

        /// <summary>
        /// Same formatting as DisplayInitialSystemOffSequence, for the ending sequence and its
        /// grid.
        /// </summary>
        private void DisplayEndingSystemOffSequence()
        {
            nilesXGridEndingSystemOffSeq.Clean();

            if (MSUDS != null)
            {
                string seqItemString = "";
                string strBuff = "";
                if (MSUDS.EndingSystemOffSequence == null || MSUDS.EndingSystemOffSequence.Count == 0)
                {
                    nilesXGridEndingSystemOffSeq.SetItemText(0, 0, "");
                    return;
                }

                for (int i = 0; i < MSUDS.EndingSystemOffSequence.Count; i++)
                {
                    seqItemString = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, MSUDS.EndingSystemOffSequence[i]);
                    if (strBuff == "")
                    {
                        strBuff = seqItemString;
                    }
                    else
                    {
                        strBuff = strBuff + "," + seqItemString;
                    }
                }

                nilesXGridEndingSystemOffSeq.SetItemText(0, 0, strBuff);
            }
        }

        #endregion

        /// <summary>
        /// Loads the initial sequence into the shared sequence editor and shows it. m_bModify is
        /// set as soon as the editor opens, whether or not anything is changed later.
        /// </summary>
        private void toolStrip1MenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (MSUDS != null)
            {
                if (m_pMainForm != null)
                {
                    if (m_pMainForm.m_SeqEditor != null)
                    {
                        m_pMainForm.m_SeqEditor.GetSeqToEdit(MSUDS.InitialSystemOffSequence);
                        m_pMainForm.m_SeqEditor.Show();

                        MSU.m_bModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the initial-sequence edit, for the ending sequence.
        /// </summary>
        private void toolStrip2MenuItem_EditSeq_Click(object sender, EventArgs e)
        {
            if (MSUDS != null)
            {
                if (m_pMainForm != null)
                {
                    if (m_pMainForm.m_SeqEditor != null)
                    {
                        m_pMainForm.m_SeqEditor.GetSeqToEdit(MSUDS.EndingSystemOffSequence);
                        m_pMainForm.m_SeqEditor.Show();

                        MSU.m_bModify = true;
                    }
                }
            }
        }

        /// <summary>
        /// Delete works as a cut: the sequence is first copied into MainForm.m_SavedSequence, so a
        /// later Paste can restore it, and only then cleared. Reversing the two steps would save an
        /// empty sequence. These menu handlers assume MSUDS and its sequences are non-null.
        /// </summary>
        private void toolStrip1MenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.InitialSystemOffSequence);
            MSUDS.InitialSystemOffSequence.Clear();
            DisplayInitialSystemOffSequence();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Copy replaces whatever m_SavedSequence held and leaves both the sequence and the
        /// modified flag untouched.
        /// </summary>
        private void toolStripMenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.InitialSystemOffSequence);
        }

        /// <summary>
        /// Paste replaces the whole initial sequence with the saved one instead of appending to it,
        /// so an empty saved sequence leaves the target empty.
        /// </summary>
        private void toolStripMenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            MSUDS.InitialSystemOffSequence.Clear();
            MSUDS.InitialSystemOffSequence.Copy(MainForm.m_SavedSequence);
            DisplayInitialSystemOffSequence();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Cut of the ending sequence, in the same order as the initial-sequence delete.
        /// </summary>
        private void toolStrip2MenuItem_DeleteSeq_Click(object sender, EventArgs e)
        {
            MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.EndingSystemOffSequence);
            MSUDS.EndingSystemOffSequence.Clear();
            DisplayEndingSystemOffSequence();
            MSU.m_bModify = true;
        }

        /// <summary>
        /// Copy of the ending sequence into m_SavedSequence, replacing its earlier content.
        /// </summary>
        private void toolStrip2MenuItem_CopySeq_Click(object sender, EventArgs e)
        {
            MainForm.m_SavedSequence.Clear();
            MainForm.m_SavedSequence.Copy(MSUDS.EndingSystemOffSequence);
        }

        /// <summary>
        /// Replaces the whole ending sequence with the saved one and redraws only the ending grid.
        /// </summary>
        private void toolStrip2MenuItem_PasteSeq_Click(object sender, EventArgs e)
        {
            MSUDS.EndingSystemOffSequence.Clear();
            MSUDS.EndingSystemOffSequence.Copy(MainForm.m_SavedSequence);
            DisplayEndingSystemOffSequence();
            MSU.m_bModify = true;
        }
        
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

        }

    }
}
