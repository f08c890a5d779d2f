using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using DravaNor.Dongle;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	//************************************************************************************
	// 
	// NAME: foMainForm
	// 
	// DESCRIPTION:  The wizard window. It holds the configuration (m_pMSU), the menu, the
	// page area and the Back / Next / Exit bar, and keeps the ordered list of pages that
	// the answers in the MSU and the run mode select.
	// 
	// SPECIAL LOGIC: pages are named by class in the sequence and built the first time
	// they are shown; a name whose class is not in this build is left out.
	//
	//*************************************************************************************
	public class foMainForm : Form
	{
		// value compared with IF4tRunMode() by the Transfer page
		public class CTestMode
		{
			public const int Normal = IF4Constant.QUICK_CONFIG;
		}

		// one entry of the page sequence: the page class and its constructor arguments
		private class PageSlot
		{
			public Type PageType;
			public object[] Args;
			public string Key;
		}

		// the configuration being edited; pages pass it by ref
		public MSU m_pMSU;
		// the one sequence editor window the pages share
		public foSequenceEditor m_SeqEditor;
		// copy / paste clipboard for sequences
		public Sequence m_SavedSequence;
		// the IR capture station, started by the Transfer page
		public DongleCaptureStation m_ProcDongle;
		public bool m_bDdonglePresent;

		private int m_iRunMode;
		private bool m_bOpenAtStart;
		private string m_strFileName;
		private ArrayList m_aSequence;
		private Hashtable m_htPages;
		private UserControlBase m_CurrentPage;
		private string m_strCurrentKey;
		private int m_iCurrentIndex;

		private MenuStrip menuStripMain;
		private ToolStripMenuItem menuFile;
		private ToolStripMenuItem menuNew;
		public ToolStripMenuItem OpenMenu;
		public ToolStripMenuItem MenuSave;
		public ToolStripMenuItem MenuSaveAs;
		public ToolStripMenuItem PrintSysConfig;
		private ToolStripMenuItem menuExit;
		private ToolStripMenuItem menuEngineering;
		private ToolStripMenuItem menuSystemTest;
		private Panel panelPage;
		private Panel panelButtons;
		public Button ButtonPrev;
		public Button ButtonNext;
		public Button ButtonExit;

		//************************************************************************************
		// 
		// NAME: foMainForm
		//
		// DESCRIPTION:  Class Constructor. cmdParam is "" or the launcher's argument,
		// {ICS|ZALVAZO}_IF4_{NEW|EXISTING}_DONGLE.
		// 
		//*************************************************************************************
		public foMainForm(string cmdParam)
		{
			string strParam = cmdParam.ToUpper();

			m_iRunMode = strParam.StartsWith("ICS") ? IF4Constant.ICS_CONFIG : IF4Constant.QUICK_CONFIG;
			m_bOpenAtStart = strParam.IndexOf("_EXISTING") > -1;

			// page constructors read the colours, so the theme is set before anything is built
			if (m_iRunMode == IF4Constant.ICS_CONFIG)
			{
				CommonColor.SetICSColorTheme();
			}
			else
			{
				CommonColor.SetZalvazoColorTheme();
			}

			InitializeComponent();

			this.Text = (m_iRunMode == IF4Constant.ICS_CONFIG ? IF4Constant.ICS : IF4Constant.ZALVAZO)
				+ " HTConfig " + HTConfig.Properties.Resources.Version;
			this.ButtonPrev.Image = HTConfig.Properties.Resources.LeftArrow;
			this.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			this.panelButtons.BackColor = CommonColor.PANEL_BACKGROUND;

			m_pMSU = new MSU();
			m_SavedSequence = new Sequence();
			m_SeqEditor = new foSequenceEditor(this);
			m_ProcDongle = null;
			m_bDdonglePresent = false;
			m_strFileName = "";

			m_aSequence = new ArrayList();
			m_htPages = new Hashtable();
			m_CurrentPage = null;
			m_strCurrentKey = "";
			m_iCurrentIndex = 0;

			SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			ShowPage(0);
			MSU.m_bModify = false;
		}

		//************************************************************************************
		// 
		// NAME: IF4tRunMode
		//
		// DESCRIPTION:  IF4Constant.ICS_CONFIG (1) or IF4Constant.QUICK_CONFIG (0).
		// 
		//*************************************************************************************
		public int IF4tRunMode()
		{
			return m_iRunMode;
		}

		//************************************************************************************
		// 
		// NAME: SetScreenSelectionAndSequenceAccordingToIF4RunMode
		//
		// DESCRIPTION:  Rebuilds the page sequence from the answers in the MSU and the run
		// mode, then sets Back / Next for the place of the current page in it. The current
		// page is neither shown again nor reloaded.
		// 
		//*************************************************************************************
		public void SetScreenSelectionAndSequenceAccordingToIF4RunMode()
		{
			m_aSequence.Clear();

			if (m_iRunMode == IF4Constant.ICS_CONFIG)
			{
				AddToSequence("ProductSelection");
			}
			else
			{
				AddToSequence("ProductSelection2");
			}

			if (m_pMSU != null && m_pMSU.HandheldType != EnHandheldType.NONE)
			{
				EnHandheldType enHandheld = m_pMSU.HandheldType;
				bool bTS = (enHandheld == EnHandheldType.IREMOTE_TS || enHandheld == EnHandheldType.IREMOTE_TS_ONLY);
				bool bTSOnly = (enHandheld == EnHandheldType.IREMOTE_TS_ONLY);

				AddToSequence("ClientInformation");
				if (enHandheld != EnHandheldType.HT_MSU_ONLY)
				{
					AddToSequence("RFChannelSetup");
				}

				// the questions about the HT-MSU's surroundings
				if (!bTSOnly)
				{
					AddToSequence("SharingSourceInquiry");
					if (m_pMSU.ICSPresent)
					{
						AddToSequence("UsingMSUAsRepeaterInquiry");
					}
				}
				if (bTS && !m_pMSU.ICSPresent)
				{
					AddToSequence("UsingTSForICSInquiry");
				}
				if (enHandheld == EnHandheldType.OBI || enHandheld == EnHandheldType.IREMOTE_TS)
				{
					AddToSequence("UsingRFGInquiry");
				}
				if (!bTSOnly)
				{
					AddToSequence("ConnectMSUToZRInquiry");
					AddToSequence("SensorConnectedToMSUInquiry");
				}

				// TV
				AddToSequence("TVModeInquiry");
				if (m_pMSU.TvSetup == EnMSUTvSetup.SINGLE_TV)
				{
					AddToSequence("SingleTVBTMSetup");
					AddToSequence("TVVideoInputsInquiry", EnMSUTvSetup.SINGLE_TV);
				}
				else
				{
					AddToSequence("SelectTVOrTVArray");
					if (m_pMSU.TvSetup == EnMSUTvSetup.DUAL_TV)
					{
						AddToSequence("DualTVBTMSetup");
						AddToSequence("TVVideoInputsInquiry", EnMSUTvSetup.DUAL_TV);
						AddToSequence("TV2VideoInputsInquiry");
					}
					else
					{
						AddToSequence("TVArrayBTMSetup");
						AddToSequence("TVVideoInputsInquiry", EnMSUTvSetup.SINGLE_TV);
					}
				}

				// receiver
				AddToSequence("RecAvailableInquiry");
				if (m_pMSU.RecAvailable)
				{
					AddToSequence("ReceiverBTMSetup");
					AddToSequence("ReceiverInputsInquiry");
					AddToSequence("ReceiverSurroundModeInquiry");
				}

				// sources and devices
				AddToSequence("AssignIRMSUSources");
				if (m_pMSU.ICSPresent && !bTSOnly)
				{
					AddToSequence("AssignSharedSources");
				}
				AddToSequence("IRDevicePowerSetup");

				// master keys
				AddToSequence("LabelMasterKeys");
				AddToSequence("AssignMasterKeys");
				AddToSequence("AssignMKTVRecPowerSetting");
				AddTVInputPage(m_pMSU.TVHasDirectVideoInput, m_pMSU.TvSetup, EnPort.TV, EnTVRecType.TV1);
				if (m_pMSU.TvSetup == EnMSUTvSetup.DUAL_TV)
				{
					AddTVInputPage(m_pMSU.TV2HasDirectVideoInput, m_pMSU.TvSetup, EnPort.PORT1, EnTVRecType.TV2);
				}
				if (m_pMSU.RecAvailable)
				{
					AddToSequence(m_pMSU.RecHasDirectInput == EnRecHasDirectInput.YES ? "MKRecDirectInput" : "MKRecSequenceInput");
					AddToSequence(m_pMSU.RecHasDirectSurroundInput == EnRecHasDirectSurroundInput.YES ? "MKRecSurroundInput" : "MKRecSequenceSurround");
				}
				AddToSequence("MKVolumeControl");
				if (bTS)
				{
					AddToSequence("ScreenSelectionTS");
				}
				AddToSequence(bTS ? "EditFunctionKeyMapTS" : "EditFunctionKeyMapBBR");
				AddToSequence("MKFavorites");
				if (bTS)
				{
					AddToSequence("SetTSSplashScreen");
				}

				AddToSequence("BasicProgrammingInquiry");
				if (m_pMSU.BasicProgrammingInquiry == EnBasicProgrammingInquiry.REVIEW)
				{
					AddToSequence("ReviewMK");
					AddTransferPages();
				}
				else if (m_pMSU.BasicProgrammingInquiry == EnBasicProgrammingInquiry.TRANSFER_SAVE)
				{
					AddTransferPages();
				}
				else if (m_pMSU.BasicProgrammingInquiry == EnBasicProgrammingInquiry.ADVANCED)
				{
					AddExtendedPages(bTS, bTSOnly);
				}
			}

			// find the current page in the new sequence; it keeps its place if it left it
			int iIndex = IndexOfKey(m_strCurrentKey);
			if (iIndex > -1)
			{
				m_iCurrentIndex = iIndex;
			}
			else if (m_iCurrentIndex >= m_aSequence.Count)
			{
				m_iCurrentIndex = m_aSequence.Count - 1;
			}

			SetPrevNextForCurrentIndex();
		}

		// the TV input page for one TV: direct codes or a sequence
		private void AddTVInputPage(EnTVHasDirectVideoInput enDirect, EnMSUTvSetup enTvSetup, EnPort enPort, EnTVRecType enTVRecType)
		{
			AddToSequence(enDirect == EnTVHasDirectVideoInput.YES ? "MKTVDirectInput" : "MKTVSequenceInput",
				enTvSetup, enPort, enTVRecType);
		}

		// extended programming: the choice page, one or more pages per chosen option, the closing question
		private void AddExtendedPages(bool bTS, bool bTSOnly)
		{
			bool bLineOfSightChoice = false;

			if (bTSOnly)
			{
				AddToSequence("ExtendedProgChoiceInquiryTSOnly");
			}
			else if (m_iRunMode == IF4Constant.ICS_CONFIG)
			{
				AddToSequence("ExtendedProgChoiceInquiry");
				bLineOfSightChoice = true;
			}
			else
			{
				AddToSequence("ExtendedProgChoiceInquiryQuickConfig");
			}

			if (m_pMSU.CreateMKFunctionKeySeq)
			{
				AddToSequence("EditFunctionKeySequenceBBR", bTS ? EnHandheldType.IREMOTE_TS : EnHandheldType.OBI);
			}
			if (m_pMSU.CreateTVInitEndSeq)
			{
				AddToSequence("MKTVInitialSequence");
				AddToSequence("MKTVEndingSequence");
			}
			if (m_pMSU.CreateMKEndingSeq)
			{
				AddToSequence("MKEndingSequence");
			}
			if (m_pMSU.CreateSystemOnOffSeq)
			{
				AddToSequence("SystemOnSequence");
				AddToSequence("SystemOffSequence");
			}
			if (m_pMSU.CreateFlasherOutputs && !bTSOnly)
			{
				AddToSequence("FlashOutput");
				AddToSequence("IRPassing");
				AddToSequence("GlobalIRRouting");
			}
			if (m_pMSU.CreateLineOfSight && bLineOfSightChoice)
			{
				AddToSequence("AssignLineOfSight");
			}
			if (m_pMSU.CreateTVInputManager)
			{
				AddToSequence("TVInputManager");
			}
			if (m_pMSU.ChangePowerOnDeadTime)
			{
				AddToSequence("PowerOnDeadTimeSetup");
			}
			if (m_pMSU.Create12VoltOutputs && !bTSOnly)
			{
				AddToSequence("TwelveVoltSetup");
			}

			AddToSequence("ExtendedProgrammingInquiry");
			if (m_pMSU.AdvancedProgrammingInquiry == EnBasicProgrammingInquiry.REVIEW)
			{
				AddToSequence("ReviewMKAdvanced");
				AddTransferPages();
			}
			else if (m_pMSU.AdvancedProgrammingInquiry == EnBasicProgrammingInquiry.TRANSFER_SAVE)
			{
				AddTransferPages();
			}
		}

		private void AddTransferPages()
		{
			AddToSequence("Transfer");
			AddToSequence("SystemConnections");
			AddToSequence("SystemTest");
		}

		// adds the page of that class, if the class is part of this build
		private void AddToSequence(string strPageName, params object[] args)
		{
			Type pageType = GetType().Assembly.GetType("IntelliFile4." + strPageName);
			if (pageType == null)
			{
				return;
			}

			PageSlot slot = new PageSlot();
			slot.PageType = pageType;
			slot.Args = args;
			slot.Key = strPageName;
			foreach (object arg in args)
			{
				slot.Key += "|" + arg.ToString();
			}
			m_aSequence.Add(slot);
		}

		private int IndexOfKey(string strKey)
		{
			for (int i = 0; i < m_aSequence.Count; i++)
			{
				if (((PageSlot)m_aSequence[i]).Key == strKey)
				{
					return i;
				}
			}
			return -1;
		}

		private void SetPrevNextForCurrentIndex()
		{
			ButtonPrev.Enabled = (m_iCurrentIndex > 0);
			ButtonNext.Enabled = (m_iCurrentIndex < m_aSequence.Count - 1);
		}

		// the page of a slot; each page is built once, with the form and the slot's arguments
		private UserControlBase GetPage(PageSlot slot)
		{
			UserControlBase page = (UserControlBase)m_htPages[slot.Key];
			if (page == null)
			{
				object[] args = new object[slot.Args.Length + 1];
				args[0] = this;
				slot.Args.CopyTo(args, 1);
				page = (UserControlBase)Activator.CreateInstance(slot.PageType, args);
				m_htPages[slot.Key] = page;
			}
			return page;
		}

		//************************************************************************************
		// 
		// NAME: ShowPage
		//
		// DESCRIPTION:  Puts the page at iIndex of the sequence into the page area, sets
		// Back / Next for its place, then lets the page fill itself from the MSU (which may
		// disable Next).
		// 
		//*************************************************************************************
		private void ShowPage(int iIndex)
		{
			PageSlot slot = (PageSlot)m_aSequence[iIndex];
			UserControlBase page = GetPage(slot);

			panelPage.SuspendLayout();
			if (m_CurrentPage != null && m_CurrentPage != page)
			{
				panelPage.Controls.Remove(m_CurrentPage);
			}
			m_CurrentPage = page;
			m_strCurrentKey = slot.Key;
			m_iCurrentIndex = iIndex;
			page.Dock = DockStyle.Fill;
			if (!panelPage.Controls.Contains(page))
			{
				panelPage.Controls.Add(page);
			}
			panelPage.ResumeLayout();

			SetPrevNextForCurrentIndex();
			page.GetInfoFromMSU();
			WrapQuestions(page);
		}

		// Mono wraps a multiline TextBox at its default width and not again at its size: set it anew
		private static void WrapQuestions(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				TextBox question = c as TextBox;
				if (question != null && question.Multiline && question.ReadOnly)
				{
					string strText = question.Text;
					question.Text = "";
					question.Text = strText;
				}
				WrapQuestions(c);
			}
		}

		// stores the current page, then shows its neighbour in the (possibly rebuilt) sequence
		private void ShowNeighbour(int iStep)
		{
			if (m_CurrentPage != null)
			{
				m_CurrentPage.SetInfoInMSU();
			}

			int iIndex = IndexOfKey(m_strCurrentKey);
			if (iIndex < 0)
			{
				iIndex = m_iCurrentIndex;
			}
			iIndex += iStep;

			if (iIndex >= 0 && iIndex < m_aSequence.Count)
			{
				ShowPage(iIndex);
			}
			else
			{
				SetPrevNextForCurrentIndex();
			}
		}

		//************************************************************************************
		// 
		// NAME: GoToControl
		//
		// DESCRIPTION:  Shows the page of that class (full name, e.g.
		// "IntelliFile4.LabelMasterKeys") if it is in the current sequence.
		// 
		//*************************************************************************************
		public void GoToControl(string strControlName)
		{
			for (int i = 0; i < m_aSequence.Count; i++)
			{
				if (((PageSlot)m_aSequence[i]).PageType.FullName == strControlName)
				{
					if (m_CurrentPage != null)
					{
						m_CurrentPage.SetInfoInMSU();
					}
					ShowPage(i);
					return;
				}
			}
		}

		public void EnableDissableButtonNext(bool bEnable)
		{
			ButtonNext.Enabled = bEnable;
		}

		// the engineering menu is offered once the configuration holds components
		public void ShowEngineeringMenu(bool bShow)
		{
			menuEngineering.Visible = bShow;
		}

		//************************************************************************************
		// 
		// NAME: FreeDongle / CreateDongle
		//
		// DESCRIPTION:  Release the IR capture station's serial port (while LibraryManager.exe
		// runs) and take it again afterwards, if it was present.
		// 
		//*************************************************************************************
		public void FreeDongle()
		{
			if (m_ProcDongle != null)
			{
				m_ProcDongle.Dispose();
				m_ProcDongle = null;
			}
		}

		public void CreateDongle()
		{
			if (m_ProcDongle == null && m_bDdonglePresent)
			{
				m_ProcDongle = new DongleCaptureStation();
				m_bDdonglePresent = m_ProcDongle.StartDongle(this);
			}
		}

		#region Menu and buttons

		private void ButtonNext_Click(object sender, EventArgs e)
		{
			ShowNeighbour(1);
		}

		private void ButtonPrev_Click(object sender, EventArgs e)
		{
			ShowNeighbour(-1);
		}

		private void ButtonExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void menuExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void menuSystemTest_Click(object sender, EventArgs e)
		{
			GoToControl("IntelliFile4.SystemTest");
		}

		// a fresh configuration, from the first page
		private void menuNew_Click(object sender, EventArgs e)
		{
			if (!AskToSaveChanges())
			{
				return;
			}

			m_pMSU.FreeMemory(true);
			m_pMSU.InitializeMSU(EnHandheldType.NONE, false, false);
			m_strFileName = "";
			ReloadPages();
		}

		private void OpenMenu_Click(object sender, EventArgs e)
		{
			if (!AskToSaveChanges())
			{
				return;
			}

			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "HTConfig Files (*.xml)|*.xml|All Files (*.*)|*.*";
			if (dlg.ShowDialog(this) == DialogResult.OK)
			{
				OpenFile(dlg.FileName);
			}
			dlg.Dispose();
		}

		private void MenuSave_Click(object sender, EventArgs e)
		{
			Save(m_strFileName);
		}

		private void MenuSaveAs_Click(object sender, EventArgs e)
		{
			Save("");
		}

		// prints the wiring diagram of the system connections page; the page holds its diagram
		// only while it is shown, so it is built for the print when another page is shown
		private void PrintSysConfig_Click(object sender, EventArgs e)
		{
			foreach (UserControlBase page in m_htPages.Values)
			{
				SystemConnections sysConnections = page as SystemConnections;
				if (sysConnections != null)
				{
					if (sysConnections != m_CurrentPage)
					{
						sysConnections.GetInfoFromMSU();
					}
					sysConnections.pictureBox2_DoubleClick(sender, e);
					if (sysConnections != m_CurrentPage)
					{
						sysConnections.SetInfoInMSU();
					}
				}
			}
		}

		#endregion

		#region Configuration file

		// reads a configuration file into the MSU and starts the wizard again from its first page;
		// a file that can't be read as an <MSU> configuration gives a message and changes nothing
		private void OpenFile(string strFileName)
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(strFileName);
				if (doc.DocumentElement.Name != "MSU")
				{
					throw new XmlException(strFileName + " is not a configuration file.");
				}
				m_pMSU.ReadXML(this, doc.DocumentElement);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			m_strFileName = strFileName;
			ReloadPages();
		}

		// the pages forget what they showed and the wizard starts again from its first page
		private void ReloadPages()
		{
			foreach (UserControlBase page in m_htPages.Values)
			{
				page.ClearDataFields();
			}

			m_strCurrentKey = "";
			m_iCurrentIndex = 0;
			SetScreenSelectionAndSequenceAccordingToIF4RunMode();
			ShowPage(0);
			MSU.m_bModify = false;
		}

		// writes the MSU to strFileName; an empty name asks for one
		private bool Save(string strFileName)
		{
			if (m_CurrentPage != null)
			{
				m_CurrentPage.SetInfoInMSU();
			}

			if (strFileName == "")
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "HTConfig Files (*.xml)|*.xml|All Files (*.*)|*.*";
				dlg.DefaultExt = "xml";
				dlg.FileName = (m_pMSU.Client.FirstName + " " + m_pMSU.Client.LastName).Trim();
				if (dlg.ShowDialog(this) != DialogResult.OK)
				{
					dlg.Dispose();
					return false;
				}
				strFileName = dlg.FileName;
				dlg.Dispose();
			}

			XmlTextWriter writer = new XmlTextWriter(strFileName, System.Text.Encoding.UTF8);
			writer.Formatting = Formatting.Indented;
			writer.WriteStartDocument();
			int iDeepIndent = 0;
			m_pMSU.WriteXML(writer, ref iDeepIndent);
			writer.WriteEndDocument();
			writer.Close();

			m_strFileName = strFileName;
			MSU.m_bModify = false;
			return true;
		}

		// false when the user cancels
		private bool AskToSaveChanges()
		{
			if (!MSU.m_bModify)
			{
				return true;
			}

			DialogResult res = MessageBox.Show(this, "Save the changes to the configuration?", this.Text,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (res == DialogResult.Yes)
			{
				return Save(m_strFileName);
			}
			return (res == DialogResult.No);
		}

		#endregion

		#region Form Overrides

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);

			if (m_bOpenAtStart)
			{
				OpenMenu_Click(this, e);
			}
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!AskToSaveChanges())
			{
				e.Cancel = true;
			}
			base.OnFormClosing(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// the sequence editor only hides when closed, so it goes with the main form
				if (m_SeqEditor != null)
				{
					m_SeqEditor.Dispose();
					m_SeqEditor = null;
				}
				FreeDongle();
				foreach (UserControlBase page in m_htPages.Values)
				{
					if (page != m_CurrentPage)
					{
						page.Dispose();
					}
				}
				m_htPages.Clear();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
			this.menuNew = new System.Windows.Forms.ToolStripMenuItem();
			this.OpenMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.PrintSysConfig = new System.Windows.Forms.ToolStripMenuItem();
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuEngineering = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSystemTest = new System.Windows.Forms.ToolStripMenuItem();
			this.panelPage = new System.Windows.Forms.Panel();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.ButtonPrev = new System.Windows.Forms.Button();
			this.ButtonNext = new System.Windows.Forms.Button();
			this.ButtonExit = new System.Windows.Forms.Button();
			this.menuStripMain.SuspendLayout();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStripMain
			// 
			this.menuStripMain.AutoSize = false;
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuFile,
				this.menuEngineering});
			this.menuStripMain.Location = new System.Drawing.Point(0, 0);
			this.menuStripMain.Name = "menuStripMain";
			this.menuStripMain.Size = new System.Drawing.Size(IF4Constant.MAIN_FORM_WIDTH, IF4Constant.MENU_BAR_HEIGHT);
			this.menuStripMain.TabIndex = 0;
			// 
			// menuFile
			// 
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuNew,
				this.OpenMenu,
				this.MenuSave,
				this.MenuSaveAs,
				new System.Windows.Forms.ToolStripSeparator(),
				this.PrintSysConfig,
				new System.Windows.Forms.ToolStripSeparator(),
				this.menuExit});
			this.menuFile.Name = "menuFile";
			this.menuFile.Text = "&File";
			// 
			// menuNew
			// 
			this.menuNew.Name = "menuNew";
			this.menuNew.Text = "&New";
			this.menuNew.Click += new System.EventHandler(this.menuNew_Click);
			// 
			// OpenMenu
			// 
			this.OpenMenu.Name = "OpenMenu";
			this.OpenMenu.Text = "&Open...";
			this.OpenMenu.Click += new System.EventHandler(this.OpenMenu_Click);
			// 
			// MenuSave
			// 
			this.MenuSave.Name = "MenuSave";
			this.MenuSave.Text = "&Save";
			this.MenuSave.Click += new System.EventHandler(this.MenuSave_Click);
			// 
			// MenuSaveAs
			// 
			this.MenuSaveAs.Name = "MenuSaveAs";
			this.MenuSaveAs.Text = "Save &As...";
			this.MenuSaveAs.Click += new System.EventHandler(this.MenuSaveAs_Click);
			// 
			// PrintSysConfig
			// 
			this.PrintSysConfig.Enabled = false;
			this.PrintSysConfig.Name = "PrintSysConfig";
			this.PrintSysConfig.Text = "&Print System Configuration...";
			this.PrintSysConfig.Click += new System.EventHandler(this.PrintSysConfig_Click);
			// 
			// menuExit
			// 
			this.menuExit.Name = "menuExit";
			this.menuExit.Text = "E&xit";
			this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
			// 
			// menuEngineering
			// 
			this.menuEngineering.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuSystemTest});
			this.menuEngineering.Name = "menuEngineering";
			this.menuEngineering.Text = "&Engineering";
			this.menuEngineering.Visible = false;
			// 
			// menuSystemTest
			// 
			this.menuSystemTest.Name = "menuSystemTest";
			this.menuSystemTest.Text = "System &Test";
			this.menuSystemTest.Click += new System.EventHandler(this.menuSystemTest_Click);
			// 
			// panelPage
			// 
			this.panelPage.Location = new System.Drawing.Point(0, IF4Constant.MENU_BAR_HEIGHT);
			this.panelPage.Name = "panelPage";
			this.panelPage.Size = new System.Drawing.Size(IF4Constant.USER_CONTROL_WIDTH, IF4Constant.USER_CONTROL_HEIGHT);
			this.panelPage.TabIndex = 1;
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.ButtonPrev);
			this.panelButtons.Controls.Add(this.ButtonNext);
			this.panelButtons.Controls.Add(this.ButtonExit);
			this.panelButtons.Location = new System.Drawing.Point(0, IF4Constant.MENU_BAR_HEIGHT + IF4Constant.USER_CONTROL_HEIGHT);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(IF4Constant.MAIN_FORM_WIDTH, IF4Constant.BUTTON_BAR_HEIGHT);
			this.panelButtons.TabIndex = 2;
			// 
			// ButtonPrev
			// 
			this.ButtonPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ButtonPrev.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ButtonPrev.Location = new System.Drawing.Point(583, 28);
			this.ButtonPrev.Name = "ButtonPrev";
			this.ButtonPrev.Size = new System.Drawing.Size(120, 40);
			this.ButtonPrev.TabIndex = 0;
			this.ButtonPrev.Text = "Back";
			this.ButtonPrev.Click += new System.EventHandler(this.ButtonPrev_Click);
			// 
			// ButtonNext
			// 
			this.ButtonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ButtonNext.Location = new System.Drawing.Point(723, 28);
			this.ButtonNext.Name = "ButtonNext";
			this.ButtonNext.Size = new System.Drawing.Size(120, 40);
			this.ButtonNext.TabIndex = 1;
			this.ButtonNext.Text = "Next";
			this.ButtonNext.Click += new System.EventHandler(this.ButtonNext_Click);
			// 
			// ButtonExit
			// 
			this.ButtonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ButtonExit.Location = new System.Drawing.Point(863, 28);
			this.ButtonExit.Name = "ButtonExit";
			this.ButtonExit.Size = new System.Drawing.Size(120, 40);
			this.ButtonExit.TabIndex = 2;
			this.ButtonExit.Text = "Exit";
			this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
			// 
			// foMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(IF4Constant.MAIN_FORM_WIDTH, IF4Constant.MAIN_FORM_HEIGHT);
			this.Controls.Add(this.panelPage);
			this.Controls.Add(this.panelButtons);
			this.Controls.Add(this.menuStripMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStripMain;
			this.MaximizeBox = false;
			this.Name = "foMainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
