/*
 * Shows a yes/no question whose radio buttons mirror the ConnectMSUToZR flag on MSUDS.
 * GetInfoFromMSU checks the matching button on load; each click writes the flag at once, asks the
 * main form to redo the screen sequence, and sets the modify flag, so SetInfoInMSU has nothing
 * left to write.
 */
using System;
using System.Windows.Forms;

using LorvoTia.Common;

namespace IntelliFile4
{
	public partial class ConnectMSUToZRInquiry : UserControlBase
	{
		public ConnectMSUToZRInquiry(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();

			// These colors replace the designer's MenuHighlight back colors, so they must run
			// after InitializeComponent.
			panelConnectMSUToZRInquiry.BackColor = CommonColor.PANEL_BACKGROUND;
			textBoxConnectMSUZRInqury.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonConnectMSUZRNo.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
			radioButtonConnectMSUZRYes.BackColor = CommonColor.USER_CONTROL_QUESTION_BLUE;
		}

		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			if (MSUDS != null)
			{
				// A false flag selects No, so one button is checked whenever MSUDS exists.
				if (MSUDS.ConnectMSUToZR == true)
				{
					radioButtonConnectMSUZRYes.Checked = true;
				}
				else
				{
					radioButtonConnectMSUZRNo.Checked = true;
				}
			}
		}

		public override void SetInfoInMSU()
		{
			if (MSUDS != null)
			{
				// Nothing to do since setting values in the MSU will happen as radio buttons are clicked.
			}
		}

		public override void ClearDataFields()
		{
			//Nothing to do.
		}

		private void radioButtonSharingSourceNo_Click(object sender, EventArgs e)
		{
			MSUDS.ConnectMSUToZR = false;

			if (MainForm != null)
			{
				// Runs after the flag is written so the main form reads the new answer.
				MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			JalviNo.IC2.MSU.m_bModify = true;
		}

		private void radioButtonSharingSourceYes_Click(object sender, EventArgs e)
		{
			MSUDS.ConnectMSUToZR = true;

			if (MainForm != null)
			{
				MainForm.SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			}

			JalviNo.IC2.MSU.m_bModify = true;
		}
	}
}
