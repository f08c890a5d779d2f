/*
 * Shows the splash image for the TS screen and lets the user pick a new one. GetInfoFromMSU loads
 * the path stored in MSUDS.SplashScreeniReomteTS, substituting DefaultSplashIC2.jpg under
 * CommonMsg.IconPath when it is empty. The Browse handler replaces the path with a chosen file.
 * Both write the path back to MSUDS, show the image in pictureBox2 and set the static
 * MSU.m_bModify flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using JalviNo;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;

namespace IntelliFile4
{
    public partial class SetTSSplashScreen : IntelliFile4.UserControlBase
    {
        public SetTSSplashScreen(foMainForm mainForm)
            : base(mainForm)
        {
            // The controls exist only after InitializeComponent, so the colour overrides below
            // must follow it.
            InitializeComponent();

            this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            this.buttonBrowser.BackColor = CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
        }

        public override void GetInfoFromMSU()
        {
            ClearDataFields();

            if (MSUDS != null)
            {
                string splashiReomteTS;

                if (MSUDS.SplashScreeniReomteTS == "")
                {
                    splashiReomteTS = LorvoTia.Common.CommonMsg.IconPath + "DefaultSplashIC2.jpg";
                }
                else
                {
                    splashiReomteTS = MSUDS.SplashScreeniReomteTS;
                }

                // Only an existing file is stored and shown; if it is missing, MSUDS keeps its old
                // value and pictureBox2 stays as it was.
                if (LorvoTia.Common.FindFile.ExistFile(splashiReomteTS))
                {
                    MSUDS.SplashScreeniReomteTS = splashiReomteTS;
                    // Backslashes become the platform separator only for loading; MSUDS keeps the
                    // string as written.
                    pictureBox2.BackgroundImage = Image.FromFile(splashiReomteTS.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                    JalviNo.IC2.MSU.m_bModify = true;
                }

            }
        }

        public override void SetInfoInMSU()
        {
            MSU msu = MSUDS;

            if (msu == null)
                return;
        }

        public override void ClearDataFields()
        {
        }

        private void buttonBrowser_Click(object sender, EventArgs e)
        {
            OpenFileDialog open = new OpenFileDialog();

            open.InitialDirectory = LorvoTia.Common.CommonMsg.IconPath;
            open.Filter = "Splash Files (*.jpg)|*.jpg|All files (*.*)|*.*";
            open.FilterIndex = 1;
            open.RestoreDirectory = true;

            if (open.ShowDialog() == DialogResult.OK)
            {
                MSUDS.SplashScreeniReomteTS = open.FileName;
                pictureBox2.BackgroundImage = Image.FromFile(open.FileName.Replace('\\', System.IO.Path.DirectorySeparatorChar));
                JalviNo.IC2.MSU.m_bModify = true;
            }
        }
    }
}
