/*
 * Lists the components on IR ports in a grid and lets the user set the selected one's power-on
 * dead time in seconds, with a spinner capped at 20. GetInfoFromMSU fills the grid through
 * IF4CommonFunctions.PopulateGrid, and a grid click picks a component and loads its dead time into
 * the spinner. Each later spinner change writes the value back into that component, refreshes its
 * grid row and sets MSU.m_bModify. The m_bValueChanged flag keeps the loading of an in-range
 * stored value from counting as an edit.
 */
namespace IntelliFile4
{
	using JalviNo.IC2;
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;

	public class PowerOnDeadTimeSetup : UserControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelIRDevicePower;
		private PriroBex.ZalvazoShape zalvazoShapeIRDevicePower;
		private PriroBex.ZalvazoXGrid zalvazoXGridIRDevicePODT;
		private System.Windows.Forms.Label labelIRPowerTitle;
		private System.Windows.Forms.Panel panelPODT;
		private System.Windows.Forms.Label labelPODTText;
		private System.Windows.Forms.Label labelPODT;
		private System.Windows.Forms.NumericUpDown numericUpDownSec;
		private System.Windows.Forms.Label labelSecond;
		/// <summary>
		/// Grid row of the last accepted component; it is restored when a click lands on an empty
		/// port.
		/// </summary>
		private int m_iSelectedIRComponentIndex;
		private JalviNo.IC2.Component m_SelectedComponent;
		/// <summary>
		/// While true, spinner changes are written to SelectedComponent; it is cleared only while
		/// an in-range stored value is loaded.
		/// </summary>
		private bool m_bValueChanged;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerOnDeadTimeSetup));
			this.panelIRDevicePower = new System.Windows.Forms.Panel();
			this.zalvazoShapeIRDevicePower = new PriroBex.ZalvazoShape();
			this.zalvazoXGridIRDevicePODT = new PriroBex.ZalvazoXGrid();
			this.labelIRPowerTitle = new System.Windows.Forms.Label();
			this.panelPODT = new System.Windows.Forms.Panel();
			this.labelPODT = new System.Windows.Forms.Label();
			this.numericUpDownSec = new System.Windows.Forms.NumericUpDown();
			this.labelSecond = new System.Windows.Forms.Label();
			this.labelPODTText = new System.Windows.Forms.Label();
			this.panelIRDevicePower.SuspendLayout();
			this.panelPODT.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownSec).BeginInit();
			this.SuspendLayout();
			// 
			// panelIRDevicePower
			// 
			this.panelIRDevicePower.Controls.Add(this.zalvazoShapeIRDevicePower);
			this.panelIRDevicePower.Controls.Add(this.zalvazoXGridIRDevicePODT);
			this.panelIRDevicePower.Location = new System.Drawing.Point(48, 135);
			this.panelIRDevicePower.Name = "panelIRDevicePower";
			this.panelIRDevicePower.Size = new System.Drawing.Size(466, 224);
			this.panelIRDevicePower.TabIndex = 13;
			// 
			// zalvazoShapeIRDevicePower
			// 
			this.zalvazoShapeIRDevicePower.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.zalvazoShapeIRDevicePower.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShapeIRDevicePower.BackRegion = System.Drawing.Color.Orange;
			this.zalvazoShapeIRDevicePower.Cut = 4;
			this.zalvazoShapeIRDevicePower.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShapeIRDevicePower.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.zalvazoShapeIRDevicePower.Location = new System.Drawing.Point(4, 4);
			this.zalvazoShapeIRDevicePower.Name = "zalvazoShapeIRDevicePower";
			this.zalvazoShapeIRDevicePower.Shape = PriroBex.EnShape.Rectangle;
			this.zalvazoShapeIRDevicePower.Size = new System.Drawing.Size(458, 23);
			this.zalvazoShapeIRDevicePower.TabIndex = 5;
			this.zalvazoShapeIRDevicePower.Text = "IR Connected  Device";
			this.zalvazoShapeIRDevicePower.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoXGridIRDevicePODT
			// 
			this.zalvazoXGridIRDevicePODT.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.zalvazoXGridIRDevicePODT.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridIRDevicePODT.ColumnBackColorRegion = System.Drawing.Color.White;
			this.zalvazoXGridIRDevicePODT.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.zalvazoXGridIRDevicePODT.ColumnForeColor = System.Drawing.Color.Black;
			this.zalvazoXGridIRDevicePODT.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.zalvazoXGridIRDevicePODT.ColumnWrap = false;
			this.zalvazoXGridIRDevicePODT.DoubleBufferingEnabled = true;
			this.zalvazoXGridIRDevicePODT.EdgeColor = System.Drawing.Color.Navy;
			this.zalvazoXGridIRDevicePODT.EditColumnWithF2 = -1;
			this.zalvazoXGridIRDevicePODT.EnableDrag = true;
			this.zalvazoXGridIRDevicePODT.EnableDrop = false;
			this.zalvazoXGridIRDevicePODT.EnableMouseWheel = true;
			this.zalvazoXGridIRDevicePODT.GridDesign = "20!1!6!Port!0!Port!50!Brand!0!Brand!100!Type!0!Type!100!Model!0!Model!100!Power Mod" +
				"e!0!Default (Sec.)!100!Dummy!0!Dummy!20!";
			this.zalvazoXGridIRDevicePODT.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.zalvazoXGridIRDevicePODT.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.zalvazoXGridIRDevicePODT.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.zalvazoXGridIRDevicePODT.HeaderForeColor = System.Drawing.Color.White;
			this.zalvazoXGridIRDevicePODT.HeaderWrap = true;
			this.zalvazoXGridIRDevicePODT.Location = new System.Drawing.Point(6, 32);
			this.zalvazoXGridIRDevicePODT.MaxRowDesign = 8;
			this.zalvazoXGridIRDevicePODT.Name = "zalvazoXGridIRDevicePODT";
			this.zalvazoXGridIRDevicePODT.SelectedIndex = -1;
			this.zalvazoXGridIRDevicePODT.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.zalvazoXGridIRDevicePODT.ShowSelected = true;
			this.zalvazoXGridIRDevicePODT.Size = new System.Drawing.Size(455, 186);
			this.zalvazoXGridIRDevicePODT.TabIndex = 2;
			this.zalvazoXGridIRDevicePODT.TabStop = false;
			this.zalvazoXGridIRDevicePODT.GridMouseDown += new PriroBex.SelectedMouseDeleg(this.zalvazoXGridIRDevicePower_GridMouseDown);
			// 
			// labelIRPowerTitle
			// 
			this.labelIRPowerTitle.AutoSize = true;
			this.labelIRPowerTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelIRPowerTitle.Location = new System.Drawing.Point(117, 18);
			this.labelIRPowerTitle.Name = "labelIRPowerTitle";
			this.labelIRPowerTitle.Size = new System.Drawing.Size(804, 29);
			this.labelIRPowerTitle.TabIndex = 38;
			this.labelIRPowerTitle.Text = "Select the Source and Adjust the Power-On Dead Time if Necessary";
			this.labelIRPowerTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelPODT
			// 
			this.panelPODT.Controls.Add(this.labelPODT);
			this.panelPODT.Controls.Add(this.numericUpDownSec);
			this.panelPODT.Controls.Add(this.labelSecond);
			this.panelPODT.Controls.Add(this.labelPODTText);
			this.panelPODT.Location = new System.Drawing.Point(548, 139);
			this.panelPODT.Name = "panelPODT";
			this.panelPODT.Size = new System.Drawing.Size(431, 168);
			this.panelPODT.TabIndex = 40;
			// 
			// labelPODT
			// 
			this.labelPODT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPODT.Location = new System.Drawing.Point(45, 125);
			this.labelPODT.Name = "labelPODT";
			this.labelPODT.Size = new System.Drawing.Size(160, 19);
			this.labelPODT.TabIndex = 24;
			this.labelPODT.Text = "Power-On Dead Time:";
			this.labelPODT.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// numericUpDownSec
			// 
			this.numericUpDownSec.Location = new System.Drawing.Point(228, 124);
            this.numericUpDownSec.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.numericUpDownSec.Name = "numericUpDownSec";
			this.numericUpDownSec.ReadOnly = true;
			this.numericUpDownSec.Size = new System.Drawing.Size(76, 20);
			this.numericUpDownSec.TabIndex = 22;
			this.numericUpDownSec.TabStop = false;
			this.numericUpDownSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownSec.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.numericUpDownSec.ValueChanged += new System.EventHandler(this.numericUpDownSec_ValueChanged);
			// 
			// labelSecond
			// 
			this.labelSecond.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelSecond.Location = new System.Drawing.Point(320, 126);
			this.labelSecond.Name = "labelSecond";
			this.labelSecond.Size = new System.Drawing.Size(66, 18);
			this.labelSecond.TabIndex = 23;
			this.labelSecond.Text = "Seconds";
			// 
			// labelPODTText
			// 
			this.labelPODTText.AutoSize = true;
			this.labelPODTText.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelPODTText.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelPODTText.Location = new System.Drawing.Point(23, 26);
			this.labelPODTText.Name = "labelPODTText";
			this.labelPODTText.Size = new System.Drawing.Size(399, 62);
			this.labelPODTText.TabIndex = 0;
			this.labelPODTText.Text = resources.GetString("labelPODTText.Text");
			this.labelPODTText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PowerOnDeadTimeSetup
			// 
			this.Controls.Add(this.panelPODT);
			this.Controls.Add(this.labelIRPowerTitle);
			this.Controls.Add(this.panelIRDevicePower);
			this.Name = "PowerOnDeadTimeSetup";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelIRDevicePower.ResumeLayout(false);
			this.panelPODT.ResumeLayout(false);
			this.panelPODT.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.numericUpDownSec).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
		#region Property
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

		public int SelectedIRComponentIndex
		{
			get
			{
				return m_iSelectedIRComponentIndex;
			}
			set
			{
				m_iSelectedIRComponentIndex = value;
			}
		}
		#endregion 

		#region Constructor
		public PowerOnDeadTimeSetup(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();
			SelectedIRComponentIndex = 0;
			SelectedComponent = null;
			m_bValueChanged = true;
			panelIRDevicePower.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
			panelPODT.BackColor = LorvoTia.Common.CommonColor.PANEL_BACKGROUND;
			labelIRPowerTitle.ForeColor = LorvoTia.Common.CommonColor.SCREEN_TITLE_DARK_BLUE;
			zalvazoShapeIRDevicePower.BackRegion = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE;
			zalvazoShapeIRDevicePower.ForeColor = LorvoTia.Common.CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			zalvazoXGridIRDevicePODT.HeaderBackColorRegion = LorvoTia.Common.CommonColor.GRID_HEADER_TITLE;
			
		}
		
		#endregion

		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			if (MSUDS != null)
			{
				ClearDataFields();
				IF4CommonFunctions.PopulateGrid(ref MainForm.m_pMSU, ref zalvazoXGridIRDevicePODT, EnPortType.IR, 0, false);
			}
		}

		public override void SetInfoInMSU()
		{
			MSU thisMSU = MSUDS;
		}

		public override void ClearDataFields()
		{
			zalvazoXGridIRDevicePODT.Clean();
		}
		
		private void GetComponentPowerOnDeadTimeFromMSU()
		{
			if (SelectedComponent	!= null)
			{
				// Only values within the spinner's range (default Minimum 0 to Maximum 20) are
				// loaded; for example, 5 shows as 5 with no write back, while 25 resets the
				// spinner to Minimum.
				if (((Convert.ToDecimal(numericUpDownSec.Minimum)) <= SelectedComponent.PowerMgmt.AdjustPowerOnDeadTime) && 
						(SelectedComponent.PowerMgmt.AdjustPowerOnDeadTime <= Convert.ToDecimal(numericUpDownSec.Maximum)))
				{
					m_bValueChanged = false;
					numericUpDownSec.Value = Convert.ToDecimal(SelectedComponent.PowerMgmt.AdjustPowerOnDeadTime);
					m_bValueChanged = true;
				}
				else
				{
					// The flag stays true here, so if this changes the spinner value, the
					// ValueChanged handler writes Minimum into the component.
					numericUpDownSec.Value = numericUpDownSec.Minimum;
				}
			}
		}
		
		private void SetComponentPowerOnDeadTimeInMSU(int iPODT)
		{
			if (SelectedComponent	!= null)
			{
				SelectedComponent.PowerMgmt.AdjustPowerOnDeadTime = iPODT;
			}
		}
		
		private void zalvazoXGridIRDevicePower_GridMouseDown(object sender, MouseEventArgs e)
		{
			int iIndex = zalvazoXGridIRDevicePODT.SelectedIndex;
			// The selected row index is also the IR port number passed to
			// GetComponentByTypeAndPort.
			JalviNo.IC2.Component pComponent = MSUDS.GetComponentByTypeAndPort(EnPortType.IR, iIndex);

			// A port counts as occupied only when brand, type and model are all non-empty;
			// otherwise the previous selection is put back and the spinner is left unchanged.
			if (pComponent.Brand != "" && pComponent.Type != "" && pComponent.Model != "")
			{
				// Set before loading, because GetComponentPowerOnDeadTimeFromMSU reads
				// SelectedComponent and does nothing while it is null.
				SelectedComponent = pComponent;
				GetComponentPowerOnDeadTimeFromMSU();
				SelectedIRComponentIndex = iIndex;
			}
			else
			{
				zalvazoXGridIRDevicePODT.SelectedIndex = SelectedIRComponentIndex;
			}
		}
		
		private void numericUpDownSec_ValueChanged(object sender, EventArgs e)
		{
			if (m_bValueChanged)
			{
				// The decimal value is converted to int; with no component selected the write is
				// skipped, but the row refresh and the modify flag still run.
				SetComponentPowerOnDeadTimeInMSU(Convert.ToInt32(numericUpDownSec.Value));
				IF4CommonFunctions.UpdateGridByRow(ref zalvazoXGridIRDevicePODT, SelectedIRComponentIndex, SelectedComponent);
				MSU.m_bModify = true;
			}
		}

	}
}
