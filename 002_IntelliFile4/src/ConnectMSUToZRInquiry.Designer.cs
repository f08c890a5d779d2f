namespace IntelliFile4
{
	partial class ConnectMSUToZRInquiry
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
			this.panelConnectMSUToZRInquiry = new System.Windows.Forms.Panel();
			this.radioButtonConnectMSUZRNo = new System.Windows.Forms.RadioButton();
			this.radioButtonConnectMSUZRYes = new System.Windows.Forms.RadioButton();
			this.textBoxConnectMSUZRInqury = new System.Windows.Forms.TextBox();
			this.panelConnectMSUToZRInquiry.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelConnectMSUToZRInquiry
			// 
			this.panelConnectMSUToZRInquiry.Controls.Add(this.radioButtonConnectMSUZRNo);
			this.panelConnectMSUToZRInquiry.Controls.Add(this.radioButtonConnectMSUZRYes);
			this.panelConnectMSUToZRInquiry.Controls.Add(this.textBoxConnectMSUZRInqury);
			this.panelConnectMSUToZRInquiry.Location = new System.Drawing.Point(211, 154);
			this.panelConnectMSUToZRInquiry.Name = "panelConnectMSUToZRInquiry";
			this.panelConnectMSUToZRInquiry.Size = new System.Drawing.Size(597, 282);
			this.panelConnectMSUToZRInquiry.TabIndex = 1;
			// 
			// radioButtonConnectMSUZRNo
			// 
			this.radioButtonConnectMSUZRNo.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonConnectMSUZRNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonConnectMSUZRNo.ForeColor = System.Drawing.Color.White;
			this.radioButtonConnectMSUZRNo.Location = new System.Drawing.Point(364, 230);
			this.radioButtonConnectMSUZRNo.Name = "radioButtonConnectMSUZRNo";
			this.radioButtonConnectMSUZRNo.Size = new System.Drawing.Size(71, 24);
			this.radioButtonConnectMSUZRNo.TabIndex = 2;
			this.radioButtonConnectMSUZRNo.Text = "No";
			this.radioButtonConnectMSUZRNo.UseVisualStyleBackColor = false;
			this.radioButtonConnectMSUZRNo.Click += new System.EventHandler(this.radioButtonSharingSourceNo_Click);
			// 
			// radioButtonConnectMSUZRYes
			// 
			this.radioButtonConnectMSUZRYes.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.radioButtonConnectMSUZRYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.radioButtonConnectMSUZRYes.ForeColor = System.Drawing.Color.White;
			this.radioButtonConnectMSUZRYes.Location = new System.Drawing.Point(192, 230);
			this.radioButtonConnectMSUZRYes.Name = "radioButtonConnectMSUZRYes";
			this.radioButtonConnectMSUZRYes.Size = new System.Drawing.Size(71, 24);
			this.radioButtonConnectMSUZRYes.TabIndex = 1;
			this.radioButtonConnectMSUZRYes.Text = "Yes";
			this.radioButtonConnectMSUZRYes.UseVisualStyleBackColor = false;
			this.radioButtonConnectMSUZRYes.Click += new System.EventHandler(this.radioButtonSharingSourceYes_Click);
			// 
			// textBoxConnectMSUZRInqury
			// 
			this.textBoxConnectMSUZRInqury.BackColor = System.Drawing.SystemColors.MenuHighlight;
			this.textBoxConnectMSUZRInqury.Font = new System.Drawing.Font("Microsoft Sans Serif", 17F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxConnectMSUZRInqury.ForeColor = System.Drawing.Color.White;
			this.textBoxConnectMSUZRInqury.Location = new System.Drawing.Point(11, 10);
			this.textBoxConnectMSUZRInqury.Multiline = true;
			this.textBoxConnectMSUZRInqury.Name = "textBoxConnectMSUZRInqury";
			this.textBoxConnectMSUZRInqury.ReadOnly = true;
			this.textBoxConnectMSUZRInqury.Size = new System.Drawing.Size(576, 260);
			this.textBoxConnectMSUZRInqury.TabIndex = 0;
			this.textBoxConnectMSUZRInqury.TabStop = false;
			this.textBoxConnectMSUZRInqury.Text = "\r\n\r\n\r\nAre you connecting the HT-MSU to an\r\n" +
    "IR-Controlled MultiZone Receiver?";
			this.textBoxConnectMSUZRInqury.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// ConnectMSUToZRInquiry
			// 
			this.Controls.Add(this.panelConnectMSUToZRInquiry);
			this.Name = "ConnectMSUToZRInquiry";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelConnectMSUToZRInquiry.ResumeLayout(false);
			this.panelConnectMSUToZRInquiry.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Panel panelConnectMSUToZRInquiry;
		private System.Windows.Forms.RadioButton radioButtonConnectMSUZRNo;
		private System.Windows.Forms.RadioButton radioButtonConnectMSUZRYes;
		private System.Windows.Forms.TextBox textBoxConnectMSUZRInqury;
	}
}
