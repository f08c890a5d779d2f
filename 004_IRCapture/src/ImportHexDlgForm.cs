/*
 * Replaces the IR code of one grid row's key with one parsed from pasted hex text. The constructor
 * labels the dialog with the key's name, or with the template command's name when the row has no
 * key yet. The Import handler copies that name and code into a temporary key and parses the text
 * into it. Only on success does it copy the result into the row's key, creating and registering
 * that key first if needed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;

namespace IRCapture
{
	/// <summary>
	/// Imports a Pronto hex code into the key of one grid row. The text is parsed into a temporary
	/// key first, so bad input leaves the row untouched. A template row without a key gets one, added
	/// to the remote, with the template command's code and name. OK means the key
	/// was replaced and its bitmap sized to the given width and height.
	/// </summary>
	public class ImportHexDlgForm : Form
	{
		private IRDrawItem m_Item;
		private RemoteControl m_Remote;
		private int m_iWidth;
		private int m_iHeight;

		public ImportHexDlgForm(ref IRDrawItem item, ref RemoteControl remote, int iWidth, int iHeight)
		{
			InitializeComponent();
			m_Item = item;
			m_Remote = remote;
			m_iWidth = iWidth;
			m_iHeight = iHeight;

			// A row with neither a key nor a FileItem leaves the label empty.
			if (m_Item.IRKey != null)
				labelKey.Text = m_Item.IRKey.Name;
			else if (m_Item.ObjectItem is FileItem)
				labelKey.Text = ((FileItem)m_Item.ObjectItem).Param2;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			IRKey keytemp = null;

			if (textBoxHexCode.Text == "")
			{
				MessageBox.Show("You have to fill in the Hex Code to import.", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// For a row with neither a key nor a FileItem, keytemp gets no name or code here.
			keytemp = new IRKey();
			if (m_Item.IRKey != null)
			{
				keytemp.Name = m_Item.IRKey.Name;
				keytemp.KeyCode = m_Item.IRKey.KeyCode;
			}
			else if (m_Item.ObjectItem is FileItem)
			{
				keytemp.Name = ((FileItem)m_Item.ObjectItem).Param2;
				keytemp.KeyCode = ((FileItem)m_Item.ObjectItem).Id;
			}

			// Parsing into keytemp instead of the row's key means an invalid code leaves the row
			// as it was.
			if (keytemp.ImportFromHexCode(textBoxHexCode.Text) == true)
			{
				// The new key is created only after the text parsed, so a failed import never adds
				// an empty key to the remote.
				if (m_Item.IRKey == null)
				{
					m_Item.IRKey = new IRKey();
					m_Remote.IRList.Add(m_Item.IRKey);
				}
				m_Item.IRKey.ReplaceKey(keytemp);
				// The bitmap is resized with the width and height given to the constructor after
				// the key has changed.
				m_Item.AdjustBitmap(m_iWidth, m_iHeight);
				DialogResult = DialogResult.OK;
			}
			else
			{
				// On failure the dialog stays open so the text can be corrected.
				MessageBox.Show("The Hex Code is not valid.", "Import Hex", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}

			// keytemp is disposed whether or not the import worked; only the row's key is kept.
			keytemp.Dispose();
			keytemp = null;
		}

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelKey = new System.Windows.Forms.Label();
			this.textBoxHexCode = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(12, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(160, 20);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "IR Hex Code for:";
			// 
			// labelKey
			// 
			this.labelKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelKey.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
			this.labelKey.Location = new System.Drawing.Point(172, 12);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new System.Drawing.Size(300, 20);
			this.labelKey.TabIndex = 1;
			// 
			// textBoxHexCode
			// 
			this.textBoxHexCode.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.textBoxHexCode.Location = new System.Drawing.Point(12, 40);
			this.textBoxHexCode.Multiline = true;
			this.textBoxHexCode.Name = "textBoxHexCode";
			this.textBoxHexCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxHexCode.Size = new System.Drawing.Size(460, 120);
			this.textBoxHexCode.TabIndex = 2;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(316, 170);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "Import";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(397, 170);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// ImportHexDlgForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(484, 207);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxHexCode);
			this.Controls.Add(this.labelKey);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ImportHexDlgForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Hex";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelKey;
		private System.Windows.Forms.TextBox textBoxHexCode;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
