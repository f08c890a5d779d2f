/*
 * A user control from which the user picks sequence steps: a device function (key code), a delay,
 * or a relay or 12V output action. Each step can be dragged out or double-clicked. The device grid
 * lists the store's components for the chosen port type, IR or RS232. Clicking a row fills the
 * function grid with that component's labels and key codes. A single mouse down on any source
 * packs a SeqItem (port, key code, data type), starts a copy drag with it and keeps it, so a
 * following double click can hand the same item to m_HandleDblClick subscribers. SetRefToMainForm
 * has to run before the radio buttons or SelectBTM are used, because they read m_pMSU.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

using PriroBex;
using JalviNo.IC2;
using LorvoTia;
using LorvoTia.Common;

namespace IntelliFile4
{
	// ************************************************************************************
	public class KeyCodeAndDelay : UserControl
	{
		// message handler for Double clicking
		public event DblClickDeleg m_HandleDblClick;

		// reference
		private foMainForm m_pMainForm;
		/// <summary>
		/// Store taken from the main form in SetRefToMainForm; read for components by port, the 12V
		/// output settings and the handheld type.
		/// </summary>
		private MSU m_pMSU;
		/// <summary>
		/// Port type and number of the component whose functions the function grid shows;
		/// m_iPortNum becomes the Port of every key code and delay item packed here.
		/// </summary>
		private EnPortType m_enPortType;
		private int m_iPortNum;

		private bool m_bFirstIn;
		private bool m_bAtLeastOne;
		private int m_iFirstAvailableRow;

		// designer controls
		private IContainer components;
		private Panel panelDelay;
		private ListBox listBoxDelay;
		private ZalvazoShape nilesShapeDelay;
		private Panel panelDevFunc;
		private ZalvazoShape nilesShapeDF;
		private ZalvazoXGrid nilesXGridDevFunc;
		private Panel panel12VOutputTVSeq;
		private ZalvazoShape nilesShape12VOutput;
		private ListBox listBox12VOut;
		private Panel panelRelayTVSeqInput;
		private ZalvazoShape nilesShapeRelay;
		private ListBox listBoxRelay;
		private Panel panelDevices;
		private ZalvazoShape nilesShapeConnectedDevices;
		private ZalvazoXGrid nilesXGridBTM;
		private Panel panelRadioBtn;
		private RadioButton radioButtonRS232;
		private RadioButton radioButtonIR;

		// ********************************************************************************
		public KeyCodeAndDelay()
		{
			InitializeComponent();
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
			SetStyle(ControlStyles.UserPaint, true);
			BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
			panelDelay.BackColor = CommonColor.PANEL_BACKGROUND;
			panelDevFunc.BackColor = CommonColor.PANEL_BACKGROUND;
			panel12VOutputTVSeq.BackColor = CommonColor.PANEL_BACKGROUND;
			panelRelayTVSeqInput.BackColor = CommonColor.PANEL_BACKGROUND;
			panelDevices.BackColor = CommonColor.PANEL_BACKGROUND;
			panelRadioBtn.BackColor = CommonColor.PANEL_BACKGROUND;

			// grid color
			nilesXGridDevFunc.ColumnBackColorRegion = CommonColor.DEVICE_FUNCTION_GRID_COLUMN_BACK_COLOR;

			// shape
			nilesShapeConnectedDevices.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeConnectedDevices.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesShapeDF.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeDF.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesShapeDelay.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeDelay.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesShapeRelay.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeRelay.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesShape12VOutput.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShape12VOutput.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

			nilesXGridBTM.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			// Stays null until a mouse down packs an item, so a double click before that raises
			// nothing.
			m_DblClickSeqItem = null;
			m_bFirstIn = false;

			m_bAtLeastOne = false;
			m_iFirstAvailableRow = 0;
		}

		//
		public ZalvazoXGrid ComponentBTM
		{
			// Exposes the device grid itself; SelectBTM sets its selected row through this
			// property.
			get {
				return this.nilesXGridBTM;
			}
		}


		// ********************************************************************************
		// select a radio button
		// this function is only called from outside (from MainFrom)
		public void SelectBTM(int portNum, EnPortType portType)
		{
			// IR
			if (portType == EnPortType.IR) {
				// Only IR and RS232 refill the device grid; any other type leaves the radio
				// buttons and grid as they are.
				radioButtonIR.Checked = true;
				radioButtonRS232.Checked = false;
				PopulateAvailableDevGrid(portType);
			}
			// RS232
			else if (portType == EnPortType.RS232) {
				radioButtonIR.Checked = false;
				radioButtonRS232.Checked = true;
				PopulateAvailableDevGrid(portType);
			}

			// A device row index equals its port number, so selecting portNum highlights that
			// port's row; -1 clears the selection when no component exists there.
			if (m_pMSU.GetComponentByTypeAndPort(portType, portNum) != null) {
				DisplayKeyCodesForPortTypeAndPortNum(portType, portNum);
				this.ComponentBTM.SelectedIndex = portNum;
			} else {
				this.ComponentBTM.SelectedIndex = -1;
			}
		}


		// ********************************************************************************
		private void HandleDeviceDblClick(object sender)
		{
			System.GC.Collect();
		}


		public void ShowComponentList()
		{
			// Sets the control and both lower panels to fixed pixel heights.
			this.Height = 587;
			panelDevFunc.Height = 242;
			panelDelay.Height = 242;
		}


		// KeyCodeAndDelay receives from the main window the reference to datastore and sets it here
		public void SetRefToMainForm(foMainForm pMainForm)
		{
			m_pMainForm = pMainForm;

			if (m_pMainForm != null) {
				m_pMSU = pMainForm.m_pMSU;
			}

			// Calling the IR click handler directly runs the same load as a user click: it fills
			// the device grid and shows the first used IR component's functions.
			m_bFirstIn = true;

			m_bAtLeastOne = false;
			m_iFirstAvailableRow = 0;

			radioButtonIR.Checked = true;
			radioButtonIR_Click(null, null);

			// if elim_12V_1 selected, get rid of 12v Out 1 On ans Off
			// if elim_12V_2 selected, get rid of 12v Out 2 On ans Off
			Adjust12VListBox(m_pMSU.Output12Volt1.OnWhenDeviceTurnOn, m_pMSU.Output12Volt2.OnWhenDeviceTurnOn);

			// for this handheld type, get rid of the 12V output and relay panels
			if (m_pMSU != null && m_pMSU.HandheldType == EnHandheldType.IREMOTE_TS_ONLY) {
				// Relay TV Input
				panel12VOutputTVSeq.Visible = false;
				// Both the 12V and relay lists are hidden for this handheld type; the delay and
				// function panels stay.
				panelRelayTVSeqInput.Visible = false;
			}
		}


		/// <summary>
		/// Replaces the header text above the function grid.
		/// </summary>
		public void SetDFGridTitle(string strTitle)
		{
			nilesShapeDF.Text = strTitle;
		}

		public void ClearFunctionGrid()
		{
			this.nilesXGridDevFunc.Clean();
		}

		public void PopulateDeviceFunction(EnPortType enPortType, int iPortNum)
		{
			m_enPortType = enPortType;
			m_iPortNum = iPortNum;

			// Ports start at 1, so 0 or -1 (no used component found) leaves the function grid and
			// its old rows untouched.
			if (iPortNum > 0) {
				if (enPortType == EnPortType.IR || enPortType == EnPortType.RS232) {
					int i = 0;
					JalviNo.IC2.Component c = m_pMSU.GetComponentByTypeAndPort(enPortType, iPortNum);

					nilesXGridDevFunc.Clean();

					// if device functions is larger than default 25, increase it by 5
					// by doing this, you can keep the grid row size fixed
					foreach (KeyCodeLabel it in c.KeyCodeLabelList) {
						if (i == nilesXGridDevFunc.MaxRowDesign) {
							nilesXGridDevFunc.MaxRowDesign = nilesXGridDevFunc.MaxRowDesign + 5;
						}
						++i;
					}

					// Populate device functions
					i = 0;
					foreach (KeyCodeLabel key in c.KeyCodeLabelList) {
						nilesXGridDevFunc.SetItemText(i, 0, key.Label);
						nilesXGridDevFunc.SetItemText(i, 1, key.KeyCode.ToString());
						++i;
					}

					// Setting -1 before 0 forces a real selection change even if row 0 was already
					// selected, so the first function is highlighted.
					nilesXGridDevFunc.SelectedIndex = -1;
					nilesXGridDevFunc.SelectedIndex = 0;
				}
			}
		}


		// ********************************************************************************
		// Click on available device
		private void nilesXGridBTM_GridMouseDown(object sender, MouseEventArgs e)
		{
			// The -1 defaults make a click outside any cell fail the rowIndex > 0 test.
			int rowIndex = -1;
			int columnIndex = -1;

			try {
				// The cursor position is read in screen coordinates, not taken from e, and passed
				// to GetRowColumnFromPoint.
				Point buttonPt = new Point();
				buttonPt.X = Control.MousePosition.X;
				buttonPt.Y = Control.MousePosition.Y;
				// Retrive the grid row and col of the clicked cell
				if (sender != null && e != null)
					nilesXGridBTM.GetRowColumnFromPoint(buttonPt, ref rowIndex, ref columnIndex);
				// Row 0 is skipped, and the row index is used directly as the port number.
				if (e.Button == MouseButtons.Left && rowIndex > 0) {
					if (radioButtonIR.Checked == true) {
						m_enPortType = EnPortType.IR;
						PopulateDeviceFunction(m_enPortType, rowIndex);
					} else if (radioButtonRS232.Checked == true) {
						m_enPortType = EnPortType.RS232;
						PopulateDeviceFunction(m_enPortType, rowIndex);
					}
				}
			} catch (Exception ex) {
			}
		}


		// ********************************************************************************
		// selected port num may be -1
		// it may happen when device did not set up previously
		// then, switch to selected port type and displa the first available
		private void DisplayKeyCodesForPortTypeAndPortNum(EnPortType portType, int portNum)
		{
			try {
				int displayvalue = -1;

				// A -1 port shows the first used port of the type; that number also becomes the
				// selected device row.
				if (portNum == -1) {
					// With -1 the first used port of portType is shown.
					displayvalue = m_pMSU.GetPortNumOfFirstUsedComponent(portType);
				} else {
					displayvalue = portNum;
				}

				PopulateDeviceFunction(portType, displayvalue);

				ComponentBTM.SelectedIndex = displayvalue;
			} catch (Exception ex) {
			}
		}


		// ********************************************************************************
		// Click on device function
		private void nilesXGridDevFunc_GridMouseDown(object sender, MouseEventArgs e)
		{
			int iRow = 0;
			int iCol = 0;

			// Expects the sender to be a ListBox whose parent is the function grid.
			ListBox lb = (ListBox)sender;
			ZalvazoXGrid xg = (ZalvazoXGrid)lb.Parent;

			// Only single clicks pack an item; the second click of a double click leaves the
			// stored item for DoubleClickHandler.
			if (e.Clicks == 1) {
				// Cleared first so that clicking a row without a positive key code leaves nothing
				// for a following double click.
				m_DblClickSeqItem = null;
				Point buttonPt = new Point();
				buttonPt.X = Control.MousePosition.X;
				buttonPt.Y = Control.MousePosition.Y;
				// Retrive the grid row and col of the clicked cell
				xg.GetRowColumnFromPoint(buttonPt, ref iRow, ref iCol);

				// Packing seqitem to be passed
				SeqItem seqItem = new SeqItem();
				seqItem.Port = (byte)m_iPortNum;
				try {
					// byte.Parse throws on an empty cell or a value above 255; KeyCode then keeps
					// whatever value the new SeqItem had.
					seqItem.KeyCode = byte.Parse(nilesXGridDevFunc.GetItemText(iRow, 1));
				} catch (Exception ex) {
					
				}
				if (seqItem.KeyCode > 0) {
					if (m_enPortType == EnPortType.IR) {
						seqItem.SeqDataType = EnSeqDataType.IR;
					} else if (m_enPortType == EnPortType.RS232) {
						seqItem.SeqDataType = EnSeqDataType.RS232;
					}

					// Handling drag n dropping of keycode/delay
					lb.DoDragDrop(seqItem, DragDropEffects.Copy);
					m_DblClickSeqItem = seqItem;
				}
			}
		}


		SeqItem m_DblClickSeqItem = null;
		// ********************************************************************************
		// Double click on IR, RS-232, Switcher, Power on/off, PortNum, Relay, or 12V output (listbox, nilesXGrid)
		private void DoubleClickHandler(object sender, EventArgs e)
		{
			// A subscriber, a stored item and a positive port are all required before the item is
			// raised.
			if (m_HandleDblClick != null && m_DblClickSeqItem != null && m_DblClickSeqItem.Port > 0) {
				m_HandleDblClick(m_DblClickSeqItem);
			}
		}


		// ********************************************************************************
		private void listBoxDelay_MouseDown(object sender, MouseEventArgs e)
		{
			ListBox lb = (ListBox)sender;

			if (e.Clicks == 1 && lb.SelectedIndex > -1) {
				string strItemText = lb.Items[lb.SelectedIndex].ToString();

				// Packing seqitem to be passed
				SeqItem seqItem = new SeqItem();
				seqItem.Port = (byte)m_iPortNum;
				try {
					// if 0.1 to 20.0
					seqItem.KeyCode = (byte)(float.Parse(strItemText, CultureInfo.InvariantCulture) * 10);
				} catch (Exception ex) {
					
				}
				seqItem.SeqDataType = EnSeqDataType.DELAY;

				// Handling drag n dropping of keycode/delay
				lb.DoDragDrop(seqItem, DragDropEffects.Copy);
				m_DblClickSeqItem = seqItem;
			}
		}


		// ********************************************************************************
		private void listBoxRelayOr12V_MouseDown(object sender, MouseEventArgs e)
		{
			ListBox lbRelay = (ListBox)sender;

			if (e.Clicks == 1 && lbRelay.SelectedIndex > -1) {
				string strItemText = lbRelay.Items[lbRelay.SelectedIndex].ToString();
				SeqItem seqItem = new SeqItem();
				// The port comes from the spaced digit and the key code from On/Off. For example,
				// "Relay 2 Off" gives port 2 and key code 0.
				seqItem.Port = (byte)ParseNum(strItemText);
				try {
					seqItem.KeyCode = (byte)ParseState(strItemText);
				} catch (Exception ex) {
					
				}

				// The type is chosen by control name, so the relay list must keep the name
				// "listBoxRelay"; any other sender becomes a 12V item.
				if (lbRelay.Name == "listBoxRelay") {
					seqItem.SeqDataType = EnSeqDataType.RELAY;
				} else {
					seqItem.SeqDataType = EnSeqDataType.l2V;
				}

				// Handling drag n dropping of keycode/delay
				lbRelay.DoDragDrop(seqItem, DragDropEffects.Copy);
				m_DblClickSeqItem = seqItem;
			}
		}

		private int ParseNum(string val)
		{
			int nRet = -1;
			// The spaces around the digit keep the "12" in "12v" from matching. "12v Out 3 On"
			// yields 3, and text with no spaced 1 to 3 yields -1.
			if (-1 < val.IndexOf(" 1 ")) {
				nRet = 1;
			} else if (-1 < val.IndexOf(" 2 ")) {
				nRet = 2;
			}
			else if (-1 < val.IndexOf(" 3 ")) {
				nRet = 3;
			}
			return nRet;
		}

		private int ParseState(string val)
		{
			int nRet = -1;
			// The match is case-sensitive, and "Off" does not contain "On", so the order of tests
			// is harmless; text with neither gives -1.
			if (-1 < val.IndexOf("On")) {
				nRet = 1;
			} else if (-1 < val.IndexOf("Off")) {
				nRet = 0;
			}
			return nRet;
		}


		// ********************************************************************************
		private void radioButtonIR_Click(object sender, EventArgs e)
		{
			// The radio states are set explicitly, then the device grid is reloaded, then the
			// first used component of the type is shown.
			radioButtonIR.Checked = true;
			radioButtonRS232.Checked = false;
			m_enPortType = EnPortType.IR;
			PopulateAvailableDevGrid(m_enPortType);
			DisplayKeyCodesForPortTypeAndPortNum(m_enPortType, -1);
		}

		// ********************************************************************************
		private void radioButtonRS232_Click(object sender, EventArgs e)
		{
			radioButtonIR.Checked = false;
			radioButtonRS232.Checked = true;
			m_enPortType = EnPortType.RS232;
			PopulateAvailableDevGrid(m_enPortType);
			DisplayKeyCodesForPortTypeAndPortNum(m_enPortType, -1);
		}


		// ********************************************************************************
		private void PopulateAvailableDevGrid(EnPortType enPortType)
		{
			IF4CommonFunctions.PopulateGrid(ref m_pMSU, ref nilesXGridBTM, enPortType, 0, false);

			m_bAtLeastOne = false;
			m_iFirstAvailableRow = 0;
			// Disable rows that have an empty cell
			for (int i = 1; i <= nilesXGridBTM.MaxRowDesign; ++i) {
				if (nilesXGridBTM.GetItemText(i, 1) == "" || nilesXGridBTM.GetItemText(i, 2) == "" || nilesXGridBTM.GetItemText(i, 3) == "") {
					nilesXGridBTM.DisableRow(i);
				}
			}
		}


		/// <summary>
		/// All On entries come before the Off entries, and output 3 is always listed. With
		/// elim_12V_1 true and elim_12V_2 false, the list is "12v Out 2 On", "12v Out 3 On", "12v
		/// Out 2 Off", "12v Out 3 Off". The texts must keep the spaced digit and On/Off for
		/// ParseNum and ParseState.
		/// </summary>
		public void Adjust12VListBox(bool elim_12V_1, bool elim_12V_2)
		{
			listBox12VOut.Items.Clear();
			if (!elim_12V_1) {
				listBox12VOut.Items.Add("12v Out 1 On");
			}
			if (!elim_12V_2) {
				listBox12VOut.Items.Add("12v Out 2 On");
			}
			listBox12VOut.Items.Add("12v Out 3 On");
			if (!elim_12V_1) {
				listBox12VOut.Items.Add("12v Out 1 Off");
			}
			if (!elim_12V_2) {
				listBox12VOut.Items.Add("12v Out 2 Off");
			}
			listBox12VOut.Items.Add("12v Out 3 Off");
		}


		#region Overrides

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			// Releases the designer component container, if one exists, before the base disposal.
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Component Designer generated code

		/// <summary>
		/// Builds the layout and wires every list and grid to the shared mouse-down and
		/// double-click handlers. The delay, relay and 12V item texts set here are parsed by those
		/// handlers, so edits must keep their format.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelDelay = new System.Windows.Forms.Panel();
			this.listBoxDelay = new System.Windows.Forms.ListBox();
			this.nilesShapeDelay = new PriroBex.ZalvazoShape();
			this.panelDevFunc = new System.Windows.Forms.Panel();
			this.nilesShapeDF = new PriroBex.ZalvazoShape();
			this.nilesXGridDevFunc = new PriroBex.ZalvazoXGrid();
			this.panel12VOutputTVSeq = new System.Windows.Forms.Panel();
			this.nilesShape12VOutput = new PriroBex.ZalvazoShape();
			this.listBox12VOut = new System.Windows.Forms.ListBox();
			this.panelRelayTVSeqInput = new System.Windows.Forms.Panel();
			this.nilesShapeRelay = new PriroBex.ZalvazoShape();
			this.listBoxRelay = new System.Windows.Forms.ListBox();
			this.panelDevices = new System.Windows.Forms.Panel();
			this.nilesShapeConnectedDevices = new PriroBex.ZalvazoShape();
			this.nilesXGridBTM = new PriroBex.ZalvazoXGrid();
			this.panelRadioBtn = new System.Windows.Forms.Panel();
			this.radioButtonRS232 = new System.Windows.Forms.RadioButton();
			this.radioButtonIR = new System.Windows.Forms.RadioButton();
			this.panelDelay.SuspendLayout();
			this.panelDevFunc.SuspendLayout();
			this.panel12VOutputTVSeq.SuspendLayout();
			this.panelRelayTVSeqInput.SuspendLayout();
			this.panelDevices.SuspendLayout();
			this.panelRadioBtn.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDelay
			// 
			this.panelDelay.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panelDelay.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelDelay.Controls.Add(this.listBoxDelay);
			this.panelDelay.Controls.Add(this.nilesShapeDelay);
			this.panelDelay.Location = new System.Drawing.Point(148, 267);
			this.panelDelay.Name = "panelDelay";
			this.panelDelay.Size = new System.Drawing.Size(89, 323);
			this.panelDelay.TabIndex = 0;
			// 
			// listBoxDelay
			// 
			this.listBoxDelay.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listBoxDelay.FormattingEnabled = true;
			this.listBoxDelay.IntegralHeight = false;
			this.listBoxDelay.Items.AddRange(new object[] {
				"0.1",
				"0.5",
				"1.0",
				"2.0",
				"3.0",
				"4.0",
				"5.0",
				"10.0",
				"15.0",
				"20.0"});
			this.listBoxDelay.Location = new System.Drawing.Point(3, 34);
			this.listBoxDelay.Name = "listBoxDelay";
			this.listBoxDelay.Size = new System.Drawing.Size(83, 283);
			this.listBoxDelay.TabIndex = 0;
			this.listBoxDelay.TabStop = false;
			this.listBoxDelay.DoubleClick += new System.EventHandler(this.DoubleClickHandler);
			this.listBoxDelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxDelay_MouseDown);
			// 
			// nilesShapeDelay
			// 
			this.nilesShapeDelay.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeDelay.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeDelay.Cut = 4;
			this.nilesShapeDelay.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeDelay.Location = new System.Drawing.Point(3, 6);
			this.nilesShapeDelay.Name = "nilesShapeDelay";
			this.nilesShapeDelay.Shape = default(PriroBex.EnShape);
			this.nilesShapeDelay.Size = new System.Drawing.Size(83, 23);
			this.nilesShapeDelay.TabIndex = 5;
			this.nilesShapeDelay.Text = "Delay";
			this.nilesShapeDelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelDevFunc
			// 
			this.panelDevFunc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panelDevFunc.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelDevFunc.Controls.Add(this.nilesShapeDF);
			this.panelDevFunc.Controls.Add(this.nilesXGridDevFunc);
			this.panelDevFunc.Location = new System.Drawing.Point(8, 267);
			this.panelDevFunc.Name = "panelDevFunc";
			this.panelDevFunc.Size = new System.Drawing.Size(117, 323);
			this.panelDevFunc.TabIndex = 0;
			// 
			// nilesShapeDF
			// 
			this.nilesShapeDF.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeDF.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeDF.Cut = 4;
			this.nilesShapeDF.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeDF.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeDF.Location = new System.Drawing.Point(3, 4);
			this.nilesShapeDF.Name = "nilesShapeDF";
			this.nilesShapeDF.Shape = default(PriroBex.EnShape);
			this.nilesShapeDF.Size = new System.Drawing.Size(113, 23);
			this.nilesShapeDF.TabIndex = 4;
			this.nilesShapeDF.Text = "Device Functions ";
			this.nilesShapeDF.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridDevFunc
			// 
			this.nilesXGridDevFunc.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.nilesXGridDevFunc.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridDevFunc.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridDevFunc.ColumnBackColorRegion = System.Drawing.Color.LemonChiffon;
			this.nilesXGridDevFunc.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.nilesXGridDevFunc.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridDevFunc.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridDevFunc.ColumnWrap = false;
			this.nilesXGridDevFunc.DoubleBufferingEnabled = true;
			this.nilesXGridDevFunc.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridDevFunc.EnableDrag = true;
			this.nilesXGridDevFunc.EnableDrop = false;
			this.nilesXGridDevFunc.EnableMouseWheel = true;
			this.nilesXGridDevFunc.GridDesign = "20!0!2!Label!0!Label!89!KeyCode!0!KeyCode!20!";
			this.nilesXGridDevFunc.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridDevFunc.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
			this.nilesXGridDevFunc.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.nilesXGridDevFunc.HeaderForeColor = System.Drawing.Color.Black;
			this.nilesXGridDevFunc.HeaderWrap = true;
			this.nilesXGridDevFunc.Location = new System.Drawing.Point(2, 32);
			this.nilesXGridDevFunc.MaxRowDesign = 50;
			this.nilesXGridDevFunc.Name = "nilesXGridDevFunc";
			this.nilesXGridDevFunc.SelectedIndex = -1;
			this.nilesXGridDevFunc.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridDevFunc.ShowSelected = true;
			this.nilesXGridDevFunc.Size = new System.Drawing.Size(111, 285);
			this.nilesXGridDevFunc.TabIndex = 0;
			this.nilesXGridDevFunc.TabStop = false;
			this.nilesXGridDevFunc.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridDevFunc_GridMouseDown);
			this.nilesXGridDevFunc.GridDoubleClick += new PriroBex.SelectedClickDeleg(this.DoubleClickHandler);
			// 
			// panel12VOutputTVSeq
			// 
			this.panel12VOutputTVSeq.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panel12VOutputTVSeq.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panel12VOutputTVSeq.Controls.Add(this.nilesShape12VOutput);
			this.panel12VOutputTVSeq.Controls.Add(this.listBox12VOut);
			this.panel12VOutputTVSeq.Location = new System.Drawing.Point(258, 396);
			this.panel12VOutputTVSeq.Name = "panel12VOutputTVSeq";
			this.panel12VOutputTVSeq.Size = new System.Drawing.Size(108, 124);
			this.panel12VOutputTVSeq.TabIndex = 0;
			// 
			// nilesShape12VOutput
			// 
			this.nilesShape12VOutput.BackColor = System.Drawing.Color.Transparent;
			this.nilesShape12VOutput.BackRegion = System.Drawing.Color.Orange;
			this.nilesShape12VOutput.Cut = 4;
			this.nilesShape12VOutput.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShape12VOutput.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShape12VOutput.Location = new System.Drawing.Point(4, 5);
			this.nilesShape12VOutput.Name = "nilesShape12VOutput";
			this.nilesShape12VOutput.Shape = default(PriroBex.EnShape);
			this.nilesShape12VOutput.Size = new System.Drawing.Size(98, 23);
			this.nilesShape12VOutput.TabIndex = 6;
			this.nilesShape12VOutput.Text = "12V Output";
			this.nilesShape12VOutput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listBox12VOut
			// 
			this.listBox12VOut.FormattingEnabled = true;
			this.listBox12VOut.IntegralHeight = false;
			this.listBox12VOut.Items.AddRange(new object[] {
				"12v Out 1 On",
				"12v Out 2 On",
				"12v Out 3 On",
				"12v Out 1 Off",
				"12v Out 2 Off",
				"12v Out 3 Off"});
			this.listBox12VOut.Location = new System.Drawing.Point(4, 34);
			this.listBox12VOut.Name = "listBox12VOut";
			this.listBox12VOut.Size = new System.Drawing.Size(98, 84);
			this.listBox12VOut.TabIndex = 0;
			this.listBox12VOut.TabStop = false;
			this.listBox12VOut.DoubleClick += new System.EventHandler(this.DoubleClickHandler);
			this.listBox12VOut.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxRelayOr12V_MouseDown);
			// 
			// panelRelayTVSeqInput
			// 
			this.panelRelayTVSeqInput.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panelRelayTVSeqInput.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelRelayTVSeqInput.Controls.Add(this.nilesShapeRelay);
			this.panelRelayTVSeqInput.Controls.Add(this.listBoxRelay);
			this.panelRelayTVSeqInput.Location = new System.Drawing.Point(258, 267);
			this.panelRelayTVSeqInput.Name = "panelRelayTVSeqInput";
			this.panelRelayTVSeqInput.Size = new System.Drawing.Size(108, 124);
			this.panelRelayTVSeqInput.TabIndex = 0;
			// 
			// nilesShapeRelay
			// 
			this.nilesShapeRelay.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeRelay.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeRelay.Cut = 4;
			this.nilesShapeRelay.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeRelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeRelay.Location = new System.Drawing.Point(4, 6);
			this.nilesShapeRelay.Name = "nilesShapeRelay";
			this.nilesShapeRelay.Shape = default(PriroBex.EnShape);
			this.nilesShapeRelay.Size = new System.Drawing.Size(98, 23);
			this.nilesShapeRelay.TabIndex = 6;
			this.nilesShapeRelay.Text = "Relay";
			this.nilesShapeRelay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// listBoxRelay
			// 
			this.listBoxRelay.FormattingEnabled = true;
			this.listBoxRelay.IntegralHeight = false;
			this.listBoxRelay.Items.AddRange(new object[] {
				"Relay 1 On",
				"Relay 2 On",
				"Relay 3 On",
				"Relay 1 Off",
				"Relay 2 Off",
				"Relay 3 Off"});
			this.listBoxRelay.Location = new System.Drawing.Point(4, 34);
			this.listBoxRelay.Name = "listBoxRelay";
			this.listBoxRelay.Size = new System.Drawing.Size(98, 84);
			this.listBoxRelay.TabIndex = 0;
			this.listBoxRelay.TabStop = false;
			this.listBoxRelay.DoubleClick += new System.EventHandler(this.DoubleClickHandler);
			this.listBoxRelay.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBoxRelayOr12V_MouseDown);
			// 
			// panelDevices
			// 
			this.panelDevices.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.panelDevices.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelDevices.Controls.Add(this.nilesShapeConnectedDevices);
			this.panelDevices.Controls.Add(this.nilesXGridBTM);
			this.panelDevices.Controls.Add(this.panelRadioBtn);
			this.panelDevices.Location = new System.Drawing.Point(4, 6);
			this.panelDevices.Name = "panelDevices";
			this.panelDevices.Size = new System.Drawing.Size(368, 250);
			this.panelDevices.TabIndex = 0;
			// 
			// nilesShapeConnectedDevices
			// 
			this.nilesShapeConnectedDevices.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeConnectedDevices.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeConnectedDevices.Cut = 4;
			this.nilesShapeConnectedDevices.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeConnectedDevices.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeConnectedDevices.Location = new System.Drawing.Point(6, 6);
			this.nilesShapeConnectedDevices.Name = "nilesShapeConnectedDevices";
			this.nilesShapeConnectedDevices.Shape = default(PriroBex.EnShape);
			this.nilesShapeConnectedDevices.Size = new System.Drawing.Size(356, 21);
			this.nilesShapeConnectedDevices.TabIndex = 5;
			this.nilesShapeConnectedDevices.Text = "Library of Connected Devices";
			this.nilesShapeConnectedDevices.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridBTM
			// 
			this.nilesXGridBTM.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridBTM.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridBTM.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGridBTM.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
			this.nilesXGridBTM.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridBTM.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridBTM.ColumnWrap = false;
			this.nilesXGridBTM.DoubleBufferingEnabled = true;
			this.nilesXGridBTM.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridBTM.EnableDrag = false;
			this.nilesXGridBTM.EnableDrop = false;
			this.nilesXGridBTM.EnableMouseWheel = true;
			this.nilesXGridBTM.GridDesign = "20!1!4!Port#!0!Port#!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
			this.nilesXGridBTM.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridBTM.HeaderBackColorRegion = System.Drawing.Color.FromArgb(7, 41, 122);
			this.nilesXGridBTM.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.nilesXGridBTM.HeaderForeColor = System.Drawing.Color.White;
			this.nilesXGridBTM.HeaderWrap = true;
			this.nilesXGridBTM.Location = new System.Drawing.Point(6, 58);
			this.nilesXGridBTM.MaxRowDesign = 8;
			this.nilesXGridBTM.Name = "nilesXGridBTM";
			this.nilesXGridBTM.SelectedIndex = -1;
			this.nilesXGridBTM.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridBTM.ShowSelected = true;
			this.nilesXGridBTM.Size = new System.Drawing.Size(356, 188);
			this.nilesXGridBTM.TabIndex = 1;
			this.nilesXGridBTM.TabStop = false;
			this.nilesXGridBTM.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.nilesXGridBTM_GridMouseDown);
			// 
			// panelRadioBtn
			// 
			this.panelRadioBtn.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelRadioBtn.Controls.Add(this.radioButtonRS232);
			this.panelRadioBtn.Controls.Add(this.radioButtonIR);
			this.panelRadioBtn.Location = new System.Drawing.Point(6, 29);
			this.panelRadioBtn.Name = "panelRadioBtn";
			this.panelRadioBtn.Size = new System.Drawing.Size(356, 28);
			this.panelRadioBtn.TabIndex = 0;
			// 
			// radioButtonRS232
			// 
			this.radioButtonRS232.AutoSize = true;
			this.radioButtonRS232.Location = new System.Drawing.Point(214, 6);
			this.radioButtonRS232.Name = "radioButtonRS232";
			this.radioButtonRS232.Size = new System.Drawing.Size(58, 17);
			this.radioButtonRS232.TabIndex = 0;
			this.radioButtonRS232.Text = "RS232";
			this.radioButtonRS232.UseVisualStyleBackColor = true;
			this.radioButtonRS232.Click += new System.EventHandler(this.radioButtonRS232_Click);
			// 
			// radioButtonIR
			// 
			this.radioButtonIR.AutoSize = true;
			this.radioButtonIR.Location = new System.Drawing.Point(81, 6);
			this.radioButtonIR.Name = "radioButtonIR";
			this.radioButtonIR.Size = new System.Drawing.Size(36, 17);
			this.radioButtonIR.TabIndex = 0;
			this.radioButtonIR.Text = "IR";
			this.radioButtonIR.UseVisualStyleBackColor = true;
			this.radioButtonIR.Click += new System.EventHandler(this.radioButtonIR_Click);
			// 
			// KeyCodeAndDelay
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDevices);
			this.Controls.Add(this.panel12VOutputTVSeq);
			this.Controls.Add(this.panelRelayTVSeqInput);
			this.Controls.Add(this.panelDelay);
			this.Controls.Add(this.panelDevFunc);
			this.Name = "KeyCodeAndDelay";
			this.Size = new System.Drawing.Size(378, 597);
			this.panelDelay.ResumeLayout(false);
			this.panelDevFunc.ResumeLayout(false);
			this.panel12VOutputTVSeq.ResumeLayout(false);
			this.panelRelayTVSeqInput.ResumeLayout(false);
			this.panelDevices.ResumeLayout(false);
			this.panelRadioBtn.ResumeLayout(false);
			this.panelRadioBtn.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
