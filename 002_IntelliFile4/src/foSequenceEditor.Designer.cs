namespace IntelliFile4
{
    partial class foSequenceEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                s_InstanceCount--;
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panelSeqEdit = new System.Windows.Forms.Panel();
            this.zalvazoShape4 = new PriroBex.ZalvazoShape();
            this.zalvazoShape3 = new PriroBex.ZalvazoShape();
            this.zalvazoShape2 = new PriroBex.ZalvazoShape();
            this.zalvazoShape1 = new PriroBex.ZalvazoShape();
            this.zalvazoXGrid_Sequence = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip_DeleteSeqItem = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteAll = new System.Windows.Forms.ToolStripMenuItem();
            this.zalvazoShapePort = new PriroBex.ZalvazoShape();
            this.zalvazoShapeSeq = new PriroBex.ZalvazoShape();
            this.panelSeqEdit.SuspendLayout();
            this.contextMenuStrip_DeleteSeqItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Location = new System.Drawing.Point(431, 218);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(66, 24);
            this.buttonCancel.TabIndex = 12;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(39, 218);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(66, 24);
            this.buttonOK.TabIndex = 11;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panelSeqEdit
            // 
            this.panelSeqEdit.Controls.Add(this.zalvazoShape4);
            this.panelSeqEdit.Controls.Add(this.zalvazoShape3);
            this.panelSeqEdit.Controls.Add(this.zalvazoShape2);
            this.panelSeqEdit.Controls.Add(this.zalvazoShape1);
            this.panelSeqEdit.Controls.Add(this.zalvazoXGrid_Sequence);
            this.panelSeqEdit.Controls.Add(this.zalvazoShapePort);
            this.panelSeqEdit.Controls.Add(this.zalvazoShapeSeq);
            this.panelSeqEdit.Location = new System.Drawing.Point(8, 6);
            this.panelSeqEdit.Name = "panelSeqEdit";
            this.panelSeqEdit.Size = new System.Drawing.Size(514, 202);
            this.panelSeqEdit.TabIndex = 10;
            // 
            // zalvazoShape4
            // 
            this.zalvazoShape4.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape4.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShape4.Cut = 4;
            this.zalvazoShape4.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape4.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape4.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape4.Location = new System.Drawing.Point(56, 4);
            this.zalvazoShape4.Name = "zalvazoShape4";
            this.zalvazoShape4.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShape4.Size = new System.Drawing.Size(58, 23);
            this.zalvazoShape4.TabIndex = 6;
            this.zalvazoShape4.Text = "Dev";
            this.zalvazoShape4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoShape3
            // 
            this.zalvazoShape3.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape3.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShape3.Cut = 4;
            this.zalvazoShape3.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape3.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape3.Location = new System.Drawing.Point(396, 4);
            this.zalvazoShape3.Name = "zalvazoShape3";
            this.zalvazoShape3.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShape3.Size = new System.Drawing.Size(98, 23);
            this.zalvazoShape3.TabIndex = 5;
            this.zalvazoShape3.Text = "Model";
            this.zalvazoShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoShape2
            // 
            this.zalvazoShape2.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape2.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShape2.Cut = 4;
            this.zalvazoShape2.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape2.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape2.Location = new System.Drawing.Point(296, 4);
            this.zalvazoShape2.Name = "zalvazoShape2";
            this.zalvazoShape2.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShape2.Size = new System.Drawing.Size(98, 23);
            this.zalvazoShape2.TabIndex = 4;
            this.zalvazoShape2.Text = "Type";
            this.zalvazoShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoShape1
            // 
            this.zalvazoShape1.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape1.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShape1.Cut = 4;
            this.zalvazoShape1.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape1.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape1.Location = new System.Drawing.Point(196, 4);
            this.zalvazoShape1.Name = "zalvazoShape1";
            this.zalvazoShape1.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShape1.Size = new System.Drawing.Size(98, 23);
            this.zalvazoShape1.TabIndex = 3;
            this.zalvazoShape1.Text = "Brand";
            this.zalvazoShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGrid_Sequence
            // 
            this.zalvazoXGrid_Sequence.AllowDrop = true;
            this.zalvazoXGrid_Sequence.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGrid_Sequence.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGrid_Sequence.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGrid_Sequence.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.zalvazoXGrid_Sequence.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGrid_Sequence.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGrid_Sequence.ColumnWrap = false;
            this.zalvazoXGrid_Sequence.ContextMenuStrip = this.contextMenuStrip_DeleteSeqItem;
            this.zalvazoXGrid_Sequence.DoubleBufferingEnabled = true;
            this.zalvazoXGrid_Sequence.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGrid_Sequence.EditColumnWithF2 = -1;
            this.zalvazoXGrid_Sequence.EnableDrag = false;
            this.zalvazoXGrid_Sequence.EnableDrop = true;
            this.zalvazoXGrid_Sequence.EnableMouseWheel = true;
            this.zalvazoXGrid_Sequence.GridDesign = "20!0!7!Port!0!Port!40!Dev!0!Dev!60!Code!0!Code!80!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!CodeVal!0!CodeVal!100!";
            this.zalvazoXGrid_Sequence.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGrid_Sequence.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.zalvazoXGrid_Sequence.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGrid_Sequence.HeaderForeColor = System.Drawing.Color.Black;
            this.zalvazoXGrid_Sequence.HeaderWrap = true;
            this.zalvazoXGrid_Sequence.Location = new System.Drawing.Point(10, 31);
            this.zalvazoXGrid_Sequence.MaxRowDesign = 32;
            this.zalvazoXGrid_Sequence.Name = "zalvazoXGrid_Sequence";
            this.zalvazoXGrid_Sequence.SelectedIndex = -1;
            this.zalvazoXGrid_Sequence.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGrid_Sequence.ShowSelected = true;
            this.zalvazoXGrid_Sequence.Size = new System.Drawing.Size(502, 166);
            this.zalvazoXGrid_Sequence.TabIndex = 2;
            this.zalvazoXGrid_Sequence.TabStop = false;
            this.zalvazoXGrid_Sequence.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGrid_Sequence_GridMouseDown);
            this.zalvazoXGrid_Sequence.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGrid_Sequence_GridDragOver);
            this.zalvazoXGrid_Sequence.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGrid_Sequence_GridDragDrop);
            // 
            // contextMenuStrip_DeleteSeqItem
            // 
            this.contextMenuStrip_DeleteSeqItem.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem_Delete,
            this.toolStripMenuItem_DeleteAll});
            this.contextMenuStrip_DeleteSeqItem.Name = "contextMenuStrip_DeleteSeqItem";
            this.contextMenuStrip_DeleteSeqItem.Size = new System.Drawing.Size(120, 48);
            // 
            // toolStripMenuItem_Delete
            // 
            this.toolStripMenuItem_Delete.Name = "toolStripMenuItem_Delete";
            this.toolStripMenuItem_Delete.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItem_Delete.Text = "Delete";
            this.toolStripMenuItem_Delete.Click += new System.EventHandler(this.toolStripMenuItem_Delete_Click);
            // 
            // toolStripMenuItem_DeleteAll
            // 
            this.toolStripMenuItem_DeleteAll.Name = "toolStripMenuItem_DeleteAll";
            this.toolStripMenuItem_DeleteAll.Size = new System.Drawing.Size(119, 22);
            this.toolStripMenuItem_DeleteAll.Text = "Delete All";
            this.toolStripMenuItem_DeleteAll.Click += new System.EventHandler(this.toolStripMenuItem_DeleteAll_Click);
            // 
            // zalvazoShapePort
            // 
            this.zalvazoShapePort.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapePort.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShapePort.Cut = 4;
            this.zalvazoShapePort.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapePort.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapePort.ForeColor = System.Drawing.Color.White;
            this.zalvazoShapePort.Location = new System.Drawing.Point(116, 4);
            this.zalvazoShapePort.Name = "zalvazoShapePort";
            this.zalvazoShapePort.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapePort.Size = new System.Drawing.Size(78, 23);
            this.zalvazoShapePort.TabIndex = 1;
            this.zalvazoShapePort.Text = "Code";
            this.zalvazoShapePort.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoShapeSeq
            // 
            this.zalvazoShapeSeq.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeSeq.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoShapeSeq.Cut = 4;
            this.zalvazoShapeSeq.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeSeq.ForeColor = System.Drawing.Color.White;
            this.zalvazoShapeSeq.Location = new System.Drawing.Point(12, 4);
            this.zalvazoShapeSeq.Name = "zalvazoShapeSeq";
            this.zalvazoShapeSeq.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeSeq.Size = new System.Drawing.Size(42, 23);
            this.zalvazoShapeSeq.TabIndex = 0;
            this.zalvazoShapeSeq.Text = "Port";
            this.zalvazoShapeSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // foSequenceEditor
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(541, 252);
            this.Controls.Add(this.panelSeqEdit);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SequenceEditor";
            this.Text = "Sequence Editor";
            this.TopMost = true;
            this.VisibleChanged += new System.EventHandler(this.foSequenceEditor_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.foSequenceEditor_FormClosing);
            this.panelSeqEdit.ResumeLayout(false);
            this.contextMenuStrip_DeleteSeqItem.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panelSeqEdit;
        private PriroBex.ZalvazoXGrid zalvazoXGrid_Sequence;
        private PriroBex.ZalvazoShape zalvazoShapePort;
        private PriroBex.ZalvazoShape zalvazoShapeSeq;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_DeleteSeqItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_Delete;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteAll;
        private PriroBex.ZalvazoShape zalvazoShape1;
        private PriroBex.ZalvazoShape zalvazoShape3;
        private PriroBex.ZalvazoShape zalvazoShape2;
        private PriroBex.ZalvazoShape zalvazoShape4;
    }
}
