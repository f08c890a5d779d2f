/*
 * Creates one new, empty command on a remote. The constructor looks for a free key code once. The
 * OK handler checks that code and the typed name, then adds an IRKey to the remote's IRList and
 * closes with OK. A blank name adds nothing and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;

namespace IRCapture
{
	/// <summary>
	/// Asks for the name of a new command. On OK an empty key with that name and NewKeyCode is
	/// added to the remote. NewKeyCode is the lowest custom key code (210..255) the remote does not
	/// use yet, or -1 when all are taken.
	/// </summary>
	public class AddNewCommandForm : Form
	{
		private const int FIRST_CUSTOM_KEYCODE = 210;
		private const int MAX_KEYCODE_VALUE = 256;

		private RemoteControl m_Remote;
		private int m_iNewKeyCode;

		public AddNewCommandForm(ref RemoteControl remote)
		{
			InitializeComponent();
			m_Remote = remote;
			m_iNewKeyCode = -1;
			// The loop stops at the first free code: if 210 and 211 are taken and 212 is free,
			// m_iNewKeyCode becomes 212. MAX_KEYCODE_VALUE is exclusive, so 255 is the last code
			// tried.
			for (int i = FIRST_CUSTOM_KEYCODE; i < MAX_KEYCODE_VALUE && m_iNewKeyCode == -1; i++)
			{
				if (m_Remote.FindKeyCode(i) == false)
					m_iNewKeyCode = i;
			}
		}

		public int NewKeyCode
		{
			get { return m_iNewKeyCode; }
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// With no free code the dialog closes as Cancel, so the caller adds nothing.
			if (m_iNewKeyCode == -1)
			{
				MessageBox.Show("Cannot create new command due to we do not have KeyCodes availables", "New Command", MessageBoxButtons.OK, MessageBoxIcon.Error);
				DialogResult = DialogResult.Cancel;
				return;
			}
			// The check uses the trimmed name, which is also the name stored on the key.
			if (textBoxName.Text.Trim() == "")
			{
				MessageBox.Show("You have to fill the Command Name", "Missing data", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			IRKey key = new IRKey();
			key.KeyCode = m_iNewKeyCode;
			key.Name = textBoxName.Text.Trim();
			m_Remote.IRList.Add(key);
			DialogResult = DialogResult.OK;
		}

		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelName.Location = new System.Drawing.Point(12, 15);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(125, 16);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Command Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxName.Location = new System.Drawing.Point(145, 12);
			this.textBoxName.MaxLength = 16;
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(200, 22);
			this.textBoxName.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(189, 50);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(270, 50);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// AddNewCommandForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 88);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AddNewCommandForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add New Command";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
