namespace IntelliFile4
{
    partial class RFChannelSetup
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
            this.panelRFChannel = new System.Windows.Forms.Panel();
            this.panelChannelSetup = new System.Windows.Forms.Panel();
            this.comboBoxNetID = new System.Windows.Forms.ComboBox();
            this.comboBoxChannel = new System.Windows.Forms.ComboBox();
            this.zalvazoShapeNetworkID = new PriroBex.ZalvazoShape();
            this.zalvazoShape1 = new PriroBex.ZalvazoShape();
            this.zalvazoShapeRFChannel = new PriroBex.ZalvazoShape();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.panelRemind = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.zalvazoButton_Show = new PriroBex.ZalvazoButton();
            this.labelRemind = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelRFChannel.SuspendLayout();
            this.panelChannelSetup.SuspendLayout();
            this.panelRemind.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelRFChannel
            // 
            this.panelRFChannel.Controls.Add(this.panelChannelSetup);
            this.panelRFChannel.Controls.Add(this.zalvazoShapeRFChannel);
            this.panelRFChannel.Location = new System.Drawing.Point(222, 168);
            this.panelRFChannel.Name = "panelRFChannel";
            this.panelRFChannel.Size = new System.Drawing.Size(574, 159);
            this.panelRFChannel.TabIndex = 39;
            // 
            // panelChannelSetup
            // 
            this.panelChannelSetup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelChannelSetup.Controls.Add(this.comboBoxNetID);
            this.panelChannelSetup.Controls.Add(this.comboBoxChannel);
            this.panelChannelSetup.Controls.Add(this.zalvazoShapeNetworkID);
            this.panelChannelSetup.Controls.Add(this.zalvazoShape1);
            this.panelChannelSetup.Location = new System.Drawing.Point(48, 54);
            this.panelChannelSetup.Name = "panelChannelSetup";
            this.panelChannelSetup.Size = new System.Drawing.Size(479, 84);
            this.panelChannelSetup.TabIndex = 45;
            // 
            // comboBoxNetID
            // 
            this.comboBoxNetID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxNetID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxNetID.FormattingEnabled = true;
            this.comboBoxNetID.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "14",
            "15",
            "16"});
            this.comboBoxNetID.Location = new System.Drawing.Point(266, 47);
            this.comboBoxNetID.Name = "comboBoxNetID";
            this.comboBoxNetID.Size = new System.Drawing.Size(97, 21);
            this.comboBoxNetID.TabIndex = 2;
            this.comboBoxNetID.TabStop = false;
            this.comboBoxNetID.SelectedIndexChanged += new System.EventHandler(this.comboBoxNetID_SelectedIndexChanged);
            // 
            // comboBoxChannel
            // 
            this.comboBoxChannel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxChannel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxChannel.FormattingEnabled = true;
            this.comboBoxChannel.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.comboBoxChannel.Location = new System.Drawing.Point(266, 11);
            this.comboBoxChannel.Name = "comboBoxChannel";
            this.comboBoxChannel.Size = new System.Drawing.Size(97, 21);
            this.comboBoxChannel.TabIndex = 1;
            this.comboBoxChannel.TabStop = false;
            this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
            // 
            // zalvazoShapeNetworkID
            // 
            this.zalvazoShapeNetworkID.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.zalvazoShapeNetworkID.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeNetworkID.BackRegion = System.Drawing.Color.MidnightBlue;
            this.zalvazoShapeNetworkID.Cut = 4;
            this.zalvazoShapeNetworkID.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeNetworkID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeNetworkID.ForeColor = System.Drawing.Color.White;
            this.zalvazoShapeNetworkID.Location = new System.Drawing.Point(112, 46);
            this.zalvazoShapeNetworkID.Name = "zalvazoShapeNetworkID";
            this.zalvazoShapeNetworkID.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeNetworkID.Size = new System.Drawing.Size(100, 24);
            this.zalvazoShapeNetworkID.TabIndex = 45;
            this.zalvazoShapeNetworkID.Text = "Network ID";
            this.zalvazoShapeNetworkID.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // zalvazoShape1
            // 
            this.zalvazoShape1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.zalvazoShape1.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShape1.BackRegion = System.Drawing.Color.MidnightBlue;
            this.zalvazoShape1.Cut = 4;
            this.zalvazoShape1.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShape1.ForeColor = System.Drawing.Color.White;
            this.zalvazoShape1.Location = new System.Drawing.Point(112, 11);
            this.zalvazoShape1.Name = "zalvazoShape1";
            this.zalvazoShape1.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShape1.Size = new System.Drawing.Size(100, 24);
            this.zalvazoShape1.TabIndex = 44;
            this.zalvazoShape1.Text = "RF Channel";
            this.zalvazoShape1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // zalvazoShapeRFChannel
            // 
            this.zalvazoShapeRFChannel.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeRFChannel.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeRFChannel.Cut = 4;
            this.zalvazoShapeRFChannel.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeRFChannel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeRFChannel.Location = new System.Drawing.Point(7, 7);
            this.zalvazoShapeRFChannel.Name = "zalvazoShapeRFChannel";
            this.zalvazoShapeRFChannel.Shape = PriroBex.EnShape.RoundCorner;
            this.zalvazoShapeRFChannel.Size = new System.Drawing.Size(564, 23);
            this.zalvazoShapeRFChannel.TabIndex = 41;
            this.zalvazoShapeRFChannel.Text = "RF Channel Setup";
            this.zalvazoShapeRFChannel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.AutoSize = true;
            this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtitle.Location = new System.Drawing.Point(322, 84);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(374, 20);
            this.labelSubtitle.TabIndex = 40;
            this.labelSubtitle.Text = "Factory default: RF  Channel 5,  Network ID 1";
            // 
            // panelRemind
            // 
            this.panelRemind.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(230)))), ((int)(((byte)(150)))));
            this.panelRemind.Controls.Add(this.label1);
            this.panelRemind.Controls.Add(this.zalvazoButton_Show);
            this.panelRemind.Controls.Add(this.labelRemind);
            this.panelRemind.Location = new System.Drawing.Point(275, 393);
            this.panelRemind.Name = "panelRemind";
            this.panelRemind.Size = new System.Drawing.Size(468, 208);
            this.panelRemind.TabIndex = 41;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(158, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(153, 24);
            this.label1.TabIndex = 42;
            this.label1.Text = "PLEASE NOTE";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoButton_Show
            // 
            this.zalvazoButton_Show.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_Show.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_Show.ForeColor = System.Drawing.SystemColors.Window;
            this.zalvazoButton_Show.Location = new System.Drawing.Point(148, 149);
            this.zalvazoButton_Show.Name = "zalvazoButton_Show";
            this.zalvazoButton_Show.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_Show.Size = new System.Drawing.Size(161, 39);
            this.zalvazoButton_Show.TabIndex = 3;
            this.zalvazoButton_Show.TabStop = false;
            this.zalvazoButton_Show.Text = "Show Me How";
            this.zalvazoButton_Show.UseVisualStyleBackColor = true;
            this.zalvazoButton_Show.Click += new System.EventHandler(this.zalvazoButton_Show_Click);
            // 
            // labelRemind
            // 
            this.labelRemind.AutoSize = true;
            this.labelRemind.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRemind.Location = new System.Drawing.Point(6, 60);
            this.labelRemind.Name = "labelRemind";
            this.labelRemind.Size = new System.Drawing.Size(456, 60);
            this.labelRemind.TabIndex = 41;
            this.labelRemind.Text = "If your setting above is not RF Channel 5, Network ID 1,\r\nthen you must manually change the iC2 Remote to\r\nmatch your custom setting choice";
            this.labelRemind.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(148, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(733, 58);
            this.labelTitle.TabIndex = 42;
            this.labelTitle.Text = "Assign the RF Channel and Network ID That the Remote\r\nWill Communicate Through to the Main System Unit (HT-MSU)\r\n";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RFChannelSetup
            // 
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.panelRemind);
            this.Controls.Add(this.labelSubtitle);
            this.Controls.Add(this.panelRFChannel);
            this.Name = "RFChannelSetup";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelRFChannel.ResumeLayout(false);
            this.panelChannelSetup.ResumeLayout(false);
            this.panelRemind.ResumeLayout(false);
            this.panelRemind.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelRFChannel;
        private PriroBex.ZalvazoShape zalvazoShapeRFChannel;
        private System.Windows.Forms.Panel panelChannelSetup;
        private PriroBex.ZalvazoShape zalvazoShape1;
        private System.Windows.Forms.ComboBox comboBoxNetID;
        private System.Windows.Forms.ComboBox comboBoxChannel;
        private PriroBex.ZalvazoShape zalvazoShapeNetworkID;
        private System.Windows.Forms.Label labelSubtitle;
        private System.Windows.Forms.Panel panelRemind;
        private System.Windows.Forms.Label labelRemind;
        private PriroBex.ZalvazoButton zalvazoButton_Show;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label label1;
    }
}
