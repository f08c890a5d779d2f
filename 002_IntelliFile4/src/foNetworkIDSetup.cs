/*
 * A fixed window that shows an embedded image about changing the network ID beneath a title and
 * subtitle, centred on screen with no minimise or maximise box. The Done button is its only
 * action; it closes the form and disposes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;


namespace IntelliFile4
{
    public class foNetworkIDSetup : System.Windows.Forms.Form
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBoxNetID;
        private System.Windows.Forms.Label labelSubtitle;
        private PriroBex.ZalvazoButton nilesButton_Done;
        private System.Windows.Forms.Label labelTitle;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The picture's image is loaded from this form's embedded resources, not from any data
        /// store.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(foNetworkIDSetup));
            this.pictureBoxNetID = new System.Windows.Forms.PictureBox();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.nilesButton_Done = new PriroBex.ZalvazoButton();
            this.labelTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNetID)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxNetID
            // 
            this.pictureBoxNetID.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxNetID.Image")));
            this.pictureBoxNetID.Location = new System.Drawing.Point(46, 79);
            this.pictureBoxNetID.Name = "pictureBoxNetID";
            this.pictureBoxNetID.Size = new System.Drawing.Size(900, 600);
            this.pictureBoxNetID.TabIndex = 0;
            this.pictureBoxNetID.TabStop = false;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.AutoSize = true;
            this.labelSubtitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSubtitle.Location = new System.Drawing.Point(358, 57);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(277, 20);
            this.labelSubtitle.TabIndex = 42;
            this.labelSubtitle.Text = "( Factory Default is Network ID 1)";
            // 
            // nilesButton_Done
            // 
            this.nilesButton_Done.BackColor = System.Drawing.Color.Transparent;
            this.nilesButton_Done.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesButton_Done.ForeColor = System.Drawing.Color.White;
            this.nilesButton_Done.Location = new System.Drawing.Point(448, 625);
            this.nilesButton_Done.Name = "nilesButton_Done";
            this.nilesButton_Done.Scheme = (PriroBex.EnSchemes)3;
            this.nilesButton_Done.Size = new System.Drawing.Size(97, 33);
            this.nilesButton_Done.TabIndex = 44;
            this.nilesButton_Done.TabStop = false;
            this.nilesButton_Done.Text = "Done";
            this.nilesButton_Done.UseVisualStyleBackColor = true;
            this.nilesButton_Done.Click += new System.EventHandler(this.nilesButton_Done_Click);
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(345, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(303, 29);
            this.labelTitle.TabIndex = 45;
            this.labelTitle.Text = "Changing the Network ID\r\n";
            // 
            // foNetworkIDSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 696);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.nilesButton_Done);
            this.Controls.Add(this.labelSubtitle);
            this.Controls.Add(this.pictureBoxNetID);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "foNetworkIDSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Network ID";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNetID)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public foNetworkIDSetup()
        {
            InitializeComponent();

            // Title colours can be set only after InitializeComponent has created the labels.
            labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            labelSubtitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
        }

        private void nilesButton_Done_Click(object sender, EventArgs e)
        {
            // Closes the window, disposes it explicitly and then forces a garbage collection.
            Close(); Dispose(); GC.Collect();
        }

    }
}
