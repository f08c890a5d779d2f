/*
 * Shows and edits the client's name, address, telephone, country and installer name, copying them
 * between the text boxes and MSUDS.Client. The main form calls GetInfoFromMSU when the page is
 * shown and SetInfoInMSU when the user leaves it or saves. Every text box reports edits through
 * one handler, which marks the whole configuration as modified. The m_bLoading flag stops the box
 * changes made while loading from counting as user edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	//************************************************************************************
	// 
	// NAME: ClientInformation
	// 
	// DESCRIPTION:  This class extends UserControlBase and holds the client's name and
	// address and the installer's name (MSU.Client). The HT-MSU takes them with the
	// configuration, and the printed system configuration shows them.
	// 
	// SPECIAL LOGIC: the text boxes are limited to the field widths sent to the HT-MSU.
	//
	//*************************************************************************************
	public class ClientInformation : UserControlBase
	{
		private IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Panel panelClient;
		private System.Windows.Forms.Label labelFirstName;
		private System.Windows.Forms.TextBox textBoxFirstName;
		private System.Windows.Forms.Label labelLastName;
		private System.Windows.Forms.TextBox textBoxLastName;
		private System.Windows.Forms.Label labelAddress;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.Label labelCity;
		private System.Windows.Forms.TextBox textBoxCity;
		private System.Windows.Forms.Label labelState;
		private System.Windows.Forms.TextBox textBoxState;
		private System.Windows.Forms.Label labelZipCode;
		private System.Windows.Forms.TextBox textBoxZipCode;
		private System.Windows.Forms.Label labelTelephone;
		private System.Windows.Forms.TextBox textBoxTelephone;
		private System.Windows.Forms.Label labelCountry;
		private System.Windows.Forms.TextBox textBoxCountry;
		private System.Windows.Forms.Label labelInstallerName;
		private System.Windows.Forms.TextBox textBoxInstallerName;

		// the fields are being filled from the MSU, which is not a change by the installer
		private bool m_bLoading;

		//************************************************************************************
		// 
		// NAME: ClientInformation
		//
		// DESCRIPTION:  Class Constructor.
		// 
		//*************************************************************************************
		public ClientInformation(foMainForm mainForm)
			: base(mainForm)
		{
			// InitializeComponent must run first, because the three colour lines below use
			// labelTitle and panelClient, which it creates.
			InitializeComponent();

			this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			panelClient.BackColor = CommonColor.PANEL_BACKGROUND;
			labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
		}

		//************************************************************************************
		// 
		// NAME: GetInfoFromMSU
		// 
		// DESCRIPTION:  Fills the text boxes from the client information in the MSU.
		// 
		//*************************************************************************************
		public override void GetInfoFromMSU()
		{
			// Clearing and filling the boxes both raise TextChanged, so the flag is set first.
			// Without it, just showing this page would mark the configuration modified and trigger
			// a save prompt.
			m_bLoading = true;
			// Clearing first means that a null MSUDS or Client leaves the boxes empty rather than
			// still showing the previous configuration.
			ClearDataFields();

			if (MSUDS != null && MSUDS.Client != null)
			{
				// MaxLength only limits typing, so a longer value read from a file is shown in
				// full and is written back unchanged.
				textBoxFirstName.Text = MSUDS.Client.FirstName;
				textBoxLastName.Text = MSUDS.Client.LastName;
				textBoxAddress.Text = MSUDS.Client.Address;
				textBoxCity.Text = MSUDS.Client.City;
				textBoxState.Text = MSUDS.Client.State;
				textBoxZipCode.Text = MSUDS.Client.ZipCode;
				textBoxTelephone.Text = MSUDS.Client.Telephone;
				textBoxCountry.Text = MSUDS.Client.Country;
				textBoxInstallerName.Text = MSUDS.Client.InstallerName;
			}
			// Cleared here so that later keystrokes count as changes.
			m_bLoading = false;
		}

		//************************************************************************************
		// 
		// NAME: SetInfoInMSU
		// 
		// DESCRIPTION:  Stores the text boxes into the client information of the MSU.
		// 
		//*************************************************************************************
		public override void SetInfoInMSU()
		{
			// With no MSUDS or Client, the edits are dropped without any message.
			if (MSUDS != null && MSUDS.Client != null)
			{
				MSUDS.Client.FirstName = textBoxFirstName.Text;
				MSUDS.Client.LastName = textBoxLastName.Text;
				MSUDS.Client.Address = textBoxAddress.Text;
				MSUDS.Client.City = textBoxCity.Text;
				MSUDS.Client.State = textBoxState.Text;
				MSUDS.Client.ZipCode = textBoxZipCode.Text;
				MSUDS.Client.Telephone = textBoxTelephone.Text;
				MSUDS.Client.Country = textBoxCountry.Text;
				MSUDS.Client.InstallerName = textBoxInstallerName.Text;
			}
		}

		//************************************************************************************
		// 
		// NAME: ClearDataFields
		// 
		// DESCRIPTION:  Empties the text boxes.
		// 
		//*************************************************************************************
		public override void ClearDataFields()
		{
			// The main form's ReloadPages also calls this directly, while m_bLoading is false, so
			// emptying a box sets MSU.m_bModify; ReloadPages then resets that flag itself.
			textBoxFirstName.Text = "";
			textBoxLastName.Text = "";
			textBoxAddress.Text = "";
			textBoxCity.Text = "";
			textBoxState.Text = "";
			textBoxZipCode.Text = "";
			textBoxTelephone.Text = "";
			textBoxCountry.Text = "";
			textBoxInstallerName.Text = "";
		}

		/// <summary>
		/// Shared by all nine text boxes through the wiring in InitializeComponent.
		/// </summary>
		private void textBox_TextChanged(object sender, EventArgs e)
		{
			if (!m_bLoading)
			{
				// The flag is static and shared by every page. AskToSaveChanges reads it on New,
				// Open and close.
				MSU.m_bModify = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Labels sit at x 30 and text boxes at x 195, one row every 40 px. MaxLength is 20 for
		/// most fields, 50 for the address, 2 for the state and 10 for the zip code.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.panelClient = new System.Windows.Forms.Panel();
			this.labelFirstName = new System.Windows.Forms.Label();
			this.textBoxFirstName = new System.Windows.Forms.TextBox();
			this.labelLastName = new System.Windows.Forms.Label();
			this.textBoxLastName = new System.Windows.Forms.TextBox();
			this.labelAddress = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.labelCity = new System.Windows.Forms.Label();
			this.textBoxCity = new System.Windows.Forms.TextBox();
			this.labelState = new System.Windows.Forms.Label();
			this.textBoxState = new System.Windows.Forms.TextBox();
			this.labelZipCode = new System.Windows.Forms.Label();
			this.textBoxZipCode = new System.Windows.Forms.TextBox();
			this.labelTelephone = new System.Windows.Forms.Label();
			this.textBoxTelephone = new System.Windows.Forms.TextBox();
			this.labelCountry = new System.Windows.Forms.Label();
			this.textBoxCountry = new System.Windows.Forms.TextBox();
			this.labelInstallerName = new System.Windows.Forms.Label();
			this.textBoxInstallerName = new System.Windows.Forms.TextBox();
			this.panelClient.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(260, 18);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(498, 29);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Enter the Client and Installer Information";
			// 
			// panelClient
			// 
			this.panelClient.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelClient.Controls.Add(this.labelFirstName);
			this.panelClient.Controls.Add(this.textBoxFirstName);
			this.panelClient.Controls.Add(this.labelLastName);
			this.panelClient.Controls.Add(this.textBoxLastName);
			this.panelClient.Controls.Add(this.labelAddress);
			this.panelClient.Controls.Add(this.textBoxAddress);
			this.panelClient.Controls.Add(this.labelCity);
			this.panelClient.Controls.Add(this.textBoxCity);
			this.panelClient.Controls.Add(this.labelState);
			this.panelClient.Controls.Add(this.textBoxState);
			this.panelClient.Controls.Add(this.labelZipCode);
			this.panelClient.Controls.Add(this.textBoxZipCode);
			this.panelClient.Controls.Add(this.labelTelephone);
			this.panelClient.Controls.Add(this.textBoxTelephone);
			this.panelClient.Controls.Add(this.labelCountry);
			this.panelClient.Controls.Add(this.textBoxCountry);
			this.panelClient.Controls.Add(this.labelInstallerName);
			this.panelClient.Controls.Add(this.textBoxInstallerName);
			this.panelClient.Location = new System.Drawing.Point(211, 100);
			this.panelClient.Name = "panelClient";
			this.panelClient.Size = new System.Drawing.Size(597, 390);
			this.panelClient.TabIndex = 1;
			// 
			// labelFirstName
			// 
			this.labelFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFirstName.Location = new System.Drawing.Point(30, 23);
			this.labelFirstName.Name = "labelFirstName";
			this.labelFirstName.Size = new System.Drawing.Size(150, 20);
			this.labelFirstName.TabIndex = 0;
			this.labelFirstName.Text = "First Name";
			this.labelFirstName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxFirstName
			// 
			this.textBoxFirstName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxFirstName.Location = new System.Drawing.Point(195, 20);
			this.textBoxFirstName.MaxLength = 20;
			this.textBoxFirstName.Name = "textBoxFirstName";
			this.textBoxFirstName.Size = new System.Drawing.Size(360, 23);
			this.textBoxFirstName.TabIndex = 1;
			this.textBoxFirstName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelLastName
			// 
			this.labelLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelLastName.Location = new System.Drawing.Point(30, 63);
			this.labelLastName.Name = "labelLastName";
			this.labelLastName.Size = new System.Drawing.Size(150, 20);
			this.labelLastName.TabIndex = 2;
			this.labelLastName.Text = "Last Name";
			this.labelLastName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxLastName
			// 
			this.textBoxLastName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxLastName.Location = new System.Drawing.Point(195, 60);
			this.textBoxLastName.MaxLength = 20;
			this.textBoxLastName.Name = "textBoxLastName";
			this.textBoxLastName.Size = new System.Drawing.Size(360, 23);
			this.textBoxLastName.TabIndex = 3;
			this.textBoxLastName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelAddress
			// 
			this.labelAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelAddress.Location = new System.Drawing.Point(30, 103);
			this.labelAddress.Name = "labelAddress";
			this.labelAddress.Size = new System.Drawing.Size(150, 20);
			this.labelAddress.TabIndex = 4;
			this.labelAddress.Text = "Address";
			this.labelAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxAddress.Location = new System.Drawing.Point(195, 100);
			this.textBoxAddress.MaxLength = 50;
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(360, 23);
			this.textBoxAddress.TabIndex = 5;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelCity
			// 
			this.labelCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCity.Location = new System.Drawing.Point(30, 143);
			this.labelCity.Name = "labelCity";
			this.labelCity.Size = new System.Drawing.Size(150, 20);
			this.labelCity.TabIndex = 6;
			this.labelCity.Text = "City";
			this.labelCity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxCity
			// 
			this.textBoxCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCity.Location = new System.Drawing.Point(195, 140);
			this.textBoxCity.MaxLength = 20;
			this.textBoxCity.Name = "textBoxCity";
			this.textBoxCity.Size = new System.Drawing.Size(360, 23);
			this.textBoxCity.TabIndex = 7;
			this.textBoxCity.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelState
			// 
			this.labelState.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelState.Location = new System.Drawing.Point(30, 183);
			this.labelState.Name = "labelState";
			this.labelState.Size = new System.Drawing.Size(150, 20);
			this.labelState.TabIndex = 8;
			this.labelState.Text = "State";
			this.labelState.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxState
			// 
			this.textBoxState.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxState.Location = new System.Drawing.Point(195, 180);
			this.textBoxState.MaxLength = 2;
			this.textBoxState.Name = "textBoxState";
			this.textBoxState.Size = new System.Drawing.Size(80, 23);
			this.textBoxState.TabIndex = 9;
			this.textBoxState.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelZipCode
			// 
			this.labelZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelZipCode.Location = new System.Drawing.Point(30, 223);
			this.labelZipCode.Name = "labelZipCode";
			this.labelZipCode.Size = new System.Drawing.Size(150, 20);
			this.labelZipCode.TabIndex = 10;
			this.labelZipCode.Text = "Zip Code";
			this.labelZipCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxZipCode
			// 
			this.textBoxZipCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxZipCode.Location = new System.Drawing.Point(195, 220);
			this.textBoxZipCode.MaxLength = 10;
			this.textBoxZipCode.Name = "textBoxZipCode";
			this.textBoxZipCode.Size = new System.Drawing.Size(140, 23);
			this.textBoxZipCode.TabIndex = 11;
			this.textBoxZipCode.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelTelephone
			// 
			this.labelTelephone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTelephone.Location = new System.Drawing.Point(30, 263);
			this.labelTelephone.Name = "labelTelephone";
			this.labelTelephone.Size = new System.Drawing.Size(150, 20);
			this.labelTelephone.TabIndex = 12;
			this.labelTelephone.Text = "Telephone";
			this.labelTelephone.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxTelephone
			// 
			this.textBoxTelephone.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxTelephone.Location = new System.Drawing.Point(195, 260);
			this.textBoxTelephone.MaxLength = 20;
			this.textBoxTelephone.Name = "textBoxTelephone";
			this.textBoxTelephone.Size = new System.Drawing.Size(360, 23);
			this.textBoxTelephone.TabIndex = 13;
			this.textBoxTelephone.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelCountry
			// 
			this.labelCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelCountry.Location = new System.Drawing.Point(30, 303);
			this.labelCountry.Name = "labelCountry";
			this.labelCountry.Size = new System.Drawing.Size(150, 20);
			this.labelCountry.TabIndex = 14;
			this.labelCountry.Text = "Country";
			this.labelCountry.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxCountry
			// 
			this.textBoxCountry.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxCountry.Location = new System.Drawing.Point(195, 300);
			this.textBoxCountry.MaxLength = 20;
			this.textBoxCountry.Name = "textBoxCountry";
			this.textBoxCountry.Size = new System.Drawing.Size(360, 23);
			this.textBoxCountry.TabIndex = 15;
			this.textBoxCountry.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// labelInstallerName
			// 
			this.labelInstallerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelInstallerName.Location = new System.Drawing.Point(30, 343);
			this.labelInstallerName.Name = "labelInstallerName";
			this.labelInstallerName.Size = new System.Drawing.Size(150, 20);
			this.labelInstallerName.TabIndex = 16;
			this.labelInstallerName.Text = "Installer Name";
			this.labelInstallerName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// textBoxInstallerName
			// 
			this.textBoxInstallerName.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxInstallerName.Location = new System.Drawing.Point(195, 340);
			this.textBoxInstallerName.MaxLength = 20;
			this.textBoxInstallerName.Name = "textBoxInstallerName";
			this.textBoxInstallerName.Size = new System.Drawing.Size(360, 23);
			this.textBoxInstallerName.TabIndex = 17;
			this.textBoxInstallerName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// ClientInformation
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.panelClient);
			this.Name = "ClientInformation";
			this.Size = new System.Drawing.Size(1018, 625);
			this.panelClient.ResumeLayout(false);
			this.panelClient.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
