/*
 * Modal dialog that edits one carrier frequency: the constructor clamps the given value into the
 * spin box range of 0 to 500000 Hz, and CarrierFrequency reads it back after OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IRCapture
{
	/// <summary>
	/// Asks for the carrier frequency in Hz the capture station is set to before learning. 0 leaves
	/// the station measuring the carrier itself.
	/// </summary>
	public class SetFrequencyDlgForm : Form
	{
		public SetFrequencyDlgForm(int iCarrierFrequency)
		{
			InitializeComponent();
			// Clamping avoids the exception NumericUpDown throws for an out-of-range Value; 600000
			// shows as 500000.
			numericFrequency.Value = Math.Max(numericFrequency.Minimum, Math.Min(numericFrequency.Maximum, iCarrierFrequency));
		}

		public int CarrierFrequency
		{
			get { return (int)numericFrequency.Value; }
		}

		private void InitializeComponent()
		{
			this.labelFrequency = new System.Windows.Forms.Label();
			this.numericFrequency = new System.Windows.Forms.NumericUpDown();
			this.labelHint = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericFrequency)).BeginInit();
			this.SuspendLayout();
			// 
			// labelFrequency
			// 
			this.labelFrequency.AutoSize = true;
			this.labelFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelFrequency.Location = new System.Drawing.Point(12, 15);
			this.labelFrequency.Name = "labelFrequency";
			this.labelFrequency.Size = new System.Drawing.Size(160, 16);
			this.labelFrequency.TabIndex = 0;
			this.labelFrequency.Text = "Carrier Frequency (Hz):";
			// 
			// numericFrequency
			// 
			this.numericFrequency.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.numericFrequency.Increment = new decimal(new int[] { 1000, 0, 0, 0 });
			this.numericFrequency.Location = new System.Drawing.Point(185, 12);
			this.numericFrequency.Maximum = new decimal(new int[] { 500000, 0, 0, 0 });
			this.numericFrequency.Name = "numericFrequency";
			this.numericFrequency.Size = new System.Drawing.Size(120, 22);
			this.numericFrequency.TabIndex = 1;
			// 
			// labelHint
			// 
			this.labelHint.AutoSize = true;
			this.labelHint.Location = new System.Drawing.Point(12, 42);
			this.labelHint.Name = "labelHint";
			this.labelHint.Size = new System.Drawing.Size(250, 13);
			this.labelHint.TabIndex = 2;
			this.labelHint.Text = "0 lets the capture station measure the carrier.";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(149, 68);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 3;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(230, 68);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			// 
			// SetFrequencyDlgForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(320, 105);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelHint);
			this.Controls.Add(this.numericFrequency);
			this.Controls.Add(this.labelFrequency);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetFrequencyDlgForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Frequency";
			((System.ComponentModel.ISupportInitialize)(this.numericFrequency)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label labelFrequency;
		private System.Windows.Forms.NumericUpDown numericFrequency;
		private System.Windows.Forms.Label labelHint;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
