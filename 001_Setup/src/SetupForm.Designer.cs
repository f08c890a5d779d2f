namespace Setup {
    partial class SetupForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetupForm));
            this.zalvazoButtonOptimizeAuto = new PriroBex.ZalvazoButton();
            this.zalvazoButtonRestore = new PriroBex.ZalvazoButton();
            this.zalvazoButtonMultiNew = new PriroBex.ZalvazoButton();
            this.zalvazoButtonMultiExisting = new PriroBex.ZalvazoButton();
            this.zalvazoButtonHTExisting = new PriroBex.ZalvazoButton();
            this.zalvazoButtonHTNew = new PriroBex.ZalvazoButton();
            this.zalvazoButtonFWU = new PriroBex.ZalvazoButton();
            this.zalvazoButtonIRRS232 = new PriroBex.ZalvazoButton();
            this.zalvazoButtonIcon = new PriroBex.ZalvazoButton();
            this.SuspendLayout();
            // 
            // zalvazoButtonOptimizeAuto
            // 
            this.zalvazoButtonOptimizeAuto.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonOptimizeAuto.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonOptimizeAuto.Location = new System.Drawing.Point(684, 89);
            this.zalvazoButtonOptimizeAuto.Name = "zalvazoButtonOptimizeAuto";
            this.zalvazoButtonOptimizeAuto.Scheme = PriroBex.EnSchemes.Gray;
            this.zalvazoButtonOptimizeAuto.Size = new System.Drawing.Size(124, 41);
            this.zalvazoButtonOptimizeAuto.TabIndex = 0;
            this.zalvazoButtonOptimizeAuto.Tag = "1";
            this.zalvazoButtonOptimizeAuto.Text = "      OPTIMIZE \r\nAUTOMATICALLY";
            this.zalvazoButtonOptimizeAuto.UseVisualStyleBackColor = true;
            this.zalvazoButtonOptimizeAuto.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonRestore
            // 
            this.zalvazoButtonRestore.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonRestore.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonRestore.ForeColor = System.Drawing.Color.White;
            this.zalvazoButtonRestore.Location = new System.Drawing.Point(834, 89);
            this.zalvazoButtonRestore.Name = "zalvazoButtonRestore";
            this.zalvazoButtonRestore.Scheme = PriroBex.EnSchemes.DarkGray;
            this.zalvazoButtonRestore.Size = new System.Drawing.Size(124, 41);
            this.zalvazoButtonRestore.TabIndex = 1;
            this.zalvazoButtonRestore.Tag = "2";
            this.zalvazoButtonRestore.Text = "RESTORE \r\nORIGINAL";
            this.zalvazoButtonRestore.UseVisualStyleBackColor = true;
            this.zalvazoButtonRestore.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonMultiNew
            // 
            this.zalvazoButtonMultiNew.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonMultiNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonMultiNew.Location = new System.Drawing.Point(684, 230);
            this.zalvazoButtonMultiNew.Name = "zalvazoButtonMultiNew";
            this.zalvazoButtonMultiNew.Scheme = PriroBex.EnSchemes.GrayLong;
            this.zalvazoButtonMultiNew.Size = new System.Drawing.Size(274, 39);
            this.zalvazoButtonMultiNew.TabIndex = 2;
            this.zalvazoButtonMultiNew.Tag = "3";
            this.zalvazoButtonMultiNew.Text = "    CREATE NEW";
            this.zalvazoButtonMultiNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zalvazoButtonMultiNew.UseVisualStyleBackColor = true;
            this.zalvazoButtonMultiNew.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonMultiExisting
            // 
            this.zalvazoButtonMultiExisting.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonMultiExisting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonMultiExisting.ForeColor = System.Drawing.Color.White;
            this.zalvazoButtonMultiExisting.Location = new System.Drawing.Point(684, 277);
            this.zalvazoButtonMultiExisting.Name = "zalvazoButtonMultiExisting";
            this.zalvazoButtonMultiExisting.Scheme = PriroBex.EnSchemes.DarkGrayLong;
            this.zalvazoButtonMultiExisting.Size = new System.Drawing.Size(274, 39);
            this.zalvazoButtonMultiExisting.TabIndex = 3;
            this.zalvazoButtonMultiExisting.Tag = "4";
            this.zalvazoButtonMultiExisting.Text = "    OPEN EXISTING";
            this.zalvazoButtonMultiExisting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zalvazoButtonMultiExisting.UseVisualStyleBackColor = true;
            this.zalvazoButtonMultiExisting.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonHTExisting
            // 
            this.zalvazoButtonHTExisting.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonHTExisting.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonHTExisting.ForeColor = System.Drawing.Color.White;
            this.zalvazoButtonHTExisting.Location = new System.Drawing.Point(684, 421);
            this.zalvazoButtonHTExisting.Name = "zalvazoButtonHTExisting";
            this.zalvazoButtonHTExisting.Scheme = PriroBex.EnSchemes.DarkGrayLong;
            this.zalvazoButtonHTExisting.Size = new System.Drawing.Size(274, 39);
            this.zalvazoButtonHTExisting.TabIndex = 5;
            this.zalvazoButtonHTExisting.Tag = "6";
            this.zalvazoButtonHTExisting.Text = "    OPEN EXISTING";
            this.zalvazoButtonHTExisting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zalvazoButtonHTExisting.UseVisualStyleBackColor = true;
            this.zalvazoButtonHTExisting.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonHTNew
            // 
            this.zalvazoButtonHTNew.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonHTNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonHTNew.Location = new System.Drawing.Point(684, 374);
            this.zalvazoButtonHTNew.Name = "zalvazoButtonHTNew";
            this.zalvazoButtonHTNew.Scheme = PriroBex.EnSchemes.GrayLong;
            this.zalvazoButtonHTNew.Size = new System.Drawing.Size(274, 39);
            this.zalvazoButtonHTNew.TabIndex = 4;
            this.zalvazoButtonHTNew.Tag = "5";
            this.zalvazoButtonHTNew.Text = "    CREATE NEW";
            this.zalvazoButtonHTNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zalvazoButtonHTNew.UseVisualStyleBackColor = true;
            this.zalvazoButtonHTNew.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonFWU
            // 
            this.zalvazoButtonFWU.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonFWU.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonFWU.ForeColor = System.Drawing.Color.White;
            this.zalvazoButtonFWU.Location = new System.Drawing.Point(715, 569);
            this.zalvazoButtonFWU.Name = "zalvazoButtonFWU";
            this.zalvazoButtonFWU.Scheme = PriroBex.EnSchemes.DarkGrayLong;
            this.zalvazoButtonFWU.Size = new System.Drawing.Size(220, 29);
            this.zalvazoButtonFWU.TabIndex = 6;
            this.zalvazoButtonFWU.Tag = "7";
            this.zalvazoButtonFWU.Text = "FIRMWARE UPDATE";
            this.zalvazoButtonFWU.UseVisualStyleBackColor = true;
            this.zalvazoButtonFWU.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonIRRS232
            // 
            this.zalvazoButtonIRRS232.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonIRRS232.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonIRRS232.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zalvazoButtonIRRS232.Location = new System.Drawing.Point(715, 608);
            this.zalvazoButtonIRRS232.Name = "zalvazoButtonIRRS232";
            this.zalvazoButtonIRRS232.Scheme = PriroBex.EnSchemes.GrayLong;
            this.zalvazoButtonIRRS232.Size = new System.Drawing.Size(220, 29);
            this.zalvazoButtonIRRS232.TabIndex = 7;
            this.zalvazoButtonIRRS232.Tag = "8";
            this.zalvazoButtonIRRS232.Text = "IR/RS232 LIBRARY";
            this.zalvazoButtonIRRS232.UseVisualStyleBackColor = true;
            this.zalvazoButtonIRRS232.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // zalvazoButtonIcon
            // 
            this.zalvazoButtonIcon.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButtonIcon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButtonIcon.ForeColor = System.Drawing.SystemColors.ControlText;
            this.zalvazoButtonIcon.Location = new System.Drawing.Point(715, 647);
            this.zalvazoButtonIcon.Name = "zalvazoButtonIcon";
            this.zalvazoButtonIcon.Scheme = PriroBex.EnSchemes.GrayLong;
            this.zalvazoButtonIcon.Size = new System.Drawing.Size(220, 29);
            this.zalvazoButtonIcon.TabIndex = 8;
            this.zalvazoButtonIcon.Tag = "9";
            this.zalvazoButtonIcon.Text = "IMAGE RESIZER";
            this.zalvazoButtonIcon.UseVisualStyleBackColor = true;
            this.zalvazoButtonIcon.Click += new System.EventHandler(this.zalvazoButton_Click);
            // 
            // SetupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Setup.Properties.Resources.IF3_Background;
            this.ClientSize = new System.Drawing.Size(1006, 724);
            this.Controls.Add(this.zalvazoButtonIcon);
            this.Controls.Add(this.zalvazoButtonIRRS232);
            this.Controls.Add(this.zalvazoButtonFWU);
            this.Controls.Add(this.zalvazoButtonHTExisting);
            this.Controls.Add(this.zalvazoButtonHTNew);
            this.Controls.Add(this.zalvazoButtonMultiExisting);
            this.Controls.Add(this.zalvazoButtonMultiNew);
            this.Controls.Add(this.zalvazoButtonRestore);
            this.Controls.Add(this.zalvazoButtonOptimizeAuto);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SetupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Zalvazo Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SetupForm_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private PriroBex.ZalvazoButton zalvazoButtonOptimizeAuto;
        private PriroBex.ZalvazoButton zalvazoButtonRestore;
        private PriroBex.ZalvazoButton zalvazoButtonMultiNew;
        private PriroBex.ZalvazoButton zalvazoButtonMultiExisting;
        private PriroBex.ZalvazoButton zalvazoButtonHTExisting;
        private PriroBex.ZalvazoButton zalvazoButtonHTNew;
        private PriroBex.ZalvazoButton zalvazoButtonFWU;
        private PriroBex.ZalvazoButton zalvazoButtonIRRS232;
        private PriroBex.ZalvazoButton zalvazoButtonIcon;
    }
}
