/*
 * Modal error dialog that shows the failure text for a port and offers the given port numbers as
 * "COMn" entries. It preselects the failed port when it is listed, otherwise the first entry.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using LorvoTia.Common;

namespace LorvoTia.Dialog
{
	/// <summary>
	/// Tells why the IR capture station was not reached on a port and lets the user pick another
	/// one from the available port numbers. SelectedComm gives the choice as "COMn".
	/// </summary>
	public class DongleSerialPortErrorDlgForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblHelp;
		private System.Windows.Forms.Label lblPort;
		private System.Windows.Forms.ComboBox cmbPorts;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;

		#region Windows Form Functions
		private void InitializeComponent()
		{
			this.lblHelp = new System.Windows.Forms.Label();
			this.lblPort = new System.Windows.Forms.Label();
			this.cmbPorts = new System.Windows.Forms.ComboBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblHelp
			// 
			this.lblHelp.Location = new System.Drawing.Point(12, 12);
			this.lblHelp.Name = "lblHelp";
			this.lblHelp.Size = new System.Drawing.Size(300, 45);
			this.lblHelp.TabIndex = 0;
			// 
			// lblPort
			// 
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new System.Drawing.Point(12, 68);
			this.lblPort.Name = "lblPort";
			this.lblPort.TabIndex = 1;
			this.lblPort.Text = "Serial port:";
			// 
			// cmbPorts
			// 
			this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPorts.Location = new System.Drawing.Point(90, 65);
			this.cmbPorts.Name = "cmbPorts";
			this.cmbPorts.Size = new System.Drawing.Size(100, 21);
			this.cmbPorts.TabIndex = 2;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(156, 100);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(237, 100);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			// 
			// DongleSerialPortErrorDlgForm
			// 
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(324, 135);
			this.Controls.Add(this.lblHelp);
			this.Controls.Add(this.lblPort);
			this.Controls.Add(this.cmbPorts);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DongleSerialPortErrorDlgForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "IR Capture Station";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// portNumbers holds the available port numbers as ints; port is preselected when listed.
		/// </summary>
		public DongleSerialPortErrorDlgForm(string port, string helpText, ArrayList portNumbers)
		{
			InitializeComponent();

			this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			lblHelp.Text = port + ": " + helpText + "\nSelect the port of the IR capture station.";
			// Each element is unboxed as int, so a list holding other types throws here.
			foreach (int number in portNumbers)
			{
				cmbPorts.Items.Add("COM" + Convert.ToString(number));
			}
			// IndexOf gives -1 when the port is not listed; for "COM3" with numbers {1, 4} the
			// first entry, COM1, is chosen instead.
			cmbPorts.SelectedIndex = cmbPorts.Items.IndexOf(port);
			if (cmbPorts.SelectedIndex < 0 && cmbPorts.Items.Count > 0)
			{
				cmbPorts.SelectedIndex = 0;
			}
			// With an empty list OK stays disabled, so the dialog can only be cancelled and
			// SelectedComm is null.
			btnOK.Enabled = (cmbPorts.Items.Count > 0);
		}

		public string SelectedComm
		{
			get { return (string)cmbPorts.SelectedItem; }
		}
	}
}
