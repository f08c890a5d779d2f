namespace IntelliFile4
{
    partial class MKLabels
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelMK = new System.Windows.Forms.Panel();
            this.nilesXGridMK = new PriroBex.ZalvazoXGrid();
            this.nilesShapeLabel = new PriroBex.ZalvazoShape();
            this.nilesShapeKey = new PriroBex.ZalvazoShape();
            this.nilesShapeMK = new PriroBex.ZalvazoShape();
            this.panelMK.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMK
            // 
            this.panelMK.Controls.Add(this.nilesXGridMK);
            this.panelMK.Controls.Add(this.nilesShapeLabel);
            this.panelMK.Controls.Add(this.nilesShapeKey);
            this.panelMK.Controls.Add(this.nilesShapeMK);
            this.panelMK.Location = new System.Drawing.Point(3, 3);
            this.panelMK.Name = "panelMK";
            this.panelMK.Size = new System.Drawing.Size(142, 305);
            this.panelMK.TabIndex = 26;
            // 
            // nilesXGridMK
            // 
            this.nilesXGridMK.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridMK.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMK.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridMK.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridMK.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridMK.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridMK.ColumnWrap = false;
            this.nilesXGridMK.DoubleBufferingEnabled = true;
            this.nilesXGridMK.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridMK.EditColumnWithF2 = -1;
            this.nilesXGridMK.EnableDrag = false;
            this.nilesXGridMK.EnableDrop = false;
            this.nilesXGridMK.EnableMouseWheel = false;
            this.nilesXGridMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesXGridMK.GridDesign = "20!0!2!Key #!0!Key #!35!Label!0!Label!97!";
            this.nilesXGridMK.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridMK.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.nilesXGridMK.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.nilesXGridMK.HeaderForeColor = System.Drawing.Color.Black;
            this.nilesXGridMK.HeaderWrap = true;
            this.nilesXGridMK.Location = new System.Drawing.Point(3, 56);
            this.nilesXGridMK.MaxRowDesign = 12;
            this.nilesXGridMK.Name = "nilesXGridMK";
            this.nilesXGridMK.SelectedIndex = -1;
            this.nilesXGridMK.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridMK.ShowSelected = true;
            this.nilesXGridMK.Size = new System.Drawing.Size(137, 249);
            this.nilesXGridMK.TabIndex = 24;
            this.nilesXGridMK.TabStop = false;
            this.nilesXGridMK.m_SelIndexChanged += new PriroBex.SelectedIndexDeleg(this.nilesXGridMK_m_SelIndexChanged);
            this.nilesXGridMK.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridMK_GridMouseDown);
            this.nilesXGridMK.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridMK_GridMouseUp);
            // 
            // nilesShapeLabel
            // 
            this.nilesShapeLabel.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeLabel.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeLabel.Cut = 4;
            this.nilesShapeLabel.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeLabel.ForeColor = System.Drawing.Color.White;
            this.nilesShapeLabel.Location = new System.Drawing.Point(44, 32);
            this.nilesShapeLabel.Name = "nilesShapeLabel";
            this.nilesShapeLabel.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeLabel.Size = new System.Drawing.Size(95, 20);
            this.nilesShapeLabel.TabIndex = 26;
            this.nilesShapeLabel.Text = "Label    ";
            this.nilesShapeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeKey
            // 
            this.nilesShapeKey.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeKey.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeKey.Cut = 4;
            this.nilesShapeKey.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeKey.ForeColor = System.Drawing.Color.White;
            this.nilesShapeKey.Location = new System.Drawing.Point(2, 32);
            this.nilesShapeKey.Name = "nilesShapeKey";
            this.nilesShapeKey.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeKey.Size = new System.Drawing.Size(40, 20);
            this.nilesShapeKey.TabIndex = 25;
            this.nilesShapeKey.Text = "Key";
            this.nilesShapeKey.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeMK
            // 
            this.nilesShapeMK.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeMK.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeMK.Cut = 4;
            this.nilesShapeMK.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeMK.Location = new System.Drawing.Point(2, 6);
            this.nilesShapeMK.Name = "nilesShapeMK";
            this.nilesShapeMK.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeMK.Size = new System.Drawing.Size(137, 23);
            this.nilesShapeMK.TabIndex = 24;
            this.nilesShapeMK.Text = "Master Key";
            this.nilesShapeMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MKLabels
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMK);
            this.Name = "MKLabels";
            this.Size = new System.Drawing.Size(149, 314);
            this.panelMK.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMK;
        private PriroBex.ZalvazoXGrid nilesXGridMK;
        private PriroBex.ZalvazoShape nilesShapeLabel;
        private PriroBex.ZalvazoShape nilesShapeKey;
        private PriroBex.ZalvazoShape nilesShapeMK;


    }
}
