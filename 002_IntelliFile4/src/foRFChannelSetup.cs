/*
 * Builds a fixed help dialog: InitializeComponent creates the picture, labels and two buttons,
 * then the constructor recolors both labels. Network ID opens a modal foNetworkIDSetup owned by
 * this form, and Done closes this one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;


namespace IntelliFile4
{
    /// <summary>
    /// Dialog that shows a fixed picture about changing the RF channel of the remote, opened by
    /// "Show Me How" on the RF channel page. Its Network ID button opens the matching picture for
    /// the network ID. It reads and writes no configuration.
    /// </summary>
    public class foRFChannelSetup : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxRFChannel;
        private System.Windows.Forms.Label labelSubtitle;
        private PriroBex.ZalvazoButton zalvazoButton_NetworkID;
        private PriroBex.ZalvazoButton zalvazoButton_Done;
        private System.Windows.Forms.Label labelTitle;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released, and only on explicit disposal; from a
            // finalizer other managed objects may already be gone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(foRFChannelSetup));
            this.pictureBoxRFChannel = new System.Windows.Forms.PictureBox();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.zalvazoButton_NetworkID = new PriroBex.ZalvazoButton();
            this.zalvazoButton_Done = new PriroBex.ZalvazoButton();
            this.labelTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFChannel)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxRFChannel
            // 
            this.pictureBoxRFChannel.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRFChannel.Image")));
            this.pictureBoxRFChannel.Location = new System.Drawing.Point(46, 79);
            this.pictureBoxRFChannel.Name = "pictureBoxRFChannel";
            this.pictureBoxRFChannel.Size = new System.Drawing.Size(900, 540);
            this.pictureBoxRFChannel.TabIndex = 0;
            this.pictureBoxRFChannel.TabStop = false;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.AutoSize = true;
            this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtitle.Location = new System.Drawing.Point(358, 57);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(277, 20);
            this.labelSubtitle.TabIndex = 42;
            this.labelSubtitle.Text = "( Factory Default is RF Channel 5)";
            // 
            // zalvazoButton_NetworkID
            // 
            this.zalvazoButton_NetworkID.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_NetworkID.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_NetworkID.ForeColor = System.Drawing.Color.White;
            this.zalvazoButton_NetworkID.Location = new System.Drawing.Point(378, 635);
            this.zalvazoButton_NetworkID.Name = "zalvazoButton_NetworkID";
            this.zalvazoButton_NetworkID.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_NetworkID.Size = new System.Drawing.Size(117, 33);
            this.zalvazoButton_NetworkID.TabIndex = 43;
            this.zalvazoButton_NetworkID.TabStop = false;
            this.zalvazoButton_NetworkID.Text = "Network ID";
            this.zalvazoButton_NetworkID.UseVisualStyleBackColor = true;
            this.zalvazoButton_NetworkID.Click += new System.EventHandler(this.zalvazoButton_NetworkID_Click);
            // 
            // zalvazoButton_Done
            // 
            this.zalvazoButton_Done.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoButton_Done.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoButton_Done.ForeColor = System.Drawing.Color.White;
            this.zalvazoButton_Done.Location = new System.Drawing.Point(515, 635);
            this.zalvazoButton_Done.Name = "zalvazoButton_Done";
            this.zalvazoButton_Done.Scheme = PriroBex.EnSchemes.Blue;
            this.zalvazoButton_Done.Size = new System.Drawing.Size(97, 33);
            this.zalvazoButton_Done.TabIndex = 44;
            this.zalvazoButton_Done.TabStop = false;
            this.zalvazoButton_Done.Text = "Done";
            this.zalvazoButton_Done.UseVisualStyleBackColor = true;
            this.zalvazoButton_Done.Click += new System.EventHandler(this.zalvazoButton_Done_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(330, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(333, 29);
            this.labelTitle.TabIndex = 45;
            this.labelTitle.Text = "Changing the RF Channel\r\n";
            // 
            // foRFChannelSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 696);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.zalvazoButton_Done);
            this.Controls.Add(this.zalvazoButton_NetworkID);
            this.Controls.Add(this.labelSubtitle);
            this.Controls.Add(this.pictureBoxRFChannel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "foRFChannelSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RF Channel";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRFChannel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public foRFChannelSetup()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates the labels; before it they are null.
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            labelSubtitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
        }

        private void zalvazoButton_NetworkID_Click(object sender, EventArgs e)
        {
            // foNetworkIDSetup disposes itself on Done, so a new one is made each time.
            foNetworkIDSetup netID = new foNetworkIDSetup();
            // Blocks until the network ID dialog closes, keeping it above this form.
            netID.ShowDialog(this);
        }

        private void zalvazoButton_Done_Click(object sender, EventArgs e)
        {
            // If the caller used ShowDialog, Close only hides the form, and the caller must
            // dispose it.
            Close();
        }

    }
}
