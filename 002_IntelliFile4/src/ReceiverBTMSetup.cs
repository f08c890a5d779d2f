/*
 * Lets the user choose the receiver from the IR/RS232 device library and keeps that choice.
 * GetInfoFromMSU loads the receiver component and shows it in row 1 of a one-row grid. It also
 * sets the library's title and radio button from the component's port type, and enables Next only
 * when brand, type and model are all filled. It then remembers those three values. The library's
 * assign event replaces the selection, and Delete clears it. SetInfoInMSU compares the selection
 * with the remembered values.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using PriroBex;
using JalviNo.IC2;

namespace IntelliFile4
{
	/// <summary>
	/// Screen for assigning the receiver from the IR/RS232 device library.
	/// </summary>
	public partial class ReceiverBTMSetup : UserControlBase
	{
		private JalviNo.IC2.Component m_SelectedComponent = null;
		private event ptrHandleAssignButtonClick m_HandleAssignButtonClick;
		/// <summary>
		/// Brand, type and model as loaded by GetInfoFromMSU; SetInfoInMSU checks the current
		/// selection against these to detect a change of receiver.
		/// </summary>
		private string m_strOldBrand = null;
		private string m_strOldType = null;
		private string m_strOldModel = null;

		public ReceiverBTMSetup(foMainForm mainForm)
		: base(mainForm)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Set colors with common
			panelRec.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
			labelAssignRecBTM.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
			nilesShapeRec.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
			nilesShapeRec.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesXGridRecBTM.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;

			// Set multi language options for controls
			nilesXGridRecBTM.SetItemText(1, 0, IF4Constant.REC);
		}

		/// <summary>
		/// Detaches the assign handler from the device library before clearing the delegate field.
		/// </summary>
		~ReceiverBTMSetup()
		{
			this.DeviceLibraryReceiver.m_ptrHandleAssignButtonClick -= this.m_HandleAssignButtonClick;
			if (this.m_HandleAssignButtonClick != null)
			{
				this.m_HandleAssignButtonClick = null;
			}
			System.GC.Collect();
		}

		#region Properties

		public JalviNo.IC2.Component SelectedComponent
		{
			get { return m_SelectedComponent; }
			set { m_SelectedComponent = value; }
		}

		#endregion

		#region Public Helper Functions

		public override void GetInfoFromMSU()
		{
			// Clear Entries First
			this.ClearDataFields();
			if (this.MSUDS != null)
			{
				DeviceLibraryReceiver.SetRefToMainForm(this.MainForm);
				// change the labels when T/S Only Project
				if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY)
				{
					DeviceLibraryReceiver.HideDeviceType();
					labelAssignRecBTM.Text = IF4Constant.RECEIVER_BTM_SETUP_TITLE_TEXT_TS_ONLY;
				}
				else
				{
					labelAssignRecBTM.Text = IF4Constant.RECEIVER_BTM_SETUP_TITLE_TEXT;
				}

				this.m_HandleAssignButtonClick = new ptrHandleAssignButtonClick(this.HandleAssignButtonClick);
				DeviceLibraryReceiver.m_ptrHandleAssignButtonClick += this.m_HandleAssignButtonClick;
				// The receiver is looked up by its fixed receiver port and receiver type. Its
				// details fill grid row 1, which is the grid's only row.
				SelectedComponent = DeviceLibraryReceiver.GetComponent(JalviNo.IC2.EnPortType.NONE, (int)JalviNo.IC2.EnPort.RECEIVER, JalviNo.IC2.EnTVRecType.RECEIVER);
				IF4CommonFunctions.UpdateGridByRow( ref nilesXGridRecBTM, 1, SelectedComponent);
				nilesXGridRecBTM.SelectedIndex = 1;
				if (SelectedComponent.PortType == JalviNo.IC2.EnPortType.IR)
				{
					DeviceLibraryReceiver.SetDeviceLibTitle(IF4Constant.IR_DEVICE_LIBRARY);
				}
				else
				{
					DeviceLibraryReceiver.SetDeviceLibTitle(IF4Constant.RS232_DEVICE_LIBRARY);
				}

				// Next is enabled only when all three identifying fields are non-empty; for
				// example, a brand and type with an empty model keeps Next disabled.
				if (SelectedComponent.Brand != "" && SelectedComponent.Type != "" &&
					SelectedComponent.Model != "")
				{
					MainForm.EnableDissableButtonNext(true);
				}
				else
				{
					MainForm.EnableDissableButtonNext(false);
				}

				if (SelectedComponent.PortType == EnPortType.IR)
				{
					DeviceLibraryReceiver.ActivateRadioButtonIR();
				}
				else if (SelectedComponent.PortType == EnPortType.RS232)
				{
					DeviceLibraryReceiver.ActivateRadioButtonRS232();
				}

				// store old values to compare with current value when the screen is changed
				m_strOldBrand = SelectedComponent.Brand;
				m_strOldType = SelectedComponent.Type;
				m_strOldModel = SelectedComponent.Model;
			}
		}

		public override void SetInfoInMSU()
		{
			// Nothing is written while brand, type or model is empty.
			if (MSUDS != null && SelectedComponent.Brand != "" && SelectedComponent.Type != "" &&
				SelectedComponent.Model != "")
			{
                // if current value is different from old value, clear out the existing assigned devices
                if (m_strOldBrand != SelectedComponent.Brand ||
					m_strOldType != SelectedComponent.Type ||
					m_strOldModel != SelectedComponent.Model)
				{
                        IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, SelectedComponent.PortNumber, SelectedComponent.PortType);
				}
			}
		}

		public override void ClearDataFields()
		{
		}

		public void HandleAssignButtonClick(JalviNo.IC2.Component selectedComponent)
		{
			// update the component
			IF4CommonFunctions.UpdateGridByRow( ref nilesXGridRecBTM, 1, selectedComponent);
			// The component chosen in the library is tagged as the receiver and becomes the
			// current selection. Next is then enabled and the project is flagged as modified.
			selectedComponent.TVRecType = JalviNo.IC2.EnTVRecType.RECEIVER;
			selectedComponent.OriginalRCThroughIRMSU = false;
            SelectedComponent = selectedComponent;
            MainForm.EnableDissableButtonNext(true);
            // set modified flag
            JalviNo.IC2.MSU.m_bModify = true;
        }

		private void Remove_Click(object sender, System.EventArgs e)
		{
			// Clears the current component in place and redraws row 1. Next stays disabled until
			// another component is assigned.
			SelectedComponent.Clear();
			IF4CommonFunctions.UpdateGridByRow(ref nilesXGridRecBTM, 1, SelectedComponent);
			MainForm.EnableDissableButtonNext(false);
		}

		#endregion
	}
}
