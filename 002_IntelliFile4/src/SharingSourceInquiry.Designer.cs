namespace IntelliFile4
{
    partial class SharingSourceInquiry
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
            this.panelSharingSourceInquiry = new System.Windows.Forms.Panel();
            this.radioButtonSharingSourceNo = new System.Windows.Forms.RadioButton();
            this.radioButtonSharingSourceYes = new System.Windows.Forms.RadioButton();
            this.textBoxSharingSourceInqury = new System.Windows.Forms.TextBox();
            this.panelSharingSourceInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSharingSourceInquiry
            // 
            this.panelSharingSourceInquiry.Controls.Add(this.radioButtonSharingSourceNo);
            this.panelSharingSourceInquiry.Controls.Add(this.radioButtonSharingSourceYes);
            this.panelSharingSourceInquiry.Controls.Add(this.textBoxSharingSourceInqury);
            this.panelSharingSourceInquiry.Location = new System.Drawing.Point(211, 154);
            this.panelSharingSourceInquiry.Name = "panelSharingSourceInquiry";
            this.panelSharingSourceInquiry.Size = new System.Drawing.Size(597, 282);
            this.panelSharingSourceInquiry.TabIndex = 1;
            // 
            // radioButtonSharingSourceNo
            // 
            this.radioButtonSharingSourceNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonSharingSourceNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSharingSourceNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonSharingSourceNo.Location = new System.Drawing.Point(353, 216);
            this.radioButtonSharingSourceNo.Name = "radioButtonSharingSourceNo";
            this.radioButtonSharingSourceNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonSharingSourceNo.TabIndex = 2;
            this.radioButtonSharingSourceNo.Text = "No";
            this.radioButtonSharingSourceNo.UseVisualStyleBackColor = false;
            this.radioButtonSharingSourceNo.Click += new System.EventHandler(this.radioButtonSharingSourceNo_Click);
            // 
            // radioButtonSharingSourceYes
            // 
            this.radioButtonSharingSourceYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonSharingSourceYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonSharingSourceYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonSharingSourceYes.Location = new System.Drawing.Point(181, 216);
            this.radioButtonSharingSourceYes.Name = "radioButtonSharingSourceYes";
            this.radioButtonSharingSourceYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonSharingSourceYes.TabIndex = 1;
            this.radioButtonSharingSourceYes.Text = "Yes";
            this.radioButtonSharingSourceYes.UseVisualStyleBackColor = false;
            this.radioButtonSharingSourceYes.Click += new System.EventHandler(this.radioButtonSharingSourceYes_Click);
            // 
            // textBoxSharingSourceInqury
            // 
            this.textBoxSharingSourceInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxSharingSourceInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxSharingSourceInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxSharingSourceInqury.Location = new System.Drawing.Point(9, 9);
            this.textBoxSharingSourceInqury.Multiline = true;
            this.textBoxSharingSourceInqury.Name = "textBoxSharingSourceInqury";
            this.textBoxSharingSourceInqury.ReadOnly = true;
            this.textBoxSharingSourceInqury.Size = new System.Drawing.Size(580, 264);
            this.textBoxSharingSourceInqury.TabIndex = 0;
            this.textBoxSharingSourceInqury.TabStop = false;
            this.textBoxSharingSourceInqury.Text = "\r\n\r\nIs the home theater sharing sources\r\nwith a Zalvazo MultiZone Receiver via \r\nan Ethernet connection?";
            this.textBoxSharingSourceInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // SharingSourceInquiry
            // 
            this.Controls.Add(this.panelSharingSourceInquiry);
            this.Name = "SharingSourceInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelSharingSourceInquiry.ResumeLayout(false);
            this.panelSharingSourceInquiry.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelSharingSourceInquiry;
        private System.Windows.Forms.RadioButton radioButtonSharingSourceNo;
        private System.Windows.Forms.RadioButton radioButtonSharingSourceYes;
        private System.Windows.Forms.TextBox textBoxSharingSourceInqury;
    }
}
