using System;
using System.Drawing;
using System.Windows.Forms;
using LorvoTia.Common;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Main window: the entry page on the left, where the device to update is chosen, and wzdMain
	/// on the right, which searches for that device and updates it. Bins\release.txt is read once
	/// here and handed to both pages.
	/// </summary>
	public class IC2FUForm : Form
	{
		private const string APPLICATION_TITLE = "iC2 Firmware Update";

		private string			m_strCurDir;
		private ReleaseFile		m_ReleaseFile;
		private wzdEntry		m_wzdEntry;
		private wzdMain			m_wzdMain;
		private int				m_iCurrPage;

		private static IC2FUForm instance;

		/// <summary>
		/// Lazily created single instance used by the pages to navigate (UI thread only).
		/// </summary>
		public static IC2FUForm Instance()
		{
			if (instance == null)
				instance = new IC2FUForm();
			return instance;
		}

		protected IC2FUForm()
		{
			InitializeComponent();

			m_strCurDir = Environment.CurrentDirectory;
			m_ReleaseFile = new ReleaseFile(m_strCurDir);

			m_wzdEntry = new wzdEntry(this, m_strCurDir, ref m_ReleaseFile);
			m_wzdEntry.Location = new Point(0, 0);
			m_wzdMain = new wzdMain(this, m_strCurDir, ref m_ReleaseFile);
			m_wzdMain.Location = new Point(m_wzdEntry.Width, 0);

			this.Controls.Add(m_wzdEntry);
			SelectEntry();
		}

		/// <summary>
		/// Goes back to the choice of device. The main page stays shown with its messages, so the
		/// user can read why the last search or update ended.
		/// </summary>
		public void SelectEntry()
		{
			m_iCurrPage = Win32_Msg_App1.WM_SELECT_ENTRY;
			m_wzdEntry.Start(Win32_Msg_App1.WM_SELECT_ENTRY);
		}

		/// <summary>
		/// Shows page newForm. For WM_SELECT_MAIN, lParam is WM_SELECT_HTMSU or
		/// WM_SELECT_IC2REMOTE and is passed to wzdMain.Start. Nothing changes while the main page
		/// refuses to stop (an update is running).
		/// </summary>
		public void SelectScreen(int newForm, int lParam)
		{
			switch (newForm)
			{
				case Win32_Msg_App1.WM_SELECT_ENTRY:
					SelectEntry();
					break;
				case Win32_Msg_App1.WM_SELECT_MAIN:
					if (!m_wzdMain.Stop())
						break;
					m_wzdEntry.Stop();
					if (!this.Controls.ContainsKey(m_wzdMain.Name))
						this.Controls.Add(m_wzdMain);
					m_iCurrPage = Win32_Msg_App1.WM_SELECT_MAIN;
					m_wzdMain.Start(lParam);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Closing is refused while an update runs; otherwise the main page frees its ports.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!m_wzdMain.Stop())
				e.Cancel = true;
			base.OnFormClosing(e);
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(856, 515);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "IC2FUForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = APPLICATION_TITLE;
			this.ResumeLayout(false);
		}
	} // Class
} // Namespace
