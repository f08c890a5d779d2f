namespace IntelliFile4
{
    partial class ExtendedProgrammingInquiry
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
            this.panelBasicInquiry = new System.Windows.Forms.Panel();
            this.radioButtonTransferSave = new System.Windows.Forms.RadioButton();
            this.radioButtonReview = new System.Windows.Forms.RadioButton();
            this.textBoxAdvancedInquiry = new System.Windows.Forms.TextBox();
            this.panelBasicInquiry.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBasicInquiry
            // 
            this.panelBasicInquiry.Controls.Add(this.radioButtonTransferSave);
            this.panelBasicInquiry.Controls.Add(this.radioButtonReview);
            this.panelBasicInquiry.Controls.Add(this.textBoxAdvancedInquiry);
            this.panelBasicInquiry.Location = new System.Drawing.Point(157, 154);
            this.panelBasicInquiry.Name = "panelBasicInquiry";
            this.panelBasicInquiry.Size = new System.Drawing.Size(712, 268);
            this.panelBasicInquiry.TabIndex = 1;
            // 
            // radioButtonTransferSave
            // 
            this.radioButtonTransferSave.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonTransferSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTransferSave.ForeColor = System.Drawing.Color.White;
            this.radioButtonTransferSave.Location = new System.Drawing.Point(379, 216);
            this.radioButtonTransferSave.Name = "radioButtonTransferSave";
            this.radioButtonTransferSave.Size = new System.Drawing.Size(92, 24);
            this.radioButtonTransferSave.TabIndex = 2;
            this.radioButtonTransferSave.Text = "Transfer";
            this.radioButtonTransferSave.UseVisualStyleBackColor = false;
            this.radioButtonTransferSave.Click += new System.EventHandler(this.radioButtonTransferSave_Click);
            // 
            // radioButtonReview
            // 
            this.radioButtonReview.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.radioButtonReview.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonReview.ForeColor = System.Drawing.Color.White;
            this.radioButtonReview.Location = new System.Drawing.Point(242, 216);
            this.radioButtonReview.Name = "radioButtonReview";
            this.radioButtonReview.Size = new System.Drawing.Size(80, 24);
            this.radioButtonReview.TabIndex = 1;
            this.radioButtonReview.Text = "Review";
            this.radioButtonReview.UseVisualStyleBackColor = false;
            this.radioButtonReview.Click += new System.EventHandler(this.radioButtonReview_Click);
            // 
            // textBoxAdvancedInquiry
            // 
            this.textBoxAdvancedInquiry.BackColor = System.Drawing.SystemColors.MenuHighlight;
            this.textBoxAdvancedInquiry.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxAdvancedInquiry.ForeColor = System.Drawing.Color.White;
            this.textBoxAdvancedInquiry.Location = new System.Drawing.Point(6, 8);
            this.textBoxAdvancedInquiry.Multiline = true;
            this.textBoxAdvancedInquiry.Name = "textBoxAdvancedInquiry";
            this.textBoxAdvancedInquiry.ReadOnly = true;
            this.textBoxAdvancedInquiry.Size = new System.Drawing.Size(700, 251);
            this.textBoxAdvancedInquiry.TabIndex = 0;
            this.textBoxAdvancedInquiry.TabStop = false;
            this.textBoxAdvancedInquiry.Text = "\r\nCongratulations!\r\n\r\nExtended programming of the Orvale Home Theater\r\nAutomation" +
                " & Control System has been completed.\r\n\r\nDo you wish to......";
            this.textBoxAdvancedInquiry.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ExtendedProgrammingInquiry
            // 
            this.Controls.Add(this.panelBasicInquiry);
            this.Name = "ExtendedProgrammingInquiry";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelBasicInquiry.ResumeLayout(false);
            this.panelBasicInquiry.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelBasicInquiry;
        private System.Windows.Forms.RadioButton radioButtonTransferSave;
        private System.Windows.Forms.RadioButton radioButtonReview;
        private System.Windows.Forms.TextBox textBoxAdvancedInquiry;
    }
}
