namespace IntelliFile4
{
    partial class SelectTVOrTVArray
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectTVOrTVArray));
            this.labelTVModeSetup = new System.Windows.Forms.Label();
            this.panelDualTV = new System.Windows.Forms.Panel();
            this.textBoxDualTV = new System.Windows.Forms.TextBox();
            this.radioButtonTVArray = new System.Windows.Forms.RadioButton();
            this.panelTVSelection = new System.Windows.Forms.Panel();
            this.labelChooseTVMode = new System.Windows.Forms.Label();
            this.panelTVArray = new System.Windows.Forms.Panel();
            this.textBoxTVArray = new System.Windows.Forms.TextBox();
            this.radioButtonDualTV = new System.Windows.Forms.RadioButton();
            this.panelDualTV.SuspendLayout();
            this.panelTVSelection.SuspendLayout();
            this.panelTVArray.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTVModeSetup
            // 
            this.labelTVModeSetup.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTVModeSetup.Location = new System.Drawing.Point(403, 18);
            this.labelTVModeSetup.Name = "labelTVModeSetup";
            this.labelTVModeSetup.Size = new System.Drawing.Size(212, 29);
            this.labelTVModeSetup.TabIndex = 15;
            this.labelTVModeSetup.Text = "Television Setup";
            // 
            // panelDualTV
            // 
            this.panelDualTV.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.panelDualTV.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelDualTV.Controls.Add(this.textBoxDualTV);
            this.panelDualTV.Location = new System.Drawing.Point(116, 132);
            this.panelDualTV.Name = "panelDualTV";
            this.panelDualTV.Size = new System.Drawing.Size(680, 86);
            this.panelDualTV.TabIndex = 2;
            // 
            // textBoxDualTV
            // 
            this.textBoxDualTV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxDualTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxDualTV.Location = new System.Drawing.Point(12, 13);
            this.textBoxDualTV.Multiline = true;
            this.textBoxDualTV.Name = "textBoxDualTV";
            this.textBoxDualTV.ReadOnly = true;
            this.textBoxDualTV.Size = new System.Drawing.Size(652, 57);
            this.textBoxDualTV.TabIndex = 23;
            this.textBoxDualTV.TabStop = false;
            this.textBoxDualTV.Text = resources.GetString("textBoxDualTV.Text");
            // 
            // radioButtonTVArray
            // 
            this.radioButtonTVArray.AutoSize = true;
            this.radioButtonTVArray.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonTVArray.Location = new System.Drawing.Point(88, 253);
            this.radioButtonTVArray.Name = "radioButtonTVArray";
            this.radioButtonTVArray.Size = new System.Drawing.Size(96, 24);
            this.radioButtonTVArray.TabIndex = 5;
            this.radioButtonTVArray.Text = "TV Array";
            this.radioButtonTVArray.UseVisualStyleBackColor = true;
            this.radioButtonTVArray.Click += new System.EventHandler(this.radioButtonTVArray_Click);
            // 
            // panelTVSelection
            // 
            this.panelTVSelection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.panelTVSelection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTVSelection.Controls.Add(this.labelChooseTVMode);
            this.panelTVSelection.Controls.Add(this.panelTVArray);
            this.panelTVSelection.Controls.Add(this.radioButtonTVArray);
            this.panelTVSelection.Controls.Add(this.radioButtonDualTV);
            this.panelTVSelection.Controls.Add(this.panelDualTV);
            this.panelTVSelection.Location = new System.Drawing.Point(80, 107);
            this.panelTVSelection.Name = "panelTVSelection";
            this.panelTVSelection.Size = new System.Drawing.Size(859, 429);
            this.panelTVSelection.TabIndex = 26;
            // 
            // labelChooseTVMode
            // 
            this.labelChooseTVMode.Font = new System.Drawing.Font("Microsoft Sans Serif", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChooseTVMode.Location = new System.Drawing.Point(19, 32);
            this.labelChooseTVMode.Name = "labelChooseTVMode";
            this.labelChooseTVMode.Size = new System.Drawing.Size(130, 23);
            this.labelChooseTVMode.TabIndex = 7;
            this.labelChooseTVMode.Text = "Choose One";
            // 
            // panelTVArray
            // 
            this.panelTVArray.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128)))));
            this.panelTVArray.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelTVArray.Controls.Add(this.textBoxTVArray);
            this.panelTVArray.Location = new System.Drawing.Point(116, 316);
            this.panelTVArray.Name = "panelTVArray";
            this.panelTVArray.Size = new System.Drawing.Size(680, 86);
            this.panelTVArray.TabIndex = 6;
            // 
            // textBoxTVArray
            // 
            this.textBoxTVArray.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxTVArray.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxTVArray.Location = new System.Drawing.Point(12, 13);
            this.textBoxTVArray.Multiline = true;
            this.textBoxTVArray.Name = "textBoxTVArray";
            this.textBoxTVArray.ReadOnly = true;
            this.textBoxTVArray.Size = new System.Drawing.Size(652, 57);
            this.textBoxTVArray.TabIndex = 23;
            this.textBoxTVArray.TabStop = false;
            this.textBoxTVArray.Text = resources.GetString("textBoxTVArray.Text");
            // 
            // radioButtonDualTV
            // 
            this.radioButtonDualTV.AutoSize = true;
            this.radioButtonDualTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioButtonDualTV.Location = new System.Drawing.Point(88, 85);
            this.radioButtonDualTV.Name = "radioButtonDualTV";
            this.radioButtonDualTV.Size = new System.Drawing.Size(91, 24);
            this.radioButtonDualTV.TabIndex = 4;
            this.radioButtonDualTV.Text = "Dual TV";
            this.radioButtonDualTV.UseVisualStyleBackColor = true;
            this.radioButtonDualTV.Click += new System.EventHandler(this.radioButtonDualTV_Click);
            // 
            // SelectTVOrTVArray
            // 
            this.Controls.Add(this.panelTVSelection);
            this.Controls.Add(this.labelTVModeSetup);
            this.Name = "SelectTVOrTVArray";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelDualTV.ResumeLayout(false);
            this.panelDualTV.PerformLayout();
            this.panelTVSelection.ResumeLayout(false);
            this.panelTVSelection.PerformLayout();
            this.panelTVArray.ResumeLayout(false);
            this.panelTVArray.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelTVModeSetup;
        private System.Windows.Forms.Panel panelDualTV;
        private System.Windows.Forms.TextBox textBoxDualTV;
        private System.Windows.Forms.RadioButton radioButtonTVArray;
        private System.Windows.Forms.Panel panelTVSelection;
        private System.Windows.Forms.Panel panelTVArray;
        private System.Windows.Forms.TextBox textBoxTVArray;
        private System.Windows.Forms.Label labelChooseTVMode;
        private System.Windows.Forms.RadioButton radioButtonDualTV;
    }
}
