/*
 * Drives a small state machine on a 50 ms UI timer and talks to the capture station through
 * HardwareComm.Protocol. The Shown event starts the timer. Each tick stops it, runs one step for
 * m_enStep, and restarts it unless the step reached DONE or the dialog already has a result.
 * CheckCapture reads each reply: a failure re-arms the same capture, and a success moves on either
 * to toggle capture or to the upload. Sounds prompt the user at each stage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DravaNor.Communication;
using DravaNor.Communication.Protocol;
using DravaNor.RemoteControl.IR;

namespace IRCapture
{
	/// <summary>
	/// Learns one key from the capture station: sets the carrier (0: measured), arms a code
	/// capture (CW) and waits for the station to report it (CC AK). With toggle capture a second,
	/// toggled press is captured (CT) as well. The learned key is then uploaded (UD) into the row's
	/// key. OK means the key holds the new code; Cancel leaves it as it was.
	/// </summary>
	public class LearnIRDlgForm : Form
	{
		/// <summary>
		/// START sends the setup commands, WAIT_CODE and WAIT_TOGGLE poll for a reply, and DONE
		/// keeps the timer off.
		/// </summary>
		private enum EnStep
		{
			START,
			WAIT_CODE,
			WAIT_TOGGLE,
			DONE
		}

		private HardwareComm m_Hardware;
		private IRDrawItem m_Item;
		private int m_iCarrierFrequency;
		private bool m_bToggleCapture;
		private Sound m_Sound;
		private EnStep m_enStep;

		public LearnIRDlgForm(string strCurDir, FileParamsStrStr AudioClipMap, HardwareComm hardware,
		                      ref IRDrawItem item, int iCarrierFrequency, bool bToggleCapture)
		{
			InitializeComponent();
			m_Hardware = hardware;
			m_Item = item;
			m_iCarrierFrequency = iCarrierFrequency;
			m_bToggleCapture = bToggleCapture;
			m_Sound = new Sound(strCurDir, AudioClipMap);
			m_enStep = EnStep.START;
			labelKey.Text = m_Item.IRKey.Name;
		}

		/// <summary>
		/// Starting the timer here means the first command goes out only once the dialog is
		/// visible.
		/// </summary>
		private void LearnIRDlgForm_Shown(object sender, EventArgs e)
		{
			timerLearn.Enabled = true;
		}

		/// <summary>
		/// One step per tick, so the dialog stays responsive and Cancel works while waiting.
		/// </summary>
		private void timerLearn_Tick(object sender, EventArgs e)
		{
			string strData = "";
			IRCaptureProtocol protocol = m_Hardware.Protocol;

			// Turning the timer off now and back on at the end makes the 50 ms interval count from
			// the end of each step.
			timerLearn.Enabled = false;
			switch (m_enStep)
			{
				case EnStep.START:
					// 0 has the station measure the carrier itself.
					protocol.SetFrequency(ref strData, m_iCarrierFrequency);
					labelStatus.Text = "Press and hold the button on the remote control.";
					m_Sound.PlaySound("", m_Item.IRKey.Name);
					// The text this command leaves in strData goes straight to CheckCapture, so
					// its reply is handled in this tick.
					protocol.SetCaptureCodeCommand(ref strData);
					m_enStep = EnStep.WAIT_CODE;
					CheckCapture(strData);
					break;

				case EnStep.WAIT_CODE:
				case EnStep.WAIT_TOGGLE:
					// Each later tick reads one message and hands it to CheckCapture. A message
					// that is neither failure nor success changes nothing, and the next tick reads
					// again.
					protocol.ReadMessage(ref strData, 200, true);
					CheckCapture(strData);
					break;
			}
			// Not after Cancel, which may have been pressed while the station was read.
			if (m_enStep != EnStep.DONE && DialogResult == DialogResult.None)
			{
				timerLearn.Enabled = true;
			}
		}

		private void CheckCapture(string strData)
		{
			IRCaptureProtocol protocol = m_Hardware.Protocol;

			// A failure is found anywhere in the reply, but a success must be the whole reply.
			if (strData.Contains(IRCaptureProtocol.CAPTURE_WAVE_FAILURE))
			{
				// Nothing usable was captured: arm the same capture again.
				labelStatus.Text = "Nothing captured. Press and hold the button again.";
				m_Sound.PlayingSound("Again");
				// The capture is re-armed for the current step, so a failed toggle press does not
				// restart from the first press.
				if (m_enStep == EnStep.WAIT_TOGGLE)
					protocol.SetCaptureToggleCommand(ref strData);
				else
					protocol.SetCaptureCodeCommand(ref strData);
			}
			else if (strData == IRCaptureProtocol.CAPTURE_WAVE_SUCCESS)
			{
				if (m_enStep == EnStep.WAIT_CODE && m_bToggleCapture)
				{
					labelStatus.Text = "Release, then press and hold the same button again.";
					m_enStep = EnStep.WAIT_TOGGLE;
					m_Sound.RequestToggleInput();
					protocol.SetCaptureToggleCommand(ref strData);
					// m_enStep is already WAIT_TOGGLE, so a success in the toggle command's reply
					// goes on to the upload and does not arm the toggle again.
					CheckCapture(strData);
				}
				else
				{
					// DONE is set before the upload, so the timer stops whether or not the upload
					// works. If it fails, the message stays shown and only Cancel closes the
					// dialog.
					m_enStep = EnStep.DONE;
					if (protocol.UploadKeyFromIRCaptureStation(m_Item.IRKey))
					{
						DialogResult = DialogResult.OK;
					}
					else
					{
						labelStatus.Text = "The learned code could not be read from the capture station.";
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// components holds timerLearn, so disposing it also disposes the timer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelKey = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.timerLearn = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Location = new System.Drawing.Point(12, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(100, 20);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Learning:";
			// 
			// labelKey
			// 
			this.labelKey.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelKey.ForeColor = System.Drawing.Color.FromArgb(7, 41, 122);
			this.labelKey.Location = new System.Drawing.Point(112, 10);
			this.labelKey.Name = "labelKey";
			this.labelKey.Size = new System.Drawing.Size(260, 22);
			this.labelKey.TabIndex = 1;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 44);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(360, 36);
			this.labelStatus.TabIndex = 2;
			this.labelStatus.Text = "Preparing the capture station...";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(297, 88);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 25);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			// 
			// timerLearn
			// 
			this.timerLearn.Interval = 50;
			this.timerLearn.Tick += new System.EventHandler(this.timerLearn_Tick);
			// 
			// LearnIRDlgForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(384, 125);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelKey);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LearnIRDlgForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Learn IR";
			this.Shown += new System.EventHandler(this.LearnIRDlgForm_Shown);
			this.ResumeLayout(false);
		}

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelKey;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerLearn;
	}
}
