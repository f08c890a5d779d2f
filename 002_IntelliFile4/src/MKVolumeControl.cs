using System;
using System.Drawing;
using System.Windows.Forms;

using PriroBex;
using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	/// <summary>
	/// This is used to control volume ona per MK basis.  Devices and MK can also control volume.
	/// </summary>
	public class MKVolumeControl : UserControlBase
	{
		#region members

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panelMKVolumeControl;
		private PriroBex.ZalvazoXGrid nilesXGridVolumeControl;
		private PriroBex.ZalvazoShape nilesShapeVolumeControl;
		private MKLabels mkLabelsVolumeControl;
		private System.Windows.Forms.Label labelMKVolume;
		private event ptrHandleMKLabelMouseUp m_ptrHandleMKLabelMouseUp;
		private int m_iSelectedRow = 0;

        #endregion

		public MKVolumeControl(foMainForm mainForm)
		: base(mainForm)
		{
			InitializeComponent();

			// Set colors with common
			labelMKVolume.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
			panelMKVolumeControl.BackColor = CommonColor.PANEL_BACKGROUND;
			nilesShapeVolumeControl.BackRegion = CommonColor.PANEL_HEADER_TITLE;
			nilesShapeVolumeControl.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
			nilesXGridVolumeControl.HeaderBackColorRegion = CommonColor.GRID_HEADER_TITLE;

			m_ptrHandleMKLabelMouseUp = new ptrHandleMKLabelMouseUp(this.HandleMKLabelMouseUp);
			mkLabelsVolumeControl.m_ptrHandleMKLabelMouseUp += this.m_ptrHandleMKLabelMouseUp;
		}
		~MKVolumeControl()
		{
			mkLabelsVolumeControl.m_ptrHandleMKLabelMouseUp -= this.m_ptrHandleMKLabelMouseUp;
			if (this.m_ptrHandleMKLabelMouseUp != null)
			{
				this.m_ptrHandleMKLabelMouseUp = null;
			}
			System.GC.Collect();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelMKVolumeControl = new System.Windows.Forms.Panel();
			this.nilesShapeVolumeControl = new PriroBex.ZalvazoShape();
			this.nilesXGridVolumeControl = new PriroBex.ZalvazoXGrid();
			this.mkLabelsVolumeControl = new MKLabels();
			this.labelMKVolume = new System.Windows.Forms.Label();
			this.panelMKVolumeControl.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelMKVolumeControl
			// 
			this.panelMKVolumeControl.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.panelMKVolumeControl.Controls.Add(this.nilesShapeVolumeControl);
			this.panelMKVolumeControl.Controls.Add(this.nilesXGridVolumeControl);
			this.panelMKVolumeControl.Location = new System.Drawing.Point(456, 158);
			this.panelMKVolumeControl.Name = "panelMKVolumeControl";
			this.panelMKVolumeControl.Size = new System.Drawing.Size(254, 307);
			this.panelMKVolumeControl.TabIndex = 21;
			// 
			// nilesShapeVolumeControl
			// 
			this.nilesShapeVolumeControl.BackColor = System.Drawing.Color.Transparent;
			this.nilesShapeVolumeControl.BackRegion = System.Drawing.Color.Orange;
			this.nilesShapeVolumeControl.Cut = 4;
			this.nilesShapeVolumeControl.EdgeRegion = System.Drawing.Color.Black;
			this.nilesShapeVolumeControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nilesShapeVolumeControl.Location = new System.Drawing.Point(5, 7);
			this.nilesShapeVolumeControl.Name = "nilesShapeVolumeControl";
			this.nilesShapeVolumeControl.Shape = PriroBex.EnShape.Rectangle;
			this.nilesShapeVolumeControl.Size = new System.Drawing.Size(243, 23);
			this.nilesShapeVolumeControl.TabIndex = 27;
			this.nilesShapeVolumeControl.Text = "Volume and Mute Control";
			this.nilesShapeVolumeControl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// nilesXGridVolumeControl
			// 
			this.nilesXGridVolumeControl.AllowDrop = true;
			this.nilesXGridVolumeControl.Border = System.Windows.Forms.BorderStyle.Fixed3D;
			this.nilesXGridVolumeControl.ColumnAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridVolumeControl.ColumnBackColorRegion = System.Drawing.Color.White;
			this.nilesXGridVolumeControl.ColumnFont = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.nilesXGridVolumeControl.ColumnForeColor = System.Drawing.Color.Black;
			this.nilesXGridVolumeControl.ColumnSelectedBackColorRegion = System.Drawing.Color.Orange;
			this.nilesXGridVolumeControl.ColumnWrap = false;
			this.nilesXGridVolumeControl.DoubleBufferingEnabled = true;
			this.nilesXGridVolumeControl.EdgeColor = System.Drawing.Color.Navy;
			this.nilesXGridVolumeControl.EditColumnWithF2 = -1;
			this.nilesXGridVolumeControl.EnableDrag = true;
			this.nilesXGridVolumeControl.EnableDrop = false;
			this.nilesXGridVolumeControl.EnableMouseWheel = true;
			this.nilesXGridVolumeControl.GridDesign = "20!1!3!Receiver!0!Receiver!80!TV!0!TV!80!N/A!0!N/A!80!";
			this.nilesXGridVolumeControl.HeaderAlignText = System.Drawing.ContentAlignment.MiddleCenter;
			this.nilesXGridVolumeControl.HeaderBackColorRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.nilesXGridVolumeControl.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
			this.nilesXGridVolumeControl.HeaderForeColor = System.Drawing.Color.White;
			this.nilesXGridVolumeControl.HeaderWrap = true;
			this.nilesXGridVolumeControl.Location = new System.Drawing.Point(3, 36);
			this.nilesXGridVolumeControl.MaxRowDesign = 12;
			this.nilesXGridVolumeControl.Name = "nilesXGridVolumeControl";
			this.nilesXGridVolumeControl.SelectedIndex = -1;
			this.nilesXGridVolumeControl.SelectionMode = System.Windows.Forms.SelectionMode.One;
			this.nilesXGridVolumeControl.ShowSelected = true;
			this.nilesXGridVolumeControl.Size = new System.Drawing.Size(246, 268);
			this.nilesXGridVolumeControl.TabIndex = 1;
			this.nilesXGridVolumeControl.TabStop = false;
			this.nilesXGridVolumeControl.GridMouseUp += new PriroBex.SelectedMouseDeleg(this.nilesXGridVolumeControl_GridMouseUp);
			// 
			// mkLabelsVolumeControl
			// 
			this.mkLabelsVolumeControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(249)))), ((int)(((byte)(250)))));
			this.mkLabelsVolumeControl.FirstAssignedMKRow = 0;
			this.mkLabelsVolumeControl.Location = new System.Drawing.Point(309, 156);
			this.mkLabelsVolumeControl.Name = "mkLabelsVolumeControl";
			this.mkLabelsVolumeControl.Size = new System.Drawing.Size(144, 313);
			this.mkLabelsVolumeControl.TabIndex = 23;
			// 
			// labelMKVolume
			// 
			this.labelMKVolume.AutoSize = true;
			this.labelMKVolume.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelMKVolume.Location = new System.Drawing.Point(192, 18);
			this.labelMKVolume.Name = "labelMKVolume";
			this.labelMKVolume.Size = new System.Drawing.Size(635, 29);
			this.labelMKVolume.TabIndex = 25;
			this.labelMKVolume.Text = "Select What Controls the Volume for Each Master Key";
			this.labelMKVolume.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// MKVolumeControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.labelMKVolume);
			this.Controls.Add(this.mkLabelsVolumeControl);
			this.Controls.Add(this.panelMKVolumeControl);
			this.Name = "MKVolumeControl";
			this.Size = new System.Drawing.Size(1018, 888);
			this.panelMKVolumeControl.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Methods
		private void PopulateVolumeGrid()
		{
			// iterate through master keys
			for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
			{
				UpdateVolumeGridRow(i);
				// if this is unassigned row and is a TV or single tv GUI, disable this row
				if (i == (int)EnDataType.dtReceiver)
				{
					if (MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY || MSUDS.TvSetup == EnMSUTvSetup.TV_ARRAY)
					{
							nilesXGridVolumeControl.DisableRow(i);
					}
				}
				
				// Disable the row if the switch selected is bypass automation for any MK
				MasterKey mk = MSUDS[i];
				// Bypassed master keys are disabled in both grids, and this also keeps the
				// punch-through pass away from them.
				if (mk.AutomationBypass)
				{
					nilesXGridVolumeControl.DisableRow(i);
					mkLabelsVolumeControl.DisableRow(i);
				}

			}
		}


		private void UpdateVolumeGridRow(int iRow)
		{
			// clean the row

			nilesXGridVolumeControl.CleanItem(iRow);

			// fill in based on controld method
			switch (MSUDS[iRow].VolumeControl)
			{
                // Column 0 is Receiver, 1 is TV and 2 is the device; any other value leaves the
                // row blank.
                case EnMKVolumeControl.REC:
                    nilesXGridVolumeControl.SetItemText(iRow, 0, "X");
					break;

				case EnMKVolumeControl.TV:
					nilesXGridVolumeControl.SetItemText(iRow, 1, "X");
					break;
				case EnMKVolumeControl.LEAVE_ALONE:
					nilesXGridVolumeControl.SetItemText(iRow, 2, "X");
					break;
				
			}
		}
		#endregion
		#region Public Helper Functions

		public override void GetInfoFromMSU()
		{
			//Clear Entries First
			ClearDataFields();
			if (MSUDS != null)
			{
				nilesXGridVolumeControl.MaxRowDesign = MSUDS.MaxMasterKeys;
				// resize the grid
				int iGridHeight = (int)(20.6 * ((double)MSUDS.MaxMasterKeys + 1));
				nilesXGridVolumeControl.Height = iGridHeight;
				// The extra 41 covers the title shape above the grid, which starts at 36, plus a
				// bottom margin.
				panelMKVolumeControl.Height = iGridHeight + 41;
				mkLabelsVolumeControl.SetRefToMainForm(MainForm);
				mkLabelsVolumeControl.PopulateGrid();
				PopulateVolumeGrid();
				// Zero means no master key is assigned, and then nothing is selected.
				m_iSelectedRow = mkLabelsVolumeControl.FirstAssignedMKRow;
				if (m_iSelectedRow != 0)
				{
					SetAllGridsToRow(m_iSelectedRow);
				}

			}
		}

		public override void SetInfoInMSU()
		{
			if (MSUDS != null)
			{
				// need to link up double button for volume control handheld keys.  this is why it needs to be
				// last
				SetVolumePunchThroughForMKs();
			}
		}

		// punch through the vol+ and vol- via device or the Receiver

		private void SetVolumePunchThroughForMKs()
		{
			MasterKey mk = null;
			string strRetVal = "";
			// Key codes and names pair by index: 11 is Mute, 12 is VOL +, 13 is VOL -. The inner
			// loop runs to 3, so both arrays must keep this length and order.
			int[] PressedButtons = new int[] { 11, 12, 13 };
			string[] strNames = new string[] { "Mute", "VOL +", "VOL -" };
			// go through masterkeys
			for (int iMasterKeys = 1; iMasterKeys <= MSUDS.MaxMasterKeys; iMasterKeys++)
			{
				// Only master keys with a label and an enabled grid row are changed, so bypassed
				// rows and disabled receiver rows keep their keys.
				mk = MSUDS[iMasterKeys];
				// only do for assigned masterkeys and enabled rows in the grid
				if (mk != null && mk.Label != "" && nilesXGridVolumeControl.IsRowEnabled(iMasterKeys))
				{

					for (int i = 0; i < 3; i++)
					{
						int iPressedButton = PressedButtons[i];
						// find the handheld key
						HandheldKey hk = mk[0, iPressedButton];
						if (mk.VolumeControl == EnMKVolumeControl.REC || mk.VolumeControl == EnMKVolumeControl.TV)
						{
                            // Only a one-step sequence whose key code is the button itself counts
                            // as a volume punch-through; longer sequences are left untouched.
                            if (hk != null && hk.Sequence.GetCount() == 1)
                            {
                                SeqItem si = hk.Sequence[0];
                                int iVolume = si.KeyCode;
                                // test if this a volume key punch through
                                if (iVolume == iPressedButton)
                                {
                                    // An empty result clears the key's sequence and function key;
                                    // any other result keeps the key.
                                    strRetVal = mk.UseVolumePunchThrough(ref si);
                                    if (strRetVal == "")
                                    {
                                        hk.Sequence.Clear();
                                        mk.ClearFunctionKey(iPressedButton);
                                    }
                                    else
                                    {
                                        //Make sure that these keys are not deleted from IoF in case of SH IR,B RS232, RS232 fromat and T/S Format.
                                        if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS ||
                                            MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY
                                            )
                                        {
                                            if (hk.DisplayMode == 0)
                                            {
                                                hk.DisplayMode = 1;
                                            }
                                        }
                                    }
                                }

                            }
						    else if (hk == null)
						    {
                                // With no key yet, a bare item holding only the key code is
                                // offered; a handheld key named from strNames is created only when
                                // the result is non-empty.
                                SeqItem smpp = new SeqItem();
                                smpp.KeyCode = (byte)iPressedButton;
                                strRetVal = mk.UseVolumePunchThrough(ref smpp);

                                //Make sure that these keys are not deleted from IoF in case of SH IR,B RS232, RS232 fromat and T/S Format.
                                if (strRetVal != "")
                                {
                                    //add seq item and function key
                                    HandheldKey hkSmppMute = new HandheldKey(mk.HandheldType, iPressedButton, false);
                                    hkSmppMute.Label = strNames[i];
                                    hkSmppMute.Sequence.AddItem(smpp);

                                    if (MSUDS.HandheldType == EnHandheldType.IREMOTE_TS ||
                                        MSUDS.HandheldType == EnHandheldType.IREMOTE_TS_ONLY
                                        )
                                    {
                                        hkSmppMute.DisplayMode = 1;
                                    }

                                    mk.AddFunctionKey(iPressedButton, hkSmppMute);
                                }
						    }
						}
						else if (mk.VolumeControl == EnMKVolumeControl.LEAVE_ALONE)
						{
							// first let's see if there are any existing key presses and if not, add them
							if (hk == null)
							{
								// get the component to mape this to
								JalviNo.IC2.Component c = MSUDS.GetComponentByTypeAndPort(mk.ComponentPortType, mk.ComponentPort);
								// No key yet, so a mapped key is added, pointing at the component
								// on this master key's port type and port.
								mk.AddMappedFunctionKey(iPressedButton, c, strNames[i], (EnSeqDataType)mk.ComponentPortType);
							}
							// otherwise point an existing single step sequence at the component port
							else if (hk.Sequence.GetCount() == 1)
							{
								// An existing one-step key is redirected to the master key's
								// component; longer sequences are not changed.
								SeqItem si = hk.Sequence[0];
								si.SeqDataType = (EnSeqDataType)mk.ComponentPortType;
								// The byte cast keeps only the low 8 bits, so a port above 255
								// wraps.
								si.Port = (byte)mk.ComponentPort;
							}
						}
					}
				}
			}
		}

		public override void ClearDataFields()
		{
		}

		#endregion
		// common control point and click event handler.  this is supposed to select Mk from any non specific click
		// on the screen (possible the only way to do this).
		public void HandleMKLabelMouseUp(int iSelectedMKRow)
		{
			// Label rows start at 0 and grid rows start at 1, hence the +1.
			nilesXGridVolumeControl.SelectedIndex = iSelectedMKRow + 1;
		}
		#region events
		private void nilesXGridVolumeControl_GridMouseUp(object sender, MouseEventArgs e)
		{
			// Determine where the mouse is pressed
			int iRow = 0;
			int iCol = 0;
			// The cursor position comes from Control.MousePosition in screen coordinates, not from
			// the event arguments.
			nilesXGridVolumeControl.GetRowColumnFromPoint(Control.MousePosition, ref iRow, ref iCol);
			if (iRow > 0)
			{
				// The row is recorded before the completeness check, so the highlight moves even
				// when the change is refused.
				m_iSelectedRow = iRow;
				mkLabelsVolumeControl.SetSelectedRow(iRow - 1);
				// if the mk is not completely setup do not allow this
				if (MSUDS[iRow].Label == "" ||
					MSUDS[iRow].ComponentPortType == EnPortType.NONE ||
					MSUDS[iRow].ComponentPort <= 0)
				{
					return;
				}
				// The column index selects from this array: 0 Receiver, 1 TV, 2 Device, the same
				// order as the grid columns and UpdateVolumeGridRow.
				EnMKVolumeControl[] vctValues = new EnMKVolumeControl[] { EnMKVolumeControl.REC, 
                                                                          EnMKVolumeControl.TV,
                                                                        EnMKVolumeControl.LEAVE_ALONE};

				// set the MK value
				MSUDS[iRow].VolumeControl = vctValues[iCol];
				UpdateVolumeGridRow(iRow);
				MSU.m_bModify = true;
			}
			// if the user clicks below on the blank grid or Mk labels control
			// go select top one or top one assigned
			else
			{
				// A click outside any data row restores the last selected row; with zero nothing
				// happens.
				SetAllGridsToRow(m_iSelectedRow);
			}
		}
        #endregion

        // highlights the master key grid and the grids based on an example MK row
        private void SetAllGridsToRow(int iRow)
        {
            if (iRow > 0)
            {
                nilesXGridVolumeControl.SelectedIndex = iRow;
                mkLabelsVolumeControl.SetSelectedRow(iRow - 1);
            }
        }
    }
}
