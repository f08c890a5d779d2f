namespace IntelliFile4
{
    partial class MKTVInitialSequence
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
            this.MKLabelsTVInitSeq = new IntelliFile4.MKLabels();
            this.panelTVInitSeq = new System.Windows.Forms.Panel();
            this.nilesXGridTVInitSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeTVInitSeq = new PriroBex.ZalvazoShape();
            this.keyCodeAndDelay1 = new IntelliFile4.KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelTV2InitSeq = new System.Windows.Forms.Panel();
            this.nilesXGridTV2InitSeq = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem2_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeTV2InitSeq = new PriroBex.ZalvazoShape();
            this.panelTVInitSeq.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.panelTV2InitSeq.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // MKLabelsTVInitSeq
            // 
            this.MKLabelsTVInitSeq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.MKLabelsTVInitSeq.FirstAssignedMKRow = 0;
            this.MKLabelsTVInitSeq.Location = new System.Drawing.Point(31, 107);
            this.MKLabelsTVInitSeq.Name = "MKLabelsTVInitSeq";
            this.MKLabelsTVInitSeq.Size = new System.Drawing.Size(149, 314);
            this.MKLabelsTVInitSeq.TabIndex = 28;
            this.MKLabelsTVInitSeq.TabStop = false;
            // 
            // panelTVInitSeq
            // 
            this.panelTVInitSeq.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.panelTVInitSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTVInitSeq.Controls.Add(this.nilesXGridTVInitSeq);
            this.panelTVInitSeq.Controls.Add(this.nilesShapeTVInitSeq);
            this.panelTVInitSeq.Location = new System.Drawing.Point(187, 110);
            this.panelTVInitSeq.Name = "panelTVInitSeq";
            this.panelTVInitSeq.Size = new System.Drawing.Size(415, 64);
            this.panelTVInitSeq.TabIndex = 31;
            // 
            // nilesXGridTVInitSeq
            // 
            this.nilesXGridTVInitSeq.AllowDrop = true;
            this.nilesXGridTVInitSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridTVInitSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVInitSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridTVInitSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridTVInitSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridTVInitSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridTVInitSeq.ColumnWrap = false;
            this.nilesXGridTVInitSeq.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridTVInitSeq.DoubleBufferingEnabled = true;
            this.nilesXGridTVInitSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridTVInitSeq.EditColumnWithF2 = -1;
            this.nilesXGridTVInitSeq.EnableDrag = false;
            this.nilesXGridTVInitSeq.EnableDrop = true;
            this.nilesXGridTVInitSeq.EnableMouseWheel = true;
            this.nilesXGridTVInitSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridTVInitSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTVInitSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridTVInitSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridTVInitSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridTVInitSeq.HeaderWrap = true;
            this.nilesXGridTVInitSeq.Location = new System.Drawing.Point(4, 34);
            this.nilesXGridTVInitSeq.MaxRowDesign = 1;
            this.nilesXGridTVInitSeq.Name = "nilesXGridTVInitSeq";
            this.nilesXGridTVInitSeq.SelectedIndex = -1;
            this.nilesXGridTVInitSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridTVInitSeq.ShowSelected = true;
            this.nilesXGridTVInitSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridTVInitSeq.TabIndex = 28;
            this.nilesXGridTVInitSeq.TabStop = false;
            this.nilesXGridTVInitSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridTVInitSeq_GridMouseDown);
            this.nilesXGridTVInitSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTVInitSeq_DragOver);
            this.nilesXGridTVInitSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTVInitSeq_DragDrop);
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
            // nilesShapeTVInitSeq
            // 
            this.nilesShapeTVInitSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTVInitSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTVInitSeq.Cut = 4;
            this.nilesShapeTVInitSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTVInitSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTVInitSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeTVInitSeq.Name = "nilesShapeTVInitSeq";
            this.nilesShapeTVInitSeq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeTVInitSeq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeTVInitSeq.TabIndex = 27;
            this.nilesShapeTVInitSeq.Text = "TV Beginning Sequence (Before the TV turns on)";
            this.nilesShapeTVInitSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // keyCodeAndDelay1
            // 
            this.keyCodeAndDelay1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelay1.Location = new System.Drawing.Point(610, 108);
            this.keyCodeAndDelay1.Name = "keyCodeAndDelay1";
            this.keyCodeAndDelay1.Size = new System.Drawing.Size(376, 594);
            this.keyCodeAndDelay1.TabIndex = 34;
            this.keyCodeAndDelay1.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(133, 17);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(753, 65);
            this.labelTitle.TabIndex = 36;
            this.labelTitle.Text = "Select Any Master Key and Create a Beginning Sequence for\r\nthe TV Using Commands" +
                " from the Library of Connected Devices";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTV2InitSeq
            // 
            this.panelTV2InitSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelTV2InitSeq.Controls.Add(this.nilesXGridTV2InitSeq);
            this.panelTV2InitSeq.Controls.Add(this.nilesShapeTV2InitSeq);
            this.panelTV2InitSeq.Location = new System.Drawing.Point(189, 274);
            this.panelTV2InitSeq.Name = "panelTV2InitSeq";
            this.panelTV2InitSeq.Size = new System.Drawing.Size(415, 64);
            this.panelTV2InitSeq.TabIndex = 37;
            // 
            // nilesXGridTV2InitSeq
            // 
            this.nilesXGridTV2InitSeq.AllowDrop = true;
            this.nilesXGridTV2InitSeq.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridTV2InitSeq.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTV2InitSeq.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridTV2InitSeq.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridTV2InitSeq.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridTV2InitSeq.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridTV2InitSeq.ColumnWrap = false;
            this.nilesXGridTV2InitSeq.ContextMenuStrip = this.contextMenuStrip2;
            this.nilesXGridTV2InitSeq.DoubleBufferingEnabled = true;
            this.nilesXGridTV2InitSeq.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridTV2InitSeq.EditColumnWithF2 = -1;
            this.nilesXGridTV2InitSeq.EnableDrag = false;
            this.nilesXGridTV2InitSeq.EnableDrop = true;
            this.nilesXGridTV2InitSeq.EnableMouseWheel = true;
            this.nilesXGridTV2InitSeq.GridDesign = "20!0!1!Function Key Command!0!Receiver Input Sequence!400!";
            this.nilesXGridTV2InitSeq.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridTV2InitSeq.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridTV2InitSeq.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridTV2InitSeq.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridTV2InitSeq.HeaderWrap = true;
            this.nilesXGridTV2InitSeq.Location = new System.Drawing.Point(4, 34);
            this.nilesXGridTV2InitSeq.MaxRowDesign = 1;
            this.nilesXGridTV2InitSeq.Name = "nilesXGridTV2InitSeq";
            this.nilesXGridTV2InitSeq.SelectedIndex = -1;
            this.nilesXGridTV2InitSeq.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridTV2InitSeq.ShowSelected = true;
            this.nilesXGridTV2InitSeq.Size = new System.Drawing.Size(406, 26);
            this.nilesXGridTV2InitSeq.TabIndex = 28;
            this.nilesXGridTV2InitSeq.TabStop = false;
            this.nilesXGridTV2InitSeq.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridTV2InitSeq_GridMouseDown);
            this.nilesXGridTV2InitSeq.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTV2InitSeq_GridDragOver);
            this.nilesXGridTV2InitSeq.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridTV2InitSeq_GridDragDrop);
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
            // nilesShapeTV2InitSeq
            // 
            this.nilesShapeTV2InitSeq.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeTV2InitSeq.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeTV2InitSeq.Cut = 4;
            this.nilesShapeTV2InitSeq.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeTV2InitSeq.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeTV2InitSeq.Location = new System.Drawing.Point(3, 6);
            this.nilesShapeTV2InitSeq.Name = "nilesShapeTV2InitSeq";
            this.nilesShapeTV2InitSeq.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeTV2InitSeq.Size = new System.Drawing.Size(406, 23);
            this.nilesShapeTV2InitSeq.TabIndex = 27;
            this.nilesShapeTV2InitSeq.Text = "TV2 Beginning Sequence (Before TV2 turns on)";
            this.nilesShapeTV2InitSeq.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKTVInitialSequence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelTV2InitSeq);
            this.Controls.Add(this.keyCodeAndDelay1);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelTVInitSeq);
            this.Controls.Add(this.MKLabelsTVInitSeq);
            this.Name = "MKTVInitialSequence";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTVInitSeq.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.panelTV2InitSeq.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private MKLabels MKLabelsTVInitSeq;
		private System.Windows.Forms.Panel panelTVInitSeq;
		private PriroBex.ZalvazoShape nilesShapeTVInitSeq;
		private KeyCodeAndDelay keyCodeAndDelay1;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
		private PriroBex.ZalvazoXGrid nilesXGridTVInitSeq;
        private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelTV2InitSeq;
        private PriroBex.ZalvazoXGrid nilesXGridTV2InitSeq;
		private PriroBex.ZalvazoShape nilesShapeTV2InitSeq;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_EditSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_DeleteSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_CopySeq;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2_PasteSeq;
    }
}
