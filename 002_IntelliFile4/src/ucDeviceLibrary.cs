/*
 * Lets the user choose IR or RS232 control and a brand, type and model from a device library, then
 * writes that choice onto a component fetched from the MSU for one port. The library is held as
 * BTM entries in m_BtmList: IR and RS232 entries come from file names in a folder, and CiNet
 * entries come from fixed name arrays combined with each other. The three combo boxes cascade, so
 * choosing a brand fills the types and selects the first one, which in turn fills the models.
 * SetRefToMainForm has to run before GetComponent, Assign or Add to Lib, because they use the MSU
 * and the main form it supplies. The owner is told about port-type clicks and assignments through
 * three events.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using LorvoTia.Common;
using JalviNo.IC2;

using PriroBex;

namespace IntelliFile4
{
	public class ucDeviceLibrary : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Supplies components by port through DSMSU. It is null until SetRefToMainForm receives a
		/// non-null form.
		/// </summary>
		private MSU m_pMSU;
		/// <summary>
		/// Library entries for the port type most recently loaded. LoadBtmList rebuilds it and the
		/// combo loaders read it.
		/// </summary>
		private ArrayList m_BtmList;
		private int m_iPortNum;
		/// <summary>
		/// Port type the SelectedComponent was fetched for. When it differs from
		/// m_enSelectedPortType, Assign replaces the component.
		/// </summary>
		private EnPortType m_enCurrentPortType;
		/// <summary>
		/// Port type currently shown in the radio buttons and combo lists.
		/// </summary>
		private EnPortType m_enSelectedPortType;
		private string m_strSelectdBrand;
		private string m_strSelectdType;
		private string m_strSelectdModel;
		private foMainForm m_pMainForm;
		private Component m_selectedComponent;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelDevLib;
		private System.Windows.Forms.Button buttonEditLib;
		private PriroBex.ZalvazoShape nilesShapeBMT;
		private System.Windows.Forms.ComboBox comboBoxModel;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.Label labelType;
		private System.Windows.Forms.ComboBox comboBoxBrand;
		private System.Windows.Forms.Label labelBrand;
		private System.Windows.Forms.Panel panelDevType;
		private System.Windows.Forms.RadioButton radioButtonRS232;
		private System.Windows.Forms.RadioButton radioButtonIR;
		private System.Windows.Forms.Button buttonAssign;
		private PriroBex.ZalvazoShape nilesShapeMethodOfControl;

		/// <summary>
		/// Raised after Assign has written brand, type and model onto the component, with that
		/// component as its argument.
		/// </summary>
		public event ptrHandleAssignButtonClick m_ptrHandleAssignButtonClick;
		public event ptrHandleIRRadioButtonClick m_ptrHandleIRRadioButtonClick;
		public event ptrHandleRS232RadioButtonClick m_ptrHandleRS232RadioButtonClick;

		public ucDeviceLibrary()
		{
			InitializeComponent();

			// Double buffering with user painting keeps the custom header shapes and panels from
			// flickering on resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | 
					ControlStyles.DoubleBuffer |
					ControlStyles.OptimizedDoubleBuffer |
					ControlStyles.ResizeRedraw |
					ControlStyles.UserPaint, true);

			m_BtmList					= new ArrayList();
			m_iPortNum					= 0;
			// Starts with no port type and empty names, so Assign does nothing until all three
			// lists have a selection.
			this.SelectedPortType		= EnPortType.NONE;
			this.CurrentPortType		= this.SelectedPortType;
			this.SelectedComponent		= null;
			this.SelectedBrand			= "";
			this.SelectedType			= "";
			this.SelectedModel			= "";
			m_pMainForm					= null;

			//Set control color
			this.BackColor				= CommonColor.USER_CONTROL_BACK_COLOR;
			this.panelDevLib.BackColor	= CommonColor.PANEL_BACKGROUND;
			this.panelDevType.BackColor = CommonColor.PANEL_BACKGROUND;
			this.buttonAssign.BackColor = CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
			this.buttonEditLib.BackColor = CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;
		}

		/// <summary>
		/// Applies the header colours and takes the MSU from the form. A null form clears the
		/// stored form reference but leaves DSMSU as it was.
		/// </summary>
		public void SetRefToMainForm(foMainForm pMainForm)
		{
			this.nilesShapeMethodOfControl.BackRegion	= CommonColor.PANEL_HEADER_TITLE;
			this.nilesShapeMethodOfControl.ForeColor	= CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			this.nilesShapeBMT.BackRegion				= CommonColor.PANEL_HEADER_TITLE;
			this.nilesShapeBMT.ForeColor				= CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			m_pMainForm									= pMainForm;

			if (pMainForm != null)
			{
				DSMSU = pMainForm.m_pMSU;
			}
		}

		/// <summary>
		/// Records the port number and fetches its component, by TV/receiver kind when one is given
		/// or by port type otherwise. It then aligns both port-type fields and the radio buttons
		/// with what was found.
		/// </summary>
		public Component GetComponent(EnPortType enPortType, int iPortNumber, EnTVRecType enTVRecType)
		{
			m_iPortNum = iPortNumber;

			if (enTVRecType != EnTVRecType.NONE)
			{
				SelectedComponent = DSMSU.GetTVRecComponentByPortNumAndTVTecType(m_iPortNum, enTVRecType);
			}
			else
			{
				SelectedComponent = DSMSU.GetComponentByTypeAndPort(enPortType, m_iPortNum);
			}

			if (SelectedComponent != null)
			{
				// A TV/receiver component keeps its own port type, while a plain component gets
				// the requested type stamped onto it.
				if (enTVRecType != EnTVRecType.NONE)
				{
					this.SelectedPortType = SelectedComponent.PortType;
				}
				else
				{
					this.SelectedPortType = enPortType;
					SelectedComponent.PortType = enPortType;
				}
			}
			else
			{
				this.SelectedPortType = EnPortType.NONE;
			}

			// Making the two types equal marks "no pending change of control method", so Assign
			// keeps this component.
			CurrentPortType = this.SelectedPortType;
			SetRadioButtonsForPortType(this.SelectedPortType);

			return SelectedComponent;
		}

		/// <summary>
		/// Acts only when the other button is checked, so it does not react to NONE, CiNet or a
		/// state with neither button checked. Switching the button also reloads the library lists
		/// for the new type.
		/// </summary>
		public void SetRadioButtonsForPortType(EnPortType enPortType)
		{
			if ((enPortType == EnPortType.IR) && radioButtonRS232.Checked)
			{
				this.radioButtonIR.Checked = true;
				InitComboBoxesForPortType(enPortType);
			}
			else if ((enPortType == EnPortType.RS232) && radioButtonIR.Checked)
			{
				this.radioButtonRS232.Checked = true;
				InitComboBoxesForPortType(enPortType);
			}
		}

		public MSU DSMSU
		{
			get { return m_pMSU; }
			set { m_pMSU = value; }
		}

		public Component SelectedComponent
		{
			get { return m_selectedComponent; }
			set { m_selectedComponent = value; }
		}

		public string SelectedBrand
		{
			get {return m_strSelectdBrand;}
			set {m_strSelectdBrand = value;}
		}

		public string SelectedType
		{
			get {return m_strSelectdType;}
			set {m_strSelectdType = value;}
		}
		public string SelectedModel
		{
			get {return m_strSelectdModel;}
			set {m_strSelectdModel = value;}
		}
		
		public int PortNumber
		{
			get {return m_iPortNum;}
			set {m_iPortNum = value;}
		}

		public EnPortType SelectedPortType
		{
			get {return m_enSelectedPortType;}
			set {m_enSelectedPortType = value;}
		}
		
		public EnPortType CurrentPortType
		{
			get {return m_enCurrentPortType;}
			set {m_enCurrentPortType = value;}
		}

		public ArrayList BtmList
		{
			get {return m_BtmList;}
			set {m_BtmList = value;}
		}

		public void EnableDisableIRButton(bool bEnabled)
		{
			radioButtonIR.Enabled = bEnabled;
		}

		public void EnableDisableRS232Button(bool bEnabled)
		{
			radioButtonRS232.Enabled = bEnabled;
		}
		
		/// <summary>
		/// Retitles the library panel and reloads it for IR before notifying the owner.
		/// </summary>
		private void radioButtonIR_Click(object sender, System.EventArgs e)
		{
			SetDeviceLibTitle(IF4Constant.IR_DEVICE_LIBRARY);
			InitComboBoxesForPortType(EnPortType.IR);

			if (m_ptrHandleIRRadioButtonClick != null)
			{
				m_ptrHandleIRRadioButtonClick();
			}
		}

		private void radioButtonRS232_Click(object sender, System.EventArgs e)
		{
			SetDeviceLibTitle(IF4Constant.RS232_DEVICE_LIBRARY);
			InitComboBoxesForPortType(EnPortType.RS232);

			if (m_ptrHandleRS232RadioButtonClick != null)
			{
				m_ptrHandleRS232RadioButtonClick();
			}
		}

		/// <summary>
		/// Choosing a brand rebuilds the type list. That rebuild selects the first type, which
		/// fires the type handler and fills the models.
		/// </summary>
		private void comboBoxBrand_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iIndex = comboBoxBrand.SelectedIndex;
			if (iIndex > -1)
			{
				SelectedBrand = comboBoxBrand.Items[iIndex].ToString();
				LoadTypeComboBoxForSelectedPortTypeAndBrand();
			}
		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iIndex = comboBoxType.SelectedIndex;
			if (iIndex > -1)
			{
				SelectedType = comboBoxType.Items[iIndex].ToString();
				LoadModelComboBoxForSelectedPortTypeAndBrandType();
			}
		}

		private void comboBoxModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iIndex = comboBoxModel.SelectedIndex;
			if (iIndex > -1)
			{
				SelectedModel = comboBoxModel.Items[iIndex].ToString();
			}
		}

		/// <summary>
		/// Needs all three names. If the radio buttons changed the port type since the component
		/// was fetched, the old component is cleared and one for the new type on the same port
		/// takes its place.
		/// </summary>
		private void buttonAssign_Click(object sender, System.EventArgs e)
		{
			if ((SelectedBrand != "") && (SelectedType != "") && (SelectedModel != ""))
			{
				if ((SelectedComponent != null) && (CurrentPortType != SelectedPortType))
				{
					SelectedComponent.Clear();
					SelectedComponent = DSMSU.GetComponentByTypeAndPort(SelectedPortType, m_iPortNum);
					SelectedComponent.PortType = SelectedPortType;
					CurrentPortType = SelectedPortType;
				}

				SelectedComponent.Brand = SelectedBrand;
				SelectedComponent.Type  = SelectedType;
				SelectedComponent.Model = SelectedModel;

				// Refreshes the component's key labels for the newly assigned model before the
				// owner is notified.
				SelectedComponent.LoadKeyCodeLabelList();

				if (m_ptrHandleAssignButtonClick != null)
				{
					m_ptrHandleAssignButtonClick(SelectedComponent);
				}
			}
		}

		private void buttonEditLib_Click(object sender, System.EventArgs e)
		{
			// Keeps the current selection by text so it can be picked again after the library
			// lists are rebuilt.
			string strBrand = "";
			string strType  = "";
			string strModel = "";
			if (comboBoxBrand.SelectedItem != null && comboBoxType.SelectedItem != null
				&& comboBoxModel.SelectedItem != null)
			{
				strBrand = comboBoxBrand.SelectedItem.ToString();
				strType  = comboBoxType.SelectedItem.ToString();
				strModel = comboBoxModel.SelectedItem.ToString();
			}

			// Disables the button so it cannot be clicked again, and releases the dongle for the
			// external library tool, which runs from the current directory.
			this.buttonEditLib.Enabled = false;
			m_pMainForm.FreeDongle();

			System.Diagnostics.Process pCmd = System.Diagnostics.Process.Start(
												   System.IO.Path.Combine(System.Environment.CurrentDirectory, "LibraryManager.exe"), "");

			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			Win32.ReleaseMessages();
			// Shows a wait cursor for three seconds while pumping messages so the cursor change is
			// drawn, then hides and disables the main form.
			System.Threading.Thread.Sleep(3000);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			Win32.ReleaseMessages();

			m_pMainForm.Visible = false;
			m_pMainForm.Enabled = false;

			// Blocks the UI thread until the tool exits. If Start returned null, there is nothing
			// to wait for.
			if (pCmd != null)
			{
				pCmd.WaitForExit();
				pCmd = null;
			}

			m_pMainForm.Visible = true;
			m_pMainForm.Enabled = true;

			Win32.ShowWindow(Win32.GetWnd(this.Handle), 9);
			Win32.UpdateWindow(Win32.GetWnd(this.Handle));
			Win32.SetForegroundWindow(Win32.GetWnd(this.Handle));

			// The tool may have added or changed library files, so the lists are rebuilt for the
			// current port type.
			InitComboBoxesForPortType(this.SelectedPortType);

			if (strBrand != "" && strType != "" && strModel != "")
			{
				// Brand first, then type, then model. Each assignment fires a handler that
				// rebuilds the next list, so the order matters. A name no longer present gives
				// index -1, which clears that box.
				comboBoxBrand.SelectedIndex = comboBoxBrand.Items.IndexOf(strBrand);
				comboBoxType.SelectedIndex  = comboBoxType.Items.IndexOf(strType);
				comboBoxModel.SelectedIndex = comboBoxModel.Items.IndexOf(strModel);
			}

			m_pMainForm.CreateDongle();

			this.buttonEditLib.Enabled = true;
		}

		/// <summary>
		/// The brand list is filled, but no brand is selected, so brand, type and model stay empty
		/// until the user picks one.
		/// </summary>
		private void InitComboBoxesForPortType(EnPortType enPortType)
		{
			// The library is loaded before the port type is recorded, and the combo boxes are
			// filled from it afterwards.
			LoadBtmList(enPortType);
			this.SelectedPortType = enPortType;
			this.SelectedBrand = "";
			this.SelectedType  = "";
			this.SelectedModel = "";
			// Type and model boxes are emptied too, since no brand is selected to filter them.
			ClearComboBoxes();
			LoadBrandComboBoxForSelectedPortType();
		}

		public void HideDeviceType()
		{
			panelDevType.Visible = false;
			panelDevLib.Location = new System.Drawing.Point(9, 8);
		}

		public void ShowHideAddToLibButton(bool bShow)
		{
			this.buttonEditLib.Visible = bShow;
			if (bShow)
			{
				this.buttonAssign.Location = new System.Drawing.Point(37, 148);
			}
			else
			{
				this.buttonAssign.Location = new System.Drawing.Point(97, 148);
			}
		}

		public void SetDeviceLibTitle(string strTitle)
		{
			this.nilesShapeBMT.Text = strTitle;
		}

		/// <summary>
		/// Shows the component's stored brand, type and model in the three boxes, reloading the
		/// library for SelectedPortType first.
		/// </summary>
		public void SetBTMComboBoxesForSelectedComponent()
		{
			if (SelectedComponent != null)
			{
				this.SelectedBrand = SelectedComponent.Brand;
				this.SelectedType  = SelectedComponent.Type;
				this.SelectedModel = SelectedComponent.Model;
			}

			LoadBtmList(SelectedPortType);
			ClearComboBoxes();
			LoadBrandComboBoxForSelectedPortType();
			// Loading the lists selects the first type and model, so the component's own are kept
			// aside first.
			string strType  = SelectedType;
			string strModel = SelectedModel;
			LoadTypeComboBoxForSelectedPortTypeAndBrand();
			LoadModelComboBoxForSelectedPortTypeAndBrandType();

			// Setting the brand fires its handler, which reloads the types and picks the first
			// one. The saved type and model then override those defaults in cascade order.
			comboBoxBrand.SelectedIndex = comboBoxBrand.Items.IndexOf(SelectedBrand);
			comboBoxType.SelectedIndex  = comboBoxType.Items.IndexOf(strType);
			comboBoxModel.SelectedIndex = comboBoxModel.Items.IndexOf(strModel);
		}

		/// <summary>
		/// Rebuilds m_BtmList for one port type. CiNet uses built-in arrays, IR and RS232 use
		/// file-name patterns, and any other type leaves the list empty.
		/// </summary>
		public void LoadBtmList(EnPortType enPortType)
		{
			string strPath = "";
			BTM pBtm = new BTM();
			m_BtmList.Clear();

			if (enPortType == EnPortType.CiNet)
			{
				LoadBtmListForCiNet();
				return;
			}
			else if (enPortType == EnPortType.IR)
			{
				strPath = CommonMsg.IRPath + "*.NIR";
			}
			else if (enPortType == EnPortType.RS232)
			{
				strPath = CommonMsg.RS232Path + "*.NR2";
			}

			if (strPath.Length > 0)
			{
				FindData data = new FindData();
				bool bFound = true;
				IntPtr findHandle = FindFile.FindFirstFile(strPath, data);

				// The entry returned by FindFirstFile is handled before FindNextFile is first
				// called.
				while (bFound)
				{
					if (FillBtmStruct(data.fileName, ref pBtm))
					{
						if (pBtm.IsValid())
						{
							// pBtm is reused for every file, so each valid entry is stored as a
							// new copy.
							m_BtmList.Add(new BTM(pBtm));
						}
					}

					bFound = FindFile.FindNextFile(findHandle, data);
				}
			}
		}

		/// <summary>
		/// Builds every brand × type × model combination from the arrays and keeps the valid ones.
		/// For example, 2 brands, 3 types and 4 models give 24 candidates.
		/// </summary>
		private void LoadBtmListForCiNet()
		{
			BTM pBtm = new BTM();
			m_BtmList.Clear();

			// The ICS arrays are included only when the main form's run mode is 1. The other three
			// arrays are always included.
			if (this.m_pMainForm.IF4tRunMode() == 1)
			{
				for(int i=0; i< CommonMsg.BrandICS.Length; i++)
				{
					pBtm.Brand=CommonMsg.BrandICS[i];
					for(int j=0; j< CommonMsg.TypeICS.Length; j++)
					{
						pBtm.Type=CommonMsg.TypeICS[j];
						for(int k=0; k< CommonMsg.ModelICS.Length; k++)
						{
							pBtm.Model=CommonMsg.ModelICS[k];
							if (pBtm.IsValid())
								m_BtmList.Add(new BTM(pBtm));
						}
					}
				}
			}

			for(int i=0; i< CommonMsg.BrandNiles.Length; i++)
			{
				pBtm.Brand=CommonMsg.BrandNiles[i];
				for(int j=0; j< CommonMsg.TypeNiles.Length; j++)
				{
					pBtm.Type=CommonMsg.TypeNiles[j];
					for(int k=0; k< CommonMsg.ModelNiles.Length; k++)
					{
						pBtm.Model=CommonMsg.ModelNiles[k];
						if (pBtm.IsValid())
							m_BtmList.Add(new BTM(pBtm));
					}
				}
			}
		}

		/// <summary>
		/// Parses "Brand_Type_Model.ext". "B1_DVD_M7.NIR" gives B1, DVD and M7, and
		/// "B1_DVD_M_7.NIR" gives model "M_7", because the model runs from the second underscore to
		/// the next dot.
		/// </summary>
		public bool FillBtmStruct(string fileName, ref BTM btm)
		{
			bool bRet = false;
			int iIndex = 0;

			btm.Clear();
			int iNext = fileName.IndexOf('_', iIndex);
			if (iNext > -1)
			{
				btm.Brand = fileName.Substring(iIndex, iNext - iIndex);
				iIndex = iNext + 1;
				iNext = fileName.IndexOf('_', iIndex);
				if (iNext > -1)
				{
					btm.Type = fileName.Substring(iIndex, iNext - iIndex);
					iIndex = iNext + 1;
					iNext = fileName.IndexOf('.', iIndex);
					if (iNext > -1)
					{
						btm.Model = fileName.Substring(iIndex, iNext - iIndex);
					}
				}
			}

			// A name with missing parts leaves fields empty from the earlier Clear. If IsValid
			// rejects it, btm is cleared and false is returned.
			if (btm.IsValid())
			{
				bRet = true;
			}
			else
			{
				btm.Clear();
			}

			return bRet;
		}

		public void ClearComboBoxes()
		{
			comboBoxBrand.Items.Clear();
			comboBoxType.Items.Clear();
			comboBoxModel.Items.Clear();
			comboBoxBrand.Text = "";
			comboBoxType.Text  = "";
			comboBoxModel.Text = "";
		}

		/// <summary>
		/// Lists each distinct brand once, in library order, without selecting any.
		/// </summary>
		public void LoadBrandComboBoxForSelectedPortType()
		{
			comboBoxBrand.Items.Clear();
			comboBoxBrand.Text = "";

			foreach (BTM btm in m_BtmList)
			{
				if (comboBoxBrand.Items.IndexOf(btm.Brand) == -1)
				{
					comboBoxBrand.Items.Add(btm.Brand);
				}
			}
		}

		/// <summary>
		/// Lists the distinct types of SelectedBrand, so an empty brand gives an empty list. It
		/// then selects the first type.
		/// </summary>
		public void LoadTypeComboBoxForSelectedPortTypeAndBrand()
		{
			comboBoxType.Items.Clear();
			comboBoxModel.Items.Clear();
			comboBoxType.Text  = "";
			comboBoxModel.Text = "";

			foreach (BTM btm in m_BtmList)
			{
				if ((SelectedBrand.Length > 0) &&
					(btm.Brand == SelectedBrand) &&
					(comboBoxType.Items.IndexOf(btm.Type) == -1))
				{
						comboBoxType.Items.Add(btm.Type);
				}
			}
			
			// Setting index 0 fires comboBoxType_SelectedIndexChanged, which sets SelectedType and
			// loads the models.
			if (comboBoxType.Items.Count > 0)
			{
				comboBoxType.SelectedIndex = 0;
				SelectedType = comboBoxType.Items[0].ToString();
			}
		}

		/// <summary>
		/// Lists the distinct models matching both SelectedBrand and SelectedType.
		/// </summary>
		public void LoadModelComboBoxForSelectedPortTypeAndBrandType()
		{
			comboBoxModel.Items.Clear();
			comboBoxModel.Text = "";

			foreach (BTM btm in m_BtmList)
			{
				if ((SelectedBrand.Length > 0) &&
					(btm.Brand == SelectedBrand) &&
					(SelectedType.Length > 0) &&
					(btm.Type == SelectedType) &&
					(comboBoxModel.Items.IndexOf(btm.Model) == -1))
				{
					comboBoxModel.Items.Add(btm.Model);
				}
			}

			// Selecting the first model fires its handler, so SelectedModel holds a model whenever
			// the list is not empty.
			if (comboBoxModel.Items.Count > 0)
			{
				comboBoxModel.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Setting Checked in code does not raise Click, so the handler runs directly to retitle,
		/// reload and notify.
		/// </summary>
		public void ActivateRadioButtonIR()
		{
			this.radioButtonIR_Click(null, null);
			this.radioButtonIR.Checked = true;
		}

		public void ActivateRadioButtonRS232()
		{
			this.radioButtonRS232_Click(null, null);
			this.radioButtonRS232.Checked = true;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
		}

		/// <summary>
		/// Disposes the designer's component container before the base control releases its
		/// children.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}

			base.Dispose (disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Colours set here are replaced by CommonColor values in the constructor and in
		/// SetRefToMainForm.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelDevLib = new System.Windows.Forms.Panel();
			this.buttonAssign = new System.Windows.Forms.Button();
			this.buttonEditLib = new System.Windows.Forms.Button();
			this.nilesShapeBMT = new PriroBex.ZalvazoShape();
			this.comboBoxModel = new System.Windows.Forms.ComboBox();
			this.labelModel = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxBrand = new System.Windows.Forms.ComboBox();
			this.labelBrand = new System.Windows.Forms.Label();
			this.panelDevType = new System.Windows.Forms.Panel();
			this.nilesShapeMethodOfControl = new PriroBex.ZalvazoShape();
			this.radioButtonRS232 = new System.Windows.Forms.RadioButton();
			this.radioButtonIR = new System.Windows.Forms.RadioButton();
			this.panelDevLib.SuspendLayout();
			this.panelDevType.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelDevLib
			// 
			this.panelDevLib.Controls.Add(this.buttonAssign);
			this.panelDevLib.Controls.Add(this.buttonEditLib);
			this.panelDevLib.Controls.Add(this.nilesShapeBMT);
			this.panelDevLib.Controls.Add(this.comboBoxModel);
			this.panelDevLib.Controls.Add(this.labelModel);
			this.panelDevLib.Controls.Add(this.comboBoxType);
			this.panelDevLib.Controls.Add(this.labelType);
			this.panelDevLib.Controls.Add(this.comboBoxBrand);
			this.panelDevLib.Controls.Add(this.labelBrand);
			this.panelDevLib.Location = new System.Drawing.Point(9, 85);
			this.panelDevLib.Name = "panelDevLib";
			this.panelDevLib.Size = new System.Drawing.Size(266, 188);
			this.panelDevLib.TabIndex = 12;
			// 
			// buttonAssign
			// 
			this.buttonAssign.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonAssign.Location = new System.Drawing.Point(37, 148);
			this.buttonAssign.Name = "buttonAssign";
			this.buttonAssign.Size = new System.Drawing.Size(88, 27);
			this.buttonAssign.TabIndex = 3;
			this.buttonAssign.Text = "Assign";
			this.buttonAssign.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonAssign.UseVisualStyleBackColor = false;
			this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
			// 
			// buttonEditLib
			// 
			this.buttonEditLib.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.buttonEditLib.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEditLib.Location = new System.Drawing.Point(152, 148);
			this.buttonEditLib.Name = "buttonEditLib";
			this.buttonEditLib.Size = new System.Drawing.Size(88, 27);
			this.buttonEditLib.TabIndex = 4;
			this.buttonEditLib.Text = "Add to Lib";
			this.buttonEditLib.UseVisualStyleBackColor = false;
			this.buttonEditLib.Click += new System.EventHandler(this.buttonEditLib_Click);
			// 
			// nilesShapeBMT
			// 
			this.nilesShapeBMT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.nilesShapeBMT.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeBMT.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeBMT.Cut = 4;
			this.nilesShapeBMT.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeBMT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nilesShapeBMT.Location = new System.Drawing.Point(4, 4);
			this.nilesShapeBMT.Name = "nilesShapeBMT";
			this.nilesShapeBMT.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeBMT.Size = new System.Drawing.Size(256, 23);
			this.nilesShapeBMT.TabIndex = 6;
			this.nilesShapeBMT.Text = "Device Library";
			this.nilesShapeBMT.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxModel
			// 
			this.comboBoxModel.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxModel.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxModel.FormattingEnabled = true;
			this.comboBoxModel.Location = new System.Drawing.Point(78, 109);
			this.comboBoxModel.Name = "comboBoxModel";
			this.comboBoxModel.Size = new System.Drawing.Size(162, 21);
			this.comboBoxModel.TabIndex = 2;
			this.comboBoxModel.SelectedIndexChanged += new System.EventHandler(this.comboBoxModel_SelectedIndexChanged);
			// 
			// labelModel
			// 
			this.labelModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelModel.Location = new System.Drawing.Point(14, 109);
			this.labelModel.Name = "labelModel";
			this.labelModel.Size = new System.Drawing.Size(54, 21);
			this.labelModel.TabIndex = 4;
			this.labelModel.Text = "Model";
			this.labelModel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxType
			// 
			this.comboBoxType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(78, 77);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(162, 21);
			this.comboBoxType.TabIndex = 1;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// labelType
			// 
			this.labelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelType.Location = new System.Drawing.Point(25, 77);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(42, 21);
			this.labelType.TabIndex = 2;
			this.labelType.Text = "Type";
			this.labelType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBrand
			// 
			this.comboBoxBrand.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxBrand.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxBrand.FormattingEnabled = true;
			this.comboBoxBrand.Location = new System.Drawing.Point(78, 45);
			this.comboBoxBrand.Name = "comboBoxBrand";
			this.comboBoxBrand.Size = new System.Drawing.Size(162, 21);
			this.comboBoxBrand.TabIndex = 0;
			this.comboBoxBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxBrand_SelectedIndexChanged);
			// 
			// labelBrand
			// 
			this.labelBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelBrand.Location = new System.Drawing.Point(20, 45);
			this.labelBrand.Name = "labelBrand";
			this.labelBrand.Size = new System.Drawing.Size(45, 21);
			this.labelBrand.TabIndex = 0;
			this.labelBrand.Text = "Brand";
			this.labelBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelDevType
			// 
			this.panelDevType.Controls.Add(this.nilesShapeMethodOfControl);
			this.panelDevType.Controls.Add(this.radioButtonRS232);
			this.panelDevType.Controls.Add(this.radioButtonIR);
			this.panelDevType.Location = new System.Drawing.Point(9, 3);
			this.panelDevType.Name = "panelDevType";
			this.panelDevType.Size = new System.Drawing.Size(266, 71);
			this.panelDevType.TabIndex = 0;
			// 
			// nilesShapeMethodOfControl
			// 
			this.nilesShapeMethodOfControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.nilesShapeMethodOfControl.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeMethodOfControl.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeMethodOfControl.Cut = 4;
			this.nilesShapeMethodOfControl.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeMethodOfControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.nilesShapeMethodOfControl.Location = new System.Drawing.Point(6, 6);
			this.nilesShapeMethodOfControl.Name = "nilesShapeMethodOfControl";
			this.nilesShapeMethodOfControl.Shape = PriroBex.EnShape.RoundCorner;
			this.nilesShapeMethodOfControl.Size = new System.Drawing.Size(256, 23);
			this.nilesShapeMethodOfControl.TabIndex = 14;
			this.nilesShapeMethodOfControl.Text = "Method of Control";
			this.nilesShapeMethodOfControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// radioButtonRS232
			// 
			this.radioButtonRS232.AutoSize = true;
			this.radioButtonRS232.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonRS232.Location = new System.Drawing.Point(162, 42);
			this.radioButtonRS232.Name = "radioButtonRS232";
			this.radioButtonRS232.Size = new System.Drawing.Size(68, 19);
			this.radioButtonRS232.TabIndex = 0;
			this.radioButtonRS232.Text = "RS232";
			this.radioButtonRS232.UseVisualStyleBackColor = true;
			this.radioButtonRS232.Click += new System.EventHandler(this.radioButtonRS232_Click);
			// 
			// radioButtonIR
			// 
			this.radioButtonIR.AutoSize = true;
			this.radioButtonIR.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.radioButtonIR.Location = new System.Drawing.Point(50, 42);
			this.radioButtonIR.Name = "radioButtonIR";
			this.radioButtonIR.Size = new System.Drawing.Size(43, 19);
			this.radioButtonIR.TabIndex = 0;
			this.radioButtonIR.Text = " IR";
			this.radioButtonIR.UseVisualStyleBackColor = true;
			this.radioButtonIR.Click += new System.EventHandler(this.radioButtonIR_Click);
			// 
			// ucDeviceLibrary
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panelDevType);
			this.Controls.Add(this.panelDevLib);
			this.Name = "ucDeviceLibrary";
			this.Size = new System.Drawing.Size(281, 280);
			this.panelDevLib.ResumeLayout(false);
			this.panelDevType.ResumeLayout(false);
			this.panelDevType.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
