namespace IntelliFile4
{
    partial class UsingMSUAsRepeaterInquiry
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

        private void InitializeComponent()
        {
            this.panelUsingMSUAsRepeaterInquiry = new System.Windows.Forms.Panel();
            this.radioButtonUsingMSUAsRepeaterNo = new System.Windows.Forms.RadioButton();
            this.radioButtonUsingMSUAsRepeaterYes = new System.Windows.Forms.RadioButton();
            this.textBoxUsingMSUAsRepeaterInqury = new System.Windows.Forms.TextBox();
            this.panelUsingMSUAsRepeaterInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUsingMSUAsRepeaterInquiry
            // 
            this.panelUsingMSUAsRepeaterInquiry.Controls.Add(this.radioButtonUsingMSUAsRepeaterNo);
            this.panelUsingMSUAsRepeaterInquiry.Controls.Add(this.radioButtonUsingMSUAsRepeaterYes);
            this.panelUsingMSUAsRepeaterInquiry.Controls.Add(this.textBoxUsingMSUAsRepeaterInqury);
            this.panelUsingMSUAsRepeaterInquiry.Location = new System.Drawing.Point(211, 154);
            this.panelUsingMSUAsRepeaterInquiry.Name = "panelUsingMSUAsRepeaterInquiry";
            this.panelUsingMSUAsRepeaterInquiry.Size = new System.Drawing.Size(597, 282);
            this.panelUsingMSUAsRepeaterInquiry.TabIndex = 1;
            // 
            // radioButtonUsingMSUAsRepeaterNo
            // 
            this.radioButtonUsingMSUAsRepeaterNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonUsingMSUAsRepeaterNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonUsingMSUAsRepeaterNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonUsingMSUAsRepeaterNo.Location = new System.Drawing.Point(343, 197);
            this.radioButtonUsingMSUAsRepeaterNo.Name = "radioButtonUsingMSUAsRepeaterNo";
            this.radioButtonUsingMSUAsRepeaterNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonUsingMSUAsRepeaterNo.TabIndex = 2;
            this.radioButtonUsingMSUAsRepeaterNo.Text = "No";
            this.radioButtonUsingMSUAsRepeaterNo.UseVisualStyleBackColor = false;
            this.radioButtonUsingMSUAsRepeaterNo.Click += new System.EventHandler(this.radioButtonUsingMSUAsRepeaterNo_Click);
            // 
            // radioButtonUsingMSUAsRepeaterYes
            // 
            this.radioButtonUsingMSUAsRepeaterYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonUsingMSUAsRepeaterYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonUsingMSUAsRepeaterYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonUsingMSUAsRepeaterYes.Location = new System.Drawing.Point(182, 197);
            this.radioButtonUsingMSUAsRepeaterYes.Name = "radioButtonUsingMSUAsRepeaterYes";
            this.radioButtonUsingMSUAsRepeaterYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonUsingMSUAsRepeaterYes.TabIndex = 1;
            this.radioButtonUsingMSUAsRepeaterYes.Text = "Yes";
            this.radioButtonUsingMSUAsRepeaterYes.UseVisualStyleBackColor = false;
            this.radioButtonUsingMSUAsRepeaterYes.Click += new System.EventHandler(this.radioButtonUsingMSUAsRepeaterYes_Click);
            // 
            // textBoxUsingMSUAsRepeaterInqury
            // 
            this.textBoxUsingMSUAsRepeaterInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxUsingMSUAsRepeaterInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxUsingMSUAsRepeaterInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxUsingMSUAsRepeaterInqury.Location = new System.Drawing.Point(9, 9);
            this.textBoxUsingMSUAsRepeaterInqury.Multiline = true;
            this.textBoxUsingMSUAsRepeaterInqury.Name = "textBoxUsingMSUAsRepeaterInqury";
            this.textBoxUsingMSUAsRepeaterInqury.ReadOnly = true;
            this.textBoxUsingMSUAsRepeaterInqury.Size = new System.Drawing.Size(580, 264);
            this.textBoxUsingMSUAsRepeaterInqury.TabIndex = 0;
            this.textBoxUsingMSUAsRepeaterInqury.TabStop = false;
            this.textBoxUsingMSUAsRepeaterInqury.Text = "\r\n\r\nAre You Using the HT-MSU as a Repeater\r\nfor the MultiZone RF Network?\r\n";
            this.textBoxUsingMSUAsRepeaterInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // UsingMSUAsRepeaterInquiry
            // 
            this.Controls.Add(this.panelUsingMSUAsRepeaterInquiry);
            this.Name = "UsingMSUAsRepeaterInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelUsingMSUAsRepeaterInquiry.ResumeLayout(false);
            this.panelUsingMSUAsRepeaterInquiry.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelUsingMSUAsRepeaterInquiry;
        private System.Windows.Forms.RadioButton radioButtonUsingMSUAsRepeaterNo;
        private System.Windows.Forms.RadioButton radioButtonUsingMSUAsRepeaterYes;
        private System.Windows.Forms.TextBox textBoxUsingMSUAsRepeaterInqury;
    }
}
