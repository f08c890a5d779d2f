/*
 * A page with three linked list boxes lets the user choose a brand, type and model from the owner
 * form's IR or RS232 catalog, then builds file names from that choice and switches to the next
 * screen. Setting DeviceType fills the Brand box and selects its first entry, which raises
 * SelectedIndexChanged and in turn fills the Type box and then the Model box. The Edit button
 * checks each box, composes the device path and bare file name, stores both on the owner and calls
 * SelectScreen. Hover tooltips share m_enCurrControl, m_hToolTip and a timer: MouseEnter arms a
 * 700 ms timer, Tick shows the text near the cursor, and MouseLeave hides and disposes the
 * tooltip.
 */
using System;
using System.Collections;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Zalvazo;
using PriroBex;

namespace IRCapture
{
	public class SelectComponentPage : UserControl
	{

		// private constants
		private const string TOOLTIP_LISTBOX_BRAND									= "Select one existent Brand";
		private const string TOOLTIP_LISTBOX_TYPE										= "Select one existent Type";
		private const string TOOLTIP_LISTBOX_MODEL									= "Select one existent Model";
		private const string TOOLTIP_BUTTON_MODIFY									= "Click to Edit a Library";
		private const string TOOLTIP_BUTTON_MODIFY_IR								= "Click to Edit an IR Library";
		private const string TOOLTIP_BUTTON_MODIFY_RS232						= "Click to Edit a RS232 Library";
		private const string TOOLTIP_BUTTON_CANCEL_EDIT_COMPONENT	  = "Click to go back";
		
		// private vars
		private IRCaptureForm			m_Owner;
		/// <summary>
		/// Holds -1 until DeviceType is set, and is compared against the DEVICE_TYPE.IR and RS232
		/// values; any other value leaves the boxes untouched and gives paths with no folder prefix
		/// or extension.
		/// </summary>
		private int								m_iDeviceType;
		/// <summary>
		/// Records which control the pending or visible tooltip belongs to; CTRL_NONE means none,
		/// and Tick and DestroyToolTip both switch on it.
		/// </summary>
		private EnEditCompControls				m_enCurrControl;
		/// <summary>
		/// A new ToolTip is made for each hover and disposed in DestroyToolTip, so it is null
		/// whenever no tooltip is pending.
		/// </summary>
		private ToolTip								m_hToolTip;

		// behavior
		//	  ctor			Notes
		public SelectComponentPage()
		{
			// This constructor does not call InitializeComponent, so the child controls are not
			// created and m_Owner stays null; only the owner-taking constructor builds the page.
			m_Owner				= null;
			m_iDeviceType		  = -1;
			m_enCurrControl		= EnEditCompControls.CTRL_NONE;
			m_hToolTip			= null;
		}

		//	  ctor			Notes
		public SelectComponentPage(IRCaptureForm owner)
		{
			// The controls are created and their handlers wired before m_Owner is assigned, but no
			// selection happens here, so no handler reaches m_Owner yet.
			InitializeComponent();
			m_Owner				= owner;
			m_iDeviceType		  = -1;
			m_enCurrControl		= EnEditCompControls.CTRL_NONE;
			m_hToolTip			= null;
		}

		//	  CloseToolTip		Notes
		public void CloseToolTip()
		{
			// destroy the tooltip if it still exists
			DestroyToolTip();
		}
	
		//	  DeviceType				Notes
		public int DeviceType
		{
			set
			{
				// Every assignment, even of the same value, rebuilds all three boxes and resets
				// each selection to its first entry.
				m_iDeviceType = value;
				FillBandTypeAndModel();
			}
		}

		//	  FillBandTypeAndModel		Notes
		private void FillBandTypeAndModel()
		{
			// Device types other than IR and RS232 match no case, and the boxes keep their current
			// contents.
			switch(m_iDeviceType)
			{
				case (int)DEVICE_TYPE.IR:
					LoadBrand(m_Owner.NIRFiles);
					break;
				case (int)DEVICE_TYPE.RS232:
					LoadBrand(m_Owner.RS232Files);
					break;
			}

		}

		//	  LoadBrand		Notes
		private void LoadBrand(System.Collections.ArrayList aBrands)
		{

			// clean the listboxes, since we will be adding the Brands again.
			listBoxBrand.Items.Clear();
			// Clearing leaves SelectedIndex at -1, and the SelectedIndexChanged handlers skip -1,
			// so clearing does not load types or models.
			listBoxBrand.Text = "";
			listBoxType.Items.Clear();
			listBoxType.Text = "";
			listBoxModel.Items.Clear();
			listBoxModel.Text = "";

			// fill the listboxes again
			for(int j=0; j<aBrands.Count;j++)
			{
				// Brands are added in array order, so a Brand box index maps straight back to the
				// same element of aBrands in LoadType and LoadModel.
				IRCaptureForm.StBrand b = (IRCaptureForm.StBrand)aBrands[j];
				listBoxBrand.Items.Add(b.strBrand);
			}

			// put the cursor pointing at the top of the list so the type fields are refreshed accordingly
			if(aBrands.Count != 0)
				listBoxBrand.SelectedIndex = 0;
		}

		//	  LoadType		Notes
		private void LoadType(System.Collections.ArrayList aBrands)
		{
			
			// Indexes aBrands with the Brand box selection, which relies on the box holding
			// exactly aBrands' names in order; selecting the third brand gives index 2 and so
			// aBrands[2].
			IRCaptureForm.StBrand b		  = (IRCaptureForm.StBrand)aBrands[listBoxBrand.SelectedIndex];
		
			// clean Type and Model box
			listBoxType.Items.Clear();
			listBoxType.Text = "";
			listBoxModel.Items.Clear();
			listBoxModel.Text = "";

			// load the Types
			for(int j=0; j<b.aTypes.Count;j++)
			{
				// Types are added in aTypes order so that the Type box index can index b.aTypes in
				// LoadModel.
				IRCaptureForm.StType t = (IRCaptureForm.StType)b.aTypes[j];
				listBoxType.Items.Add(t.strType);
			}

			// put the cursor pointing at the top of the list so the model fields are refreshed accordingly
			if(b.aTypes.Count != 0)
				listBoxType.SelectedIndex = 0;
		}

		//	  LoadModel		Notes
		private void LoadModel(System.Collections.ArrayList aBrands)
		{
			IRCaptureForm.StBrand b		  = (IRCaptureForm.StBrand)aBrands[listBoxBrand.SelectedIndex];
			// Both indexes are read again from the boxes; the caller checks only that the Type
			// index is not -1.
			IRCaptureForm.StType t		  = (IRCaptureForm.StType)b.aTypes[listBoxType.SelectedIndex];
		
			// clean Model box
			listBoxModel.Items.Clear();
			listBoxModel.Text = "";

			// load the Models
			for(int j=0; j<t.aModels.Count;j++)
			{
				// Models are plain strings in aModels, unlike brands and types, which are structs.
				string strModel = (string)t.aModels[j];
				listBoxModel.Items.Add(strModel);
			}

			// put the cursor pointing at the top of the list
			if(t.aModels.Count != 0)
				listBoxModel.SelectedIndex = 0;
		}


		// event handlers
		//	  listBox1_SelectedIndexChanged		Notes
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// load additional items
			if(listBoxBrand.SelectedIndex != -1)
			{
				// Runs both for user clicks and for the SelectedIndex = 0 set in LoadBrand, which
				// is what fills the Type box.
				switch(m_iDeviceType)
				{
					case (int)DEVICE_TYPE.IR:
						LoadType(m_Owner.NIRFiles);
						break;
					case (int)DEVICE_TYPE.RS232:
						LoadType(m_Owner.RS232Files);
						break;
				}
			}
		}

		//	  listBox2_SelectedIndexChanged		Notes
		private void listBox2_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// load additional items
			if(listBoxType.SelectedIndex != -1)
			{
				// Fires when LoadType selects the first type, which fills the Model box.
				switch(m_iDeviceType)
				{
					case (int)DEVICE_TYPE.IR:
						LoadModel(m_Owner.NIRFiles);
						break;
					case (int)DEVICE_TYPE.RS232:
						LoadModel(m_Owner.RS232Files);
						break;
				}
			}
		}

		//	  zalvazoButton1_Click			Notes
		private void zalvazoButton1_Click(object sender, System.EventArgs e)
		{

			// verify if there's one brand, type or model selected
			string strPathIN	= "";
			string strPathBTM	= "";
			// A box passes if it has a selected item or non-empty Text; brand, type and model are
			// checked in that order, and only the first missing one is reported.
			if(listBoxBrand.SelectedIndex == -1 && listBoxBrand.Text.CompareTo("") == 0)
			{
				MessageBox.Show("You have to fill or select one Brand", "Missing Brand", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(listBoxType.SelectedIndex == -1 && listBoxType.Text.CompareTo("") == 0)
			{
					MessageBox.Show("You have to fill or select one Type", "Missing Type", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else if(listBoxModel.SelectedIndex == -1 && listBoxModel.Text.CompareTo("") == 0)
			{
				MessageBox.Show("You have to fill or select one Model", "Missing Model", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			else
			{
				// if the brand, type, or model text doesn't exist in the listbox, we are creating it
				switch(m_iDeviceType)
				{
					case (int)DEVICE_TYPE.IR:
						// The escaped backslash makes this a relative folder prefix that the file
						// name below is appended to.
						strPathIN  = "IR Files\\";
						break;
					case (int)DEVICE_TYPE.RS232:
						strPathIN  = "RS232 Files\\";
						break;
					default:
						break;
					}

				// For brand "BrandA", type "TV" and model "M100" on IR, strPathIN becomes "IR
				// Files\BrandA_TV_M100" and gets ".NIR" below.
				strPathIN		+= listBoxBrand.Text + "_" + listBoxType.Text + "_" + listBoxModel.Text;
				strPathBTM	= listBoxBrand.Text + "_" + listBoxType.Text + "_" + listBoxModel.Text;

				switch(m_iDeviceType)
				{
					case (int)DEVICE_TYPE.IR:
						strPathIN		+= ".NIR";
						strPathBTM	+= ".NIR";
						// Besides the extension, the owner's file type is set to match the chosen
						// device type.
						m_Owner.DeviceType = IRCaptureForm.EnFileType.NIR_FILES;
						break;
					case (int)DEVICE_TYPE.RS232:
						strPathIN		+= ".NR2";
						strPathBTM	+= ".NR2";
						m_Owner.DeviceType = IRCaptureForm.EnFileType.RS232_FILES;
						break;
					default:
						break;
					}

				// we have to store the device name in the m_Owner for persistent store use
				m_Owner.FilenameDevice = strPathIN;
				// FilenameBTM holds the same name without the folder prefix, for example
				// "BrandA_TV_M100.NIR".
				m_Owner.FilenameBTM    = strPathBTM;

				// show the next screen
				IRCaptureForm.Instance().SelectScreen(m_iDeviceType, (int)INCLUDE_COMPONENT_PAGES.PAGE_INCLUDE_COMPONENTS, 0);
			}
		}

		//	  zalvazoButton2_Click			Notes
		private void zalvazoButton2_Click(object sender, System.EventArgs e)
		{
			// The same first argument is passed whatever the device type, and no state on the
			// owner is changed.
			IRCaptureForm.Instance().SelectScreen((int)EDIT_COMPONENT_PAGES.PAGE_IR_MODIFY_LIBRARY,(int)INCLUDE_COMPONENT_PAGES.PAGE_INCLUDE_COMPONENTS, 0);
		}

		//	  listBoxBrand_MouseEnter		Notes
		private void listBoxBrand_MouseEnter(object sender, System.EventArgs e)
		{
			// we have to draw the tip
			CreateToolTip(EnEditCompControls.CTRL_LISTBOX_BRAND);
		}
	
		//	  listBoxBrand_MouseLeave		Notes
		private void listBoxBrand_MouseLeave(object sender, System.EventArgs e)
		{
			// we have to destroy the tip
			DestroyToolTip();
		}
	
		//	  listBoxType_MouseEnter		Notes
		private void listBoxType_MouseEnter(object sender, System.EventArgs e)
		{
			// we have to draw the tip
			CreateToolTip(EnEditCompControls.CTRL_LISTBOX_TYPE);
		}
	
		//	  listBoxType_MouseLeave		Notes
		private void listBoxType_MouseLeave(object sender, System.EventArgs e)
		{
			// we have to destroy the tip
			DestroyToolTip();
		}
	
		//	  listBoxModel_MouseEnter		Notes
		private void listBoxModel_MouseEnter(object sender, System.EventArgs e)
		{
			// we have to draw the tip
			CreateToolTip(EnEditCompControls.CTRL_LISTBOX_MODEL);
		}

		//	  listBoxModel_MouseLeave		Notes
		private void listBoxModel_MouseLeave(object sender, System.EventArgs e)
		{
			// we have to destroy the tip
			DestroyToolTip();
		}
	
		//	  buttonModify_MouseEnter			Notes
		private void buttonModify_MouseEnter(object sender, System.EventArgs e)
		{
			// we have to draw the tip
			CreateToolTip(EnEditCompControls.CTRL_BUTTON_EDIT);
		}

		//	  buttonModify_MouseLeave			Notes
		private void buttonModify_MouseLeave(object sender, System.EventArgs e)
		{
			// we have to destroy the tip
			DestroyToolTip();
		}
	
		//	  buttonEditCancel_MouseEnter		Notes
		private void buttonEditCancel_MouseEnter(object sender, System.EventArgs e)
		{
			// we have to draw the tip
			CreateToolTip(EnEditCompControls.CTRL_BUTTON_CANCEL);
		}

		//	  buttonEditCancel_MouseLeave		Notes
		private void buttonEditCancel_MouseLeave(object sender, System.EventArgs e)
		{
			// we have to destroy the tip
			DestroyToolTip();
		}

		//	  CreateToolTip								Notes
		private void CreateToolTip(EnEditCompControls ctrl)
		{
			// Clears any earlier tooltip first, so at most one ToolTip and one pending tick exist
			// at a time.
			DestroyToolTip();
		
			// set the timer to the desired interval
			timerEditComponent.Interval	= 700;
			// activate the timer
			timerEditComponent.Enabled	  = true;

			// store the new control creating the tooltip
			m_enCurrControl				      = ctrl;
      
			switch(m_enCurrControl)
			{
				case EnEditCompControls.CTRL_LISTBOX_BRAND:
					// Created inside the components container, so disposing the page also disposes
					// it; the empty caption registers the control without automatic hover text,
					// and the real text appears only through the Show call in the timer tick.
					m_hToolTip = new ToolTip(components);
					m_hToolTip.SetToolTip(listBoxBrand,"");
					break;

				case EnEditCompControls.CTRL_LISTBOX_TYPE:
					m_hToolTip = new ToolTip(components);
					m_hToolTip.SetToolTip(listBoxType,"");
					break;

				case EnEditCompControls.CTRL_LISTBOX_MODEL:
					m_hToolTip = new ToolTip(components);
					m_hToolTip.SetToolTip(listBoxModel,"");
					break;

				case EnEditCompControls.CTRL_BUTTON_EDIT:
					m_hToolTip = new ToolTip(components);
					m_hToolTip.SetToolTip(buttonModify,"");
					break;

				case EnEditCompControls.CTRL_BUTTON_CANCEL:
					m_hToolTip = new ToolTip(components);
					m_hToolTip.SetToolTip(buttonEditCancel,"");
					break;
			}
		}
		//	  DestroyToolTip				Notes
		private void DestroyToolTip()
		{
			// Hide needs the control that Show used, so m_enCurrControl must still name it here,
			// which is why it is reset only after this switch.
			if(m_hToolTip != null)
			{
				switch(m_enCurrControl)
				{
					case EnEditCompControls.CTRL_LISTBOX_BRAND:
						m_hToolTip.Hide(listBoxBrand);
						break;

					case EnEditCompControls.CTRL_LISTBOX_TYPE:
						m_hToolTip.Hide(listBoxType);
						break;

					case EnEditCompControls.CTRL_LISTBOX_MODEL:
						m_hToolTip.Hide(listBoxModel);
						break;

					case EnEditCompControls.CTRL_BUTTON_EDIT:
						m_hToolTip.Hide(buttonModify);
						break;

					case EnEditCompControls.CTRL_BUTTON_CANCEL:
						m_hToolTip.Hide(buttonEditCancel);
						break;
				}
			}

            // Stopping the timer keeps a pending tick from firing after the mouse has left; a tick
            // with CTRL_NONE matches no case.
            m_enCurrControl				    = EnEditCompControls.CTRL_NONE;
			    timerEditComponent.Enabled	= false;

			if(m_hToolTip != null)
			{
				m_hToolTip.Dispose();
				m_hToolTip					    = null;
			}

			GC.Collect();
		}

		//	  timerEditComponent_Tick		Notes
		private void timerEditComponent_Tick(object sender, System.EventArgs e)
		{
			// Disabling the timer at once makes each hover show its tooltip a single time.
			timerEditComponent.Enabled	= false;
			Point p;

			switch(m_enCurrControl)
			{
				case EnEditCompControls.CTRL_LISTBOX_BRAND:
					// The screen mouse position is converted to the list box's client coordinates
					// and offset 15 right and 3 down for 7000 ms; a mouse at client (40,100) puts
					// the tip at (55,103).
					p = listBoxBrand.PointToClient(Control.MousePosition);
					m_hToolTip.Show(TOOLTIP_LISTBOX_BRAND, listBoxBrand, p.X+15, p.Y+3, 7000);
					break;

				case EnEditCompControls.CTRL_LISTBOX_TYPE:
					p = listBoxType.PointToClient(Control.MousePosition);
					m_hToolTip.Show(TOOLTIP_LISTBOX_TYPE, listBoxType, p.X+15, p.Y+3, 7000);
					break;

				case EnEditCompControls.CTRL_LISTBOX_MODEL:
					p = listBoxModel.PointToClient(Control.MousePosition);
					m_hToolTip.Show(TOOLTIP_LISTBOX_MODEL, listBoxModel, p.X+15, p.Y+3, 7000);
					break;

				case EnEditCompControls.CTRL_BUTTON_EDIT:
					p = buttonModify.PointToClient(Control.MousePosition);
					// The Edit button text depends on device type, and -1 or any unknown type gets
					// the generic text.
					if(m_iDeviceType == (int)DEVICE_TYPE.IR)
					{
						m_hToolTip.Show(TOOLTIP_BUTTON_MODIFY_IR, buttonModify, p.X+15, p.Y+3, 7000);
					}
					else if(m_iDeviceType == (int)DEVICE_TYPE.RS232)
          			{
						m_hToolTip.Show(TOOLTIP_BUTTON_MODIFY_RS232, buttonModify, p.X+15, p.Y+3, 7000);
          			}
					else
          			{
                m_hToolTip.Show(TOOLTIP_BUTTON_MODIFY, buttonModify, p.X+15, p.Y+3, 7000);
					}
					break;

				case EnEditCompControls.CTRL_BUTTON_CANCEL:
					p = buttonEditCancel.PointToClient(Control.MousePosition);
					m_hToolTip.Show(TOOLTIP_BUTTON_CANCEL_EDIT_COMPONENT, buttonEditCancel, p.X+15, p.Y+3, 7000);
					break;
			}
		}
		
		// overridden members
		//	  Dispose							Notes
		protected override void Dispose( bool disposing )
		{
			// components owns the timer and every ToolTip made in CreateToolTip, so this releases
			// them as well.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// call our base class
			base.Dispose(disposing);
		}
		
		// automatically generated
		// Windows Form Designer support methods

		//	  InitializeComponent		Notes
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.listBoxBrand = new System.Windows.Forms.ListBox();
			this.listBoxType = new System.Windows.Forms.ListBox();
			this.listBoxModel = new System.Windows.Forms.ListBox();
			this.zalvazoShape1 = new PriroBex.ZalvazoShape();
			this.zalvazoShape2 = new PriroBex.ZalvazoShape();
			this.zalvazoShape3 = new PriroBex.ZalvazoShape();
			this.buttonModify = new PriroBex.ZalvazoButton();
			this.buttonEditCancel = new PriroBex.ZalvazoButton();
			this.timerEditComponent = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// listBoxBrand
			// 
			this.listBoxBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBoxBrand.FormattingEnabled = true;
			this.listBoxBrand.ItemHeight = 18;
			this.listBoxBrand.Location = new System.Drawing.Point(132, 49);
			this.listBoxBrand.Name = "listBoxBrand";
			this.listBoxBrand.Size = new System.Drawing.Size(220, 562);
			this.listBoxBrand.TabIndex = 1;
			this.listBoxBrand.MouseEnter += new System.EventHandler(this.listBoxBrand_MouseEnter);
			this.listBoxBrand.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			this.listBoxBrand.MouseLeave += new System.EventHandler(this.listBoxBrand_MouseLeave);
			// 
			// listBoxType
			// 
			this.listBoxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBoxType.FormattingEnabled = true;
			this.listBoxType.ItemHeight = 18;
			this.listBoxType.Location = new System.Drawing.Point(398, 49);
			this.listBoxType.Name = "listBoxType";
			this.listBoxType.Size = new System.Drawing.Size(220, 562);
			this.listBoxType.TabIndex = 3;
			this.listBoxType.MouseEnter += new System.EventHandler(this.listBoxType_MouseEnter);
			this.listBoxType.SelectedIndexChanged += new System.EventHandler(this.listBox2_SelectedIndexChanged);
			this.listBoxType.MouseLeave += new System.EventHandler(this.listBoxType_MouseLeave);
			// 
			// listBoxModel
			// 
			this.listBoxModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listBoxModel.FormattingEnabled = true;
			this.listBoxModel.ItemHeight = 18;
			this.listBoxModel.Location = new System.Drawing.Point(664, 49);
			this.listBoxModel.Name = "listBoxModel";
			this.listBoxModel.Size = new System.Drawing.Size(220, 562);
			this.listBoxModel.TabIndex = 5;
			this.listBoxModel.MouseEnter += new System.EventHandler(this.listBoxModel_MouseEnter);
			this.listBoxModel.MouseLeave += new System.EventHandler(this.listBoxModel_MouseLeave);
			// 
			// zalvazoShape1
			// 
			this.zalvazoShape1.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShape1.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.zalvazoShape1.Cut = 4;
			this.zalvazoShape1.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zalvazoShape1.ForeColor = System.Drawing.Color.White;
			this.zalvazoShape1.Location = new System.Drawing.Point(132, 23);
			this.zalvazoShape1.Name = "zalvazoShape1";
			this.zalvazoShape1.Shape = PriroBex.EnShape.RoundCorner;
			this.zalvazoShape1.Size = new System.Drawing.Size(220, 23);
			this.zalvazoShape1.TabIndex = 0;
			this.zalvazoShape1.Text = "Brand";
			this.zalvazoShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoShape2
			// 
			this.zalvazoShape2.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShape2.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.zalvazoShape2.Cut = 4;
			this.zalvazoShape2.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zalvazoShape2.ForeColor = System.Drawing.Color.White;
			this.zalvazoShape2.Location = new System.Drawing.Point(398, 23);
			this.zalvazoShape2.Name = "zalvazoShape2";
			this.zalvazoShape2.Shape = PriroBex.EnShape.RoundCorner;
			this.zalvazoShape2.Size = new System.Drawing.Size(220, 23);
			this.zalvazoShape2.TabIndex = 2;
			this.zalvazoShape2.Text = "Type";
			this.zalvazoShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// zalvazoShape3
			// 
			this.zalvazoShape3.BackColor = System.Drawing.Color.Transparent;
			this.zalvazoShape3.BackRegion = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(41)))), ((int)(((byte)(122)))));
			this.zalvazoShape3.Cut = 4;
			this.zalvazoShape3.EdgeRegion = System.Drawing.Color.Black;
			this.zalvazoShape3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.zalvazoShape3.ForeColor = System.Drawing.Color.White;
			this.zalvazoShape3.Location = new System.Drawing.Point(664, 23);
			this.zalvazoShape3.Name = "zalvazoShape3";
			this.zalvazoShape3.Shape = PriroBex.EnShape.RoundCorner;
			this.zalvazoShape3.Size = new System.Drawing.Size(220, 23);
			this.zalvazoShape3.TabIndex = 4;
			this.zalvazoShape3.Text = "Model";
			this.zalvazoShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonModify
			// 
			this.buttonModify.BackColor = System.Drawing.Color.Transparent;
			this.buttonModify.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonModify.ForeColor = System.Drawing.Color.White;
			this.buttonModify.Location = new System.Drawing.Point(331, 648);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Scheme = PriroBex.EnSchemes.DarkGray;
			this.buttonModify.Size = new System.Drawing.Size(139, 39);
			this.buttonModify.TabIndex = 6;
			this.buttonModify.Text = "Edit";
			this.buttonModify.UseVisualStyleBackColor = true;
			this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
			this.buttonModify.Click += new System.EventHandler(this.zalvazoButton1_Click);
			this.buttonModify.MouseEnter += new System.EventHandler(this.buttonModify_MouseEnter);
			// 
			// buttonEditCancel
			// 
			this.buttonEditCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonEditCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.buttonEditCancel.ForeColor = System.Drawing.Color.White;
			this.buttonEditCancel.Location = new System.Drawing.Point(546, 648);
			this.buttonEditCancel.Name = "buttonEditCancel";
			this.buttonEditCancel.Scheme = PriroBex.EnSchemes.DarkGray;
			this.buttonEditCancel.Size = new System.Drawing.Size(139, 39);
			this.buttonEditCancel.TabIndex = 7;
			this.buttonEditCancel.Text = "Cancel";
			this.buttonEditCancel.UseVisualStyleBackColor = true;
			this.buttonEditCancel.MouseLeave += new System.EventHandler(this.buttonEditCancel_MouseLeave);
			this.buttonEditCancel.Click += new System.EventHandler(this.zalvazoButton2_Click);
			this.buttonEditCancel.MouseEnter += new System.EventHandler(this.buttonEditCancel_MouseEnter);
			// 
			// timerEditComponent
			// 
			this.timerEditComponent.Tick += new System.EventHandler(this.timerEditComponent_Tick);
			// 
			// SelectComponentPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.buttonEditCancel);
			this.Controls.Add(this.buttonModify);
			this.Controls.Add(this.zalvazoShape3);
			this.Controls.Add(this.zalvazoShape2);
			this.Controls.Add(this.zalvazoShape1);
			this.Controls.Add(this.listBoxModel);
			this.Controls.Add(this.listBoxType);
			this.Controls.Add(this.listBoxBrand);
			this.Name = "SelectComponentPage";
			this.Size = new System.Drawing.Size(1016, 710);
			this.ResumeLayout(false);

		}

		// private enums
		private enum EnEditCompControls
		{
			/// <summary>
			/// Marks the state with no tooltip pending; DestroyToolTip always returns
			/// m_enCurrControl to this value.
			/// </summary>
			CTRL_NONE, // No Control selected
			CTRL_LISTBOX_BRAND,
			CTRL_LISTBOX_TYPE,
			CTRL_LISTBOX_MODEL,
			CTRL_BUTTON_EDIT,
			CTRL_BUTTON_CANCEL,
		}

		// componentized classes
		private System.ComponentModel.IContainer components = null;

		// controls
		private System.Windows.Forms.ListBox listBoxBrand;
		private System.Windows.Forms.ListBox listBoxType;
		private System.Windows.Forms.ListBox listBoxModel;
		private PriroBex.ZalvazoShape zalvazoShape1;
		private PriroBex.ZalvazoShape zalvazoShape2;
		private PriroBex.ZalvazoShape zalvazoShape3;
		private PriroBex.ZalvazoButton buttonModify;
		private PriroBex.ZalvazoButton buttonEditCancel;

		/// <summary>
		/// No interval is set in InitializeComponent; CreateToolTip sets 700 ms each time before
		/// enabling it.
		/// </summary>
		private System.Windows.Forms.Timer timerEditComponent;
	}
}
