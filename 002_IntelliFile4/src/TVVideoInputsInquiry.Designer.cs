namespace IntelliFile4
{
    partial class TVVideoInputsInquiry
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
            this.panelTVInputInquiry = new System.Windows.Forms.Panel();
            this.labelTV1 = new System.Windows.Forms.Label();
            this.deviceFunctionsTVInputInquiry = new IntelliFile4.DeviceFunctions();
            this.radioButtonTVInputInquiryNo = new System.Windows.Forms.RadioButton();
            this.radioButtonTVInputInquiryYes = new System.Windows.Forms.RadioButton();
            this.textBoxTVInputInqury = new System.Windows.Forms.TextBox();
            this.panelTVInputInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTVInputInquiry
            // 
            this.panelTVInputInquiry.Controls.Add(this.labelTV1);
            this.panelTVInputInquiry.Controls.Add(this.deviceFunctionsTVInputInquiry);
            this.panelTVInputInquiry.Controls.Add(this.radioButtonTVInputInquiryNo);
            this.panelTVInputInquiry.Controls.Add(this.radioButtonTVInputInquiryYes);
            this.panelTVInputInquiry.Controls.Add(this.textBoxTVInputInqury);
            this.panelTVInputInquiry.Location = new System.Drawing.Point(157, 154);
            this.panelTVInputInquiry.Name = "panelTVInputInquiry";
            this.panelTVInputInquiry.Size = new System.Drawing.Size(712, 306);
            this.panelTVInputInquiry.TabIndex = 1;
            // 
            // labelTV1
            // 
            this.labelTV1.AutoSize = true;
            this.labelTV1.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelTV1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTV1.ForeColor = System.Drawing.Color.White;
            this.labelTV1.Location = new System.Drawing.Point(446, 111);
            this.labelTV1.Name = "labelTV1";
            this.labelTV1.Size = new System.Drawing.Size(54, 26);
            this.labelTV1.TabIndex = 9;
            this.labelTV1.Text = "TV?";
            // 
            // deviceFunctionsTVInputInquiry
            // 
            this.deviceFunctionsTVInputInquiry.BackColor = System.Drawing.Color.FromArgb(245, 249, 250);
            this.deviceFunctionsTVInputInquiry.DblClickSeqItem = null;
            this.deviceFunctionsTVInputInquiry.DraggedRow = 0;
            this.deviceFunctionsTVInputInquiry.Location = new System.Drawing.Point(578, 3);
            this.deviceFunctionsTVInputInquiry.Name = "deviceFunctionsTVInputInquiry";
            this.deviceFunctionsTVInputInquiry.Size = new System.Drawing.Size(133, 301);
            this.deviceFunctionsTVInputInquiry.TabIndex = 0;
            // 
            // radioButtonTVInputInquiryNo
            // 
            this.radioButtonTVInputInquiryNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonTVInputInquiryNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTVInputInquiryNo.ForeColor = System.Drawing.Color.White;
            this.radioButtonTVInputInquiryNo.Location = new System.Drawing.Point(384, 212);
            this.radioButtonTVInputInquiryNo.Name = "radioButtonTVInputInquiryNo";
            this.radioButtonTVInputInquiryNo.Size = new System.Drawing.Size(71, 24);
            this.radioButtonTVInputInquiryNo.TabIndex = 2;
            this.radioButtonTVInputInquiryNo.Text = "No";
            this.radioButtonTVInputInquiryNo.UseVisualStyleBackColor = false;
            this.radioButtonTVInputInquiryNo.Click += new System.EventHandler(this.radioButtonTVInputInquiryNo_Click);
            // 
            // radioButtonTVInputInquiryYes
            // 
            this.radioButtonTVInputInquiryYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonTVInputInquiryYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTVInputInquiryYes.ForeColor = System.Drawing.Color.White;
            this.radioButtonTVInputInquiryYes.Location = new System.Drawing.Point(166, 212);
            this.radioButtonTVInputInquiryYes.Name = "radioButtonTVInputInquiryYes";
            this.radioButtonTVInputInquiryYes.Size = new System.Drawing.Size(71, 24);
            this.radioButtonTVInputInquiryYes.TabIndex = 1;
            this.radioButtonTVInputInquiryYes.Text = "Yes";
            this.radioButtonTVInputInquiryYes.UseVisualStyleBackColor = false;
            this.radioButtonTVInputInquiryYes.Click += new System.EventHandler(this.radioButtonTVInputInquiryYes_Click);
            // 
            // textBoxTVInputInqury
            // 
            this.textBoxTVInputInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxTVInputInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTVInputInqury.ForeColor = System.Drawing.Color.White;
            this.textBoxTVInputInqury.Location = new System.Drawing.Point(7, 8);
            this.textBoxTVInputInqury.Multiline = true;
            this.textBoxTVInputInqury.Name = "textBoxTVInputInqury";
            this.textBoxTVInputInqury.ReadOnly = true;
            this.textBoxTVInputInqury.Size = new System.Drawing.Size(571, 291);
            this.textBoxTVInputInqury.TabIndex = 0;
            this.textBoxTVInputInqury.TabStop = false;
            this.textBoxTVInputInqury.Text = "\r\n\r\n\r\nAfter reviewing the TV codes, is there a unique\r\ncode to select each video input on        \r\n";
            this.textBoxTVInputInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // TVVideoInputsInquiry
            // 
            this.Controls.Add(this.panelTVInputInquiry);
            this.Name = "TVVideoInputsInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTVInputInquiry.ResumeLayout(false);
            this.panelTVInputInquiry.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelTVInputInquiry;
        private System.Windows.Forms.RadioButton radioButtonTVInputInquiryNo;
        private System.Windows.Forms.RadioButton radioButtonTVInputInquiryYes;
        private System.Windows.Forms.TextBox textBoxTVInputInqury;
        private DeviceFunctions deviceFunctionsTVInputInquiry;
        private System.Windows.Forms.Label labelTV1;
    }
}
