/*
 * Screen control that pairs labeled master keys with connected devices. It reads master keys and
 * components from MSUDS, shows each key's device in zalvazoXGridAssignedDev, and lists the devices
 * of the chosen port type in zalvazoXGridAvaiDevs. The Assign button, a double click, or a drag
 * onto a key row each lead to AssignSelectedDev and then SetAssigndDev, which edits the key held
 * in SelectdMK at row SelectedAssignedDeviceIndex. The mkLabelsAssign list counts rows from zero,
 * while the assigned grid and MSUDS use one-based master key numbers, so every hand-off between
 * them adds or subtracts one. GetInfoFromMSU sets MaxNumOfMK and the first selection that the
 * other methods read, and SetInfoInMSU fills in volume and power defaults when the data is saved.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using JalviNo.IC2;
using LorvoTia.Common;
using PriroBex;

namespace IntelliFile4
{
	/// <summary>
	/// Summary description for AssignMasterKeys.
	/// </summary>
	public class AssignMasterKeys : UserControlBase
	{

        #region							M E M B E R   V A R I A B L E S

        // Delegate receiving the mouse up of the master key labels
        private event ptrHandleMKLabelMouseUp m_ptrHandleMKLabelMouseUp = null;

        // Max master keys
        private int m_iMaxNumOfMK = 0;

        // The master key currently being edited
        private MasterKey m_SelectdMK = null;

        // The selected device type to be assign to a master key
        private EnPortType m_SelectedDeviceType;

        // the selected master key selected on the master key grid
        private int m_iSelectedAssignedDeviceIndex;

        // Flags of assigning
        private bool m_bAssigning;

        /// <summary>
        /// Container for designer-created components; Dispose releases it only on the disposing
        /// path.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelAssignedDev;
        /// <summary>
        /// Row N of this grid shows master key N (MSUDS[N]); columns 0 to 4 hold port, port type,
        /// and three component texts.
        /// </summary>
        private PriroBex.ZalvazoXGrid zalvazoXGridAssignedDev;
        private PriroBex.ZalvazoShape zalvazoShapeAssignedDev;
        private System.Windows.Forms.Panel panelDevs;
        private System.Windows.Forms.Panel panelRadioButton;
        private System.Windows.Forms.RadioButton radioButtonCiNet;
        private System.Windows.Forms.RadioButton radioButtonRS232;
        private System.Windows.Forms.RadioButton radioButtonIR;
        private PriroBex.ZalvazoShape zalvazoShapeConnectedDevice;
        private System.Windows.Forms.Button buttonAssign;
        /// <summary>
        /// Master key label list, with zero-based rows; row r belongs to master key r + 1.
        /// </summary>
        private MKLabels mkLabelsAssign;
        private System.Windows.Forms.Label labelAssignMK;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripRemove;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeAllToolStripMenuItem;
        private PriroBex.ZalvazoXGrid zalvazoXGrid1;
        /// <summary>
        /// Rows list the devices of one port type; AssignSelectedDev stores the selected row number
        /// directly as the master key's component port.
        /// </summary>
        private PriroBex.ZalvazoXGrid zalvazoXGridAvaiDevs;
        private System.Windows.Forms.Label labelPar4;

        #endregion

        #region                 C O N S T R U C T O R

		/// <summary>
		/// Builds the designer controls, applies the shared colour scheme, and subscribes to label
		/// clicks from mkLabelsAssign; the screen has no data until GetInfoFromMSU runs.
		/// </summary>
		public AssignMasterKeys(foMainForm mainForm) : base(mainForm)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // Colours are applied after InitializeComponent so they replace the designer defaults.
            labelAssignMK.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;

            panelDevs.BackColor = CommonColor.PANEL_BACKGROUND;
            panelAssignedDev.BackColor = CommonColor.PANEL_BACKGROUND;

            panelRadioButton.BackColor = CommonColor.PANEL_BACKGROUND;

            buttonAssign.BackColor = CommonColor.DEVICE_LIB_GRID_BUTTON_BACK_COLOR;

            zalvazoShapeAssignedDev.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeAssignedDev.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            zalvazoShapeConnectedDevice.BackRegion = CommonColor.PANEL_HEADER_TITLE;
            zalvazoShapeConnectedDevice.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            zalvazoXGridAssignedDev.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;
            zalvazoXGridAvaiDevs.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			// Set the delegate for receiving
			// action from labelMK
			m_ptrHandleMKLabelMouseUp = new ptrHandleMKLabelMouseUp(HandleMKLabelMouseUp);
			// After this line, a mouse up in the label list calls HandleMKLabelMouseUp with the
			// zero-based row that was clicked.
			mkLabelsAssign.m_ptrHandleMKLabelMouseUp += m_ptrHandleMKLabelMouseUp;

            // Start with no key selected and no port type; GetInfoFromMSU later selects IR and the
            // first key to assign.
            m_SelectdMK = null;
            m_SelectedDeviceType = EnPortType.NONE;

            // Guard flag that SetAssigndDev raises while it edits a key; buttonAssign_Click does
            // nothing while it is set.
            m_bAssigning = false;
		}

        /// <summary>
        /// Finalizer: removes the label handler added in the constructor from mkLabelsAssign, drops
        /// the delegate reference, and then forces a garbage collection.
        /// </summary>
        ~AssignMasterKeys()
        {
            mkLabelsAssign.m_ptrHandleMKLabelMouseUp -= m_ptrHandleMKLabelMouseUp;
            if (m_ptrHandleMKLabelMouseUp != null)
            {
                m_ptrHandleMKLabelMouseUp = null;
            }
            GC.Collect();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only when called from Dispose(), not from
            // finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region             P U B L I C   F U N C T I O N S

        /// <summary>
        /// The master key being edited. SetAssigndDev writes port, type and bypass into this
        /// object, so it has to match SelectedAssignedDeviceIndex.
        /// </summary>
        public MasterKey SelectdMK
        {
            get { return m_SelectdMK; }
            set { m_SelectdMK = value;}
        }

        /// <summary>
        /// Port type of the devices now listed in the available grid. It is set by the radio
        /// buttons and copied into a key on assignment.
        /// </summary>
        public EnPortType SelectedDeviceType
        {
            get    { return m_SelectedDeviceType; }
            set    { m_SelectedDeviceType = value; }
        }

        /// <summary>
        /// Selected assigned device index
        /// </summary>
        public int SelectedAssignedDeviceIndex
        {
            // One-based master key number of the row being edited. Values of 0 or less make
            // SetAssigndDev skip the assignment.
            get 
            { 
                return m_iSelectedAssignedDeviceIndex; 
            }
            set 
            {
                m_iSelectedAssignedDeviceIndex = value;
           }
        }

        /// <summary>
        /// Based on the MaxSupportMK set when initialize MSU, display the consistent 
        /// number of rows
        /// </summary>
        public int MaxNumOfMK 
        {
            // Upper bound (inclusive) for every 1..N master key loop in this control.
            get 
            { 
                return m_iMaxNumOfMK; 
            }
            set 
            { 
                m_iMaxNumOfMK = value;
            }
        }

        #endregion

		#region 		U S E R   C O N T R O L   I N I T I A L I Z A T I O N

        /// <summary>
        /// Get information from the MSU
        /// </summary>
        public override void GetInfoFromMSU()
        {
            // ClearDataFields has an empty body here, so this call changes nothing on screen.
            ClearDataFields();
            // With no MSU data loaded, the grids keep whatever they showed before.
            if (MSUDS != null)
            {

                // Based on the max master key set when initializing
                // the MSU, set the assigned device grid row
                zalvazoXGridAssignedDev.MaxRowDesign = MSUDS.MaxMasterKeys;

                // Set the proper height of the grid and the boundary panel. At this
                // point we have 12 rows available for the master key grid
                int iGridHeight = (int)(20.6 * (MSUDS.MaxMasterKeys + 1));
                // The height comes from one header row plus one row per key, at 20.6 pixels each,
                // truncated. For example, 12 keys gives 20.6 × 13 = 267.8, so the height is 267.
                zalvazoXGridAssignedDev.Height = iGridHeight;
                // The panel is 41 pixels taller than the grid to leave room for the header shape
                // above it; 267 + 41 = 308.
                panelAssignedDev.Height = iGridHeight + 41;

                // Populate MK grid
                mkLabelsAssign.SetRefToMainForm(MainForm);
                // The label list needs the main form reference before it can read the master keys.
                mkLabelsAssign.PopulateGrid();

                // This must be set before PopulateAssignedDevGrid, because that loop and all the
                // later searches run from 1 to MaxNumOfMK.
                MaxNumOfMK = MSUDS.MaxMasterKeys;

                // Populate Assigned Device Grid
                PopulateAssignedDevGrid();

                // Populate AVailable Device Grid
                PopulateAvailableDevGrid(EnPortType.IR);
                
                // After displaying the devices, set the selected device type to IR
                SelectedDeviceType = EnPortType.IR;
                // Set the device selection radio button to IR also
                radioButtonIR.Checked = true;

                // If TV Array or LG Special, disable the TV key
                if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                {
                    // Row 8 of the assigned grid (master key 8) is disabled for the TV array
                    // setup. SetMKVolumeAndPowerControl and MapTVOnOffSeqForTVArray handle that
                    // key separately.
                    zalvazoXGridAssignedDev.DisableRow(8);
                }

                // Searching from key 1 selects the first labeled key that has no device, and also
                // updates SelectdMK and the highlight in both lists.
                SelectedAssignedDeviceIndex = GetNextUnassignedMK(1);
            }
        }

		/// <summary>
		/// Populate the device component assigned to a master key
		/// </summary>
        private void PopulateAssignedDevGrid()
		{
            // The grid is emptied first, so rows for keys above MaxNumOfMK do not keep stale text.
            zalvazoXGridAssignedDev.Clean();
			// Populate the entire grid based on the MaxNumberOfMasterKeys on the MSU
            for (int iMKNum = 1; iMKNum <= MaxNumOfMK; iMKNum++)
			{
				// Each row update also re-runs the Next-button check, so that check runs once per
				// key here.
				UpdateAssignedDevGridRow(iMKNum);
			}
		}

        /// <summary>
        /// Update the information in the assigned device grid. This includes:
        /// 1. when set custom IR/RS232, an device is assigned to the master key
        /// 2. a device is removed from host
        /// </summary>
        /// <param name="iMKNum">MasterKey number</param>
        private void UpdateAssignedDevGridRow(int iMKNum)
        {
            // Get the master key selected
            JalviNo.IC2.Component pComponentDS = null;
            // MSUDS is indexed by the one-based master key number, the same number as the grid
            // row.
            EnPortType enPortType = MSUDS[iMKNum].ComponentPortType;
            // A port of 0 or less means the key has no device.
            int iAssignedPort = MSUDS[iMKNum].ComponentPort;

            // If not IR or RS232, clear the row, this is when the label is removed
            if (enPortType == EnPortType.NONE || iAssignedPort <= 0)
            {
                // No port type or no port: the row is blanked. This is how a removal shows up
                // after ClearKeepLabel.
                zalvazoXGridAssignedDev.CleanItem(iMKNum);
            }
            else if (MSUDS[iMKNum].Label != "" && (enPortType != EnPortType.NONE) && iAssignedPort > 0)
            {
                if (enPortType == EnPortType.IR || enPortType == EnPortType.RS232)
                {
                    // IR and RS232 ports are shown with the SRC prefix; CiNet ports are shown as
                    // the bare number. A key with a device but an empty label matches neither
                    // branch, so its row is left as it was.
                    zalvazoXGridAssignedDev.SetItemText(iMKNum, 0, IF4Constant.SRC + iAssignedPort.ToString());
                }
                else if (enPortType == EnPortType.CiNet)
                {
                    zalvazoXGridAssignedDev.SetItemText(iMKNum, 0, iAssignedPort.ToString());
                }
                // The port type column shows the enum name here, while SetAssigndDev writes text
                // from its own short table.
                zalvazoXGridAssignedDev.SetItemText(iMKNum, 1, enPortType.ToString());
                // The component is looked up by the key's type and port. Its three text fields are
                // read directly, so a matching component is expected to exist for every assigned
                // key.
                pComponentDS = MSUDS.GetComponentByTypeAndPort(enPortType, iAssignedPort);
                zalvazoXGridAssignedDev.SetItemText(iMKNum, 2, pComponentDS.Brand);
                zalvazoXGridAssignedDev.SetItemText(iMKNum, 3, pComponentDS.Type);
                zalvazoXGridAssignedDev.SetItemText(iMKNum, 4, pComponentDS.Model);
            }

            // Check if the next button needs to be enabled
            EnableNextButtonBasedOnMasterKeysAssignment();
        }


		/// <summary>
		/// Populate the available device grid with the devices of the given port type
		/// </summary>
        private void PopulateAvailableDevGrid(EnPortType enPortType)
		{
			// Populate the available device grid
            IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridAvaiDevs, enPortType, 0, false);

            // Set the selected index to 1 after grid is populated
            zalvazoXGridAvaiDevs.SelectedIndex = 1;

            // Mark a host device with empty brand/type/model as disable
            for (int iRowNum = 1; iRowNum <= (int)zalvazoXGridAvaiDevs.MaxRowDesign; iRowNum++)
            {
                // A row with an empty column 1, 2 or 3 has no usable device. Disabling it lines up
                // with the checks in AssignSelectedDev and the drag start, which refuse such rows.
                if (zalvazoXGridAvaiDevs.GetItemText(iRowNum, 1) == "" ||
                    zalvazoXGridAvaiDevs.GetItemText(iRowNum, 2) == "" ||
                    zalvazoXGridAvaiDevs.GetItemText(iRowNum, 3) == "")
                {
                    // Rows past the devices of this type are empty, so every unused row is
                    // disabled as well.
                    zalvazoXGridAvaiDevs.DisableRow(iRowNum);
                }
            }
        }

		#endregion 

        #region                 S A V E   D A T A   T O   M S U

        /// <summary>
        /// Before saving data to MSU, check the data field first
        /// </summary>
        public override void SetInfoInMSU()
        {
            // Nothing is written when no MSU data is loaded.
            if (MSUDS != null)
            {
                // Defaults are set first; the TV array step then overwrites only master key 8's
                // power sequences.
                SetMKVolumeAndPowerControl();
                if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
                {
                    // Only the TV array setup copies the TV power sequences into master key 8.
                    MapTVOnOffSeqForTVArray();
                }
            }
        }

        /// <summary>
        /// Set volume and power control based on which master key is assigned
        /// Also, if TV array, set master key 8 to ignore volume and power
        /// </summary>
        private void SetMKVolumeAndPowerControl()
        {
            // Every key up to MaxNumOfMK is visited, so keys without a device are reset to NONE on
            // each save.
            for (int iMKNum = 1; iMKNum <= MaxNumOfMK; iMKNum++)
            {
                MasterKey pMasterKey = MSUDS.MasterKeys[iMKNum];

                // A key counts as assigned only when all three hold: a label, a port above 0, and
                // a port type.
                if (pMasterKey.Label != "" && pMasterKey.ComponentPort > 0 &&
                    pMasterKey.ComponentPortType != EnPortType.NONE)
                {
                    // Volume priority: automation bypass gives TV volume; TV array key 8 is left
                    // alone; otherwise NONE or REC becomes REC if a receiver is available, or is
                    // left alone if not. Any other value the user chose is kept.
                    if (pMasterKey.AutomationBypass)
                    {
                        pMasterKey.VolumeControl = EnMKVolumeControl.TV;
                    }
                    else if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY && iMKNum == 8)
                    {
                        pMasterKey.VolumeControl = EnMKVolumeControl.LEAVE_ALONE;
                    }
                    else if (pMasterKey.VolumeControl == EnMKVolumeControl.NONE ||
                        pMasterKey.VolumeControl == EnMKVolumeControl.REC)
                    {
                        if (MSUDS.RecAvailable)
                        {
                            pMasterKey.VolumeControl = EnMKVolumeControl.REC;
                        }
                        else
                        {
                            pMasterKey.VolumeControl = EnMKVolumeControl.LEAVE_ALONE;
                        }
                    }

                    // Set TV Power Event
                    if (pMasterKey.AutomationBypass ||
                        (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY && iMKNum == 8))
                    {
                        // Bypass keys and TV array key 8 never switch the TV power. Other keys get
                        // "turn on" only when no choice is stored yet, so a user's earlier setting
                        // survives each save.
                        pMasterKey.Event8.TVPowerEvent = EnComponentState.COMPONENT_LEAVE_ALONE;
                    }
                    else if (pMasterKey.Event8.TVPowerEvent == EnComponentState.NONE)
                    {
                        pMasterKey.Event8.TVPowerEvent = EnComponentState.COMPONENT_TURN_ON;
                    }

                    // Set REC Power Event
                    if (pMasterKey.AutomationBypass ||
                        (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY && iMKNum == 8))
                    {
                        // Receiver power follows the same rule as TV power above.
                        pMasterKey.Event8.RecPowerEvent = EnComponentState.COMPONENT_LEAVE_ALONE;
                    }
                    else if (pMasterKey.Event8.RecPowerEvent == EnComponentState.NONE)
                    {
                        pMasterKey.Event8.RecPowerEvent = EnComponentState.COMPONENT_TURN_ON;
                    }
                }
                else
                {
                    // if label not defined or not assignment, initialize the variables
                    pMasterKey.VolumeControl = EnMKVolumeControl.NONE;
                    // Unassigned or unlabeled keys are returned to NONE, so assigning them again
                    // later gets fresh defaults.
                    pMasterKey.Event8.TVPowerEvent = EnComponentState.NONE;
                    pMasterKey.Event8.RecPowerEvent = EnComponentState.NONE;
                }
            }
        }

        /// <summary>
        /// Map the on off sequcen stored in the TV component to master key 8 for TV array
        /// </summary>
        private void MapTVOnOffSeqForTVArray()
        {
            HandheldKey pHHKey = null;

            // This is the hard coded function key used by the TV Array
            int[] iHHFunctionKey = { 
                                       112,
                                       114
                                   };

            // Master key 8 is the key disabled in the grid for the TV array setup.
            MasterKey pMK = MSUDS[8];

            // Assume that the faroudja is setup at the 7th source
            JalviNo.IC2.Component pComponent = MSUDS.GetTVRecComponentByPortNumAndTVTecType(7, EnTVRecType.TV1);
            // Index 0 holds the power-off sequence and index 1 the power-on sequence. They are
            // paired by position with the two function key codes above.
            Sequence[] pSeqArray = { 
                                     pComponent.PowerMgmt.SeqPowerOFF,
                                     pComponent.PowerMgmt.SeqPowerON
                                   };

            // Set the sequence from the TV component to MK 8
            for (int iSeqNum = 0; iSeqNum < 2; iSeqNum++)
            {
                Sequence pSequence = pSeqArray[iSeqNum];
                // For example, iSeqNum 0 takes the power-off sequence and function key 112.
                int iFunctionKNew = iHHFunctionKey[iSeqNum];
                // A missing sequence on the component leaves that function key of key 8 untouched.
                if (pSequence != null)
                {
                    pHHKey = pMK[0, iFunctionKNew];
                    // The function key is created only if it does not exist yet; otherwise its
                    // existing sequence is overwritten. Either way the content is copied, not
                    // shared with the component.
                    if (pHHKey == null)
                    {
                        pHHKey = new HandheldKey(pMK.HandheldType, iFunctionKNew, false);
                        pHHKey.Sequence.Copy(pSequence);
                        pMK.AddFunctionKey(iFunctionKNew, pHHKey);
                    }
                    else
                    {
                        pHHKey.Sequence.Copy(pSequence);
                    }
                }
            }
        }

        /// <summary>
        /// Clear data fields off the screen
        /// </summary>
        public override void ClearDataFields()
        {
        }

        #endregion

        #region                 M K   A S S I G N M E N T

        /// <summary>
        /// Picks the master key to edit next, going round from iStartIndex. First choice: a
        /// labeled, non-SWAP_TV key with no device, searched in iStartIndex..MaxNumOfMK and then
        /// 1..iStartIndex-1. Second choice: the first assigned key met in that same order. Last
        /// resort: iStartIndex itself. For example, with 12 keys, start 5, and only key 3 free, the
        /// result is 3. SelectdMK always ends up as the returned key, and both lists are
        /// highlighted to match.
        /// </summary>
        private int GetNextUnassignedMK(int iStartIndex)
        {
            // Get the next unassigned mk, try to look from the one selected
            // if it is 0, there are no unassigned mk selected, start from the beginning
            // if it is master key 8 and TV defined as TV array, then skip this one
            int iMasterKeyToAssign = -1;

            // IF master key is assigned, get this one
            int iMasterKeyAssigned = -1;

            for (int iMKNum = iStartIndex; iMKNum <= MaxNumOfMK; iMKNum++)
            {
                // SelectdMK is overwritten on every pass. A match breaks out with SelectdMK
                // already on the chosen key.
                SelectdMK = MSUDS.GetMasterKeyByNum(iMKNum);
                // Free key: labeled, not the swap-TV key, port 0 and no port type.
                if (SelectdMK.Label != "" && SelectdMK.Label != IF4Constant.SWAP_TV &&
                    SelectdMK.ComponentPort == 0 && SelectdMK.ComponentPortType == EnPortType.NONE)
                {
                    iMasterKeyToAssign = iMKNum;
                    break;
                }

                // If master key is already assigned, get this one
                if (SelectdMK.Label != "" && SelectdMK.Label != IF4Constant.SWAP_TV &&
                    SelectdMK.ComponentPort > 0 && SelectdMK.ComponentPortType != EnPortType.NONE && iMasterKeyAssigned == -1)
                {
                    // Only the first assigned key is recorded; the == -1 test keeps it from being
                    // replaced later.
                    iMasterKeyAssigned = iMKNum;
                }
            }

            // If not found, start from the beginning
            if (iMasterKeyToAssign == -1)
            {
                // Wrap-around pass over the keys before the start index.
                for (int iMKNum = 1; iMKNum < iStartIndex; iMKNum++)
                {
                    SelectdMK = MSUDS.GetMasterKeyByNum(iMKNum);
                    if (SelectdMK.Label != "" && SelectdMK.Label != IF4Constant.SWAP_TV &&
                        SelectdMK.ComponentPort == 0 && SelectdMK.ComponentPortType == EnPortType.NONE)
                    {
                        iMasterKeyToAssign = iMKNum;
                        break;
                    }

                    // If master key is already assigned, get this one
                    if (SelectdMK.Label != "" && SelectdMK.Label != IF4Constant.SWAP_TV &&
                        SelectdMK.ComponentPort > 0 && SelectdMK.ComponentPortType != EnPortType.NONE && iMasterKeyAssigned == -1)
                    {
                        iMasterKeyAssigned = iMKNum;
                    }
                }
            }

            // If not, use the one with master key assigned
            if (iMasterKeyToAssign == -1)
            {
                if (iMasterKeyAssigned != -1)
                {
                    iMasterKeyToAssign = iMasterKeyAssigned;
                }
                else
                {
                    iMasterKeyToAssign = iStartIndex;
                }

                // When the loops ended without a match, SelectdMK points at the last key examined,
                // so it is reloaded here to match the result.
                SelectdMK = MSUDS.GetMasterKeyByNum(iMasterKeyToAssign);
            }

            if (iMasterKeyToAssign > 0)
            {
                // The label list is zero-based, hence the minus one; the assigned grid uses the
                // key number as is.
                mkLabelsAssign.SetSelectedRow(iMasterKeyToAssign - 1);
                zalvazoXGridAssignedDev.SelectedIndex = iMasterKeyToAssign;
            }

            return iMasterKeyToAssign;
        }


        /// <summary>
        /// A click on a usable key row makes it the key being edited. Any other row puts the grid
        /// highlight back on the current key.
        /// </summary>
        private void zalvazoXGridAssignedDev_GridMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            int row = 0;
            int col = 0;

            // The cursor position in screen coordinates is converted to a grid row and column;
            // rows start at 1.
            zalvazoXGridAssignedDev.GetRowColumnFromPoint(Control.MousePosition, ref row, ref col);
            // Row 0 and below are outside the key rows; unlabeled and swap-TV keys cannot take a
            // device.
            if (row > 0 && MSUDS[row].Label != "" && MSUDS[row].Label != IF4Constant.SWAP_TV)
            {
                mkLabelsAssign.SetSelectedRow(row - 1);
                SelectdMK = MSUDS[row];
                SelectedAssignedDeviceIndex = row;
            }
            else
            {
                // Puts the highlight back on the key still being edited, so the grid does not show
                // a row that SelectdMK does not match.
                zalvazoXGridAssignedDev.SelectedIndex = SelectedAssignedDeviceIndex;
            }
        }


		#endregion

        #region                         C L A S S   D E L E G A T I O N

        /// <summary>
		/// Function that receives the mouse up event in 
		/// grid, work together with labelMK class
		/// </summary>
		/// <param name="iSelectedMKRow">iSelectedMKRow is the 
		/// master key row selected in the labelMK</param>
		public void HandleMKLabelMouseUp(int iSelectedMKRow)
		{
            // Check if it is an assigned master key
            if (MSUDS[iSelectedMKRow + 1].Label != "")
            {
                // The label list row is zero-based, so row + 1 is the master key number used by
                // MSUDS and the assigned grid.
                SelectdMK = MSUDS[iSelectedMKRow + 1];
                zalvazoXGridAssignedDev.SelectedIndex = iSelectedMKRow + 1;
                SelectedAssignedDeviceIndex = iSelectedMKRow + 1;
            }
            else
            {
                // Clicking an unlabeled key moves the label list highlight back to the key still
                // being edited.
                mkLabelsAssign.SetSelectedRow(SelectedAssignedDeviceIndex - 1);
            }
		}


        #endregion

		#region					U I   E V E N T   H A N D L E R S

        /// <summary>
        /// Select connected device type as IR to be assigned to master key
        /// </summary>
        private void radioButtonIR_Click(object sender, System.EventArgs e)
        {
            // Clicking the button already checked also reloads the grid; each reload moves the
            // device selection back to row 1.
            if (radioButtonIR.Checked == true)
            {
                PopulateAvailableDevGrid(EnPortType.IR);
                // The type is set after the grid is filled. Any assignment made later stores this
                // type together with a row from that grid.
                SelectedDeviceType = EnPortType.IR;
            }
        }

        /// <summary>
        /// Select connected device type as RS232 to be assigned to master key
        /// </summary>
        private void radioButtonRS232_Click(object sender, System.EventArgs e)
        {
            if (radioButtonRS232.Checked == true)
            {
                PopulateAvailableDevGrid(EnPortType.RS232);
                SelectedDeviceType = EnPortType.RS232;
            }
        }

        /// <summary>
        /// Select connected device type as Shared MultiZone Source to be assigned to master key
        /// </summary>
        private void radioButtonCiNet_Click(object sender, System.EventArgs e)
        {
            if (radioButtonCiNet.Checked == true)
            {
                PopulateAvailableDevGrid(EnPortType.CiNet);
                SelectedDeviceType = EnPortType.CiNet;
            }
        }

        /// <summary>
        /// Event handler when the assign button is clicked
        /// </summary>
        private void buttonAssign_Click(object sender, System.EventArgs e)
        {
            // A click that arrives while SetAssigndDev is running is ignored.
            if (!m_bAssigning)
            {
                int iSelectedDev = zalvazoXGridAvaiDevs.SelectedIndex;
                AssignSelectedDev(iSelectedDev);

                // The modified flag is raised even when nothing was assigned, for example when no
                // device row is selected.
                MSU.m_bModify = true;
            }
        }

        /// <summary>
        /// Asssigned the selcted device to the master key,
        /// due to drag and drop, it will call this function
        /// also
        /// </summary>
        /// <param name="iSelectedDev">iSelectedDev is the device row
        /// to be assigned</param>
        private void AssignSelectedDev(int iSelectedDev)
        {
            // Row 0 or below means no device is selected.
            if (iSelectedDev > 0)
            {
                string strType = zalvazoXGridAvaiDevs.GetItemText(iSelectedDev, 1);
                string strBrand = zalvazoXGridAvaiDevs.GetItemText(iSelectedDev, 2);
                string strModel = zalvazoXGridAvaiDevs.GetItemText(iSelectedDev, 3);

                // Rows with empty text are the ones disabled in PopulateAvailableDevGrid; they are
                // skipped here as well.
                if (strType != "" && strBrand != "" && strModel != "")
                {
                    // The device row number is passed as the port. The three texts go to the grid
                    // columns in the order SetAssigndDev's parameters place them.
                    SetAssigndDev(iSelectedDev, strType, strBrand, strModel);

                    // After an assignment the selection moves on, searching from the current key;
                    // the current key has a device now, so a free key comes first.
                    SelectedAssignedDeviceIndex = GetNextUnassignedMK(SelectedAssignedDeviceIndex);
                }
            }

            // Check if the next button needs to be enabled
            EnableNextButtonBasedOnMasterKeysAssignment();
        }

        /// <summary>
        /// Set the assigned device to the master key that is currently being edited
        /// </summary>
        /// <param name="strBrand">Brand name of the device assigned</param>
        /// <param name="strModel">Model name of the device assigned</param>
        private void SetAssigndDev(int iPort, string strBrand, string strType, string strModel)
        {
            // IR/RS232/CiNet/SharedCommon
            string[] strDeviceType = { "IR",
                                       "RS232",
                                       "Shared"
                                     };

            // Set only when port or type actually changes; it decides whether the grid row and
            // bypass flag are rewritten.
            bool bDeviceAssigned = false;

            // Both checks must pass: a key must be selected and it must have a label. Otherwise
            // nothing is assigned, though the Next-button check still runs.
            if (SelectedAssignedDeviceIndex > 0 &&
                MSUDS[SelectedAssignedDeviceIndex].Label != "")
            {
                m_bAssigning = true;
                // The wait cursor covers the function key re-initialisation below.
                this.Cursor = Cursors.WaitCursor;

                // After set device port number and port type
                // re initialize function key
                if (SelectdMK.ComponentPort != iPort)
                {
                    SelectdMK.ComponentPort = iPort;
                    bDeviceAssigned = true;
                }

                if (SelectdMK.ComponentPortType != SelectedDeviceType)
                {
                    SelectdMK.ComponentPortType = SelectedDeviceType;
                    bDeviceAssigned = true;
                }

                // Function keys are re-initialised on every assignment, even when the same device
                // is assigned again and nothing changed.
                SelectdMK.InitializeFunctionKeys();

                if (bDeviceAssigned)
                {
                    // Here update the grid on the right panel
                    // If the radio buttons IR and RS232 are selected,
                    // show the device port as SRC#
                    // if CiNet is selected, show the serial number directly
                    if (SelectedDeviceType == EnPortType.IR || SelectedDeviceType == EnPortType.RS232)
                    {
                        zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 0, IF4Constant.SRC + iPort.ToString());
                    }
                    else if (SelectedDeviceType == EnPortType.CiNet)
                    {
                        zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 0, iPort.ToString());
                    }
                    // The short type text is taken from the three-entry table at the enum's
                    // numeric value minus one. A value outside 1 to 3 falls outside the table.
                    zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 1, strDeviceType[(int)SelectedDeviceType - 1]);
                    zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 2, strBrand);
                    zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 3, strType);
                    // The row is refreshed by hand here, not through UpdateAssignedDevGridRow, so
                    // the displayed text comes from the device grid and not from the component
                    // lookup.
                    zalvazoXGridAssignedDev.SetItemText(SelectedAssignedDeviceIndex, 4, strModel);

                    // Set the automation bypass mode based on the type of the devices
                    IF4CommonFunctions.SetAutomationBypassBasedOnType(strType, ref m_SelectdMK);
                }

                // The cursor and guard flag are reset only on this path, and they are not restored
                // if a call above throws.
                this.Cursor = Cursors.Default;
                m_bAssigning = false;
            }

            // Check if the next button needs to be enabled
            EnableNextButtonBasedOnMasterKeysAssignment();
        }

        /// <summary>
        /// Check if the type of the device connected to the master key is one of the
        /// automation bypass types, if so, set the automation bypass to true
        /// </summary>
        private void SetAutomationBypassBasedOnType(string strType)
        {
            // Compares the type text, ignoring case, with the first 13 entries of
            // IF4Constant.TypeAutomationBypass and sets the bypass flag of SelectdMK to the
            // result.
            bool bAssigned = false;

            for (int iIndex = 0; iIndex < 13; iIndex++)
            {
                if (strType.ToUpper().CompareTo(IF4Constant.TypeAutomationBypass[iIndex].ToUpper()) == 0)
                {
                    bAssigned = true;
                    break;
                }
            }

            if (bAssigned)
            {
                SelectdMK.AutomationBypass = true;
            }
            else
            {
                SelectdMK.AutomationBypass = false;
            }
        }

        /// <summary>
        /// DragDrop devices from the available device library to the master key grid
        /// </summary>
        private void zalvazoXGridAvaiDevs_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The drag data is the device row number as an int;
            // zalvazoXGridAssignedDev_GridDragDrop reads it back.
            int iOldSelectedIndex = zalvazoXGridAvaiDevs.SelectedIndex;

            // First check if this is a doubleclick
            if (e.Clicks == 1)
            {
                int iRow = zalvazoXGridAvaiDevs.SelectedIndex;

                // Check if it is a valid row to drag, only the assigned one can drag
                string strType = zalvazoXGridAvaiDevs.GetItemText(iRow, 1);
                string strBrand = zalvazoXGridAvaiDevs.GetItemText(iRow, 2);
                string strModel = zalvazoXGridAvaiDevs.GetItemText(iRow, 3);

                // Dragging starts only from a selected row that has all three device texts filled
                // in.
                if (zalvazoXGridAvaiDevs.SelectedIndex > 0 && strType != "" && strBrand != "" && strModel != "")
                {
                    // A Copy drag is started; the drop target decides per row whether to accept
                    // it.
                    zalvazoXGridAvaiDevs.DoDragDrop(iOldSelectedIndex, DragDropEffects.Copy);
                }
                else
                {
                    zalvazoXGridAvaiDevs.SelectedIndex = iOldSelectedIndex;
                }
            }

        }

        /// <summary>
        /// Doubleclick devices from the available device library and then
        /// assign to the master key
        /// </summary>
        private void zalvazoXGridAvaiDevs_GridDoubleClick(object sender, System.EventArgs e)
        {
            // A double click assigns the highlighted device to the key being edited, the same as
            // the Assign button but without the guard check.
            int iSelectedDev = zalvazoXGridAvaiDevs.SelectedIndex;
            AssignSelectedDev(iSelectedDev);

            MSU.m_bModify = true;
        }

        /// <summary>
        /// GridDragOver event, if the mouse hover over a labeled row in the master key grid
        /// DragDropEffects is set to Copy, else DragDropEffects = None
        /// </summary>
        private void zalvazoXGridAssignedDev_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            // Drag events are mapped to a row from the live cursor position, not from the event
            // arguments.
            Point Pos = Control.MousePosition;
            Point pntPos = new Point(Pos.X, Control.MousePosition.Y);
            int Rowa = 0, Cola = 0;
            zalvazoXGridAssignedDev.GetRowColumnFromPoint(pntPos, ref Rowa, ref Cola);
            // Only labeled keys accept a drop; the swap-TV and TV array keys are excluded.
            if (Rowa > 0 && MSUDS[Rowa].Label != "" && MSUDS[Rowa].Label != IF4Constant.SWAP_TV &&
                MSUDS[Rowa].Label != IF4Constant.TV_ARRAY)
            {
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// GridDragDrop event, the row selected is extracted from drag event.
        /// function AssignSelectedDev is called to assign
        /// </summary>
        private void zalvazoXGridAssignedDev_GridDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            Point Pos = Control.MousePosition;
            Point pntPos = new Point(Pos.X, Control.MousePosition.Y);
            int Rowa = 0, Cola = 0;
            zalvazoXGridAssignedDev.GetRowColumnFromPoint(pntPos, ref Rowa, ref Cola);
            int irRow = 0;
            // Unboxes the int row number placed by zalvazoXGridAvaiDevs_GridMouseDown; the type is
            // taken from an int local.
            irRow = (int)e.Data.GetData(irRow.GetType());

            // The drop only checks the row number. SetAssigndDev still refuses keys with an empty
            // label.
            if (Rowa > 0)
            {
                // The drop row becomes the key being edited before the assignment, so
                // SetAssigndDev writes to the row under the cursor.
                SelectedAssignedDeviceIndex = Rowa;
                SelectdMK = MSUDS[Rowa];
                AssignSelectedDev(irRow);

                MSU.m_bModify = true;
            }
        }

        #endregion

        #region                         U N A S S I G N   M K S

        /// <summary>
		/// Removing the device assigned to master key
		/// </summary>
        private void removeToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The highlighted row number is used directly as the master key number.
            int iSelectedAssignedMKRow = zalvazoXGridAssignedDev.SelectedIndex;
            MasterKey pMK = MSUDS.MasterKeys[iSelectedAssignedMKRow];
            if (pMK != null)
            {
                // ClearKeepLabel removes the assignment but keeps the label. The row refresh then
                // blanks it, since the port or type is now empty.
                pMK.ClearKeepLabel();
                UpdateAssignedDevGridRow(iSelectedAssignedMKRow);
            }
        }

        /// <summary>
        /// Clear all assigned device
        /// </summary>
        private void removeAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Every key except swap-TV and TV array has its device cleared.
            for (int iRow = 1; iRow <= MaxNumOfMK; iRow++)
            {
                MasterKey pMK = MSUDS.MasterKeys[iRow];
                if (pMK != null && pMK.Label != IF4Constant.SWAP_TV && pMK.Label != IF4Constant.TV_ARRAY)
                {
                    pMK.ClearKeepLabel();
                    UpdateAssignedDevGridRow(iRow);
                }
            }
        }

        /// <summary>
        /// Check if all master keys have been assigned, if so, enable the next button
        /// </summary>
        private void EnableNextButtonBasedOnMasterKeysAssignment()
        {
            // Next is enabled when every labeled key, apart from swap-TV and TV array, has both a
            // port type and a port of 1 or more. If no key qualifies, it stays enabled.
            bool bEnableNext = true;

            // Check the data. Make sure all master keys are assigned
            for (int iMKNum = 1; iMKNum <= MaxNumOfMK; iMKNum++)
            {
                MasterKey pMK = MSUDS.MasterKeys[iMKNum];
                if (pMK != null && pMK.Label != "" && pMK.Label != IF4Constant.SWAP_TV && pMK.Label != IF4Constant.TV_ARRAY)
                {
                    // One unassigned labeled key is enough to keep Next disabled; the loop still
                    // checks the rest without effect.
                    if (pMK.ComponentPortType == EnPortType.NONE || pMK.ComponentPort < 1)
                    {
                        bEnableNext = false;
                    }
                }
            }
            // The result goes to the main form on every call, so the button always matches the
            // latest check.
            m_pMainForm.EnableDissableButtonNext(bEnableNext);
        }


        #endregion

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.panelAssignedDev = new System.Windows.Forms.Panel();
            this.zalvazoXGrid1 = new PriroBex.ZalvazoXGrid();
            this.zalvazoShapeAssignedDev = new PriroBex.ZalvazoShape();
            this.zalvazoXGridAssignedDev = new PriroBex.ZalvazoXGrid();
            this.contextMenuStripRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.removeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mkLabelsAssign = new IntelliFile4.MKLabels();
            this.panelDevs = new System.Windows.Forms.Panel();
            this.zalvazoXGridAvaiDevs = new PriroBex.ZalvazoXGrid();
            this.buttonAssign = new System.Windows.Forms.Button();
            this.zalvazoShapeConnectedDevice = new PriroBex.ZalvazoShape();
            this.panelRadioButton = new System.Windows.Forms.Panel();
            this.radioButtonCiNet = new System.Windows.Forms.RadioButton();
            this.radioButtonRS232 = new System.Windows.Forms.RadioButton();
            this.radioButtonIR = new System.Windows.Forms.RadioButton();
            this.labelAssignMK = new System.Windows.Forms.Label();
            this.labelPar4 = new System.Windows.Forms.Label();
            this.panelAssignedDev.SuspendLayout();
            this.contextMenuStripRemove.SuspendLayout();
            this.panelDevs.SuspendLayout();
            this.panelRadioButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelAssignedDev
            // 
            this.panelAssignedDev.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelAssignedDev.Controls.Add(this.zalvazoXGrid1);
            this.panelAssignedDev.Controls.Add(this.zalvazoShapeAssignedDev);
            this.panelAssignedDev.Controls.Add(this.zalvazoXGridAssignedDev);
            this.panelAssignedDev.Location = new System.Drawing.Point(173, 159);
            this.panelAssignedDev.Name = "panelAssignedDev";
            this.panelAssignedDev.Size = new System.Drawing.Size(443, 307);
            this.panelAssignedDev.TabIndex = 21;
            // 
            // zalvazoXGrid1
            // 
            this.zalvazoXGrid1.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGrid1.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGrid1.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGrid1.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 10F);
            this.zalvazoXGrid1.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGrid1.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGrid1.ColumnWrap = true;
            this.zalvazoXGrid1.DoubleBufferingEnabled = true;
            this.zalvazoXGrid1.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGrid1.EditColumnWithF2 = ((int)(-1));
            this.zalvazoXGrid1.EnableDrag = false;
            this.zalvazoXGrid1.EnableDrop = false;
            this.zalvazoXGrid1.EnableMouseWheel = true;
            this.zalvazoXGrid1.GridDesign = "24!0!0!";
            this.zalvazoXGrid1.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGrid1.HeaderBackColorRegion = System.Drawing.Color.LemonChiffon;
            this.zalvazoXGrid1.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGrid1.HeaderForeColor = System.Drawing.Color.Black;
            this.zalvazoXGrid1.HeaderWrap = true;
            this.zalvazoXGrid1.Location = new System.Drawing.Point(442, 108);
            this.zalvazoXGrid1.MaxRowDesign = ((int)(0u));
            this.zalvazoXGrid1.Name = "zalvazoXGrid1";
            this.zalvazoXGrid1.SelectedIndex = -1;
            this.zalvazoXGrid1.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGrid1.ShowSelected = true;
            this.zalvazoXGrid1.Size = new System.Drawing.Size(8, 8);
            this.zalvazoXGrid1.TabIndex = 28;
            // 
            // zalvazoShapeAssignedDev
            // 
            this.zalvazoShapeAssignedDev.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeAssignedDev.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeAssignedDev.Cut = 4;
            this.zalvazoShapeAssignedDev.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeAssignedDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeAssignedDev.Location = new System.Drawing.Point(5, 7);
            this.zalvazoShapeAssignedDev.Name = "zalvazoShapeAssignedDev";
            this.zalvazoShapeAssignedDev.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeAssignedDev.Size = new System.Drawing.Size(434, 23);
            this.zalvazoShapeAssignedDev.TabIndex = 27;
            this.zalvazoShapeAssignedDev.Text = "Assigned Devices";
            this.zalvazoShapeAssignedDev.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // zalvazoXGridAssignedDev
            // 
            this.zalvazoXGridAssignedDev.AllowDrop = true;
            this.zalvazoXGridAssignedDev.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridAssignedDev.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridAssignedDev.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridAssignedDev.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridAssignedDev.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridAssignedDev.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridAssignedDev.ColumnWrap = false;
            this.zalvazoXGridAssignedDev.ContextMenuStrip = this.contextMenuStripRemove;
            this.zalvazoXGridAssignedDev.DoubleBufferingEnabled = true;
            this.zalvazoXGridAssignedDev.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridAssignedDev.EditColumnWithF2 = ((int)(-1));
            this.zalvazoXGridAssignedDev.EnableDrag = true;
            this.zalvazoXGridAssignedDev.EnableDrop = true;
            this.zalvazoXGridAssignedDev.EnableMouseWheel = false;
            this.zalvazoXGridAssignedDev.GridDesign = "20!1!5!Port!0!Port!50!Dev Type!0!Dev Type!80!Brand!0!Brand!100!Type!0!Type!100!Mo" +
    "del!0!Model!100!";
            this.zalvazoXGridAssignedDev.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridAssignedDev.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridAssignedDev.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridAssignedDev.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridAssignedDev.HeaderWrap = true;
            this.zalvazoXGridAssignedDev.Location = new System.Drawing.Point(3, 36);
            this.zalvazoXGridAssignedDev.MaxRowDesign = ((int)(12u));
            this.zalvazoXGridAssignedDev.Name = "zalvazoXGridAssignedDev";
            this.zalvazoXGridAssignedDev.SelectedIndex = -1;
            this.zalvazoXGridAssignedDev.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridAssignedDev.ShowSelected = true;
            this.zalvazoXGridAssignedDev.Size = new System.Drawing.Size(436, 268);
            this.zalvazoXGridAssignedDev.TabIndex = 1;
            this.zalvazoXGridAssignedDev.TabStop = false;
            this.zalvazoXGridAssignedDev.GridDragOver += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridAssignedDev_GridDragOver);
            this.zalvazoXGridAssignedDev.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridAssignedDev_GridMouseUp);
            this.zalvazoXGridAssignedDev.GridDragDrop += new PriroBex.SelectedDragDropDeleg(this.zalvazoXGridAssignedDev_GridDragDrop);
            // 
            // contextMenuStripRemove
            // 
            this.contextMenuStripRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem,
            this.removeAllToolStripMenuItem});
            this.contextMenuStripRemove.Name = "contextMenuStripRemove";
            this.contextMenuStripRemove.Size = new System.Drawing.Size(120, 48);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.removeToolStripMenuItem.Text = "Delete";
            this.removeToolStripMenuItem.Click += new System.EventHandler(this.removeToolStripMenuItem_Click);
            // 
            // removeAllToolStripMenuItem
            // 
            this.removeAllToolStripMenuItem.Name = "removeAllToolStripMenuItem";
            this.removeAllToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.removeAllToolStripMenuItem.Text = "Delete All";
            this.removeAllToolStripMenuItem.Click += new System.EventHandler(this.removeAllToolStripMenuItem_Click);
            // 
            // mkLabelsAssign
            // 
            this.mkLabelsAssign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
            this.mkLabelsAssign.FirstAssignedMKRow = 0;
            this.mkLabelsAssign.Location = new System.Drawing.Point(28, 156);
            this.mkLabelsAssign.Name = "mkLabelsAssign";
            this.mkLabelsAssign.Size = new System.Drawing.Size(144, 313);
            this.mkLabelsAssign.TabIndex = 23;
            this.mkLabelsAssign.TabStop = false;
            // 
            // panelDevs
            // 
            this.panelDevs.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelDevs.Controls.Add(this.zalvazoXGridAvaiDevs);
            this.panelDevs.Controls.Add(this.buttonAssign);
            this.panelDevs.Controls.Add(this.zalvazoShapeConnectedDevice);
            this.panelDevs.Controls.Add(this.panelRadioButton);
            this.panelDevs.Location = new System.Drawing.Point(629, 159);
            this.panelDevs.Name = "panelDevs";
            this.panelDevs.Size = new System.Drawing.Size(372, 307);
            this.panelDevs.TabIndex = 22;
            // 
            // zalvazoXGridAvaiDevs
            // 
            this.zalvazoXGridAvaiDevs.Border = System.Windows.Forms.BorderStyle.Fixed3D;
            this.zalvazoXGridAvaiDevs.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridAvaiDevs.ColumnBackColorRegion = System.Drawing.Color.White;
            this.zalvazoXGridAvaiDevs.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.zalvazoXGridAvaiDevs.ColumnForeColor = System.Drawing.Color.Black;
            this.zalvazoXGridAvaiDevs.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
            this.zalvazoXGridAvaiDevs.ColumnWrap = false;
            this.zalvazoXGridAvaiDevs.DoubleBufferingEnabled = true;
            this.zalvazoXGridAvaiDevs.EdgeColor = System.Drawing.Color.Navy;
            this.zalvazoXGridAvaiDevs.EditColumnWithF2 = ((int)(-1));
            this.zalvazoXGridAvaiDevs.EnableDrag = true;
            this.zalvazoXGridAvaiDevs.EnableDrop = false;
            this.zalvazoXGridAvaiDevs.EnableMouseWheel = true;
            this.zalvazoXGridAvaiDevs.GridDesign = "20!1!4!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
            this.zalvazoXGridAvaiDevs.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
            this.zalvazoXGridAvaiDevs.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
            this.zalvazoXGridAvaiDevs.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.zalvazoXGridAvaiDevs.HeaderForeColor = System.Drawing.Color.White;
            this.zalvazoXGridAvaiDevs.HeaderWrap = true;
            this.zalvazoXGridAvaiDevs.Location = new System.Drawing.Point(8, 71);
            this.zalvazoXGridAvaiDevs.MaxRowDesign = ((int)(8u));
            this.zalvazoXGridAvaiDevs.Name = "zalvazoXGridAvaiDevs";
            this.zalvazoXGridAvaiDevs.SelectedIndex = -1;
            this.zalvazoXGridAvaiDevs.SelectionMode = System.Windows.Forms.SelectionMode.One;
            this.zalvazoXGridAvaiDevs.ShowSelected = true;
            this.zalvazoXGridAvaiDevs.Size = new System.Drawing.Size(355, 190);
            this.zalvazoXGridAvaiDevs.TabIndex = 30;
            this.zalvazoXGridAvaiDevs.TabStop = false;
            this.zalvazoXGridAvaiDevs.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridAvaiDevs_GridMouseDown);
            this.zalvazoXGridAvaiDevs.GridDoubleClick += new PriroBex.SelectedClickDeleg(this.zalvazoXGridAvaiDevs_GridDoubleClick);
            // 
            // buttonAssign
            // 
            this.buttonAssign.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.buttonAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAssign.Location = new System.Drawing.Point(146, 270);
            this.buttonAssign.Name = "buttonAssign";
            this.buttonAssign.Size = new System.Drawing.Size(88, 27);
            this.buttonAssign.TabIndex = 0;
            this.buttonAssign.Text = "Assign";
            this.buttonAssign.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buttonAssign.UseVisualStyleBackColor = false;
            this.buttonAssign.Click += new System.EventHandler(this.buttonAssign_Click);
            // 
            // zalvazoShapeConnectedDevice
            // 
            this.zalvazoShapeConnectedDevice.BackColor = System.Drawing.Color.Transparent;
            this.zalvazoShapeConnectedDevice.BackRegion = System.Drawing.Color.Orange;
            this.zalvazoShapeConnectedDevice.Cut = 4;
            this.zalvazoShapeConnectedDevice.EdgeRegion = System.Drawing.Color.Black;
            this.zalvazoShapeConnectedDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zalvazoShapeConnectedDevice.Location = new System.Drawing.Point(5, 7);
            this.zalvazoShapeConnectedDevice.Name = "zalvazoShapeConnectedDevice";
            this.zalvazoShapeConnectedDevice.Shape = PriroBex.EnShape.Rectangle;
            this.zalvazoShapeConnectedDevice.Size = new System.Drawing.Size(357, 23);
            this.zalvazoShapeConnectedDevice.TabIndex = 28;
            this.zalvazoShapeConnectedDevice.Text = "Library of Connected Devices";
            this.zalvazoShapeConnectedDevice.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // panelRadioButton
            // 
            this.panelRadioButton.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panelRadioButton.Controls.Add(this.radioButtonCiNet);
            this.panelRadioButton.Controls.Add(this.radioButtonRS232);
            this.panelRadioButton.Controls.Add(this.radioButtonIR);
            this.panelRadioButton.Location = new System.Drawing.Point(6, 36);
            this.panelRadioButton.Name = "panelRadioButton";
            this.panelRadioButton.Size = new System.Drawing.Size(356, 28);
            this.panelRadioButton.TabIndex = 0;
            // 
            // radioButtonCiNet
            // 
            this.radioButtonCiNet.AutoSize = true;
            this.radioButtonCiNet.Location = new System.Drawing.Point(194, 6);
            this.radioButtonCiNet.Name = "radioButtonCiNet";
            this.radioButtonCiNet.Size = new System.Drawing.Size(146, 17);
            this.radioButtonCiNet.TabIndex = 3;
            this.radioButtonCiNet.Text = "Shared MultiZone Source";
            this.radioButtonCiNet.UseVisualStyleBackColor = true;
            this.radioButtonCiNet.Click += new System.EventHandler(this.radioButtonCiNet_Click);
            // 
            // radioButtonRS232
            // 
            this.radioButtonRS232.AutoSize = true;
            this.radioButtonRS232.Location = new System.Drawing.Point(104, 6);
            this.radioButtonRS232.Name = "radioButtonRS232";
            this.radioButtonRS232.Size = new System.Drawing.Size(58, 17);
            this.radioButtonRS232.TabIndex = 2;
            this.radioButtonRS232.Text = "RS232";
            this.radioButtonRS232.UseVisualStyleBackColor = true;
            this.radioButtonRS232.Click += new System.EventHandler(this.radioButtonRS232_Click);
            // 
            // radioButtonIR
            // 
            this.radioButtonIR.AutoSize = true;
            this.radioButtonIR.Location = new System.Drawing.Point(28, 6);
            this.radioButtonIR.Name = "radioButtonIR";
            this.radioButtonIR.Size = new System.Drawing.Size(36, 17);
            this.radioButtonIR.TabIndex = 1;
            this.radioButtonIR.Text = "IR";
            this.radioButtonIR.UseVisualStyleBackColor = true;
            this.radioButtonIR.Click += new System.EventHandler(this.radioButtonIR_Click);
            // 
            // labelAssignMK
            // 
            this.labelAssignMK.AutoSize = true;
            this.labelAssignMK.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAssignMK.Location = new System.Drawing.Point(77, 18);
            this.labelAssignMK.Name = "labelAssignMK";
            this.labelAssignMK.Size = new System.Drawing.Size(864, 29);
            this.labelAssignMK.TabIndex = 24;
            this.labelAssignMK.Text = "Select a Labeled Master Key and Assign a Connected Source/Device to It";
            this.labelAssignMK.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPar4
            // 
            this.labelPar4.AutoSize = true;
            this.labelPar4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPar4.Location = new System.Drawing.Point(314, 487);
            this.labelPar4.Name = "labelPar4";
            this.labelPar4.Size = new System.Drawing.Size(153, 16);
            this.labelPar4.TabIndex = 42;
            this.labelPar4.Text = "Right click to remove";
            this.labelPar4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // AssignMasterKeys
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelPar4);
            this.Controls.Add(this.labelAssignMK);
            this.Controls.Add(this.mkLabelsAssign);
            this.Controls.Add(this.panelAssignedDev);
            this.Controls.Add(this.panelDevs);
            this.Name = "AssignMasterKeys";
            this.Size = new System.Drawing.Size(1018, 888);
            this.panelAssignedDev.ResumeLayout(false);
            this.contextMenuStripRemove.ResumeLayout(false);
            this.panelDevs.ResumeLayout(false);
            this.panelRadioButton.ResumeLayout(false);
            this.panelRadioButton.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

	}
}
