namespace IC2FirmwareUpdate
{
    partial class wzdMain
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
            this.prgssBar = new System.Windows.Forms.ProgressBar();
            this.listboxStatus = new System.Windows.Forms.ListBox();
            this.shapeTitle = new PriroBex.ZalvazoShape();
            this.gridInfo = new PriroBex.ZalvazoXGrid();
            this.buttonDone = new PriroBex.ZalvazoButton();
            this.SuspendLayout();
            // 
            // prgssBar
            // 
            this.prgssBar.BackColor = System.Drawing.Color.White;
            this.prgssBar.ForeColor = System.Drawing.Color.Blue;
            this.prgssBar.Location = new System.Drawing.Point(490, 297);
            this.prgssBar.Name = "prgssBar";
            this.prgssBar.Size = new System.Drawing.Size(114, 16);
            this.prgssBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.prgssBar.TabIndex = 13;
            // 
            // listboxStatus
            // 
            this.listboxStatus.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(4)))), ((int)(((byte)(102)))));
            this.listboxStatus.FormattingEnabled = true;
            this.listboxStatus.Location = new System.Drawing.Point(49, 249);
            this.listboxStatus.Name = "listboxStatus";
            this.listboxStatus.Size = new System.Drawing.Size(435, 251);
            this.listboxStatus.TabIndex = 11;
            this.listboxStatus.TabStop = false;
            this.listboxStatus.UseTabStops = false;
            // 
            // shapeTitle
            // 
            this.shapeTitle.BackColor = System.Drawing.Color.Transparent;
            this.shapeTitle.BackRegion = System.Drawing.Color.Orange;
            this.shapeTitle.Cut = 4;
            this.shapeTitle.EdgeRegion = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(4)))), ((int)(((byte)(102)))));
            this.shapeTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.shapeTitle.ForeColor = System.Drawing.Color.Black;
            this.shapeTitle.Location = new System.Drawing.Point(49, 14);
            this.shapeTitle.Name = "shapeTitle";
            this.shapeTitle.Shape = PriroBex.EnShape.Rectangle;
            this.shapeTitle.Size = new System.Drawing.Size(555, 30);
            this.shapeTitle.TabIndex = 10;
            this.shapeTitle.Text = "iC2 Firmware Update";
            this.shapeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gridInfo
            // 
            this.gridInfo.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridInfo.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridInfo.ColumnBackColorRegion = System.Drawing.Color.White;
            this.gridInfo.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.gridInfo.ColumnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(6)))), ((int)(((byte)(4)))), ((int)(((byte)(102)))));
            this.gridInfo.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.gridInfo.ColumnWrap = true;
            this.gridInfo.DoubleBufferingEnabled = true;
            this.gridInfo.EdgeColor = System.Drawing.Color.Navy;
            this.gridInfo.EditColumnWithF2 = -1;
            this.gridInfo.EnableDrag = false;
            this.gridInfo.EnableDrop = false;
            this.gridInfo.EnableMouseWheel = false;
            this.gridInfo.GridDesign = "24!1!4!Component!0!Component!200!Component Version!0!Component Version!150!Update Version!0!Update Version!150!Done!5!Done!50!";
            this.gridInfo.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.gridInfo.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.gridInfo.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridInfo.HeaderForeColor = System.Drawing.Color.White;
            this.gridInfo.HeaderWrap = true;
            this.gridInfo.Location = new System.Drawing.Point(49, 54);
            this.gridInfo.MaxRowDesign = 0;
            this.gridInfo.Name = "gridInfo";
            this.gridInfo.SelectedIndex = -1;
            this.gridInfo.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.gridInfo.ShowSelected = true;
            this.gridInfo.Size = new System.Drawing.Size(555, 184);
            this.gridInfo.TabIndex = 9;
            // 
            // buttonDone
            // 
            this.buttonDone.BackColor = System.Drawing.Color.Transparent;
            this.buttonDone.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonDone.ForeColor = System.Drawing.Color.White;
            this.buttonDone.Location = new System.Drawing.Point(490, 249);
            this.buttonDone.Name = "buttonDone";
            this.buttonDone.Scheme = PriroBex.EnSchemes.Blue;
            this.buttonDone.Size = new System.Drawing.Size(114, 41);
            this.buttonDone.TabIndex = 8;
            this.buttonDone.Text = "DONE";
            this.buttonDone.UseVisualStyleBackColor = true;
            this.buttonDone.Click += new System.EventHandler(this.buttonDone_Click);
            // 
            // wzdMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.prgssBar);
            this.Controls.Add(this.listboxStatus);
            this.Controls.Add(this.shapeTitle);
            this.Controls.Add(this.gridInfo);
            this.Controls.Add(this.buttonDone);
            this.Name = "wzdMain";
            this.Size = new System.Drawing.Size(656, 515);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ProgressBar prgssBar;
        private System.Windows.Forms.ListBox listboxStatus;
        private PriroBex.ZalvazoShape shapeTitle;
        private PriroBex.ZalvazoXGrid gridInfo;
        private PriroBex.ZalvazoButton buttonDone;
    }
}
