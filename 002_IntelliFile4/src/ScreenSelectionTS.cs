using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	/// <summary>
	/// Wizard page (IF4Constant.SCREEN_SLECTION_TS) choosing, for each labelled master key of an
	/// iRemote TS, the contact screens it uses (1..4) and the one it opens on. A chosen screen n is
	/// stored as SelectedContactScreens[n - 1] = n, one left out as -1; EditFunctionKeyMapTS shows
	/// the buttons of the chosen screens. Next is enabled once every key has its main screen among
	/// its chosen screens.
	/// </summary>
	public class ScreenSelectionTS : UserControlBase
	{
		private Label labelTitle;
		private Panel panelMasterKeys;

		// the same names and order as EditFunctionKeyMapTS's switch buttons
		private string[] ScreenLabels = new string[4] { "123...", "Xtras", "Control", "Favs" };

		public ScreenSelectionTS(foMainForm mainForm)
			: base(mainForm)
		{
			InitializeComponent();

			this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			this.panelMasterKeys.BackColor = CommonColor.PANEL_BACKGROUND;
			this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
		}

		// one row a labelled master key: its label, four screen check boxes, the main screen
		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			if (MSUDS != null)
			{
				int iRow = 0;
				for (int mk = 1; mk <= MSUDS.MaxMasterKeys; mk++)
				{
					MasterKey masterKey = MSUDS.MasterKeys[mk];
					if (!IF4CommonFunctions.IsNonCiNetMKValid(masterKey))
						continue;

					int[] screens = new int[4];
					masterKey.GetSelectedContactScreens(ref screens);
					int y = 50 + iRow * 34;

					Label label = new Label();
					label.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
					label.Location = new Point(20, y);
					label.Size = new Size(160, 24);
					label.Text = masterKey.Label;
					this.panelMasterKeys.Controls.Add(label);

					for (int i = 0; i < 4; i++)
					{
						CheckBox check = new CheckBox();
						check.Name = "checkBoxScreen" + mk + "_" + (i + 1);
						check.Location = new Point(190 + i * 110, y);
						check.Size = new Size(100, 24);
						check.Text = ScreenLabels[i];
						check.Checked = (screens[i] == i + 1);
						check.Click += new EventHandler(this.ScreenSelection_Changed);
						this.panelMasterKeys.Controls.Add(check);
					}

					ComboBox main = new ComboBox();
					main.Name = "comboBoxMainScreen" + mk;
					main.DropDownStyle = ComboBoxStyle.DropDownList;
					main.Location = new Point(650, y);
					main.Size = new Size(120, 24);
					main.Items.AddRange(ScreenLabels);
					if (masterKey.MainScreen >= 1 && masterKey.MainScreen <= 4)
						main.SelectedIndex = masterKey.MainScreen - 1;
					main.SelectedIndexChanged += new EventHandler(this.ScreenSelection_Changed);
					this.panelMasterKeys.Controls.Add(main);

					iRow++;
				}
			}

			CheckForConfigurationCompleted();
		}

		public override void SetInfoInMSU()
		{
			if (MSUDS == null)
				return;

			foreach (Control c in this.panelMasterKeys.Controls)
			{
				ComboBox main = c as ComboBox;
				if (main == null)
					continue;

				int mk = Convert.ToInt32(main.Name.Substring("comboBoxMainScreen".Length));
				MSUDS.MasterKeys[mk].SetSelectedContactScreens(GetCheckedScreens(mk));
				MSUDS.MasterKeys[mk].MainScreen = (main.SelectedIndex >= 0) ? main.SelectedIndex + 1 : -1;
			}
		}

		public override void ClearDataFields()
		{
			// the rows are made anew from the MSU each time the page is shown
			while (this.panelMasterKeys.Controls.Count > 1)
				this.panelMasterKeys.Controls[1].Dispose();
		}

		// n at index n - 1 for a checked screen n, -1 for one left out
		private int[] GetCheckedScreens(int mk)
		{
			int[] screens = new int[4];
			for (int i = 0; i < 4; i++)
			{
				CheckBox check = (CheckBox)this.panelMasterKeys.Controls["checkBoxScreen" + mk + "_" + (i + 1)];
				screens[i] = check.Checked ? i + 1 : -1;
			}
			return screens;
		}

		private void ScreenSelection_Changed(object sender, EventArgs e)
		{
			MSU.m_bModify = true;
			CheckForConfigurationCompleted();
		}

		// every key needs its main screen among its chosen screens
		private void CheckForConfigurationCompleted()
		{
			bool bIsValid = true;

			foreach (Control c in this.panelMasterKeys.Controls)
			{
				ComboBox main = c as ComboBox;
				if (main == null)
					continue;

				int mk = Convert.ToInt32(main.Name.Substring("comboBoxMainScreen".Length));
				if (main.SelectedIndex < 0 || GetCheckedScreens(mk)[main.SelectedIndex] < 0)
					bIsValid = false;
			}

			MainForm.EnableDissableButtonNext(bIsValid);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelMasterKeys = new System.Windows.Forms.Panel();
			System.Windows.Forms.Label labelMain = new System.Windows.Forms.Label();
			this.panelMasterKeys.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(150, 18);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Select the Screens of Each Master Key on the iRemote TS";
			// 
			// labelMain
			// 
			labelMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			labelMain.Location = new System.Drawing.Point(650, 16);
			labelMain.Size = new System.Drawing.Size(120, 24);
			labelMain.Text = "Main Screen";
			// 
			// panelMasterKeys
			// 
			this.panelMasterKeys.Controls.Add(labelMain);
			this.panelMasterKeys.Location = new System.Drawing.Point(109, 80);
			this.panelMasterKeys.Name = "panelMasterKeys";
			this.panelMasterKeys.Size = new System.Drawing.Size(800, 480);
			this.panelMasterKeys.TabIndex = 1;
			// 
			// ScreenSelectionTS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelMasterKeys);
			this.Controls.Add(this.labelTitle);
			this.Name = "ScreenSelectionTS";
			this.Size = new System.Drawing.Size(1018, 625);
			this.panelMasterKeys.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
