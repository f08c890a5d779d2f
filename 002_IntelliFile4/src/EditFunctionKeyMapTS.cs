/*
 * Drives a wizard screen that maps device codes to one master key's handheld keys: touch-screen
 * keys spread over four switchable screens, and a grid of hard keys. GetInfoFromMSU loads the
 * master-key list and picks the first valid key. DisplayCurrentSelectedMK then fills the
 * device-function list, the hard-key grid and the touch screens, in that order, because touch-key
 * display modes read the component found while filling the device list. Codes arrive as SeqItem
 * objects, by drag and drop or by double-click in the device-function list, and are written
 * straight into the selected MasterKey's HandheldKey sequences before the affected view is
 * redrawn. Each edit raises MSU.m_bModify, and each display of a master key re-checks whether the
 * Next button may be enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JalviNo;
using JalviNo.IC2;
using LorvoTia.Common;
using HTConfig.Properties;

namespace IntelliFile4
{
	/// <summary>
	/// The four lookup arrays filled in SetupControls let the handlers address keys, screens and
	/// buttons by number instead of by field.
	/// </summary>
	public class EditFunctionKeyMapTS : UserControlBase
	{
		private System.Windows.Forms.Panel panelTSScreens;
		private System.Windows.Forms.Panel panelButtons;
		private PriroBex.ZalvazoShape nilesShape123;
		private PriroBex.ZalvazoShape nilesShapeXtras;
		private PriroBex.ZalvazoShape nilesShapeFavs;
		private PriroBex.ZalvazoShape nilesShapeControl;
		private MKLabels MKLabelsKeyMapTS;
		private DeviceFunctions deviceFunctionsTSMap;
		private PriroBex.ZalvazoShape nilesShapeFunctionKeys;
		private System.Windows.Forms.Panel panelExtras;
		private System.Windows.Forms.Panel panelFavs;
		private System.Windows.Forms.Panel panelNumeric;
		private System.Windows.Forms.Label labelNumeric16;
		private System.Windows.Forms.Label labelNumeric15;
		private System.Windows.Forms.Label labelNumeric14;
		private System.Windows.Forms.Label labelNumeric13;
		private System.Windows.Forms.Label labelNumeric12;
		private System.Windows.Forms.Label labelNumeric11;
		private System.Windows.Forms.Label labelNumeric10;
		private System.Windows.Forms.Label labelNumeric3;
		private System.Windows.Forms.Label labelNumeric2;
		private System.Windows.Forms.Label labelNumeric4;
		private System.Windows.Forms.Label labelNumeric9;
		private System.Windows.Forms.Label labelNumeric8;
		private System.Windows.Forms.Label labelNumeric7;
		private System.Windows.Forms.Label labelNumeric6;
		private System.Windows.Forms.Label labelNumeric5;
		private System.Windows.Forms.Label labelNumeric1;
		private System.Windows.Forms.Label labelSEQ;
		private System.Windows.Forms.Panel panelControl;
		private System.Windows.Forms.Label labelXtras1;
		private System.Windows.Forms.Label labelXtras12;
		private System.Windows.Forms.Label labelXtras11;
		private System.Windows.Forms.Label labelXtras10;
		private System.Windows.Forms.Label labelXtras9;
		private System.Windows.Forms.Label labelXtras8;
		private System.Windows.Forms.Label labelXtras7;
		private System.Windows.Forms.Label labelXtras6;
		private System.Windows.Forms.Label labelXtras5;
		private System.Windows.Forms.Label labelXtras4;
		private System.Windows.Forms.Label labelXtras3;
		private System.Windows.Forms.Label labelXtras2;
		private System.Windows.Forms.Label labelXtras13;
		private System.Windows.Forms.Label labelXtras14;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripSwitchButton;
		private System.Windows.Forms.ToolStripMenuItem labelToolStripMenuItem;
		private System.Windows.Forms.Panel panelIcon1;
		private System.Windows.Forms.Panel panelIcon2;
		private System.Windows.Forms.Panel panelLabel1;
		private System.Windows.Forms.Label labelControl1;
		private System.Windows.Forms.Panel panelIcon3;
		private System.Windows.Forms.Panel panelLabel3;
		private System.Windows.Forms.Panel panelIcon5;
		private System.Windows.Forms.Panel panelIcon4;
		private System.Windows.Forms.Label labelControl3;
		private System.Windows.Forms.Panel panelLabel4;
		private System.Windows.Forms.Label labelControl4;
		private System.Windows.Forms.Panel panelLabel2;
		private PriroBex.ZalvazoShape nilesShapeHardKeys;
		private PriroBex.ZalvazoShape nilesShapeLabel;
		private PriroBex.ZalvazoShape nilesShapeCommand;
		private PriroBex.ZalvazoXGrid nilesXGridHardKeysTS;
		private System.Windows.Forms.Panel panelFunctionKeys;
		private System.Windows.Forms.Label labelControl2;
		private System.Windows.Forms.Panel panelIcon6;
		private System.Windows.Forms.Panel panelLabel8;
		private System.Windows.Forms.Label labelControl8;
		private System.Windows.Forms.Panel panelIcon7;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripHardKey;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripTouchKey;
		private System.Windows.Forms.ToolStripMenuItem showKeyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem labelToolStripMenuItem1;
		private System.Windows.Forms.Panel panelLabel5;
		private System.Windows.Forms.Label labelControl5;
		private System.Windows.Forms.Panel panelLabel6;
		private System.Windows.Forms.Label labelControl6;
		private System.Windows.Forms.Panel panelLabel7;
		private System.Windows.Forms.Label labelControl7;
		private System.Windows.Forms.Label labelTitle;
        private System.ComponentModel.IContainer components;

		//Define constants
		private const int TS_NUMERIC_SCREEN = 1;
		private const int TS_XTRAS_SCREEN = 2;
		private const int TS_CONTROL_SCREEN = 3;
		private const int TS_FAVORITES_SCREEN = 4;

		//Define member variables
		private MasterKey m_SelectedMK;
		/// <summary>
		/// One-based master key number, 1 to 12 here, while the master-key list rows are
		/// zero-based, so the two differ by one; -1 means none selected.
		/// </summary>
		private int m_iSelectedMKNum;
		/// <summary>
		/// PortType and PortNum copy the selected master key's component port. A SeqItem whose Port
		/// and SeqDataType equal these counts as a code of the key's own device and is shown by
		/// name; any other shows as SEQ.
		/// </summary>
		private EnPortType m_enPortType;
		private int m_iPortNum;

		/// <summary>
		/// Component that PopulateDeviceFunctionGrid found for the current port.
		/// SetupDisplayTouchScreenKeys reads it to pick the first display mode of new keys, so it
		/// has to be set before that runs.
		/// </summary>
		private Component comp;
		/// <summary>
		/// Hard-key grid row last pressed, -1 until the grid is clicked; double-click assignment
		/// and the Delete item both act on this row.
		/// </summary>
		private int m_iSelectedHKRow;

		/// <summary>
		/// Screen number 1 to 4 whose panel is shown, or -1 when none; a master key with MainScreen
		/// of 0 or less keeps the previous value.
		/// </summary>
		private int m_iCurrentScreenNum;
		/// <summary>
		/// Tag of the switch button or touch key last pressed, read by the context-menu handlers
		/// that run after the press; -1 before any press.
		/// </summary>
		private int m_iMouseDownSwitchBtnNum;
		private int m_iMouseDownTouchKeyNum;

		/// <summary>
		/// Index i holds the switch button, and in ScreenPanelList the panel, for screen number
		/// i+1.
		/// </summary>
		private PriroBex.ZalvazoShape[] m_SwitchButtonList;
		private Panel[] m_ScreenPanelList;
		/// <summary>
		/// The index is the touch key number: 0-15 numeric screen, 16-29 Xtras, 30-37 Control. It
		/// also indexes CommonMsg.TSTouchScreenKeyCodes and equals each label's Tag.
		/// </summary>
		private Label[] m_ScreenKeyList;
		/// <summary>
		/// Control keys 30-37 map to index key-30. There are eight label panels but only seven icon
		/// panels, so key 37 is always drawn as a label.
		/// </summary>
		private Panel[] m_CtrlScrnLabelPanelList;
		private Panel[] m_CtrlScrnIconPanelList;

		/// <summary>
		/// Default switch-button captions, indexed by screen number minus one, used when a contact
		/// screen's ScreenLabel is empty.
		/// </summary>
		private	string[] DefaultButtonLabels = new string[4] { "123...", "Xtras", "Control", "Favs" };

		/// <summary>
		/// Kept in a field so that the finalizer can remove the same delegate instance from
		/// MKLabels.
		/// </summary>
		private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown = null;

		public MasterKey SelectedMK { get { return m_SelectedMK; } set { m_SelectedMK = value; } }
		public int SelectedMKNum { get { return m_iSelectedMKNum; } set { m_iSelectedMKNum = value; } }
		public EnPortType PortType { get { return m_enPortType; } set { m_enPortType = value; } }
		public int PortNum { get { return m_iPortNum; } set { m_iPortNum = value; } }
		public int SelectedHKRow { get { return m_iSelectedHKRow; } set { m_iSelectedHKRow = value; } }
		public int CurrentScreenNum { get { return m_iCurrentScreenNum; } set { m_iCurrentScreenNum = value; } }
		public PriroBex.ZalvazoShape[] SwitchButtonList { get { return m_SwitchButtonList; } set { m_SwitchButtonList = value; } }
		public Panel[] ScreenPanelList { get { return m_ScreenPanelList; } set { m_ScreenPanelList = value; } }
		public Label[] ScreenKeyList { get { return m_ScreenKeyList; } set { m_ScreenKeyList = value; } }
		public Panel[] CtrlScrnLabelPanelList { get { return m_CtrlScrnLabelPanelList; } set { m_CtrlScrnLabelPanelList = value; } }
		public Panel[] CtrlScrnIconPanelList { get { return m_CtrlScrnIconPanelList; } set { m_CtrlScrnIconPanelList = value; } }

		private event ptrHandleDFDoubleClick m_ptrHandleDFDoubleClick = null;

		public EditFunctionKeyMapTS(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();

			this.panelTSScreens.BackColor = CommonColor.PANEL_BACKGROUND;
            this.labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
            this.labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			this.nilesShapeLabel.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
			this.nilesShapeCommand.BackRegion = CommonColor.USER_CONTROL_DARK_BLUE;
			this.nilesShapeFunctionKeys.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			this.nilesShapeHardKeys.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			// These override the dark-blue values given to the same two shapes above, so the grid
			// header colour is what these lines set.
			this.nilesShapeLabel.BackRegion = CommonColor.GRID_HEADER_TITLE;
			this.nilesShapeCommand.BackRegion = CommonColor.GRID_HEADER_TITLE;

			// MKLabels calls back with the zero-based row pressed; DeviceFunctions calls back with
			// the SeqItem that was double-clicked.
			this.m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
			this.MKLabelsKeyMapTS.m_ptrHandleMKLabelMouseDown += this.m_ptrHandleMKLabelMouseDown;
				
			this.m_ptrHandleDFDoubleClick = new ptrHandleDFDoubleClick(HandleDFDoubleClick);
			this.deviceFunctionsTSMap.m_ptrHandleDFDoubleClick += this.m_ptrHandleDFDoubleClick;
				
			// Initialize member variables
			SwitchButtonList = new PriroBex.ZalvazoShape[4];
			// Sizes must match the assignments in SetupControls and the loop bounds 4, 38 and 7
			// used throughout the class.
			ScreenPanelList = new Panel[4];
			ScreenKeyList = new Label[38];
			CtrlScrnLabelPanelList = new Panel[8];
			CtrlScrnIconPanelList = new Panel[7];

			// Put Numeric panel on front
			this.panelNumeric.Visible = true;
			this.panelExtras.Visible = false;
			this.panelControl.Visible = false;
			this.panelFavs.Visible = false;
			this.nilesShape123.BackRegion = CommonColor.USER_CONTROL_GOLD;
 			
			// -1 and NONE mark that nothing is selected until GetInfoFromMSU picks a master key.
			SelectedMK = null;
			SelectedMKNum = -1;
			PortType = EnPortType.NONE;
			PortNum = -1;
			SelectedHKRow = -1;
			CurrentScreenNum = -1;
			m_iMouseDownSwitchBtnNum = -1;
			m_iMouseDownTouchKeyNum = -1;
			this.comp = null;

			// Setup controls
			SetupControls();
		}

		/// <summary>
		/// Release the resources being taken by this object.
		/// </summary>
		~EditFunctionKeyMapTS()
		{
			// Unsubscribe the event handler
			this.MKLabelsKeyMapTS.m_ptrHandleMKLabelMouseDown -= this.m_ptrHandleMKLabelMouseDown;
			// Clearing the field only drops this control's reference; the detach above is what
			// stops MKLabels from calling HandleMKLabelMouseDown.
			if (this.m_ptrHandleMKLabelMouseDown != null)
				this.m_ptrHandleMKLabelMouseDown = null;
				
			// Same detach for the DeviceFunctions double-click callback, so it no longer calls
			// HandleDFDoubleClick.
			this.deviceFunctionsTSMap.m_ptrHandleDFDoubleClick -= this.m_ptrHandleDFDoubleClick;
			if (this.m_ptrHandleDFDoubleClick != null)
				this.m_ptrHandleDFDoubleClick = null;

			// Do garbage collection for cleanup
			GC.Collect();
		}
		
		/// <summary>
		/// Builds the lookup arrays and wires the shared touch-key handlers; it needs
		/// InitializeComponent and the array allocation to have run. The handlers find a key by its
		/// control's Tag, so each label's Tag must equal its index here.
		/// </summary>
		private void SetupControls()
		{
			//
			// Initialize switch button list
			//
			this.SwitchButtonList[0] = this.nilesShape123;
			this.SwitchButtonList[1] = this.nilesShapeXtras;
			this.SwitchButtonList[2] = this.nilesShapeControl;
			this.SwitchButtonList[3] = this.nilesShapeFavs;

			//
			// Initialize screen panel list
			//
			this.ScreenPanelList[0] = this.panelNumeric;
			this.ScreenPanelList[1] = this.panelExtras;
			this.ScreenPanelList[2] = this.panelControl;
			this.ScreenPanelList[3] = this.panelFavs;

			//
			// Initialize TS screen key label list
			//
			this.ScreenKeyList[0] = this.labelNumeric1;
			this.ScreenKeyList[1] = this.labelNumeric2;
			this.ScreenKeyList[2] = this.labelNumeric3;
			this.ScreenKeyList[3] = this.labelNumeric4;
			this.ScreenKeyList[4] = this.labelNumeric5;
			this.ScreenKeyList[5] = this.labelNumeric6;
			this.ScreenKeyList[6] = this.labelNumeric7;
			this.ScreenKeyList[7] = this.labelNumeric8;
			this.ScreenKeyList[8] = this.labelNumeric9;
			this.ScreenKeyList[9] = this.labelNumeric10;
			this.ScreenKeyList[10] = this.labelNumeric11;
			this.ScreenKeyList[11] = this.labelNumeric12;
			this.ScreenKeyList[12] = this.labelNumeric13;
			// labelNumeric15 and labelNumeric14 are stored in swapped order to match their Tags,
			// 13 and 14.
			this.ScreenKeyList[13] = this.labelNumeric15;
			this.ScreenKeyList[14] = this.labelNumeric14;
			this.ScreenKeyList[15] = this.labelNumeric16;
			
			this.ScreenKeyList[16] = this.labelXtras1;
			this.ScreenKeyList[17] = this.labelXtras2;
			this.ScreenKeyList[18] = this.labelXtras3;
			this.ScreenKeyList[19] = this.labelXtras4;
			this.ScreenKeyList[20] = this.labelXtras5;
			this.ScreenKeyList[21] = this.labelXtras6;
			this.ScreenKeyList[22] = this.labelXtras7;
			this.ScreenKeyList[23] = this.labelXtras8;
			this.ScreenKeyList[24] = this.labelXtras9;
			this.ScreenKeyList[25] = this.labelXtras10;
			this.ScreenKeyList[26] = this.labelXtras11;
			this.ScreenKeyList[27] = this.labelXtras12;
			this.ScreenKeyList[28] = this.labelXtras13;
			this.ScreenKeyList[29] = this.labelXtras14;

			// Indices 30 to 37 are the Control screen labels; 37 (labelControl8) has no icon
			// panel.
			this.ScreenKeyList[30] = this.labelControl1;
			this.ScreenKeyList[31] = this.labelControl2;
			this.ScreenKeyList[32] = this.labelControl3;
			this.ScreenKeyList[33] = this.labelControl4;
			this.ScreenKeyList[34] = this.labelControl5;
			this.ScreenKeyList[35] = this.labelControl6;
			this.ScreenKeyList[36] = this.labelControl7;
			this.ScreenKeyList[37] = this.labelControl8;

			//
			// Initialize control menu label list
			//
			this.CtrlScrnLabelPanelList[0] = this.panelLabel1;
			this.CtrlScrnLabelPanelList[1] = this.panelLabel2;
			this.CtrlScrnLabelPanelList[2] = this.panelLabel3;
			this.CtrlScrnLabelPanelList[3] = this.panelLabel4;
			this.CtrlScrnLabelPanelList[4] = this.panelLabel5;
			this.CtrlScrnLabelPanelList[5] = this.panelLabel6;
			this.CtrlScrnLabelPanelList[6] = this.panelLabel7;
			this.CtrlScrnLabelPanelList[7] = this.panelLabel8;

			this.CtrlScrnIconPanelList[0] = this.panelIcon1;
			this.CtrlScrnIconPanelList[1] = this.panelIcon2;
			this.CtrlScrnIconPanelList[2] = this.panelIcon3;
			this.CtrlScrnIconPanelList[3] = this.panelIcon4;
			this.CtrlScrnIconPanelList[4] = this.panelIcon5;
			this.CtrlScrnIconPanelList[5] = this.panelIcon6;
			this.CtrlScrnIconPanelList[6] = this.panelIcon7;
			
			// Set TS key event handlers
			for (int i = 0; i < 38; i++)
			{
				// All 38 labels share one set of drag, mouse and menu handlers, which tell keys
				// apart by Tag.
				this.ScreenKeyList[i].DragOver +=new DragEventHandler(this.labelNumeric1_DragOver);
				this.ScreenKeyList[i].MouseDown += new MouseEventHandler(this.labelNumeric1_MouseDown);
				this.ScreenKeyList[i].DragDrop += new DragEventHandler(this.labelNumeric1_DragDrop);
				this.ScreenKeyList[i].ContextMenuStrip = this.contextMenuStripTouchKey;
			}

			// Set control menu event handlers
			for (int i = 0; i < 7; i++)
			{
				// The icon panels get the same handlers, so a code can be dropped on a key whether
				// it shows its label or its icon; their Tags are 30 to 36.
				this.CtrlScrnIconPanelList[i].DragOver +=new DragEventHandler(this.labelNumeric1_DragOver);
				this.CtrlScrnIconPanelList[i].MouseDown += new MouseEventHandler(this.labelNumeric1_MouseDown);
				this.CtrlScrnIconPanelList[i].DragDrop += new DragEventHandler(this.labelNumeric1_DragDrop);
				this.CtrlScrnIconPanelList[i].ContextMenuStrip = this.contextMenuStripTouchKey;
			}
		}

		/// <summary>
		/// Hides all four screens and leaves every switch button disabled with no text;
		/// DisplaySwitchBtnsAndMainScrn then re-enables only the screens the master key uses. The
		/// empty Text is also what makes contextMenuStripSwitchButton_Opening refuse to open on an
		/// unused button.
		/// </summary>
		private void InitializePanelAndButtonControls()
		{
			// Disable panel display
			for (int i = 0; i < 4; i++)
			{
				this.ScreenPanelList[i].Visible = false;
			}

			// Disable switch button
			for (int i = 0; i < 4; i++)
			{
				this.SwitchButtonList[i].BackRegion = CommonColor.USER_CONTROL_LIGHT_GOLD;
				this.SwitchButtonList[i].Text = "";
				this.SwitchButtonList[i].Enabled = false;
			}
		}

		public override void GetInfoFromMSU()
		{
			// Does nothing further when MSUDS is null. The child controls get the main-form
			// reference before they populate.
			ClearDataFields();
			
			if(MSUDS != null)
			{
				this.deviceFunctionsTSMap.SetRefToMainForm(MainForm);
				this.MKLabelsKeyMapTS.SetRefToMainForm(MainForm);

				this.MKLabelsKeyMapTS.PopulateGrid();
				// Row 8 of the master-key list is enabled here when the setup is DUAL_TV.
				if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
					this.MKLabelsKeyMapTS.EnableRow(8);

				this.MKLabelsKeyMapTS.DisbleMKWithCiNetComp();

				DisplayFirstValidMKSelection();
			}
		}

		private void DisplayFirstValidMKSelection()
		{
			// When no master key from 1 to 12 is valid, GetFirstValidMK returns -1 and the editing
			// panels are disabled instead of showing a key.
			SelectedMKNum = GetFirstValidMK();
			if (SelectedMKNum > 0)
			{
				EnableDisableScreenDisplay(true);
				DisplayCurrentSelectedMK();
			}
			else
			{
				EnableDisableScreenDisplay(false);
			}
		}

		/// <summary>
		/// Scans MasterKeys 1 to 12 in order and returns the first number that IsNonCiNetMKValid
		/// accepts, or -1 if none does; for example, if 1 and 2 fail and 3 passes, the result is 3.
		/// </summary>
		private int GetFirstValidMK()
		{
			int index = -1;
			for (int i = 1; i <= 12; i++)
			{
				if (IF4CommonFunctions.IsNonCiNetMKValid(MSUDS.MasterKeys[i]))
				{
					index = i;
					break;
				}
			}
			return index;
		}

		/// <summary>
		/// Highlights row SelectedMKNum-1, copies the key's port into PortType and PortNum, then
		/// refills the three views. Order matters: PopulateDeviceFunctionGrid sets comp, which
		/// SetupDisplayTouchScreenKeys reads. A key with an empty Label skips the refill, but the
		/// configuration check still runs.
		/// </summary>
		private void DisplayCurrentSelectedMK()
		{
			this.MKLabelsKeyMapTS.SetSelectedRow(SelectedMKNum - 1);

			SelectedMK = MSUDS[SelectedMKNum];
			PortType = SelectedMK.ComponentPortType;
			PortNum = SelectedMK.ComponentPort;

			if (SelectedMK != null && SelectedMK.Label != "")
			{
				PopulateDeviceFunctionGrid();
				PopulateHardKeysGrid();
				PopulateTSScreensForSelectedMK();
			}

			CheckForConfigurationCompleted();
		}

		/// <summary>
		/// Rewrites both columns of every hard-key row from the selected key's HandheldKeys on
		/// button 0. Column 1 stays blank when the key is missing or has no items, and shows SEQ
		/// for more than one item. A single item shows its command text when it is on the key's own
		/// port and type, the key's Label when that matching item's type is NONE, and SEQ
		/// otherwise.
		/// </summary>
		private void PopulateHardKeysGrid()
		{
			HandheldKey hk = null;
			int iKeyCode;
			for (int i = 0; i < CommonMsg.HARD_KEY_NUMS; i++)
			{
				iKeyCode = CommonMsg.TSHardKeyCodes[i];
				this.nilesXGridHardKeysTS.SetItemText(i, 0, CommonMsg.TSHardKeyLabels[i]);
				this.nilesXGridHardKeysTS.SetItemText(i, 1, "");

				hk = this.SelectedMK[0, iKeyCode];
				if (hk != null)
				{
					int sequencecount = hk.Sequence.GetCount();
					// More than one item always shows SEQ, since this screen only edits
					// single-item sequences.
					if (sequencecount > 1)
					{
						this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4Constant.SEQ);
					}
					else if (sequencecount == 1)
					{
						SeqItem si = hk.Sequence[0];
						if (si != null)
						{
							// With VolumeControl TV or REC, the mute and volume rows show their
							// single item whatever its port, and the rows are disabled further
							// down so they cannot be edited here.
							if (SelectedMK.VolumeControl == EnMKVolumeControl.TV || SelectedMK.VolumeControl == EnMKVolumeControl.REC)
							{
								if (iKeyCode == CommonMsg.TS_MUTE_BUTTON || iKeyCode == CommonMsg.TS_VOLUME_UP_BUTTON || iKeyCode == CommonMsg.TS_VOLUME_DOWN_BUTTON)
									this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, si));
								else
								{
									// The cast compares the two enums by underlying value, so this
									// match depends on EnPortType and EnSeqDataType numbering the
									// port types alike.
									if (si.Port == this.PortNum && si.SeqDataType == (EnSeqDataType)this.PortType)
									{
										if (si.SeqDataType != EnSeqDataType.NONE) 
										{
											this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, si));
										} 
										else 
										{
											this.nilesXGridHardKeysTS.SetItemText(i, 1, hk.Label);
										}
									}
									else
									{
										this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4Constant.SEQ);
									}
								}
							}
							else
							{
								if (si.Port == this.PortNum && si.SeqDataType == (EnSeqDataType)this.PortType)
								{
									if (si.SeqDataType != EnSeqDataType.NONE ) 
									{
										this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4CommonFunctions.ConvertSeqItemToString(MSUDS, si));
									} 
									else 
									{
										this.nilesXGridHardKeysTS.SetItemText(i, 1, hk.Label);
									}
								}
								else
								{
									this.nilesXGridHardKeysTS.SetItemText(i, 1, IF4Constant.SEQ);
								}
							}
						}
					}
				}

				// Disabled rows are refused by the grid's drag-over, by double-click assignment
				// and by the Delete menu, each of which checks IsRowEnabled.
				if (this.SelectedMK.VolumeControl == EnMKVolumeControl.TV || this.SelectedMK.VolumeControl == EnMKVolumeControl.REC)
				{
					if (iKeyCode == CommonMsg.TS_MUTE_BUTTON || iKeyCode == CommonMsg.TS_VOLUME_UP_BUTTON || iKeyCode == CommonMsg.TS_VOLUME_DOWN_BUTTON)
						this.nilesXGridHardKeysTS.DisableRow(i);
					else
						this.nilesXGridHardKeysTS.EnableRow(i);
				}
				else
					this.nilesXGridHardKeysTS.EnableRow(i);
			}
		}

		/// <summary>
		/// Needs SelectedMK to be set. The screen area is cleared first so that buttons of screens
		/// used by the previous master key do not stay enabled.
		/// </summary>
		private void PopulateTSScreensForSelectedMK()
		{
			// Disable panel and switch button display
			InitializePanelAndButtonControls();

			// Switch buttons and main screen
			SetupDisplaySwitchBtnsAndMainScrn();

			// Touch screen key
			SetupDisplayTouchScreenKeys();
		}

		/// <summary>
		/// SelectedContactScreens holds up to four screen numbers; values outside 1 to 4 are
		/// skipped. For each used screen, ScreenNumber is stored and an empty ScreenLabel gets the
		/// default, so screen 2 with no label becomes Xtras. These writes change the MasterKey
		/// itself, and CheckForConfigurationCompleted tests ScreenNumber.
		/// </summary>
		private void SetupDisplaySwitchBtnsAndMainScrn()
		{
			// Set info into TS screen object if not exists
			for (int i = 0; i < 4; i++)
			{
				int iScrnNum = SelectedMK.SelectedContactScreens[i];

				if (iScrnNum > 0 && iScrnNum <= 4)
				{
					string sLabel = SelectedMK.ContactScreens[iScrnNum - 1].ScreenLabel;
					SelectedMK.ContactScreens[iScrnNum - 1].ScreenNumber = iScrnNum;

					// Set label
					if (sLabel == "")
						sLabel = DefaultButtonLabels[iScrnNum - 1];
					SelectedMK.ContactScreens[iScrnNum - 1].ScreenLabel = sLabel;
				}
			}

			// Set current screen number
			if (SelectedMK.MainScreen > 0)
				CurrentScreenNum = SelectedMK.MainScreen;

			// Display
			DisplaySwitchBtnsAndMainScrn();
		}

		/// <summary>
		/// Screen number n always maps to button and panel index n-1, whichever slot of
		/// SelectedContactScreens it came from. Only the panel for CurrentScreenNum is visible and
		/// its button gold; with CurrentScreenNum -1 every panel is hidden.
		/// </summary>
		private void DisplaySwitchBtnsAndMainScrn()
		{
			if (SelectedMK != null)
			{
				// Switch Buttons
				for (int i = 0; i < 4; i++)
				{
					int iScrnNum = SelectedMK.SelectedContactScreens[i];

					if (iScrnNum > 0 && iScrnNum <= 4)
					{
						this.SwitchButtonList[iScrnNum - 1].Text = SelectedMK.ContactScreens[iScrnNum - 1].ScreenLabel;
						this.SwitchButtonList[iScrnNum - 1].Enabled = true;
					}
				}

				for (int i = 0; i < 4; i++)
				{
					if (CurrentScreenNum == i + 1)
					{
						this.SwitchButtonList[i].BackRegion = CommonColor.USER_CONTROL_GOLD;
						this.ScreenPanelList[i].Visible = true;
					}
					else
					{
						this.SwitchButtonList[i].BackRegion = CommonColor.USER_CONTROL_LIGHT_GOLD;
						this.ScreenPanelList[i].Visible = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Keys 0-29 and 37 get default labels when empty; Control keys 30-36 are left empty so
		/// they show icons. DisplayMode -1 marks a key not yet set: it becomes 1 when comp has a
		/// label for the key code or the port is CiNet, else 0. Keys missing from the master key
		/// are skipped.
		/// </summary>
		private void SetupDisplayTouchScreenKeys()
		{			
			for (int i = 0; i < 38; i++)
			{
				int iKeyCode = (int) CommonMsg.TSTouchScreenKeyCodes[i];

				// Set key label with default names
  				HandheldKey key = SelectedMK[0, iKeyCode];

				if (key != null && key.Label == "")
				{
					if (i < 30 || i >= 37)
						key.Label = CommonMsg.TSTouchScreenKeyDefaultLabels[i];
				}

				//
				// Setup assignment
				//

				// Set display mode for new key added
				if (key != null && key.DisplayMode == -1)
				{
					if ((this.comp != null && this.comp.GetkeyCodeLabel(iKeyCode) != "")
						|| this.PortType == EnPortType.CiNet)
						key.DisplayMode = 1;
					else
						key.DisplayMode = 0;
				}

				// Display key
				if (key != null)
					DisplayTouchScreenKey(i);
  			}
		}

		/// <summary>
		/// Draws key iKeyNum from the model and ignores negative numbers. For Control keys 30-36, a
		/// non-empty Label shows the label panel and hides the icon, while an empty one shows the
		/// icon in its enabled or disabled image. Every other key only has its label text and
		/// colour updated.
		/// </summary>
		private void DisplayTouchScreenKey(int iKeyNum)
		{
			if (iKeyNum > -1)
			{
				int iKeycode = CommonMsg.TSTouchScreenKeyCodes[iKeyNum];
				HandheldKey key = SelectedMK[0, iKeycode];

				if (key != null)
				{
					// control menu
					if (iKeyNum >= 30 && iKeyNum < 37)
					{
						if (key.Label != "")
						{
							this.CtrlScrnLabelPanelList[iKeyNum - 30].Visible = true;
							this.CtrlScrnIconPanelList[iKeyNum - 30].Visible = false;
							DisplayKeyLabel(iKeyNum, key);
						}
						else
						{
							this.CtrlScrnLabelPanelList[iKeyNum - 30].Visible = false;
							this.CtrlScrnIconPanelList[iKeyNum - 30].Visible = true;
							ShowIcon(key.DisplayMode, iKeyNum);
						}
					}
					else
					{
						DisplayKeyLabel(iKeyNum, key);
					}
				}
			}
		}

		/// <summary>
		/// DisplayMode 1 draws white text and 0 draws gray; any other value leaves the colour
		/// unchanged.
		/// </summary>
		private void DisplayKeyLabel(int iKeyNum, HandheldKey key)
		{
			this.ScreenKeyList[iKeyNum].Text = key.Label;

			if (key.DisplayMode == 1)
				this.ScreenKeyList[iKeyNum].ForeColor = Color.White;
			else if (key.DisplayMode == 0)
				this.ScreenKeyList[iKeyNum].ForeColor = Color.Gray;
		}

		/// <summary>
		/// Sets the enabled or disabled image of Control key 30-36 on icon panel iKeyNum-30; for
		/// example, key 33 with mode 0 puts Control_Button4_disable on panel index 3. Any mode
		/// other than 1 picks the disabled image, and other key numbers change nothing.
		/// </summary>
		private void ShowIcon(int iDisplayMode, int iKeyNum)
		{
			int iNum = iKeyNum - 30;
			switch (iKeyNum)
			{
				case 30:
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button1;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button1_disable;
					break;
				case 31: // TS_FASTFORWARD_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button2;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button2_disable;
					break;
				case 32: // TS_STOP_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button3;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button3_disable;
					break;
				case 33: // TS_PLAY_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button4;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button4_disable;
					break;
				case 34: // TS_PAUSE_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button5;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button5_disable;
					break;
				case 35: // TS_REC_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button6;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button6_disable;
					break;
				case 36: // TS_SKIP_BUTTON
					if (iDisplayMode == 1)
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button7;
					else
						this.CtrlScrnIconPanelList[iNum].BackgroundImage = Resources.Control_Button7_disable;
					break;
			}
		}

		/// <summary>
		/// Edits are written into the MasterKey objects as they happen, so nothing is copied back
		/// here.
		/// </summary>
		public override void SetInfoInMSU()
		{
		}

		/// <summary>
		/// Nothing to clear, though GetInfoFromMSU still calls this first.
		/// </summary>
		public override void ClearDataFields()
		{
		}

		/// <summary>
		/// Empties the device-function list, then fills it with the component at the key's port.
		/// comp is replaced only when the key has a label, a port type other than NONE and a port
		/// number above zero.
		/// </summary>
		private void PopulateDeviceFunctionGrid()
		{
			this.deviceFunctionsTSMap.ClearDataFields();

			if (SelectedMK != null && SelectedMK.Label != "" && PortType != EnPortType.NONE && PortNum > 0)
			{
				this.comp = MSUDS.GetComponentByTypeAndPort(PortType, PortNum);
				if (this.comp != null)
				{
					this.deviceFunctionsTSMap.PopulateGrid(this.comp);
				}
			}
		}

		/// <summary>
		/// Switches the touch screens, hard-key panel and device list together; the master-key list
		/// stays usable so that another key can be picked.
		/// </summary>
		private void EnableDisableScreenDisplay(bool bEnable)
		{
			this.panelTSScreens.Enabled = bEnable;
			this.panelFunctionKeys.Enabled = bEnable;
			this.deviceFunctionsTSMap.Enabled = bEnable;
		}

		/// <summary>
		/// Callback from MKLabels with a zero-based row, so row 2 means master key 3. An invalid
		/// key disables editing and leaves SelectedMKNum and SelectedMK as they were.
		/// </summary>
		public void HandleMKLabelMouseDown(int iSelectedMKRow)
		{
			if (IF4CommonFunctions.IsNonCiNetMKValid(MSUDS[iSelectedMKRow + 1]))
			{
				SelectedMKNum = iSelectedMKRow + 1;
				EnableDisableScreenDisplay(true);
				DisplayCurrentSelectedMK();
			}
			else
			{
				EnableDisableScreenDisplay(false);
			}
		}

		private void nilesXGridHardKeysTS_GridMouseDown(object sender, MouseEventArgs e)
		{
			// Remembered for HandleDFDoubleClick and the Delete menu item.
			SelectedHKRow = this.nilesXGridHardKeysTS.SelectedIndex;
		}

		/// <summary>
		/// Maps the cursor, in screen coordinates, to a grid cell. A drop is accepted only on a row
		/// of 0 or more, in a column after the label column, whose text is not SEQ and whose row is
		/// enabled. The Command cell of a row showing one command accepts it; the same cell showing
		/// SEQ refuses it.
		/// </summary>
		private void nilesXGridHardKeysTS_GridDragOver(object sender, DragEventArgs e)
		{
			//get x,y coordinate of mouse position
			Point screenPoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);
		
			int iRow = 0;
			int iColumn = 0;
			this.nilesXGridHardKeysTS.GetRowColumnFromPoint(screenPoint, ref iRow, ref iColumn );

			string sRowInfo = this.nilesXGridHardKeysTS.GetItemText(iRow, iColumn);

			// Make sure user dragged to commands column, Seq is not "SEQ" and row is not disabled
			if (iRow >= 0 && iColumn > 0 && sRowInfo != IF4Constant.SEQ && this.nilesXGridHardKeysTS.IsRowEnabled(iRow))
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{			
				e.Effect = DragDropEffects.None;     
			}
		}

		private void nilesXGridHardKeysTS_GridDragDrop(object sender, DragEventArgs e)
		{
			//get x,y coordinate of mouse position
			Point screenPoint = new Point(Control.MousePosition.X, Control.MousePosition.Y);

			int iRow = 0;
			int iColumn = 0;
			this.nilesXGridHardKeysTS.GetRowColumnFromPoint(screenPoint, ref iRow, ref iColumn );

			// The dragged data must be a SeqItem. AssignHardKeyMap skips SEQ rows, but the
			// modified flag is raised either way.
			SeqItem selectedSeqItem = (SeqItem) e.Data.GetData(typeof(SeqItem));		
			AssignHardKeyMap(iRow, selectedSeqItem);
			MSU.m_bModify = true;
		}

		/// <summary>
		/// Replaces the hard key's sequence with the single item, or creates a key with that item
		/// and DisplayMode 1 when the master key has none at this code. The row index is also the
		/// index into CommonMsg.TSHardKeyCodes, so grid rows must stay in that order; the grid is
		/// then redrawn from the model.
		/// </summary>
		private void AssignHardKeyMap(int iRow, SeqItem selectedSeqItem)
		{
			// Ignore rows with "SEQ" in Commands column
			if (this.nilesXGridHardKeysTS.GetItemText(iRow, 1) != IF4Constant.SEQ)
			{
				int iKeyCode = CommonMsg.TSHardKeyCodes[iRow];
				HandheldKey key = SelectedMK[0,iKeyCode];
				if (key != null)
				{
					key.Sequence.Clear();
					key.Sequence.AddItem(selectedSeqItem);					
				}
				else
				{
					key = new HandheldKey(SelectedMK.HandheldType, iKeyCode, false);
					key.Sequence.AddItem(selectedSeqItem);

					key.DisplayMode = 1;
					SelectedMK.AddFunctionKey(iKeyCode, key);
				}

				PopulateHardKeysGrid();
			}
		}

		public void HandleDFDoubleClick(SeqItem selectedSeqItem)
		{
			// Assigns to the hard-key row last pressed; nothing happens before a row is pressed or
			// when that row is disabled.
			if ((SelectedHKRow > -1) && this.nilesXGridHardKeysTS.IsRowEnabled(SelectedHKRow))
			{
				AssignHardKeyMap(SelectedHKRow, selectedSeqItem);
				MSU.m_bModify = true;
			}
		}

		private void contextMenuStripHardKey_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			int iRow = 0;
			int iColumn = 0;
			this.nilesXGridHardKeysTS.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iColumn);

			string sSeqOrCmd = this.nilesXGridHardKeysTS.GetItemText(iRow, iColumn);

			// The Delete menu opens only over a non-empty, non-SEQ Command cell (column 1) of an
			// enabled row.
			if (iRow < 0 || iColumn != 1 || sSeqOrCmd == "" || sSeqOrCmd == IF4Constant.SEQ || !this.nilesXGridHardKeysTS.IsRowEnabled(iRow))
			{
				e.Cancel = true;
			}
		}
	
		/// <summary>
		/// Acts on SelectedHKRow, the row last pressed, not on the cell under the cursor when the
		/// menu opened. The sequence is cleared before the key is removed from the master key, and
		/// the grid is redrawn so the row shows blank.
		/// </summary>
		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			int iKeyCode = CommonMsg.TSHardKeyCodes[SelectedHKRow];
			HandheldKey key = SelectedMK[0,iKeyCode];

			if (key != null)
			{
				key.Sequence.Clear();
				SelectedMK.DeleteFunctionKey(iKeyCode);
				PopulateHardKeysGrid();
				MSU.m_bModify = true;
			}
		}

		/// <summary>
		/// Shared click handler for all four switch buttons, whose Tag holds the screen number 1 to
		/// 4; clicking the screen already shown does nothing.
		/// </summary>
		private void nilesShape123_Click(object sender, System.EventArgs e)
		{
			PriroBex.ZalvazoShape switchButton = (PriroBex.ZalvazoShape) sender;
			int iSwitchButtonNum = Convert.ToInt32(switchButton.Tag);

			if (CurrentScreenNum != iSwitchButtonNum)
			{
				CurrentScreenNum = iSwitchButtonNum;
				DisplaySwitchBtnsAndMainScrn();
			}
		}

		private void contextMenuStripSwitchButton_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancels the rename menu on a button with no text, which is how
			// InitializePanelAndButtonControls leaves unused screens; it depends on
			// nilesShape123_MouseDown having stored the button number first.
			if (this.SwitchButtonList[m_iMouseDownSwitchBtnNum - 1].Text == "")
				e.Cancel = true;
		}

		private void nilesShape123_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PriroBex.ZalvazoShape pnlSender = (PriroBex.ZalvazoShape) sender;
			// Stores the pressed button's Tag, 1 to 4, for the context-menu handlers.
			this.m_iMouseDownSwitchBtnNum = Convert.ToInt32(pnlSender.Tag);
		}

		/// <summary>
		/// Reopens the label dialog until the user keeps the old text or enters a non-empty new
		/// one; input that trims to empty shows a message and loops. An exception leaves the loop
		/// silently. A changed label goes to the button and to ContactScreens at index button
		/// number minus one, matching SetupDisplaySwitchBtnsAndMainScrn.
		/// </summary>
		private void labelToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			string sOldLabel, sNewLabel;
			bool bExitWhile = false;
			sNewLabel = sOldLabel = this.SwitchButtonList[m_iMouseDownSwitchBtnNum - 1].Text;

			try
			{
				while (!bExitWhile)
				{
					foLabelEditor dlg = new foLabelEditor("Edit Label", sOldLabel, 8, "");
					dlg.ShowDialog();
					sNewLabel = dlg.UserInput.Trim();
					dlg.Dispose();
					GC.Collect();

					if (sNewLabel != sOldLabel)
					{
						if (sNewLabel == "")
						{
							MessageBox.Show("Label can not be empty or has all spaces!");
						}
						else
						{						
							bExitWhile = true;
							MSU.m_bModify = true;
						}
					}
					else
					{
						bExitWhile = true;
					}
				}
			}
			catch
			{
			}

			if (sNewLabel != sOldLabel )
			{
				this.SwitchButtonList[m_iMouseDownSwitchBtnNum - 1].Text = sNewLabel;
				SelectedMK.ContactScreens[m_iMouseDownSwitchBtnNum - 1].ScreenLabel = sNewLabel;
			}
		}

		/// <summary>
		/// Decides whether a code may be dropped on a touch-key label or icon panel. The sender's
		/// exact type, Panel or Label, tells how to read its Tag, which is the key number. A drop
		/// is allowed only when the master key has that key with exactly one sequence item, and in
		/// a DUAL_TV setup key codes 112 and 114 always refuse.
		/// </summary>
		private void labelNumeric1_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Label labelSender = new Label();
			Panel panelSender = new Panel();
			int iKeyNum = -1;
			bool bIsXferInTVSetup = false;

			//To do specific label control/panel control stuff 
			if (panelSender.GetType() == sender.GetType())
			{
				iKeyNum = Convert.ToInt32(((Panel) sender).Tag);
			}
			else if (labelSender.GetType() == sender.GetType())
			{
				iKeyNum = Convert.ToInt32(((Label) sender).Tag);
			}

			labelSender = null;
			panelSender = null;

			// Drag & Drop
			if (iKeyNum > -1)
			{
				HandheldKey thisKey = SelectedMK[0, CommonMsg.TSTouchScreenKeyCodes[iKeyNum]];

				// Drag & Drop for Transfer key on Split MSU
				if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
				{
					if (CommonMsg.TSTouchScreenKeyCodes[iKeyNum] == 112 
					||	CommonMsg.TSTouchScreenKeyCodes[iKeyNum] == 114 )
						bIsXferInTVSetup = true;
				}

				//If it is valid to drop here
				if (thisKey != null && thisKey.Sequence.Count == 1 && !bIsXferInTVSetup)
				{
					e.Effect = DragDropEffects.Copy;
				}
				else
				{
					e.Effect = DragDropEffects.None;	     
				}
			}
			else
			{
				e.Effect = DragDropEffects.None;	     
			}
		}

		/// <summary>
		/// Reads the key number from the sender's Tag as labelNumeric1_DragOver does; a sender that
		/// is neither a Panel nor a Label is ignored.
		/// </summary>
		private void labelNumeric1_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			Label labelSender = new Label();
			Panel panelSender = new Panel();
			int iKeyNum = -1;

			//To do specific label control/panel control stuff
			if (panelSender.GetType() == sender.GetType())
			{
				iKeyNum = Convert.ToInt32(((Panel) sender).Tag);
			}
			else if (labelSender.GetType() == sender.GetType())
			{
				iKeyNum = Convert.ToInt32(((Label) sender).Tag);
			}

			labelSender = null;
			panelSender = null;

			if (iKeyNum > -1)
			{
				SeqItem selectedSeqItem = (SeqItem)e.Data.GetData(typeof(SeqItem));
				AssignTouchKeyMap(iKeyNum, selectedSeqItem);
				MSU.m_bModify = true;
			}
		}

		/// <summary>
		/// Replaces the key's sequence with the dropped item. Only an item on the master key's own
		/// port and type renames the key to its command text and forces DisplayMode 1; a foreign
		/// item leaves label and mode unchanged. Nothing happens when the key is missing or the
		/// data held no SeqItem.
		/// </summary>
		private void AssignTouchKeyMap(int iKeyNum, SeqItem selectedSeqItem)
		{
			string sLabel = "";
			int iKeyCode = CommonMsg.TSTouchScreenKeyCodes[iKeyNum];

			HandheldKey thisKey = SelectedMK[0, iKeyCode];
			if (thisKey != null && selectedSeqItem != null)
			{
				thisKey.Sequence.Clear();
				thisKey.Sequence.AddItem(selectedSeqItem);

				if (selectedSeqItem.Port == this.PortNum && selectedSeqItem.SeqDataType == (EnSeqDataType)this.PortType )
				{
					sLabel = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, selectedSeqItem);
				}

				// To show new label
				if (sLabel != "")
				{
					thisKey.Label = sLabel;
					thisKey.DisplayMode = 1;
				}

				DisplayTouchScreenKey(iKeyNum);
			}
		}

		/// <summary>
		/// Records the pressed key number for the context-menu items. On a right click the Show Key
		/// check mark is preset from the key's DisplayMode, because the item toggles it on click.
		/// </summary>
		private void labelNumeric1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Label labelSender = new Label();
			Panel panelSender = new Panel();

			//To do specific label control/panel control stuff
			if (panelSender.GetType() == sender.GetType())
			{
				this.m_iMouseDownTouchKeyNum = Convert.ToInt32(((Panel) sender).Tag);
			}
			else if (labelSender.GetType() == sender.GetType())
			{
				this.m_iMouseDownTouchKeyNum = Convert.ToInt32(((Label) sender).Tag);
			}

			if (e.Button == MouseButtons.Right)
			{
				HandheldKey thisKey = SelectedMK[0, CommonMsg.TSTouchScreenKeyCodes[m_iMouseDownTouchKeyNum]];
				if (thisKey != null && thisKey.DisplayMode == 1)
				{
					this.showKeyToolStripMenuItem.Checked = true;
				}
				else
				{
					this.showKeyToolStripMenuItem.Checked = false;
				}
			}

			labelSender = null;
			panelSender = null;
		}

		/// <summary>
		/// Opens the label editor on the key's current text and saves the trimmed result, even if
		/// empty; for Control keys 30-36 an empty label switches the key to its icon. If the dialog
		/// throws, the old text is written back. The model is updated with the key number, not the
		/// key code.
		/// </summary>
		private void labelToolStripMenuItem1_Click(object sender, System.EventArgs e)
		{
			string sInfo = "Please make sure that the label can be shown on the button!";
			string sOldLabel = ScreenKeyList[m_iMouseDownTouchKeyNum].Text;
			string sNewLabel = ScreenKeyList[m_iMouseDownTouchKeyNum].Text;

			try
			{
				foLabelEditor dlg = new foLabelEditor("Edit Label", sOldLabel, 8, sInfo);
				dlg.ShowDialog();
				sNewLabel = dlg.UserInput.Trim();
				dlg.Dispose();
				GC.Collect();
			}
			catch
			{
			}
				
			ScreenKeyList[m_iMouseDownTouchKeyNum].Text = sNewLabel;
			SelectedMK.UpdateTouchKeyLabel(m_iMouseDownTouchKeyNum, sNewLabel);
			DisplayTouchScreenKey(m_iMouseDownTouchKeyNum);
			MSU.m_bModify = true;
		}

		private void showKeyToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// CheckOnClick has already flipped Checked when this runs, so Checked is the new
			// state: checked sets DisplayMode 1, unchecked sets 0.
			ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

			HandheldKey thisKey = SelectedMK[0, CommonMsg.TSTouchScreenKeyCodes[m_iMouseDownTouchKeyNum]];
			// Just change display mode since only touch screen key right click menu has this item
			if (thisKey != null)
			{
				if (menuItem.Checked)
				{
          thisKey.DisplayMode = 1;
				}
				else
				{
          thisKey.DisplayMode = 0;
				}
			}

			DisplayTouchScreenKey(m_iMouseDownTouchKeyNum);
			MSU.m_bModify = true;
		}

		/// <summary>
		/// Enables Next only when every master key with a label, a port above zero and a port type
		/// other than NONE or CiNet has a contact screen with ScreenNumber above zero.
		/// bInnerIsValid carries the last such key's result; a false value stops the scan at the
		/// next key, or is caught after the loop. Example: MK1 has screen 1, MK2 none, so Next is
		/// disabled.
		/// </summary>
		private void CheckForConfigurationCompleted()
		{
			bool bIsValid = true;

			bool bInnerIsValid = true;
			for (int mk = 1; mk <= MSUDS.MaxMasterKeys; mk++)
			{
				// Enable if all MKs are configured
				if (MSUDS.MasterKeys[mk].Label != "" && MSUDS.MasterKeys[mk].ComponentPort > 0
					&& MSUDS.MasterKeys[mk].ComponentPortType != EnPortType.NONE
					&& MSUDS.MasterKeys[mk].ComponentPortType != EnPortType.CiNet 
					&& bInnerIsValid)
				{
					bInnerIsValid = false;
					for (int j = 0; j < 4; j++)
					{
						int iScrnNum = MSUDS.MasterKeys[mk].ContactScreens[j].ScreenNumber;
						if (iScrnNum > 0)
						{
							bInnerIsValid = true;
							break;
						}
					}
				}
				else if (bInnerIsValid == false)
				{
					bIsValid = false;
					break;
				}
			}

			if (bInnerIsValid == false)
				bIsValid = false;

			MainForm.EnableDissableButtonNext(bIsValid);
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container holds the three context menus, so disposing it releases them
            // with this control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary>
		///    Required method for Designer support - do not modify
		///    the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFunctionKeyMapTS));
            this.panelTSScreens = new System.Windows.Forms.Panel();
            this.panelNumeric = new System.Windows.Forms.Panel();
            this.labelNumeric16 = new System.Windows.Forms.Label();
            this.labelNumeric15 = new System.Windows.Forms.Label();
            this.labelNumeric14 = new System.Windows.Forms.Label();
            this.labelNumeric13 = new System.Windows.Forms.Label();
            this.labelNumeric12 = new System.Windows.Forms.Label();
            this.labelNumeric11 = new System.Windows.Forms.Label();
            this.labelNumeric10 = new System.Windows.Forms.Label();
            this.labelNumeric3 = new System.Windows.Forms.Label();
            this.labelNumeric2 = new System.Windows.Forms.Label();
            this.contextMenuStripTouchKey = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.labelNumeric4 = new System.Windows.Forms.Label();
            this.labelNumeric9 = new System.Windows.Forms.Label();
            this.labelNumeric8 = new System.Windows.Forms.Label();
            this.labelNumeric7 = new System.Windows.Forms.Label();
            this.labelNumeric6 = new System.Windows.Forms.Label();
            this.labelNumeric5 = new System.Windows.Forms.Label();
            this.labelNumeric1 = new System.Windows.Forms.Label();
            this.panelControl = new System.Windows.Forms.Panel();
            this.panelLabel7 = new System.Windows.Forms.Panel();
            this.labelControl7 = new System.Windows.Forms.Label();
            this.panelLabel4 = new System.Windows.Forms.Panel();
            this.labelControl4 = new System.Windows.Forms.Label();
            this.panelLabel6 = new System.Windows.Forms.Panel();
            this.labelControl6 = new System.Windows.Forms.Label();
            this.panelLabel5 = new System.Windows.Forms.Panel();
            this.labelControl5 = new System.Windows.Forms.Label();
            this.panelIcon7 = new System.Windows.Forms.Panel();
            this.panelIcon6 = new System.Windows.Forms.Panel();
            this.panelLabel8 = new System.Windows.Forms.Panel();
            this.labelControl8 = new System.Windows.Forms.Label();
            this.panelLabel2 = new System.Windows.Forms.Panel();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.panelLabel3 = new System.Windows.Forms.Panel();
            this.labelControl3 = new System.Windows.Forms.Label();
            this.panelIcon5 = new System.Windows.Forms.Panel();
            this.panelIcon4 = new System.Windows.Forms.Panel();
            this.panelIcon3 = new System.Windows.Forms.Panel();
            this.panelLabel1 = new System.Windows.Forms.Panel();
            this.labelControl1 = new System.Windows.Forms.Label();
            this.panelIcon2 = new System.Windows.Forms.Panel();
            this.panelIcon1 = new System.Windows.Forms.Panel();
            this.panelExtras = new System.Windows.Forms.Panel();
            this.labelXtras14 = new System.Windows.Forms.Label();
            this.labelXtras13 = new System.Windows.Forms.Label();
            this.labelXtras12 = new System.Windows.Forms.Label();
            this.labelXtras11 = new System.Windows.Forms.Label();
            this.labelXtras10 = new System.Windows.Forms.Label();
            this.labelXtras9 = new System.Windows.Forms.Label();
            this.labelXtras8 = new System.Windows.Forms.Label();
            this.labelXtras7 = new System.Windows.Forms.Label();
            this.labelXtras6 = new System.Windows.Forms.Label();
            this.labelXtras5 = new System.Windows.Forms.Label();
            this.labelXtras4 = new System.Windows.Forms.Label();
            this.labelXtras3 = new System.Windows.Forms.Label();
            this.labelXtras2 = new System.Windows.Forms.Label();
            this.labelXtras1 = new System.Windows.Forms.Label();
            this.panelFavs = new System.Windows.Forms.Panel();
            this.nilesShapeFunctionKeys = new PriroBex.ZalvazoShape();
            this.panelButtons = new System.Windows.Forms.Panel();
            this.nilesShapeFavs = new PriroBex.ZalvazoShape();
            this.contextMenuStripSwitchButton = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.labelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nilesShapeControl = new PriroBex.ZalvazoShape();
            this.nilesShapeXtras = new PriroBex.ZalvazoShape();
            this.nilesShape123 = new PriroBex.ZalvazoShape();
            this.MKLabelsKeyMapTS = new IntelliFile4.MKLabels();
            this.deviceFunctionsTSMap = new IntelliFile4.DeviceFunctions();
            this.labelSEQ = new System.Windows.Forms.Label();
            this.nilesShapeHardKeys = new PriroBex.ZalvazoShape();
            this.nilesShapeLabel = new PriroBex.ZalvazoShape();
            this.nilesShapeCommand = new PriroBex.ZalvazoShape();
            this.nilesXGridHardKeysTS = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripHardKey = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFunctionKeys = new System.Windows.Forms.Panel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.panelTSScreens.SuspendLayout();
            this.panelNumeric.SuspendLayout();
            this.contextMenuStripTouchKey.SuspendLayout();
            this.panelControl.SuspendLayout();
            this.panelLabel7.SuspendLayout();
            this.panelLabel4.SuspendLayout();
            this.panelLabel6.SuspendLayout();
            this.panelLabel5.SuspendLayout();
            this.panelLabel8.SuspendLayout();
            this.panelLabel2.SuspendLayout();
            this.panelLabel3.SuspendLayout();
            this.panelLabel1.SuspendLayout();
            this.panelExtras.SuspendLayout();
            this.panelButtons.SuspendLayout();
            this.contextMenuStripSwitchButton.SuspendLayout();
            this.contextMenuStripHardKey.SuspendLayout();
            this.panelFunctionKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTSScreens
            // 
            this.panelTSScreens.Controls.Add(this.panelNumeric);
            this.panelTSScreens.Controls.Add(this.panelControl);
            this.panelTSScreens.Controls.Add(this.panelExtras);
            this.panelTSScreens.Controls.Add(this.panelFavs);
            this.panelTSScreens.Controls.Add(this.nilesShapeFunctionKeys);
            this.panelTSScreens.Controls.Add(this.panelButtons);
            this.panelTSScreens.Location = new System.Drawing.Point(234, 120);
            this.panelTSScreens.Name = "panelTSScreens";
            this.panelTSScreens.Size = new System.Drawing.Size(310, 249);
            this.panelTSScreens.TabIndex = 27;
            // 
            // panelNumeric
            // 
            this.panelNumeric.AutoScroll = true;
            this.panelNumeric.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelNumeric.BackgroundImage")));
            this.panelNumeric.Controls.Add(this.labelNumeric16);
            this.panelNumeric.Controls.Add(this.labelNumeric15);
            this.panelNumeric.Controls.Add(this.labelNumeric14);
            this.panelNumeric.Controls.Add(this.labelNumeric13);
            this.panelNumeric.Controls.Add(this.labelNumeric12);
            this.panelNumeric.Controls.Add(this.labelNumeric11);
            this.panelNumeric.Controls.Add(this.labelNumeric10);
            this.panelNumeric.Controls.Add(this.labelNumeric3);
            this.panelNumeric.Controls.Add(this.labelNumeric2);
            this.panelNumeric.Controls.Add(this.labelNumeric4);
            this.panelNumeric.Controls.Add(this.labelNumeric9);
            this.panelNumeric.Controls.Add(this.labelNumeric8);
            this.panelNumeric.Controls.Add(this.labelNumeric7);
            this.panelNumeric.Controls.Add(this.labelNumeric6);
            this.panelNumeric.Controls.Add(this.labelNumeric5);
            this.panelNumeric.Controls.Add(this.labelNumeric1);
            this.panelNumeric.Location = new System.Drawing.Point(3, 30);
            this.panelNumeric.Name = "panelNumeric";
            this.panelNumeric.Size = new System.Drawing.Size(304, 172);
            this.panelNumeric.TabIndex = 34;
            this.panelNumeric.Tag = "1";
            // 
            // labelNumeric16
            // 
            this.labelNumeric16.AllowDrop = true;
            this.labelNumeric16.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric16.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric16.ForeColor = System.Drawing.Color.White;
            this.labelNumeric16.Location = new System.Drawing.Point(233, 134);
            this.labelNumeric16.Name = "labelNumeric16";
            this.labelNumeric16.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric16.TabIndex = 16;
            this.labelNumeric16.Tag = "15";
            this.labelNumeric16.Text = "Enter";
            this.labelNumeric16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric15
            // 
            this.labelNumeric15.AllowDrop = true;
            this.labelNumeric15.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric15.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric15.ForeColor = System.Drawing.Color.White;
            this.labelNumeric15.Location = new System.Drawing.Point(176, 134);
            this.labelNumeric15.Name = "labelNumeric15";
            this.labelNumeric15.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric15.TabIndex = 15;
            this.labelNumeric15.Tag = "13";
            this.labelNumeric15.Text = "0";
            this.labelNumeric15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric14
            // 
            this.labelNumeric14.AllowDrop = true;
            this.labelNumeric14.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric14.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric14.ForeColor = System.Drawing.Color.White;
            this.labelNumeric14.Location = new System.Drawing.Point(117, 134);
            this.labelNumeric14.Name = "labelNumeric14";
            this.labelNumeric14.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric14.TabIndex = 14;
            this.labelNumeric14.Tag = "14";
            this.labelNumeric14.Text = "Clear";
            this.labelNumeric14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric13
            // 
            this.labelNumeric13.AllowDrop = true;
            this.labelNumeric13.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric13.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric13.ForeColor = System.Drawing.Color.White;
            this.labelNumeric13.Location = new System.Drawing.Point(232, 96);
            this.labelNumeric13.Name = "labelNumeric13";
            this.labelNumeric13.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric13.TabIndex = 13;
            this.labelNumeric13.Tag = "12";
            this.labelNumeric13.Text = "9";
            this.labelNumeric13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric12
            // 
            this.labelNumeric12.AllowDrop = true;
            this.labelNumeric12.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric12.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric12.ForeColor = System.Drawing.Color.White;
            this.labelNumeric12.Location = new System.Drawing.Point(176, 95);
            this.labelNumeric12.Name = "labelNumeric12";
            this.labelNumeric12.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric12.TabIndex = 12;
            this.labelNumeric12.Tag = "11";
            this.labelNumeric12.Text = "8";
            this.labelNumeric12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric11
            // 
            this.labelNumeric11.AllowDrop = true;
            this.labelNumeric11.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric11.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric11.ForeColor = System.Drawing.Color.White;
            this.labelNumeric11.Location = new System.Drawing.Point(117, 96);
            this.labelNumeric11.Name = "labelNumeric11";
            this.labelNumeric11.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric11.TabIndex = 11;
            this.labelNumeric11.Tag = "10";
            this.labelNumeric11.Text = "7";
            this.labelNumeric11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric10
            // 
            this.labelNumeric10.AllowDrop = true;
            this.labelNumeric10.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric10.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric10.ForeColor = System.Drawing.Color.White;
            this.labelNumeric10.Location = new System.Drawing.Point(233, 58);
            this.labelNumeric10.Name = "labelNumeric10";
            this.labelNumeric10.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric10.TabIndex = 10;
            this.labelNumeric10.Tag = "9";
            this.labelNumeric10.Text = "6";
            this.labelNumeric10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric3
            // 
            this.labelNumeric3.AllowDrop = true;
            this.labelNumeric3.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric3.ForeColor = System.Drawing.Color.White;
            this.labelNumeric3.Location = new System.Drawing.Point(27, 97);
            this.labelNumeric3.Name = "labelNumeric3";
            this.labelNumeric3.Size = new System.Drawing.Size(60, 19);
            this.labelNumeric3.TabIndex = 9;
            this.labelNumeric3.Tag = "2";
            this.labelNumeric3.Text = "Program";
            this.labelNumeric3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric2
            // 
            this.labelNumeric2.AllowDrop = true;
            this.labelNumeric2.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric2.ContextMenuStrip = this.contextMenuStripTouchKey;
            this.labelNumeric2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric2.ForeColor = System.Drawing.Color.White;
            this.labelNumeric2.Location = new System.Drawing.Point(27, 57);
            this.labelNumeric2.Name = "labelNumeric2";
            this.labelNumeric2.Size = new System.Drawing.Size(60, 19);
            this.labelNumeric2.TabIndex = 8;
            this.labelNumeric2.Tag = "1";
            this.labelNumeric2.Text = "Previous";
            this.labelNumeric2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contextMenuStripTouchKey
            // 
            this.contextMenuStripTouchKey.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showKeyToolStripMenuItem,
            this.labelToolStripMenuItem1});
            this.contextMenuStripTouchKey.Name = "contextMenuStripTouchKey";
            this.contextMenuStripTouchKey.Size = new System.Drawing.Size(122, 48);
            // 
            // showKeyToolStripMenuItem
            // 
            this.showKeyToolStripMenuItem.CheckOnClick = true;
            this.showKeyToolStripMenuItem.Name = "showKeyToolStripMenuItem";
            this.showKeyToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.showKeyToolStripMenuItem.Text = "Show Key";
            this.showKeyToolStripMenuItem.Click += new System.EventHandler(this.showKeyToolStripMenuItem_Click);
            // 
            // labelToolStripMenuItem1
            // 
            this.labelToolStripMenuItem1.Name = "labelToolStripMenuItem1";
            this.labelToolStripMenuItem1.Size = new System.Drawing.Size(121, 22);
            this.labelToolStripMenuItem1.Text = "Label...";
            this.labelToolStripMenuItem1.Click += new System.EventHandler(this.labelToolStripMenuItem1_Click);
            // 
            // labelNumeric4
            // 
            this.labelNumeric4.AllowDrop = true;
            this.labelNumeric4.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric4.ForeColor = System.Drawing.Color.White;
            this.labelNumeric4.Location = new System.Drawing.Point(27, 136);
            this.labelNumeric4.Name = "labelNumeric4";
            this.labelNumeric4.Size = new System.Drawing.Size(60, 19);
            this.labelNumeric4.TabIndex = 7;
            this.labelNumeric4.Tag = "3";
            this.labelNumeric4.Text = ".";
            this.labelNumeric4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric9
            // 
            this.labelNumeric9.AllowDrop = true;
            this.labelNumeric9.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric9.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric9.ForeColor = System.Drawing.Color.White;
            this.labelNumeric9.Location = new System.Drawing.Point(176, 58);
            this.labelNumeric9.Name = "labelNumeric9";
            this.labelNumeric9.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric9.TabIndex = 6;
            this.labelNumeric9.Tag = "8";
            this.labelNumeric9.Text = "5";
            this.labelNumeric9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric8
            // 
            this.labelNumeric8.AllowDrop = true;
            this.labelNumeric8.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric8.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric8.ForeColor = System.Drawing.Color.White;
            this.labelNumeric8.Location = new System.Drawing.Point(117, 58);
            this.labelNumeric8.Name = "labelNumeric8";
            this.labelNumeric8.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric8.TabIndex = 5;
            this.labelNumeric8.Tag = "7";
            this.labelNumeric8.Text = "4";
            this.labelNumeric8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric7
            // 
            this.labelNumeric7.AllowDrop = true;
            this.labelNumeric7.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric7.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric7.ForeColor = System.Drawing.Color.White;
            this.labelNumeric7.Location = new System.Drawing.Point(231, 19);
            this.labelNumeric7.Name = "labelNumeric7";
            this.labelNumeric7.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric7.TabIndex = 4;
            this.labelNumeric7.Tag = "6";
            this.labelNumeric7.Text = "3";
            this.labelNumeric7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric6
            // 
            this.labelNumeric6.AllowDrop = true;
            this.labelNumeric6.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric6.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric6.ForeColor = System.Drawing.Color.White;
            this.labelNumeric6.Location = new System.Drawing.Point(175, 19);
            this.labelNumeric6.Name = "labelNumeric6";
            this.labelNumeric6.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric6.TabIndex = 3;
            this.labelNumeric6.Tag = "5";
            this.labelNumeric6.Text = "2";
            this.labelNumeric6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric5
            // 
            this.labelNumeric5.AllowDrop = true;
            this.labelNumeric5.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric5.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric5.ForeColor = System.Drawing.Color.White;
            this.labelNumeric5.Location = new System.Drawing.Point(117, 19);
            this.labelNumeric5.Name = "labelNumeric5";
            this.labelNumeric5.Size = new System.Drawing.Size(40, 19);
            this.labelNumeric5.TabIndex = 2;
            this.labelNumeric5.Tag = "4";
            this.labelNumeric5.Text = "1";
            this.labelNumeric5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNumeric1
            // 
            this.labelNumeric1.AllowDrop = true;
            this.labelNumeric1.BackColor = System.Drawing.Color.Transparent;
            this.labelNumeric1.ContextMenuStrip = this.contextMenuStripTouchKey;
            this.labelNumeric1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNumeric1.ForeColor = System.Drawing.Color.White;
            this.labelNumeric1.Location = new System.Drawing.Point(27, 17);
            this.labelNumeric1.Name = "labelNumeric1";
            this.labelNumeric1.Size = new System.Drawing.Size(60, 19);
            this.labelNumeric1.TabIndex = 1;
            this.labelNumeric1.Tag = "0";
            this.labelNumeric1.Text = "Next";
            this.labelNumeric1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNumeric1.DragOver += new System.Windows.Forms.DragEventHandler(this.labelNumeric1_DragOver);
            this.labelNumeric1.DragDrop += new System.Windows.Forms.DragEventHandler(this.labelNumeric1_DragDrop);
            this.labelNumeric1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelNumeric1_MouseDown);
            // 
            // panelControl
            // 
            this.panelControl.AutoScroll = true;
            this.panelControl.BackColor = System.Drawing.Color.Transparent;
            this.panelControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelControl.BackgroundImage")));
            this.panelControl.Controls.Add(this.panelLabel7);
            this.panelControl.Controls.Add(this.panelLabel4);
            this.panelControl.Controls.Add(this.panelLabel6);
            this.panelControl.Controls.Add(this.panelLabel5);
            this.panelControl.Controls.Add(this.panelIcon7);
            this.panelControl.Controls.Add(this.panelIcon6);
            this.panelControl.Controls.Add(this.panelLabel8);
            this.panelControl.Controls.Add(this.panelLabel2);
            this.panelControl.Controls.Add(this.panelLabel3);
            this.panelControl.Controls.Add(this.panelIcon5);
            this.panelControl.Controls.Add(this.panelIcon4);
            this.panelControl.Controls.Add(this.panelIcon3);
            this.panelControl.Controls.Add(this.panelLabel1);
            this.panelControl.Controls.Add(this.panelIcon2);
            this.panelControl.Controls.Add(this.panelIcon1);
            this.panelControl.Location = new System.Drawing.Point(3, 30);
            this.panelControl.Name = "panelControl";
            this.panelControl.Size = new System.Drawing.Size(304, 172);
            this.panelControl.TabIndex = 32;
            this.panelControl.Tag = "3";
            // 
            // panelLabel7
            // 
            this.panelLabel7.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel7.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel7.BackgroundImage")));
            this.panelLabel7.Controls.Add(this.labelControl7);
            this.panelLabel7.Location = new System.Drawing.Point(200, 115);
            this.panelLabel7.Name = "panelLabel7";
            this.panelLabel7.Size = new System.Drawing.Size(78, 31);
            this.panelLabel7.TabIndex = 24;
            this.panelLabel7.Tag = "36";
            // 
            // labelControl7
            // 
            this.labelControl7.AllowDrop = true;
            this.labelControl7.BackColor = System.Drawing.Color.Transparent;
            this.labelControl7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl7.ForeColor = System.Drawing.Color.White;
            this.labelControl7.Location = new System.Drawing.Point(8, 4);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(63, 23);
            this.labelControl7.TabIndex = 3;
            this.labelControl7.Tag = "36";
            this.labelControl7.Text = "Skip";
            this.labelControl7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel4
            // 
            this.panelLabel4.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel4.BackgroundImage")));
            this.panelLabel4.Controls.Add(this.labelControl4);
            this.panelLabel4.Location = new System.Drawing.Point(114, 67);
            this.panelLabel4.Name = "panelLabel4";
            this.panelLabel4.Size = new System.Drawing.Size(76, 38);
            this.panelLabel4.TabIndex = 16;
            this.panelLabel4.Tag = "33";
            // 
            // labelControl4
            // 
            this.labelControl4.AllowDrop = true;
            this.labelControl4.BackColor = System.Drawing.Color.Transparent;
            this.labelControl4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl4.ForeColor = System.Drawing.Color.White;
            this.labelControl4.Location = new System.Drawing.Point(5, 7);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(66, 26);
            this.labelControl4.TabIndex = 7;
            this.labelControl4.Tag = "33";
            this.labelControl4.Text = "Play";
            this.labelControl4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel6
            // 
            this.panelLabel6.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel6.BackgroundImage")));
            this.panelLabel6.Controls.Add(this.labelControl6);
            this.panelLabel6.Location = new System.Drawing.Point(114, 115);
            this.panelLabel6.Name = "panelLabel6";
            this.panelLabel6.Size = new System.Drawing.Size(78, 31);
            this.panelLabel6.TabIndex = 23;
            this.panelLabel6.Tag = "35";
            // 
            // labelControl6
            // 
            this.labelControl6.AllowDrop = true;
            this.labelControl6.BackColor = System.Drawing.Color.Transparent;
            this.labelControl6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl6.ForeColor = System.Drawing.Color.White;
            this.labelControl6.Location = new System.Drawing.Point(7, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(63, 23);
            this.labelControl6.TabIndex = 2;
            this.labelControl6.Tag = "35";
            this.labelControl6.Text = "Rec";
            this.labelControl6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel5
            // 
            this.panelLabel5.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel5.BackgroundImage")));
            this.panelLabel5.Controls.Add(this.labelControl5);
            this.panelLabel5.Location = new System.Drawing.Point(200, 67);
            this.panelLabel5.Name = "panelLabel5";
            this.panelLabel5.Size = new System.Drawing.Size(68, 38);
            this.panelLabel5.TabIndex = 22;
            this.panelLabel5.Tag = "34";
            // 
            // labelControl5
            // 
            this.labelControl5.AllowDrop = true;
            this.labelControl5.BackColor = System.Drawing.Color.Transparent;
            this.labelControl5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl5.ForeColor = System.Drawing.Color.White;
            this.labelControl5.Location = new System.Drawing.Point(4, 6);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(58, 26);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Tag = "34";
            this.labelControl5.Text = "Pause";
            this.labelControl5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelIcon7
            // 
            this.panelIcon7.AllowDrop = true;
            this.panelIcon7.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon7.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button7;
            this.panelIcon7.Location = new System.Drawing.Point(200, 115);
            this.panelIcon7.Name = "panelIcon7";
            this.panelIcon7.Size = new System.Drawing.Size(78, 31);
            this.panelIcon7.TabIndex = 21;
            this.panelIcon7.Tag = "36";
            // 
            // panelIcon6
            // 
            this.panelIcon6.AllowDrop = true;
            this.panelIcon6.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon6.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button6;
            this.panelIcon6.Location = new System.Drawing.Point(114, 115);
            this.panelIcon6.Name = "panelIcon6";
            this.panelIcon6.Size = new System.Drawing.Size(78, 31);
            this.panelIcon6.TabIndex = 20;
            this.panelIcon6.Tag = "35";
            // 
            // panelLabel8
            // 
            this.panelLabel8.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.panelLabel8.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel8.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel8.BackgroundImage")));
            this.panelLabel8.Controls.Add(this.labelControl8);
            this.panelLabel8.Location = new System.Drawing.Point(26, 115);
            this.panelLabel8.Name = "panelLabel8";
            this.panelLabel8.Size = new System.Drawing.Size(78, 31);
            this.panelLabel8.TabIndex = 19;
            this.panelLabel8.Tag = "37";
            // 
            // labelControl8
            // 
            this.labelControl8.AllowDrop = true;
            this.labelControl8.BackColor = System.Drawing.Color.Transparent;
            this.labelControl8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl8.ForeColor = System.Drawing.Color.White;
            this.labelControl8.Location = new System.Drawing.Point(6, 4);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(65, 23);
            this.labelControl8.TabIndex = 0;
            this.labelControl8.Tag = "37";
            this.labelControl8.Text = "Live TV";
            this.labelControl8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel2
            // 
            this.panelLabel2.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel2.BackgroundImage")));
            this.panelLabel2.Controls.Add(this.labelControl2);
            this.panelLabel2.Location = new System.Drawing.Point(159, 25);
            this.panelLabel2.Name = "panelLabel2";
            this.panelLabel2.Size = new System.Drawing.Size(78, 31);
            this.panelLabel2.TabIndex = 17;
            // 
            // labelControl2
            // 
            this.labelControl2.AllowDrop = true;
            this.labelControl2.BackColor = System.Drawing.Color.Transparent;
            this.labelControl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.ForeColor = System.Drawing.Color.White;
            this.labelControl2.Location = new System.Drawing.Point(7, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(63, 23);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Tag = "31";
            this.labelControl2.Text = "FFW";
            this.labelControl2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelLabel3
            // 
            this.panelLabel3.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel3.BackgroundImage")));
            this.panelLabel3.Controls.Add(this.labelControl3);
            this.panelLabel3.Location = new System.Drawing.Point(39, 67);
            this.panelLabel3.Name = "panelLabel3";
            this.panelLabel3.Size = new System.Drawing.Size(68, 38);
            this.panelLabel3.TabIndex = 15;
            this.panelLabel3.Tag = "32";
            // 
            // labelControl3
            // 
            this.labelControl3.AllowDrop = true;
            this.labelControl3.BackColor = System.Drawing.Color.Transparent;
            this.labelControl3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl3.ForeColor = System.Drawing.Color.White;
            this.labelControl3.Location = new System.Drawing.Point(6, 6);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(58, 26);
            this.labelControl3.TabIndex = 7;
            this.labelControl3.Tag = "32";
            this.labelControl3.Text = "Stop";
            this.labelControl3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelIcon5
            // 
            this.panelIcon5.AllowDrop = true;
            this.panelIcon5.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon5.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button5;
            this.panelIcon5.Location = new System.Drawing.Point(200, 67);
            this.panelIcon5.Name = "panelIcon5";
            this.panelIcon5.Size = new System.Drawing.Size(68, 38);
            this.panelIcon5.TabIndex = 14;
            this.panelIcon5.Tag = "34";
            // 
            // panelIcon4
            // 
            this.panelIcon4.AllowDrop = true;
            this.panelIcon4.AutoScroll = true;
            this.panelIcon4.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon4.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button4;
            this.panelIcon4.Location = new System.Drawing.Point(114, 67);
            this.panelIcon4.Name = "panelIcon4";
            this.panelIcon4.Size = new System.Drawing.Size(76, 38);
            this.panelIcon4.TabIndex = 13;
            this.panelIcon4.Tag = "33";
            // 
            // panelIcon3
            // 
            this.panelIcon3.AllowDrop = true;
            this.panelIcon3.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon3.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button3;
            this.panelIcon3.Location = new System.Drawing.Point(39, 67);
            this.panelIcon3.Name = "panelIcon3";
            this.panelIcon3.Size = new System.Drawing.Size(68, 38);
            this.panelIcon3.TabIndex = 12;
            this.panelIcon3.Tag = "32";
            // 
            // panelLabel1
            // 
            this.panelLabel1.BackColor = System.Drawing.Color.Transparent;
            this.panelLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLabel1.BackgroundImage")));
            this.panelLabel1.Controls.Add(this.labelControl1);
            this.panelLabel1.Location = new System.Drawing.Point(68, 25);
            this.panelLabel1.Name = "panelLabel1";
            this.panelLabel1.Size = new System.Drawing.Size(78, 31);
            this.panelLabel1.TabIndex = 10;
            this.panelLabel1.Tag = "30";
            // 
            // labelControl1
            // 
            this.labelControl1.AllowDrop = true;
            this.labelControl1.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl1.ForeColor = System.Drawing.Color.White;
            this.labelControl1.Location = new System.Drawing.Point(8, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(63, 23);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Tag = "30";
            this.labelControl1.Text = "Rewind";
            this.labelControl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelIcon2
            // 
            this.panelIcon2.AllowDrop = true;
            this.panelIcon2.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon2.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button2;
            this.panelIcon2.Location = new System.Drawing.Point(159, 25);
            this.panelIcon2.Name = "panelIcon2";
            this.panelIcon2.Size = new System.Drawing.Size(78, 31);
            this.panelIcon2.TabIndex = 9;
            this.panelIcon2.Tag = "31";
            // 
            // panelIcon1
            // 
            this.panelIcon1.AllowDrop = true;
            this.panelIcon1.BackColor = System.Drawing.Color.Transparent;
            this.panelIcon1.BackgroundImage = global::HTConfig.Properties.Resources.Control_Button1;
            this.panelIcon1.Location = new System.Drawing.Point(67, 25);
            this.panelIcon1.Name = "panelIcon1";
            this.panelIcon1.Size = new System.Drawing.Size(78, 31);
            this.panelIcon1.TabIndex = 8;
            this.panelIcon1.Tag = "30";
            // 
            // panelExtras
            // 
            this.panelExtras.AutoScroll = true;
            this.panelExtras.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelExtras.BackgroundImage")));
            this.panelExtras.Controls.Add(this.labelXtras14);
            this.panelExtras.Controls.Add(this.labelXtras13);
            this.panelExtras.Controls.Add(this.labelXtras12);
            this.panelExtras.Controls.Add(this.labelXtras11);
            this.panelExtras.Controls.Add(this.labelXtras10);
            this.panelExtras.Controls.Add(this.labelXtras9);
            this.panelExtras.Controls.Add(this.labelXtras8);
            this.panelExtras.Controls.Add(this.labelXtras7);
            this.panelExtras.Controls.Add(this.labelXtras6);
            this.panelExtras.Controls.Add(this.labelXtras5);
            this.panelExtras.Controls.Add(this.labelXtras4);
            this.panelExtras.Controls.Add(this.labelXtras3);
            this.panelExtras.Controls.Add(this.labelXtras2);
            this.panelExtras.Controls.Add(this.labelXtras1);
            this.panelExtras.Location = new System.Drawing.Point(3, 30);
            this.panelExtras.Name = "panelExtras";
            this.panelExtras.Size = new System.Drawing.Size(304, 172);
            this.panelExtras.TabIndex = 31;
            this.panelExtras.Tag = "2";
            // 
            // labelXtras14
            // 
            this.labelXtras14.AllowDrop = true;
            this.labelXtras14.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras14.ForeColor = System.Drawing.Color.White;
            this.labelXtras14.Location = new System.Drawing.Point(244, 91);
            this.labelXtras14.Name = "labelXtras14";
            this.labelXtras14.Size = new System.Drawing.Size(46, 19);
            this.labelXtras14.TabIndex = 14;
            this.labelXtras14.Tag = "29";
            this.labelXtras14.Text = "Lower";
            this.labelXtras14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras13
            // 
            this.labelXtras13.AllowDrop = true;
            this.labelXtras13.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras13.ForeColor = System.Drawing.Color.White;
            this.labelXtras13.Location = new System.Drawing.Point(243, 62);
            this.labelXtras13.Name = "labelXtras13";
            this.labelXtras13.Size = new System.Drawing.Size(46, 19);
            this.labelXtras13.TabIndex = 13;
            this.labelXtras13.Tag = "28";
            this.labelXtras13.Text = "Raise";
            this.labelXtras13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras12
            // 
            this.labelXtras12.AllowDrop = true;
            this.labelXtras12.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras12.ForeColor = System.Drawing.Color.White;
            this.labelXtras12.Location = new System.Drawing.Point(165, 132);
            this.labelXtras12.Name = "labelXtras12";
            this.labelXtras12.Size = new System.Drawing.Size(60, 21);
            this.labelXtras12.TabIndex = 12;
            this.labelXtras12.Tag = "27";
            this.labelXtras12.Text = "Step";
            this.labelXtras12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras11
            // 
            this.labelXtras11.AllowDrop = true;
            this.labelXtras11.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras11.ForeColor = System.Drawing.Color.White;
            this.labelXtras11.Location = new System.Drawing.Point(88, 132);
            this.labelXtras11.Name = "labelXtras11";
            this.labelXtras11.Size = new System.Drawing.Size(60, 21);
            this.labelXtras11.TabIndex = 11;
            this.labelXtras11.Tag = "26";
            this.labelXtras11.Text = "Slow";
            this.labelXtras11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras10
            // 
            this.labelXtras10.AllowDrop = true;
            this.labelXtras10.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras10.ForeColor = System.Drawing.Color.White;
            this.labelXtras10.Location = new System.Drawing.Point(13, 132);
            this.labelXtras10.Name = "labelXtras10";
            this.labelXtras10.Size = new System.Drawing.Size(60, 21);
            this.labelXtras10.TabIndex = 10;
            this.labelXtras10.Tag = "25";
            this.labelXtras10.Text = "Intro";
            this.labelXtras10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras9
            // 
            this.labelXtras9.AllowDrop = true;
            this.labelXtras9.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras9.ForeColor = System.Drawing.Color.White;
            this.labelXtras9.Location = new System.Drawing.Point(165, 94);
            this.labelXtras9.Name = "labelXtras9";
            this.labelXtras9.Size = new System.Drawing.Size(60, 21);
            this.labelXtras9.TabIndex = 9;
            this.labelXtras9.Tag = "24";
            this.labelXtras9.Text = "Title";
            this.labelXtras9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras8
            // 
            this.labelXtras8.AllowDrop = true;
            this.labelXtras8.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras8.ForeColor = System.Drawing.Color.White;
            this.labelXtras8.Location = new System.Drawing.Point(88, 94);
            this.labelXtras8.Name = "labelXtras8";
            this.labelXtras8.Size = new System.Drawing.Size(60, 21);
            this.labelXtras8.TabIndex = 8;
            this.labelXtras8.Tag = "23";
            this.labelXtras8.Text = "Setup";
            this.labelXtras8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras7
            // 
            this.labelXtras7.AllowDrop = true;
            this.labelXtras7.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras7.ForeColor = System.Drawing.Color.White;
            this.labelXtras7.Location = new System.Drawing.Point(13, 94);
            this.labelXtras7.Name = "labelXtras7";
            this.labelXtras7.Size = new System.Drawing.Size(60, 21);
            this.labelXtras7.TabIndex = 7;
            this.labelXtras7.Tag = "22";
            this.labelXtras7.Text = "Menu";
            this.labelXtras7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras6
            // 
            this.labelXtras6.AllowDrop = true;
            this.labelXtras6.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras6.ForeColor = System.Drawing.Color.White;
            this.labelXtras6.Location = new System.Drawing.Point(165, 57);
            this.labelXtras6.Name = "labelXtras6";
            this.labelXtras6.Size = new System.Drawing.Size(60, 21);
            this.labelXtras6.TabIndex = 6;
            this.labelXtras6.Tag = "21";
            this.labelXtras6.Text = "Blue";
            this.labelXtras6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras5
            // 
            this.labelXtras5.AllowDrop = true;
            this.labelXtras5.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras5.ForeColor = System.Drawing.Color.White;
            this.labelXtras5.Location = new System.Drawing.Point(88, 57);
            this.labelXtras5.Name = "labelXtras5";
            this.labelXtras5.Size = new System.Drawing.Size(60, 21);
            this.labelXtras5.TabIndex = 5;
            this.labelXtras5.Tag = "20";
            this.labelXtras5.Text = "Ratio";
            this.labelXtras5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras4
            // 
            this.labelXtras4.AllowDrop = true;
            this.labelXtras4.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras4.ForeColor = System.Drawing.Color.White;
            this.labelXtras4.Location = new System.Drawing.Point(13, 57);
            this.labelXtras4.Name = "labelXtras4";
            this.labelXtras4.Size = new System.Drawing.Size(60, 21);
            this.labelXtras4.TabIndex = 4;
            this.labelXtras4.Tag = "19";
            this.labelXtras4.Text = "List";
            this.labelXtras4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras3
            // 
            this.labelXtras3.AllowDrop = true;
            this.labelXtras3.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras3.ForeColor = System.Drawing.Color.White;
            this.labelXtras3.Location = new System.Drawing.Point(165, 20);
            this.labelXtras3.Name = "labelXtras3";
            this.labelXtras3.Size = new System.Drawing.Size(60, 21);
            this.labelXtras3.TabIndex = 3;
            this.labelXtras3.Tag = "18";
            this.labelXtras3.Text = "C";
            this.labelXtras3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras2
            // 
            this.labelXtras2.AllowDrop = true;
            this.labelXtras2.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras2.ForeColor = System.Drawing.Color.White;
            this.labelXtras2.Location = new System.Drawing.Point(88, 20);
            this.labelXtras2.Name = "labelXtras2";
            this.labelXtras2.Size = new System.Drawing.Size(60, 21);
            this.labelXtras2.TabIndex = 2;
            this.labelXtras2.Tag = "17";
            this.labelXtras2.Text = "B";
            this.labelXtras2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelXtras1
            // 
            this.labelXtras1.AllowDrop = true;
            this.labelXtras1.BackColor = System.Drawing.Color.Transparent;
            this.labelXtras1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelXtras1.ForeColor = System.Drawing.Color.White;
            this.labelXtras1.Location = new System.Drawing.Point(13, 20);
            this.labelXtras1.Name = "labelXtras1";
            this.labelXtras1.Size = new System.Drawing.Size(60, 21);
            this.labelXtras1.TabIndex = 1;
            this.labelXtras1.Tag = "16";
            this.labelXtras1.Text = "A";
            this.labelXtras1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelFavs
            // 
            this.panelFavs.AutoScroll = true;
            this.panelFavs.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFavs.BackgroundImage")));
            this.panelFavs.Location = new System.Drawing.Point(3, 30);
            this.panelFavs.Name = "panelFavs";
            this.panelFavs.Size = new System.Drawing.Size(304, 172);
            this.panelFavs.TabIndex = 30;
            this.panelFavs.Tag = "4";
            // 
            // nilesShapeFunctionKeys
            // 
            this.nilesShapeFunctionKeys.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeFunctionKeys.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeFunctionKeys.Cut = 4;
            this.nilesShapeFunctionKeys.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeFunctionKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeFunctionKeys.Location = new System.Drawing.Point(4, 4);
            this.nilesShapeFunctionKeys.Name = "nilesShapeFunctionKeys";
            this.nilesShapeFunctionKeys.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeFunctionKeys.Size = new System.Drawing.Size(302, 23);
            this.nilesShapeFunctionKeys.TabIndex = 28;
            this.nilesShapeFunctionKeys.Text = "Function Keys";
            this.nilesShapeFunctionKeys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelButtons
            // 
            this.panelButtons.Controls.Add(this.nilesShapeFavs);
            this.panelButtons.Controls.Add(this.nilesShapeControl);
            this.panelButtons.Controls.Add(this.nilesShapeXtras);
            this.panelButtons.Controls.Add(this.nilesShape123);
            this.panelButtons.Location = new System.Drawing.Point(3, 204);
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(304, 43);
            this.panelButtons.TabIndex = 0;
            // 
            // nilesShapeFavs
            // 
            this.nilesShapeFavs.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeFavs.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(237)))), ((int)(((byte)(205)))));
            this.nilesShapeFavs.ContextMenuStrip = this.contextMenuStripSwitchButton;
            this.nilesShapeFavs.Cut = 4;
            this.nilesShapeFavs.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeFavs.Font = new System.Drawing.Font("Arial Narrow", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeFavs.Location = new System.Drawing.Point(227, 1);
            this.nilesShapeFavs.Name = "nilesShapeFavs";
            this.nilesShapeFavs.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeFavs.Size = new System.Drawing.Size(75, 40);
            this.nilesShapeFavs.TabIndex = 3;
            this.nilesShapeFavs.Tag = "4";
            this.nilesShapeFavs.Text = "Favs";
            this.nilesShapeFavs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesShapeFavs.Click += new System.EventHandler(this.nilesShape123_Click);
            this.nilesShapeFavs.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nilesShape123_MouseDown);
            // 
            // contextMenuStripSwitchButton
            // 
            this.contextMenuStripSwitchButton.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelToolStripMenuItem});
            this.contextMenuStripSwitchButton.Name = "contextMenuStripSwitchButton";
            this.contextMenuStripSwitchButton.Size = new System.Drawing.Size(112, 26);
            this.contextMenuStripSwitchButton.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSwitchButton_Opening);
            // 
            // labelToolStripMenuItem
            // 
            this.labelToolStripMenuItem.Name = "labelToolStripMenuItem";
            this.labelToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.labelToolStripMenuItem.Text = "Label...";
            this.labelToolStripMenuItem.Click += new System.EventHandler(this.labelToolStripMenuItem_Click);
            // 
            // nilesShapeControl
            // 
            this.nilesShapeControl.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeControl.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(237)))), ((int)(((byte)(205)))));
            this.nilesShapeControl.ContextMenuStrip = this.contextMenuStripSwitchButton;
            this.nilesShapeControl.Cut = 4;
            this.nilesShapeControl.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeControl.Font = new System.Drawing.Font("Arial Narrow", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeControl.Location = new System.Drawing.Point(152, 1);
            this.nilesShapeControl.Name = "nilesShapeControl";
            this.nilesShapeControl.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeControl.Size = new System.Drawing.Size(75, 40);
            this.nilesShapeControl.TabIndex = 2;
            this.nilesShapeControl.Tag = "3";
            this.nilesShapeControl.Text = "Control";
            this.nilesShapeControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesShapeControl.Click += new System.EventHandler(this.nilesShape123_Click);
            this.nilesShapeControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nilesShape123_MouseDown);
            // 
            // nilesShapeXtras
            // 
            this.nilesShapeXtras.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(237)))), ((int)(((byte)(205)))));
            this.nilesShapeXtras.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(237)))), ((int)(((byte)(205)))));
            this.nilesShapeXtras.ContextMenuStrip = this.contextMenuStripSwitchButton;
            this.nilesShapeXtras.Cut = 4;
            this.nilesShapeXtras.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeXtras.Font = new System.Drawing.Font("Arial Narrow", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeXtras.Location = new System.Drawing.Point(77, 1);
            this.nilesShapeXtras.Name = "nilesShapeXtras";
            this.nilesShapeXtras.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeXtras.Size = new System.Drawing.Size(75, 40);
            this.nilesShapeXtras.TabIndex = 1;
            this.nilesShapeXtras.Tag = "2";
            this.nilesShapeXtras.Text = "Xtras";
            this.nilesShapeXtras.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesShapeXtras.Click += new System.EventHandler(this.nilesShape123_Click);
            this.nilesShapeXtras.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nilesShape123_MouseDown);
            // 
            // nilesShape123
            // 
            this.nilesShape123.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape123.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(237)))), ((int)(((byte)(205)))));
            this.nilesShape123.ContextMenuStrip = this.contextMenuStripSwitchButton;
            this.nilesShape123.Cut = 4;
            this.nilesShape123.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape123.Font = new System.Drawing.Font("Arial Narrow", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShape123.Location = new System.Drawing.Point(2, 1);
            this.nilesShape123.Name = "nilesShape123";
            this.nilesShape123.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShape123.Size = new System.Drawing.Size(75, 40);
            this.nilesShape123.TabIndex = 0;
            this.nilesShape123.Tag = "1";
            this.nilesShape123.Text = "1 2 3...";
            this.nilesShape123.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesShape123.Click += new System.EventHandler(this.nilesShape123_Click);
            this.nilesShape123.MouseDown += new System.Windows.Forms.MouseEventHandler(this.nilesShape123_MouseDown);
            // 
            // MKLabelsKeyMapTS
            // 
            this.MKLabelsKeyMapTS.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.MKLabelsKeyMapTS.FirstAssignedMKRow = 0;
            this.MKLabelsKeyMapTS.Location = new System.Drawing.Point(56, 119);
            this.MKLabelsKeyMapTS.Name = "MKLabelsKeyMapTS";
            this.MKLabelsKeyMapTS.Size = new System.Drawing.Size(149, 314);
            this.MKLabelsKeyMapTS.TabIndex = 28;
            this.MKLabelsKeyMapTS.TabStop = false;
            // 
            // deviceFunctionsTSMap
            // 
            this.deviceFunctionsTSMap.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.deviceFunctionsTSMap.DblClickSeqItem = null;
            this.deviceFunctionsTSMap.DraggedRow = 0;
            this.deviceFunctionsTSMap.Location = new System.Drawing.Point(832, 117);
            this.deviceFunctionsTSMap.Name = "deviceFunctionsTSMap";
            this.deviceFunctionsTSMap.Size = new System.Drawing.Size(134, 306);
            this.deviceFunctionsTSMap.TabIndex = 30;
            this.deviceFunctionsTSMap.TabStop = false;
            // 
            // labelSEQ
            // 
            this.labelSEQ.AutoSize = true;
            this.labelSEQ.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSEQ.Location = new System.Drawing.Point(551, 476);
            this.labelSEQ.Name = "labelSEQ";
            this.labelSEQ.Size = new System.Drawing.Size(266, 13);
            this.labelSEQ.TabIndex = 32;
            this.labelSEQ.Text = "\"SEQ\" can only be edited in Extended screen";
            this.labelSEQ.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeHardKeys
            // 
            this.nilesShapeHardKeys.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeHardKeys.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeHardKeys.Cut = 4;
            this.nilesShapeHardKeys.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeHardKeys.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeHardKeys.Location = new System.Drawing.Point(5, 6);
            this.nilesShapeHardKeys.Name = "nilesShapeHardKeys";
            this.nilesShapeHardKeys.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeHardKeys.Size = new System.Drawing.Size(205, 23);
            this.nilesShapeHardKeys.TabIndex = 24;
            this.nilesShapeHardKeys.Text = "Hard Keys";
            this.nilesShapeHardKeys.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShapeLabel
            // 
            this.nilesShapeLabel.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeLabel.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeLabel.Cut = 4;
            this.nilesShapeLabel.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeLabel.ForeColor = System.Drawing.Color.White;
            this.nilesShapeLabel.Location = new System.Drawing.Point(5, 32);
            this.nilesShapeLabel.Name = "nilesShapeLabel";
            this.nilesShapeLabel.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeLabel.Size = new System.Drawing.Size(100, 20);
            this.nilesShapeLabel.TabIndex = 25;
            this.nilesShapeLabel.Text = "Label";
            this.nilesShapeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesShapeCommand
            // 
            this.nilesShapeCommand.BackColor = System.Drawing.Color.Transparent;
            this.nilesShapeCommand.BackRegion = System.Drawing.Color.Orange;
            this.nilesShapeCommand.Cut = 4;
            this.nilesShapeCommand.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShapeCommand.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesShapeCommand.ForeColor = System.Drawing.Color.White;
            this.nilesShapeCommand.Location = new System.Drawing.Point(107, 32);
            this.nilesShapeCommand.Name = "nilesShapeCommand";
            this.nilesShapeCommand.Shape = PriroBex.EnShape.Rectangle;
            this.nilesShapeCommand.Size = new System.Drawing.Size(103, 20);
            this.nilesShapeCommand.TabIndex = 26;
            this.nilesShapeCommand.Text = "Command";
            this.nilesShapeCommand.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // nilesXGridHardKeysTS
            // 
            this.nilesXGridHardKeysTS.AllowDrop = true;
            this.nilesXGridHardKeysTS.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.nilesXGridHardKeysTS.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridHardKeysTS.ColumnBackColorRegion = System.Drawing.Color.White;
            this.nilesXGridHardKeysTS.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.nilesXGridHardKeysTS.ColumnForeColor = System.Drawing.Color.Black;
            this.nilesXGridHardKeysTS.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.nilesXGridHardKeysTS.ColumnWrap = false;
            this.nilesXGridHardKeysTS.ContextMenuStrip = this.contextMenuStripHardKey;
            this.nilesXGridHardKeysTS.DoubleBufferingEnabled = true;
            this.nilesXGridHardKeysTS.EdgeColor = System.Drawing.Color.Navy;
            this.nilesXGridHardKeysTS.EditColumnWithF2 = -1;
            this.nilesXGridHardKeysTS.EnableDrag = false;
            this.nilesXGridHardKeysTS.EnableDrop = true;
            this.nilesXGridHardKeysTS.EnableMouseWheel = true;
            this.nilesXGridHardKeysTS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nilesXGridHardKeysTS.GridDesign = "20!0!2!Label!0!Label!100!Command!0!Command!100!";
            this.nilesXGridHardKeysTS.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.nilesXGridHardKeysTS.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.nilesXGridHardKeysTS.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.nilesXGridHardKeysTS.HeaderForeColor = System.Drawing.Color.Black;
            this.nilesXGridHardKeysTS.HeaderWrap = true;
            this.nilesXGridHardKeysTS.Location = new System.Drawing.Point(5, 56);
            this.nilesXGridHardKeysTS.MaxRowDesign = 14;
            this.nilesXGridHardKeysTS.Name = "nilesXGridHardKeysTS";
            this.nilesXGridHardKeysTS.SelectedIndex = -1;
            this.nilesXGridHardKeysTS.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.nilesXGridHardKeysTS.ShowSelected = true;
            this.nilesXGridHardKeysTS.Size = new System.Drawing.Size(205, 286);
            this.nilesXGridHardKeysTS.TabIndex = 24;
            this.nilesXGridHardKeysTS.TabStop = false;
            this.nilesXGridHardKeysTS.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridHardKeysTS_GridMouseDown);
            this.nilesXGridHardKeysTS.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.nilesXGridHardKeysTS_GridDragOver);
            this.nilesXGridHardKeysTS.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.nilesXGridHardKeysTS_GridDragDrop);
            // 
            // contextMenuStripHardKey
            // 
            this.contextMenuStripHardKey.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem});
            this.contextMenuStripHardKey.Name = "contextMenuStripHardKey";
            this.contextMenuStripHardKey.Size = new System.Drawing.Size(106, 26);
            this.contextMenuStripHardKey.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripHardKey_Opening);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // panelFunctionKeys
            // 
            this.panelFunctionKeys.Controls.Add(this.nilesXGridHardKeysTS);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeCommand);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeLabel);
            this.panelFunctionKeys.Controls.Add(this.nilesShapeHardKeys);
            this.panelFunctionKeys.Location = new System.Drawing.Point(583, 117);
            this.panelFunctionKeys.Name = "panelFunctionKeys";
            this.panelFunctionKeys.Size = new System.Drawing.Size(214, 347);
            this.panelFunctionKeys.TabIndex = 31;
            // 
            // labelTitle
            // 
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTitle.Location = new System.Drawing.Point(76, 18);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(867, 65);
            this.labelTitle.TabIndex = 33;
            this.labelTitle.Text = "Select Each Master Key, Right Click Any Control Screen Function to edit, \r\nthen A" +
    "ssign Codes by Dragging Them From the Device Functions List";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EditFunctionKeyMapTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelSEQ);
            this.Controls.Add(this.panelFunctionKeys);
            this.Controls.Add(this.deviceFunctionsTSMap);
            this.Controls.Add(this.MKLabelsKeyMapTS);
            this.Controls.Add(this.panelTSScreens);
            this.Name = "EditFunctionKeyMapTS";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelTSScreens.ResumeLayout(false);
            this.panelNumeric.ResumeLayout(false);
            this.contextMenuStripTouchKey.ResumeLayout(false);
            this.panelControl.ResumeLayout(false);
            this.panelLabel7.ResumeLayout(false);
            this.panelLabel4.ResumeLayout(false);
            this.panelLabel6.ResumeLayout(false);
            this.panelLabel5.ResumeLayout(false);
            this.panelLabel8.ResumeLayout(false);
            this.panelLabel2.ResumeLayout(false);
            this.panelLabel3.ResumeLayout(false);
            this.panelLabel1.ResumeLayout(false);
            this.panelExtras.ResumeLayout(false);
            this.panelButtons.ResumeLayout(false);
            this.contextMenuStripSwitchButton.ResumeLayout(false);
            this.contextMenuStripHardKey.ResumeLayout(false);
            this.panelFunctionKeys.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
