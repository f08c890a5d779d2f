namespace IntelliFile4
{
    partial class TwelveVoltSetup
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
            this.label12VoltSetup = new System.Windows.Forms.Label();
            this.panel12Volt = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel2Dur = new System.Windows.Forms.Panel();
            this.comboBoxDurationTV = new System.Windows.Forms.ComboBox();
            this.labelDurationTV = new System.Windows.Forms.Label();
            this.radioButtonMomentaryTV = new System.Windows.Forms.RadioButton();
            this.radioButtonFixedTV = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox12Volt2 = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.zalvazoShape2 = new PriroBex.ZalvazoShape();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1Dur = new System.Windows.Forms.Panel();
            this.comboBoxDurationRec = new System.Windows.Forms.ComboBox();
            this.labelDurationRec = new System.Windows.Forms.Label();
            this.radioButtonMomentaryRec = new System.Windows.Forms.RadioButton();
            this.radioButtonFixedRec = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox12Volt1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.zalvazoShape1 = new PriroBex.ZalvazoShape();
            this.zalvazoShape12volt = new PriroBex.ZalvazoShape();
            this.panel12Volt.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel2Dur.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel1Dur.SuspendLayout();
            this.SuspendLayout();
            // 
            // label12VoltSetup
            // 
            this.label12VoltSetup.AutoSize = true;
            this.label12VoltSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12VoltSetup.Location = new System.Drawing.Point(211, 18);
            this.label12VoltSetup.Name = "label12VoltSetup";
            this.label12VoltSetup.Size = new System.Drawing.Size(597, 29);
            this.label12VoltSetup.TabIndex = 10;
            this.label12VoltSetup.Text = "Select the 12V Trigger Output Modes and Settings";
            // 
            // panel12Volt
            // 
            this.panel12Volt.Controls.Add(this.panel2);
            this.panel12Volt.Controls.Add(this.panel1);
            this.panel12Volt.Controls.Add(this.zalvazoShape12volt);
            this.panel12Volt.Location = new System.Drawing.Point(199, 170);
            this.panel12Volt.Name = "panel12Volt";
            this.panel12Volt.Size = new System.Drawing.Size(620, 231);
            this.panel12Volt.TabIndex = 27;
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Controls.Add(this.panel2Dur);
            this.panel2.Controls.Add(this.radioButtonMomentaryTV);
            this.panel2.Controls.Add(this.radioButtonFixedTV);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.comboBox12Volt2);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.zalvazoShape2);
            this.panel2.Location = new System.Drawing.Point(312, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(300, 191);
            this.panel2.TabIndex = 8;
            // 
            // panel2Dur
            // 
            this.panel2Dur.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2Dur.Controls.Add(this.comboBoxDurationTV);
            this.panel2Dur.Controls.Add(this.labelDurationTV);
            this.panel2Dur.Location = new System.Drawing.Point(106, 144);
            this.panel2Dur.Name = "panel2Dur";
            this.panel2Dur.Size = new System.Drawing.Size(187, 31);
            this.panel2Dur.TabIndex = 13;
            // 
            // comboBoxDurationTV
            // 
            this.comboBoxDurationTV.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDurationTV.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDurationTV.FormattingEnabled = true;
            this.comboBoxDurationTV.Items.AddRange(new object[] {
            "1 Second",
            "3 Seconds",
            "5 Seconds"});
            this.comboBoxDurationTV.Location = new System.Drawing.Point(89, 5);
            this.comboBoxDurationTV.Name = "comboBoxDurationTV";
            this.comboBoxDurationTV.Size = new System.Drawing.Size(93, 21);
            this.comboBoxDurationTV.TabIndex = 1;
            this.comboBoxDurationTV.TabStop = false;
            this.comboBoxDurationTV.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelDurationTV
            // 
            this.labelDurationTV.AutoSize = true;
            this.labelDurationTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDurationTV.Location = new System.Drawing.Point(8, 6);
            this.labelDurationTV.Name = "labelDurationTV";
            this.labelDurationTV.Size = new System.Drawing.Size(66, 15);
            this.labelDurationTV.TabIndex = 0;
            this.labelDurationTV.Text = "Duration:";
            // 
            // radioButtonMomentaryTV
            // 
            this.radioButtonMomentaryTV.AutoSize = true;
            this.radioButtonMomentaryTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonMomentaryTV.Location = new System.Drawing.Point(87, 117);
            this.radioButtonMomentaryTV.Name = "radioButtonMomentaryTV";
            this.radioButtonMomentaryTV.Size = new System.Drawing.Size(96, 21);
            this.radioButtonMomentaryTV.TabIndex = 12;
            this.radioButtonMomentaryTV.Text = "Momentary";
            this.radioButtonMomentaryTV.UseVisualStyleBackColor = true;
            this.radioButtonMomentaryTV.Click += new System.EventHandler(this.radioButtonMomentaryTV_Click);
            // 
            // radioButtonFixedTV
            // 
            this.radioButtonFixedTV.AutoSize = true;
            this.radioButtonFixedTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFixedTV.Location = new System.Drawing.Point(87, 90);
            this.radioButtonFixedTV.Name = "radioButtonFixedTV";
            this.radioButtonFixedTV.Size = new System.Drawing.Size(59, 21);
            this.radioButtonFixedTV.TabIndex = 11;
            this.radioButtonFixedTV.Text = "Fixed";
            this.radioButtonFixedTV.UseVisualStyleBackColor = true;
            this.radioButtonFixedTV.Click += new System.EventHandler(this.radioButtonFixedTV_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(9, 90);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(64, 17);
            this.label5.TabIndex = 10;
            this.label5.Text = "Setting:";
            // 
            // comboBox12Volt2
            // 
            this.comboBox12Volt2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox12Volt2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox12Volt2.FormattingEnabled = true;
            this.comboBox12Volt2.Items.AddRange(new object[] {
            "Output 12V On TV power",
            "Assignable"});
            this.comboBox12Volt2.Location = new System.Drawing.Point(87, 48);
            this.comboBox12Volt2.Name = "comboBox12Volt2";
            this.comboBox12Volt2.Size = new System.Drawing.Size(206, 21);
            this.comboBox12Volt2.TabIndex = 9;
            this.comboBox12Volt2.TabStop = false;
            this.comboBox12Volt2.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(21, 49);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 17);
            this.label6.TabIndex = 8;
            this.label6.Text = "Mode:";
            // 
            // zalvazoShape2
            // 
            this.zalvazoShape2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zalvazoShape2.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape2.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(21)))), ((int)(((byte)(122)))));
            this.zalvazoShape2.Cut = 4;
            this.zalvazoShape2.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape2.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape2.Location = new System.Drawing.Point(3, 6);
            this.zalvazoShape2.Name = "zalvazoShape2";
            this.zalvazoShape2.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShape2.Size = new System.Drawing.Size(290, 23);
            this.zalvazoShape2.TabIndex = 7;
            this.zalvazoShape2.Text = "12V Output #2";
            this.zalvazoShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.panel1Dur);
            this.panel1.Controls.Add(this.radioButtonMomentaryRec);
            this.panel1.Controls.Add(this.radioButtonFixedRec);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.comboBox12Volt1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.zalvazoShape1);
            this.panel1.Location = new System.Drawing.Point(7, 35);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(300, 190);
            this.panel1.TabIndex = 7;
            // 
            // panel1Dur
            // 
            this.panel1Dur.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1Dur.Controls.Add(this.comboBoxDurationRec);
            this.panel1Dur.Controls.Add(this.labelDurationRec);
            this.panel1Dur.Location = new System.Drawing.Point(106, 144);
            this.panel1Dur.Name = "panel1Dur";
            this.panel1Dur.Size = new System.Drawing.Size(187, 31);
            this.panel1Dur.TabIndex = 13;
            // 
            // comboBoxDurationRec
            // 
            this.comboBoxDurationRec.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxDurationRec.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxDurationRec.FormattingEnabled = true;
            this.comboBoxDurationRec.Items.AddRange(new object[] {
            "1 Second",
            "3 Seconds",
            "5 Seconds"});
            this.comboBoxDurationRec.Location = new System.Drawing.Point(89, 5);
            this.comboBoxDurationRec.Name = "comboBoxDurationRec";
            this.comboBoxDurationRec.Size = new System.Drawing.Size(93, 21);
            this.comboBoxDurationRec.TabIndex = 1;
            this.comboBoxDurationRec.TabStop = false;
            this.comboBoxDurationRec.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // labelDurationRec
            // 
            this.labelDurationRec.AutoSize = true;
            this.labelDurationRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDurationRec.Location = new System.Drawing.Point(8, 6);
            this.labelDurationRec.Name = "labelDurationRec";
            this.labelDurationRec.Size = new System.Drawing.Size(66, 15);
            this.labelDurationRec.TabIndex = 0;
            this.labelDurationRec.Text = "Duration:";
            // 
            // radioButtonMomentaryRec
            // 
            this.radioButtonMomentaryRec.AutoSize = true;
            this.radioButtonMomentaryRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonMomentaryRec.Location = new System.Drawing.Point(87, 117);
            this.radioButtonMomentaryRec.Name = "radioButtonMomentaryRec";
            this.radioButtonMomentaryRec.Size = new System.Drawing.Size(96, 21);
            this.radioButtonMomentaryRec.TabIndex = 12;
            this.radioButtonMomentaryRec.Text = "Momentary";
            this.radioButtonMomentaryRec.UseVisualStyleBackColor = true;
            this.radioButtonMomentaryRec.Click += new System.EventHandler(this.radioButtonMomentaryRec_Click);
            // 
            // radioButtonFixedRec
            // 
            this.radioButtonFixedRec.AutoSize = true;
            this.radioButtonFixedRec.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonFixedRec.Location = new System.Drawing.Point(87, 90);
            this.radioButtonFixedRec.Name = "radioButtonFixedRec";
            this.radioButtonFixedRec.Size = new System.Drawing.Size(59, 21);
            this.radioButtonFixedRec.TabIndex = 11;
            this.radioButtonFixedRec.Text = "Fixed";
            this.radioButtonFixedRec.UseVisualStyleBackColor = true;
            this.radioButtonFixedRec.Click += new System.EventHandler(this.radioButtonFixedRec_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(9, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Setting:";
            // 
            // comboBox12Volt1
            // 
            this.comboBox12Volt1.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBox12Volt1.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBox12Volt1.FormattingEnabled = true;
            this.comboBox12Volt1.Items.AddRange(new object[] {
            "Output 12V On Receiver power",
            "Assignable"});
            this.comboBox12Volt1.Location = new System.Drawing.Point(87, 48);
            this.comboBox12Volt1.Name = "comboBox12Volt1";
            this.comboBox12Volt1.Size = new System.Drawing.Size(206, 21);
            this.comboBox12Volt1.TabIndex = 9;
            this.comboBox12Volt1.TabStop = false;
            this.comboBox12Volt1.SelectionChangeCommitted += new System.EventHandler(this.comboBox_SelectionChangeCommitted);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(21, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Mode:";
            // 
            // zalvazoShape1
            // 
            this.zalvazoShape1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zalvazoShape1.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape1.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(21)))), ((int)(((byte)(122)))));
            this.zalvazoShape1.Cut = 4;
            this.zalvazoShape1.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape1.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape1.Location = new System.Drawing.Point(3, 6);
            this.zalvazoShape1.Name = "zalvazoShape1";
            this.zalvazoShape1.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShape1.Size = new System.Drawing.Size(290, 23);
            this.zalvazoShape1.TabIndex = 7;
            this.zalvazoShape1.Text = "12V Output #1";
            this.zalvazoShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoShape12volt
            // 
            this.zalvazoShape12volt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zalvazoShape12volt.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape12volt.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShape12volt.Cut = 4;
            this.zalvazoShape12volt.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape12volt.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape12volt.Location = new System.Drawing.Point(4, 5);
            this.zalvazoShape12volt.Name = "zalvazoShape12volt";
            this.zalvazoShape12volt.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShape12volt.Size = new System.Drawing.Size(613, 23);
            this.zalvazoShape12volt.TabIndex = 6;
            this.zalvazoShape12volt.Text = "12V Trigger 1 and 2 Setup";
            this.zalvazoShape12volt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TwelveVoltSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel12Volt);
            this.Controls.Add(this.label12VoltSetup);
            this.Name = "TwelveVoltSetup";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panel12Volt.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel2Dur.ResumeLayout(false);
            this.panel2Dur.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel1Dur.ResumeLayout(false);
            this.panel1Dur.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label12VoltSetup;
        private System.Windows.Forms.Panel panel12Volt;
        private PriroBex.ZalvazoShape zalvazoShape12volt;
        private System.Windows.Forms.Panel panel1;
        private PriroBex.ZalvazoShape zalvazoShape1;
        private System.Windows.Forms.ComboBox comboBox12Volt1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1Dur;
        private System.Windows.Forms.Label labelDurationRec;
        private System.Windows.Forms.RadioButton radioButtonMomentaryRec;
        private System.Windows.Forms.RadioButton radioButtonFixedRec;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel2Dur;
        private System.Windows.Forms.ComboBox comboBoxDurationTV;
        private System.Windows.Forms.Label labelDurationTV;
        private System.Windows.Forms.RadioButton radioButtonMomentaryTV;
        private System.Windows.Forms.RadioButton radioButtonFixedTV;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox comboBox12Volt2;
        private System.Windows.Forms.Label label6;
        private PriroBex.ZalvazoShape zalvazoShape2;
        private System.Windows.Forms.ComboBox comboBoxDurationRec;
    }
}
