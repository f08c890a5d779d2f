/*
 * A setup screen where the user picks a single IR library device for a TV array and sees two fixed
 * four-row tables that pair each numbered flasher output with a TV name. The constructor wires the
 * embedded ucDeviceLibrary's assign callback to HandleAssignButtonClick and fills both tables
 * once. GetInfoFromMSU puts the stored TV1 component in row 1 of the grid, enables Next only for a
 * complete Brand/Type/Model, and snapshots those three values. SetInfoInMSU relies on that
 * snapshot, so GetInfoFromMSU must run first; when the choice changed, it clears old master-key
 * assignments and then rebuilds the TV array master key.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using LorvoTia.Common;
using JalviNo.IC2;

namespace IntelliFile4
{
	/// <summary>
	/// UI of programmer to setup TV Array or Burn in mode.
	/// </summary>
	public class TVArrayBTMSetup : UserControlBase
	{
		#region Variable declaration
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelTV;
		private PriroBex.ZalvazoShape zalvazoShapeTV;

		private PriroBex.ZalvazoXGrid zalvazoXGridTVArrayBTM;
		private ucDeviceLibrary DeviceLibraryTVArray;
		private System.Windows.Forms.Label labelAssignTVArray;
		private System.Windows.Forms.Label labelAll;
		private System.Windows.Forms.Panel panelPAR4;
		private System.Windows.Forms.Label labelPar4;
		private System.Windows.Forms.Panel panelTable;
		private PriroBex.ZalvazoXGrid zalvazoXGridPar4;
		#endregion

		private System.Windows.Forms.ContextMenuStrip contextMenuStripTVArray;
		private System.Windows.Forms.ToolStripMenuItem Remove;
		private System.Windows.Forms.Panel panelPar4B;
		private PriroBex.ZalvazoXGrid zalvazoXGridPar4B;
		#region Variable declaration
		/// <summary>
		/// The component shown in grid row 1. GetInfoFromMSU loads it, the assign callback replaces
		/// it, Remove_Click clears it in place, and SetInfoInMSU reads it.
		/// </summary>
		private JalviNo.IC2.Component m_SelectedComponent;
		#endregion

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region UI
		#region Overridden Methods
		#endregion 

		#region Custom Methods
		#endregion
		#region UI Event Handling Methods
		#endregion
		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntelliFile4.TVArrayBTMSetup));
			this.panelTV = new System.Windows.Forms.Panel();
			this.zalvazoShapeTV = new PriroBex.ZalvazoShape();
			this.zalvazoXGridTVArrayBTM = new PriroBex.ZalvazoXGrid();
			this.contextMenuStripTVArray = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.Remove = new System.Windows.Forms.ToolStripMenuItem();
			this.DeviceLibraryTVArray = new IntelliFile4.ucDeviceLibrary();
			this.labelAssignTVArray = new System.Windows.Forms.Label();
			this.labelAll = new System.Windows.Forms.Label();
			this.panelPAR4 = new System.Windows.Forms.Panel();
			this.labelPar4 = new System.Windows.Forms.Label();
			this.panelTable = new System.Windows.Forms.Panel();
			this.zalvazoXGridPar4 = new PriroBex.ZalvazoXGrid();
			this.panelPar4B = new System.Windows.Forms.Panel();
			this.zalvazoXGridPar4B = new PriroBex.ZalvazoXGrid();
			this.panelTV.SuspendLayout();
			this.contextMenuStripTVArray.SuspendLayout();
			this.panelTable.SuspendLayout();
			this.panelPar4B.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelTV
			// 
			this.panelTV.Controls.Add(this.zalvazoShapeTV);
			this.panelTV.Controls.Add(this.zalvazoXGridTVArrayBTM);
			this.panelTV.Location = new System.Drawing.Point(152, 163);
			this.panelTV.Name = "panelTV";
			this.panelTV.Size = new System.Drawing.Size(362, 83);
			this.panelTV.TabIndex = 33;
			// 
			// zalvazoShapeTV
			// 
			this.zalvazoShapeTV.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeTV.BackRegion = System.Drawing.Color.Orange;
			this.zalvazoShapeTV.Cut = 4;
			this.zalvazoShapeTV.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeTV.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zalvazoShapeTV.Location = new System.Drawing.Point(5, 4);
			this.zalvazoShapeTV.Name = "zalvazoShapeTV";
			this.zalvazoShapeTV.Shape = PriroBex.EnShape.Rectangle;
			this.zalvazoShapeTV.Size = new System.Drawing.Size(354, 23);
			this.zalvazoShapeTV.TabIndex = 32;
			this.zalvazoShapeTV.Text = "TV Array Assignment";
			this.zalvazoShapeTV.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoXGridTVArrayBTM
			// 
			this.zalvazoXGridTVArrayBTM.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.zalvazoXGridTVArrayBTM.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridTVArrayBTM.ColumnBackColorRegion = System.Drawing.Color.White;
			this.zalvazoXGridTVArrayBTM.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.zalvazoXGridTVArrayBTM.ColumnForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridTVArrayBTM.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridTVArrayBTM.ColumnWrap = false;
			this.zalvazoXGridTVArrayBTM.ContextMenuStrip = this.contextMenuStripTVArray;
			this.zalvazoXGridTVArrayBTM.DoubleBufferingEnabled = true;
			this.zalvazoXGridTVArrayBTM.EdgeColor = System.Drawing.Color.Navy;
			this.zalvazoXGridTVArrayBTM.EditColumnWithF2 = -1;
			this.zalvazoXGridTVArrayBTM.EnableDrag = true;
			this.zalvazoXGridTVArrayBTM.EnableDrop = false;
			this.zalvazoXGridTVArrayBTM.EnableMouseWheel = true;
			this.zalvazoXGridTVArrayBTM.GridDesign = "20!1!4! !0! !50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!";
			this.zalvazoXGridTVArrayBTM.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridTVArrayBTM.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
			this.zalvazoXGridTVArrayBTM.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.zalvazoXGridTVArrayBTM.HeaderForeColor = System.Drawing.Color.White;
			this.zalvazoXGridTVArrayBTM.HeaderWrap = true;
			this.zalvazoXGridTVArrayBTM.Location = new System.Drawing.Point(3, 30);
			this.zalvazoXGridTVArrayBTM.MaxRowDesign = 1;
			this.zalvazoXGridTVArrayBTM.Name = "zalvazoXGridTVArrayBTM";
			this.zalvazoXGridTVArrayBTM.SelectedIndex = -1;
			this.zalvazoXGridTVArrayBTM.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.zalvazoXGridTVArrayBTM.ShowSelected = true;
			this.zalvazoXGridTVArrayBTM.Size = new System.Drawing.Size(356, 47);
			this.zalvazoXGridTVArrayBTM.TabIndex = 31;
			this.zalvazoXGridTVArrayBTM.TabStop = false;
			// 
			// contextMenuStripTVArray
			// 
			this.contextMenuStripTVArray.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Remove});
			this.contextMenuStripTVArray.Name = "contextMenuStripSingleTV";
			this.contextMenuStripTVArray.Size = new System.Drawing.Size(106, 26);
			// 
			// Remove
			// 
			this.Remove.Name = "Remove";
			this.Remove.Size = new System.Drawing.Size(105, 22);
			this.Remove.Text = "Delete";
			this.Remove.Click += new System.EventHandler(this.Remove_Click);
			// 
			// DeviceLibraryTVArray
			// 
			this.DeviceLibraryTVArray.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(249)), ((System.Byte)(250)));
			this.DeviceLibraryTVArray.BtmList = ((System.Collections.ArrayList)(resources.GetObject("DeviceLibraryTVArray.BtmList")));
			this.DeviceLibraryTVArray.CurrentPortType = JalviNo.IC2.EnPortType.NONE;
			this.DeviceLibraryTVArray.DSMSU = null;
			this.DeviceLibraryTVArray.Location = new System.Drawing.Point(589, 154);
			this.DeviceLibraryTVArray.Name = "DeviceLibraryTVArray";
			this.DeviceLibraryTVArray.PortNumber = 0;
			this.DeviceLibraryTVArray.SelectedBrand = "";
			this.DeviceLibraryTVArray.SelectedComponent = null;
			this.DeviceLibraryTVArray.SelectedModel = "";
			this.DeviceLibraryTVArray.SelectedPortType = JalviNo.IC2.EnPortType.NONE;
			this.DeviceLibraryTVArray.SelectedType = "";
			this.DeviceLibraryTVArray.Size = new System.Drawing.Size(278, 283);
			this.DeviceLibraryTVArray.TabIndex = 34;
			// 
			// labelAssignTVArray
			// 
			this.labelAssignTVArray.AutoSize = true;
			this.labelAssignTVArray.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAssignTVArray.Location = new System.Drawing.Point(238, 18);
			this.labelAssignTVArray.Name = "labelAssignTVArray";
			this.labelAssignTVArray.Size = new System.Drawing.Size(538, 58);
			this.labelAssignTVArray.TabIndex = 35;
			this.labelAssignTVArray.Text = "Assign the Brand, Type and Model of the TVs\r\nin the Array from the IR Library";
			this.labelAssignTVArray.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelAll
			// 
			this.labelAll.AutoSize = true;
			this.labelAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelAll.Location = new System.Drawing.Point(223, 94);
			this.labelAll.Name = "labelAll";
			this.labelAll.Size = new System.Drawing.Size(573, 24);
			this.labelAll.TabIndex = 36;
			this.labelAll.Text = "All TVs in the array must be controlled by the same IR codes";
			this.labelAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelPAR4
			// 
			this.panelPAR4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPAR4.BackgroundImage")));
			this.panelPAR4.Location = new System.Drawing.Point(111, 483);
			this.panelPAR4.Name = "panelPAR4";
			this.panelPAR4.Size = new System.Drawing.Size(234, 100);
			this.panelPAR4.TabIndex = 37;
			// 
			// labelPar4
			// 
			this.labelPar4.AutoSize = true;
			this.labelPar4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelPar4.Location = new System.Drawing.Point(307, 414);
			this.labelPar4.Name = "labelPar4";
			this.labelPar4.Size = new System.Drawing.Size(400, 36);
			this.labelPar4.TabIndex = 38;
			this.labelPar4.Text = "TV IR flashers must be connected to the Zalvazo PAR4\r\nIR Router according to the ta" +
    "ble below";
			this.labelPar4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelTable
			// 
			this.panelTable.Controls.Add(this.zalvazoXGridPar4);
			this.panelTable.Location = new System.Drawing.Point(374, 481);
			this.panelTable.Name = "panelTable";
			this.panelTable.Size = new System.Drawing.Size(262, 102);
			this.panelTable.TabIndex = 39;
			// 
			// zalvazoXGridPar4
			// 
			this.zalvazoXGridPar4.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.zalvazoXGridPar4.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridPar4.ColumnBackColorRegion = System.Drawing.Color.White;
			this.zalvazoXGridPar4.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.zalvazoXGridPar4.ColumnForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridPar4.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridPar4.ColumnWrap = false;
			this.zalvazoXGridPar4.DoubleBufferingEnabled = true;
			this.zalvazoXGridPar4.EdgeColor = System.Drawing.Color.Navy;
			this.zalvazoXGridPar4.EditColumnWithF2 = -1;
			this.zalvazoXGridPar4.EnableDrag = false;
			this.zalvazoXGridPar4.EnableDrop = false;
			this.zalvazoXGridPar4.EnableMouseWheel = true;
			this.zalvazoXGridPar4.GridDesign = "18!1!2!PAR4A Flasher Output!0!PAR4A Flasher Output!150!TV in TV Array!0!TV in TV" +
    " Array!100!";
			this.zalvazoXGridPar4.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridPar4.HeaderBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridPar4.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.zalvazoXGridPar4.HeaderForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridPar4.HeaderWrap = true;
			this.zalvazoXGridPar4.Location = new System.Drawing.Point(3, 3);
			this.zalvazoXGridPar4.MaxRowDesign = 4;
			this.zalvazoXGridPar4.Name = "zalvazoXGridPar4";
			this.zalvazoXGridPar4.SelectedIndex = -1;
			this.zalvazoXGridPar4.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.zalvazoXGridPar4.ShowSelected = true;
			this.zalvazoXGridPar4.Size = new System.Drawing.Size(255, 96);
			this.zalvazoXGridPar4.TabIndex = 0;
			this.zalvazoXGridPar4.TabStop = false;
			// 
			// panelPar4B
			// 
			this.panelPar4B.Controls.Add(this.zalvazoXGridPar4B);
			this.panelPar4B.Location = new System.Drawing.Point(646, 481);
			this.panelPar4B.Name = "panelPar4B";
			this.panelPar4B.Size = new System.Drawing.Size(262, 102);
			this.panelPar4B.TabIndex = 40;
			// 
			// zalvazoXGridPar4B
			// 
			this.zalvazoXGridPar4B.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.zalvazoXGridPar4B.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridPar4B.ColumnBackColorRegion = System.Drawing.Color.White;
			this.zalvazoXGridPar4B.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.zalvazoXGridPar4B.ColumnForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridPar4B.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridPar4B.ColumnWrap = false;
			this.zalvazoXGridPar4B.DoubleBufferingEnabled = true;
			this.zalvazoXGridPar4B.EdgeColor = System.Drawing.Color.Navy;
			this.zalvazoXGridPar4B.EditColumnWithF2 = -1;
			this.zalvazoXGridPar4B.EnableDrag = false;
			this.zalvazoXGridPar4B.EnableDrop = false;
			this.zalvazoXGridPar4B.EnableMouseWheel = true;
			this.zalvazoXGridPar4B.GridDesign = "18!1!2!PAR4 Flasher Output!0!PAR4B Flasher Output!150!TV in TV Array!0!TV in TV" +
    " Array!100!";
			this.zalvazoXGridPar4B.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridPar4B.HeaderBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridPar4B.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold);
			this.zalvazoXGridPar4B.HeaderForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridPar4B.HeaderWrap = true;
			this.zalvazoXGridPar4B.Location = new System.Drawing.Point(3, 3);
			this.zalvazoXGridPar4B.MaxRowDesign = 4;
			this.zalvazoXGridPar4B.Name = "zalvazoXGridPar4B";
			this.zalvazoXGridPar4B.SelectedIndex = -1;
			this.zalvazoXGridPar4B.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.zalvazoXGridPar4B.ShowSelected = true;
			this.zalvazoXGridPar4B.Size = new System.Drawing.Size(255, 96);
			this.zalvazoXGridPar4B.TabIndex = 0;
			this.zalvazoXGridPar4B.TabStop = false;
			// 
			// TVArrayBTMSetup
			// 
			this.Controls.Add(this.panelPar4B);
			this.Controls.Add(this.panelTable);
			this.Controls.Add(this.labelPar4);
			this.Controls.Add(this.panelPAR4);
			this.Controls.Add(this.labelAll);
			this.Controls.Add(this.labelAssignTVArray);
			this.Controls.Add(this.DeviceLibraryTVArray);
			this.Controls.Add(this.panelTV);
			this.Name = "TVArrayBTMSetup";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelTV.ResumeLayout(false);
			this.contextMenuStripTVArray.ResumeLayout(false);
			this.panelTable.ResumeLayout(false);
			this.panelPar4B.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion

		#region Register event handler
		/// <summary>
		/// This private event only forwards to m_AssignButtonClickCallback. The constructor assigns
		/// that field directly rather than going through this accessor.
		/// </summary>
		private event ptrHandleAssignButtonClick m_HandleAssignButtonClick
		{
			add
			{
				m_AssignButtonClickCallback += value;
			}
			remove
			{
				m_AssignButtonClickCallback -= value;
			}
		}
		#endregion
		#region Variable declaration
		private ptrHandleAssignButtonClick m_AssignButtonClickCallback;
		/// <summary>
		/// These hold Brand, Type and Model as loaded by GetInfoFromMSU. SetInfoInMSU compares
		/// against them to tell whether the user picked a different device.
		/// </summary>
		private string m_strOldBrand;
		private string m_strOldType;
		private string m_strOldModel;
		#endregion

		#region Definition of IF4
		public TVArrayBTMSetup(foMainForm mainForm) : base (mainForm)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            // Color Set
            panelTV.BackColor = CommonColor.PANEL_BACKGROUND;
            labelAssignTVArray.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            labelAll.ForeColor = CommonColor.USER_CONTROL_DARK_BLUE;
            labelPar4.ForeColor = CommonColor.USER_CONTROL_DARK_BLUE;
			this.zalvazoShapeTV.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			this.zalvazoShapeTV.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            this.zalvazoXGridTVArrayBTM.HeaderBackColorRegion  = CommonColor.GRID_HEADER_TITLE;
            zalvazoXGridPar4.HeaderBackColorRegion = CommonColor.PANEL_HEADER_TITLE;
			zalvazoXGridPar4.HeaderForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			// Row 1, column 0 of the single-row grid gets a fixed label; the component columns are
			// filled by UpdateGridByRow.
			zalvazoXGridTVArrayBTM.SetItemText(1, 0, IF4Constant.TV);
			
			// Initialize callback function
			m_AssignButtonClickCallback = new ptrHandleAssignButtonClick(this.HandleAssignButtonClick);

			// Register event handler
			DeviceLibraryTVArray.m_ptrHandleAssignButtonClick += m_AssignButtonClickCallback;
			// The library is restricted to IR devices here: the device-type selector is hidden,
			// and GetInfoFromMSU later activates the IR radio button.
			DeviceLibraryTVArray.HideDeviceType();
			DeviceLibraryTVArray.SetDeviceLibTitle(IF4Constant.IR_DEVICE_LIBRARY);

			// The flasher tables are static, so they are filled once at construction rather than
			// on every GetInfoFromMSU.
			PopulatePAR4Table();
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~TVArrayBTMSetup()
		{
			// UnRegister event handler
			DeviceLibraryTVArray.m_ptrHandleAssignButtonClick -= m_AssignButtonClickCallback;

			if(m_AssignButtonClickCallback != null)
			{
				m_AssignButtonClickCallback = null;
			}

			GC.Collect();
		}

		#region Settle PAR4 Table
		private void PopulatePAR4Table()
		{
			// Each array feeds one grid. A grid row i takes entry i-1, so row 1 gets the first
			// name and row 4 the last.
			string[] slieAMN = {IF4Constant.MAIN_TV, IF4Constant.TV2, IF4Constant.TV3, IF4Constant.TV4};
			string[] slieBMN = {IF4Constant.TV5, IF4Constant.TV6, IF4Constant.TV77, IF4Constant.TV8};

			for(int i = 1; i <= 4; i++)
			{
				// Column 0 shows the row number as text ("1" to "4") and column 1 shows the TV
				// name for that output.
				zalvazoXGridPar4.SetItemText(i, 0, i.ToString());
				zalvazoXGridPar4.SetItemText(i, 1, slieAMN[i-1]);
			}
			for(int j = 1; j <= 4; j++)
			{
				zalvazoXGridPar4B.SetItemText(j, 0, j.ToString());
				zalvazoXGridPar4B.SetItemText(j, 1, slieBMN[j-1]);
			}
		}
		#endregion
		#endregion

		#region Definition of Property
		/// <summary>
		/// SelectedComponent
		/// </summary>
		public JalviNo.IC2.Component SelectedComponent
		{
			get
			{
				return m_SelectedComponent;
			}
			set
			{
				m_SelectedComponent = value;
			}
		}
		#endregion

		#region Implementation of Virtual Function
		/// <summary>
		/// Get Info from MSU
        /// </summary>
		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			if(MSUDS != null)
			{
				// Preparing for TVArray
				DeviceLibraryTVArray.SetRefToMainForm(MainForm);
				// The TV1 component is read with port type NONE and the same literal 7 that
				// SetMKForTVArray writes as the component port.
				SelectedComponent = DeviceLibraryTVArray.GetComponent(EnPortType.NONE, 7, EnTVRecType.TV1);
				IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTVArrayBTM, 1, SelectedComponent);
				zalvazoXGridTVArrayBTM.SelectedIndex = 1;

				// All three strings must be non-empty. For example, a Brand and Type with Model ""
				// keeps Next disabled.
				if((SelectedComponent.Brand != "") && (SelectedComponent.Type != "") && 
					(SelectedComponent.Model != ""))
				{
					MainForm.EnableDissableButtonNext(true);
				}
				else
				{
					MainForm.EnableDissableButtonNext(false);
				}
				// Activate IR radiobutton.
				DeviceLibraryTVArray.ActivateRadioButtonIR();

				m_strOldBrand = SelectedComponent.Brand;
				m_strOldType = SelectedComponent.Type;
				m_strOldModel = SelectedComponent.Model;
			}	
		}

		/// <summary>
		/// Set Info in MSU 
        /// </summary>
		public override void SetInfoInMSU()
		{			
			if(MSUDS != null)
			{
				// An incomplete selection writes nothing, which leaves the MSU data unchanged.
				if((SelectedComponent.Brand != "") && (SelectedComponent.Type != "") && 
					(SelectedComponent.Model != ""))
				{
					// If any one of the three fields differs from the load-time snapshot,
					// assignments tied to this component's port number and type are cleared before
					// the master key is rebuilt.
					if((m_strOldBrand != SelectedComponent.Brand) || (m_strOldType != SelectedComponent.Type) ||
						(m_strOldModel != SelectedComponent.Model))
					{
						IF4CommonFunctions.ClearMKAssignedWithComp(MSUDS, SelectedComponent.PortNumber, SelectedComponent.PortType);
					}

					SetMKForTVArray(SelectedComponent.Type);
				}
			}
		}

		private void SetMKForTVArray(string strCompType)
		{
			// The master key at index 8 is cleared first, so no earlier settings survive. It is
			// then set up as an IR key on port 7 with function keys initialized.
			MasterKey m_TvArray_MasterKey = MSUDS[8];
			m_TvArray_MasterKey.Clear();
			m_TvArray_MasterKey.Label = IF4Constant.TV_ARRAY;
			m_TvArray_MasterKey.ComponentPort = 7;
			m_TvArray_MasterKey.ComponentPortType = EnPortType.IR;
			m_TvArray_MasterKey.InitializeFunctionKeys();

			// For single TV and TV Array
			// we should allow macro to be assigned for every possible TV function, that's why we're keeping these off!
			// not "EnComponentState.None"
			m_TvArray_MasterKey.Event8.TVPowerEvent = EnComponentState.COMPONENT_TURN_OFF;
			m_TvArray_MasterKey.Event8.RecPowerEvent = EnComponentState.COMPONENT_TURN_OFF;

			// Volume control is turned off and automation bypass is turned on for this master key.
			m_TvArray_MasterKey.VolumeControl = EnMKVolumeControl.NONE;

            m_TvArray_MasterKey.AutomationBypass = true;
		}

		/// <summary>
		/// Clear facility data fields when there are no more selected
		/// components
		/// </summary>
		public override void ClearDataFields()
		{

		}

		#region UI Event Handling Methods
		/// <summary>
		/// Callback function to handle Assign button click event from Component selection UI(ucDeviceLibrary)
		/// </summary>
		public void HandleAssignButtonClick(JalviNo.IC2.Component selectedComponent)
		{
			// Row 1 is redrawn with the new device, and TVRecType is stamped TV1 to match the type
			// GetInfoFromMSU reads back. Next is enabled without checking the fields, and the MSU
			// is flagged as modified.
			IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTVArrayBTM, 1, selectedComponent);
			selectedComponent.TVRecType = EnTVRecType.TV1;
			SelectedComponent = selectedComponent;
			MainForm.EnableDissableButtonNext(true);

			MSU.m_bModify = true;
		}

		private void Remove_Click(object sender, System.EventArgs e)
		{
			// The same component object is cleared and redrawn rather than replaced, and Next is
			// disabled.
			SelectedComponent.Clear();
			IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridTVArrayBTM, 1, SelectedComponent);
			MainForm.EnableDissableButtonNext(false);
		}
		#endregion
		#endregion
	}
}
