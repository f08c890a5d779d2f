namespace IntelliFile4
{
    partial class MKRecSequenceInput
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
            this.panelMKRecSeqInput = new System.Windows.Forms.Panel();
            this.nilesShapeMK = new PriroBex.ZalvazoShape();
            this.nilesXGridMKRecSeqInput = new PriroBex.ZalvazoXGrid();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem_EditSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_DeleteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_CopySeq = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_PasteSeq = new System.Windows.Forms.ToolStripMenuItem();
            this.keyCodeAndDelayRecSeqInput = new KeyCodeAndDelay();
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelRightClick = new System.Windows.Forms.Label();
            this.panelMKRecSeqInput.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMKRecSeqInput
            // 
            this.panelMKRecSeqInput.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelMKRecSeqInput.Controls.Add(this.nilesShapeMK);
            this.panelMKRecSeqInput.Controls.Add(this.nilesXGridMKRecSeqInput);
            this.panelMKRecSeqInput.Location = new System.Drawing.Point(45, 158);
            this.panelMKRecSeqInput.Name = "panelMKRecSeqInput";
            this.panelMKRecSeqInput.Size = new System.Drawing.Size(547, 307);
            this.panelMKRecSeqInput.TabIndex = 21;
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
            this.nilesShapeMK.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMK.Size = new System.Drawing.Size(536, 23);
            this.nilesShapeMK.TabIndex = 27;
            this.nilesShapeMK.Text = "Master Key";
            this.nilesShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesXGridMKRecSeqInput
            // 
            this.nilesXGridMKRecSeqInput.AllowDrop = true;
            this.nilesXGridMKRecSeqInput.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridMKRecSeqInput.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKRecSeqInput.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridMKRecSeqInput.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridMKRecSeqInput.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridMKRecSeqInput.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridMKRecSeqInput.ColumnWrap = false;
            this.nilesXGridMKRecSeqInput.ContextMenuStrip = this.contextMenuStrip1;
            this.nilesXGridMKRecSeqInput.DoubleBufferingEnabled = true;
            this.nilesXGridMKRecSeqInput.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridMKRecSeqInput.EditColumnWithF2 = -1;
            this.nilesXGridMKRecSeqInput.EnableDrag = false;
            this.nilesXGridMKRecSeqInput.EnableDrop = true;
            this.nilesXGridMKRecSeqInput.EnableMouseWheel = true;
            this.nilesXGridMKRecSeqInput.GridDesign = "20!1!3!Key!0!Key!50!Label!0!Label!100!TV Input Sequence!0!Receiver Input Sequence" +
    "!385!";
            this.nilesXGridMKRecSeqInput.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMKRecSeqInput.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.nilesXGridMKRecSeqInput.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.nilesXGridMKRecSeqInput.HeaderForeColor = System.Drawing.Color.White;
            this.nilesXGridMKRecSeqInput.HeaderWrap = true;
            this.nilesXGridMKRecSeqInput.Location = new System.Drawing.Point(3, 36);
            this.nilesXGridMKRecSeqInput.MaxRowDesign = 12;
            this.nilesXGridMKRecSeqInput.Name = "nilesXGridMKRecSeqInput";
            this.nilesXGridMKRecSeqInput.SelectedIndex = -1;
            this.nilesXGridMKRecSeqInput.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridMKRecSeqInput.ShowSelected = true;
            this.nilesXGridMKRecSeqInput.Size = new System.Drawing.Size(540, 268);
            this.nilesXGridMKRecSeqInput.TabIndex = 1;
            this.nilesXGridMKRecSeqInput.TabStop = false;
            this.nilesXGridMKRecSeqInput.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridMKRecSeqInput_GridMouseDown);
            this.nilesXGridMKRecSeqInput.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKRecSeqInput_GridDragOver);
            this.nilesXGridMKRecSeqInput.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridMKRecSeqInput_GridDragDrop);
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
            // keyCodeAndDelayRecSeqInput
            // 
            this.keyCodeAndDelayRecSeqInput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.keyCodeAndDelayRecSeqInput.Location = new System.Drawing.Point(618, 151);
            this.keyCodeAndDelayRecSeqInput.Name = "keyCodeAndDelayRecSeqInput";
            this.keyCodeAndDelayRecSeqInput.Size = new System.Drawing.Size(374, 332);
            this.keyCodeAndDelayRecSeqInput.TabIndex = 22;
            this.keyCodeAndDelayRecSeqInput.TabStop = false;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(194, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(631, 65);
            this.labelTitle.TabIndex = 34;
            this.labelTitle.Text = "Select a Master Key and Create the Receiver Input\r\nSequence from the Provided Lis" +
    "ts";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRightClick
            // 
            this.labelRightClick.AutoSize = true;
            this.labelRightClick.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightClick.Location = new System.Drawing.Point(173, 482);
            this.labelRightClick.Name = "labelRightClick";
            this.labelRightClick.Size = new System.Drawing.Size(273, 16);
            this.labelRightClick.TabIndex = 43;
            this.labelRightClick.Text = "Right click sequence to edit or remove";
            this.labelRightClick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKRecSequenceInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelRightClick);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.keyCodeAndDelayRecSeqInput);
            this.Controls.Add(this.panelMKRecSeqInput);
            this.Name = "MKRecSequenceInput";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelMKRecSeqInput.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelMKRecSeqInput;
        private PriroBex.ZalvazoXGrid nilesXGridMKRecSeqInput;
        private PriroBex.ZalvazoShape nilesShapeMK;
        private KeyCodeAndDelay keyCodeAndDelayRecSeqInput;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_EditSeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_DeleteSeq;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_CopySeq;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_PasteSeq;
        private System.Windows.Forms.Label labelRightClick;
    }
}
