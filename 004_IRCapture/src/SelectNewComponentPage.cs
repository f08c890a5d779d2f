/*
 * Lets the user name a new IR or RS232 library entry by Brand, Type and Model, then passes the
 * resulting file names to the owning IRCaptureForm and moves to the button-learning screen.
 * Setting DeviceType fills the Brand combobox from the owner's NIRFiles or RS232Files list.
 * Selecting the first brand then cascades through SelectedIndexChanged into LoadType and
 * LoadModel, so all three boxes show the first known entry. Typed or picked text is matched
 * against each list by FindNewTextInList: a match reloads the boxes below it, no match clears
 * them, and a match on Model reports a duplicate. The m_bLoading* and m_bFinInList flags silence
 * the handlers while the code itself changes selections, and one timer shared by all controls
 * delays the hover tooltips.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.InteropServices;

namespace IRCapture
{
	/// <summary>
	/// Summary description for SelectNewComponentPage.
	/// </summary>
	public class SelectNewComponentPage : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Tooltip texts shown by timerNewComponent_Tick; the Create button picks one of its three
        /// texts by device type.
        /// </summary>
        private const string TOOLTIP_COMBOBOX_BRAND			=	"Type a new Brand or select one existent Brand";
        private const string TOOLTIP_COMBOBOX_TYPE				=	"Type a new Type or select one existent Type";
        private const string TOOLTIP_COMBOBOX_MODEL			=	"Type a new Model";
        private const string TOOLTIP_BUTTON_CREATE				=	"Click to Create a Library";
        private const string TOOLTIP_BUTTON_CREATE_IR		    =	"Click to Create an IR Library";
        private const string TOOLTIP_BUTTON_CREATE_RS232		=	"Click to Create a RS232 Library";
        private const string TOOLTIP_BUTTON_CANCEL_NEW_COMPONENT	=	"Click to go back";

        // Available controls enumeration
        private enum EnNewCompControls
        {
            /// <summary>
            /// CTRL_NONE marks that no control is hovered; timerNewComponent_Tick and
            /// DestroyToolTip do nothing for it.
            /// </summary>
            CTRL_NONE,
            CTRL_COMBOBOX_BRAND,
            CTRL_COMBOBOX_TYPE,
            CTRL_COMBOBOX_MODEL,
            CTRL_BUTTON_CREATE,
            CTRL_BUTTON_CANCEL
        }

        // Owner
		private IRCaptureForm m_Owner;

        // Device type
        private int m_iDeviceType;

        // 1 - for loading Brand combobox
        private bool m_bLoadingBrand;

        // 1 - for loading Type combobox
        private bool m_bLoadingType;

        // 1 - for loading Model combobox
        private bool m_bLoadingModel;

        // Current control
        private EnNewCompControls m_enCurrControl;

        // ToolTip
        private System.Windows.Forms.ToolTip m_hToolTip;

        // Brand index to show in Type combobox
        private int m_iBrandIndex;

        // Type index to show in Model combobox
        private int m_iTypeIndex;

        // Model index to be selected in Model combobox
        private int m_iModelIndex;

        /// <summary>
        /// Set when Brand text changes while its drop-down is open. The next change with the list
        /// closed then matches the selected item instead of the typed text, and clears this flag.
        /// </summary>
        private bool m_bCheckBrandByIndex;

        /// <summary>
        /// Same role as m_bCheckBrandByIndex, for the Type combobox.
        /// </summary>
        private bool m_bCheckTypeByIndex;

        /// <summary>
        /// Same role as m_bCheckBrandByIndex, for the Model combobox.
        /// </summary>
        private bool m_bCheckModelByIndex;

        /// <summary>
        /// True only while FindNewTextInList runs. Every combobox handler returns at once while it
        /// is set, so the selection changes that search makes start no LoadType or LoadModel
        /// cascade and no nested search.
        /// </summary>
        private bool m_bFinInList;

        /// <summary>
        /// Designer-created controls. nilesShape1 to nilesShape3 carry the Brand, Type and Model
        /// captions, and labelNewComponent lies over nilesShape4 and takes its heading from
        /// DeviceType.
        /// </summary>
        private PriroBex.ZalvazoShape nilesShape3;
        private PriroBex.ZalvazoShape nilesShape2;
        private PriroBex.ZalvazoShape nilesShape1;
        private System.Windows.Forms.ComboBox comboBoxBrand;
        private System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.ComboBox comboBoxModel;
        private PriroBex.ZalvazoShape nilesShape4;
        private PriroBex.ZalvazoButton buttonNewCancel;
        private PriroBex.ZalvazoButton buttonCreate;
        private System.Windows.Forms.Label labelNewComponent;
        /// <summary>
        /// Hover delay timer shared by all five interactive controls; it is owned by components.
        /// </summary>
        private System.Windows.Forms.Timer timerNewComponent;

        /// <summary>
        /// Container that owns the timer and every ToolTip made in CreateToolTip, so Dispose
        /// releases them with the page.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectNewComponentPage()
        {
            // Unlike the owner constructor, this one does not call InitializeComponent, so the
            // child controls and m_Owner stay null; DeviceType and the handlers need the other
            // constructor.
            m_Owner = null;

            m_iDeviceType = -1;
            
            m_bLoadingBrand = false;

            m_bLoadingType = false;

            m_bLoadingModel = false;

            m_enCurrControl = EnNewCompControls.CTRL_NONE;

            m_hToolTip = null;

            m_iBrandIndex = -1;

            m_iTypeIndex = -1;

            m_iModelIndex = -1;

            m_bCheckBrandByIndex = false;

            m_bCheckTypeByIndex = false;

            m_bCheckModelByIndex = false;

            m_bFinInList = false;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectNewComponentPage(IRCaptureForm owner)
        {
            // Builds the controls first, because every later step and handler reads the
            // comboboxes, the timer or components.
            InitializeComponent();

            // The owner supplies the NIRFiles and RS232Files lists and receives the file names and
            // device type on Create.
            m_Owner = owner;

            m_iDeviceType = -1;
            
            m_bLoadingBrand = false;
            
            m_bLoadingType = false;
            
            m_bLoadingModel = false;

            m_enCurrControl = EnNewCompControls.CTRL_NONE;

            m_hToolTip = null;

            m_iBrandIndex = -1;

            m_iTypeIndex = -1;

            m_iModelIndex = -1;

            m_bCheckBrandByIndex = false;

            m_bCheckTypeByIndex = false;

            m_bCheckModelByIndex = false;

            m_bFinInList = false;
        }

        /// <summary>
        /// Close the tooltip
        /// </summary>
        public void CloseToolTip()
        {
            // Runs the same teardown as a MouseLeave: it hides and disposes any tooltip and stops
            // the hover timer.
            DestroyToolTip();
        }

        /// <summary>
        /// Write-only. It picks the heading and refills all three comboboxes, so it is set each
        /// time the page is shown for a device kind. Any value other than the two new-component
        /// screens gets the generic heading and leaves the lists as they were.
        /// </summary>
        public int DeviceType
        {
            set
            {
                m_iDeviceType = value;

                if(m_iDeviceType == (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR)
                    labelNewComponent.Text = "Add New IR to the Library by Typing Brand, Type, and Model";
                else if(m_iDeviceType == (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232)    
                    labelNewComponent.Text = "Add New RS232 to the Library by Typing Brand, Type, and Model \r\n";
                else
                    labelNewComponent.Text = "Add to the Library by Brand, Type and Model";

                // Refills after the heading is set; the first brand's types and models follow
                // through the SelectedIndexChanged cascade.
                FillBrandTypeAndModel();
            }
        }

        // Brand
        private void FillBrandTypeAndModel()
        {
            // There is no default case, so other device types leave all three comboboxes
            // untouched.
            switch(m_iDeviceType)
            {
                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                    LoadBrand((ArrayList)m_Owner.NIRFiles);
                    break;

                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                    LoadBrand((ArrayList)m_Owner.RS232Files);
                    break;
            }
        }

        /// <summary>
        /// Each element of aBrands must be an IRCaptureForm.StBrand, or the cast throws. Type and
        /// Model are cleared first, so an empty brand list leaves every box empty and m_iBrandIndex
        /// unchanged.
        /// </summary>
        private void LoadBrand(ArrayList aBrands)
        {
            IRCaptureForm.StBrand hBrand;

            comboBoxBrand.Items.Clear();

            comboBoxBrand.Text = "";

            comboBoxType.Items.Clear();

            comboBoxType.Text = "";

            comboBoxModel.Items.Clear();

            comboBoxModel.Text = "";

            for(int i=0;i<aBrands.Count;i++)
            {
                hBrand = (IRCaptureForm.StBrand) aBrands[i];

                comboBoxBrand.Items.Add(hBrand.strBrand);
            }

            if(aBrands.Count > 0)
            {
                m_iBrandIndex = 0;
                // Setting index 0 raises comboBoxBrand_SelectedIndexChanged, which calls LoadType;
                // that selects type 0 and reaches LoadModel. For example, brands {Alpha, Beta},
                // where Alpha holds types {TV} and TV holds models {X1}, end with Alpha, TV and X1
                // shown.
                comboBoxBrand.SelectedIndex = 0;
            }

            // end the loading of the Brand combobox
            m_bLoadingBrand = false;
        }

        private void LoadType(ArrayList aBrands)
        {
            int iIndex;

            // m_iBrandIndex must be a valid index into aBrands. It only comes from the Brand
            // combobox, whose items were added one per element in the same order.
            IRCaptureForm.StBrand hBrand = (IRCaptureForm.StBrand) aBrands[m_iBrandIndex];

            // starting the loading of the Type combobox
            m_bLoadingType = true;

            comboBoxType.Items.Clear();

            comboBoxType.Text = "";	

            comboBoxModel.Items.Clear();

            comboBoxModel.Text = "";

            for(iIndex=0;iIndex<hBrand.aTypes.Count;iIndex++)
            {
                IRCaptureForm.StType hType = (IRCaptureForm.StType) hBrand.aTypes[iIndex];
            
                comboBoxType.Items.Add(hType.strType);
            }

            // With no types, m_iTypeIndex keeps its earlier value and the Model box stays empty,
            // because LoadModel is only reached through a Type selection.
            if(hBrand.aTypes.Count > 0)
            {
                m_iTypeIndex = 0;
                // Raises comboBoxType_SelectedIndexChanged, which calls LoadModel.
                // comboBoxType_TextChanged, fired by the same change, returns early because
                // m_bLoadingType is still true.
                comboBoxType.SelectedIndex = 0;
            }

            // end the loading of the Type combobox
            m_bLoadingType = false;
        }

        private void LoadModel(ArrayList aBrands)
        {
            int iIndex;

            // Both indexes must still point into the lists the comboboxes were filled from;
            // elements of aTypes must be StType and elements of aModels must be strings.
            IRCaptureForm.StBrand hBrand = (IRCaptureForm.StBrand) aBrands[m_iBrandIndex];

            IRCaptureForm.StType hType = (IRCaptureForm.StType) hBrand.aTypes[m_iTypeIndex];

            // starting the loading of the Model combobox
            m_bLoadingModel = true;

            comboBoxModel.Items.Clear();

            comboBoxModel.Text = "";

            for(iIndex=0;iIndex<hType.aModels.Count;iIndex++)
            {
                string strModel = (string)hType.aModels[iIndex];

                comboBoxModel.Items.Add(strModel);
            }
                    
            if(hType.aModels.Count > 0)
            {
                m_iModelIndex = 0;
                // The Model combobox has no SelectedIndexChanged handler, so this only raises
                // comboBoxModel_TextChanged. That handler returns early because m_bLoadingModel is
                // set, so no duplicate message appears for the automatically chosen first model.
                comboBoxModel.SelectedIndex = 0;
            }

            // end the loading of the Model combobox
            m_bLoadingModel = false;
        }

        /// <summary>
        /// Handles a selection made from the list or by code. An index of -1, meaning the text is
        /// not in the list, is ignored here and left to comboBoxBrand_TextChanged.
        /// </summary>
        private void comboBoxBrand_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Eliminates when user types some text
            if(m_bFinInList)
                return;

            if(comboBoxBrand.SelectedIndex != -1)
            {
                m_iBrandIndex = comboBoxBrand.SelectedIndex;

                switch(m_iDeviceType)
                {
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                        LoadType((ArrayList)m_Owner.NIRFiles);
                        break;
		
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                        LoadType((ArrayList)m_Owner.RS232Files);
                        break;
                }
            }
        }

        /// <summary>
        /// Mirrors the Brand handler one level down: it stores the type index and loads that type's
        /// models.
        /// </summary>
        private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            //Eliminate when user types some text
            if(m_bFinInList)
                return;

            if(comboBoxType.SelectedIndex != -1)
            {
                m_iTypeIndex = comboBoxType.SelectedIndex;

                switch(m_iDeviceType)
                {
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                        LoadModel((ArrayList)m_Owner.NIRFiles);
                        break;
		
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                        LoadModel((ArrayList)m_Owner.RS232Files);
                        break;
                }
            }
        }

        /// <summary>
        /// Keeps Type and Model in step with Brand. While the list is dropped down, changes only
        /// mark that the final choice must be read from SelectedIndex; after it closes, that item's
        /// text is searched. When the user types with the list closed, the typed text is searched
        /// instead. A match reloads the types for that brand; no match or no selection clears Type
        /// and Model.
        /// </summary>
        private void comboBoxBrand_TextChanged(object sender, System.EventArgs e)
        {
            // Eliminate when user types some text
            if(m_bFinInList)
                return;

            // Don't show the new text into the sample list box when Brand is loading
            if(m_bLoadingBrand)
                return;

            if(comboBoxBrand.DroppedDown)
                m_bCheckBrandByIndex = true;
            else
            {
                if(m_bCheckBrandByIndex)
                {
                    m_bCheckBrandByIndex = false;

                    if(comboBoxBrand.SelectedIndex != -1)
                    {
                        // Searching the item's own text re-selects its first occurrence under
                        // m_bFinInList, so the cascade below runs once, from here, and not again
                        // from SelectedIndexChanged.
                        if(FindNewTextInList(comboBoxBrand, (string)comboBoxBrand.Items[comboBoxBrand.SelectedIndex]) == true)
                        {
                            // set the Type combobox to the new index
                            m_iBrandIndex = comboBoxBrand.SelectedIndex;

                            switch(m_iDeviceType)
                            {
                                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                                    LoadType((ArrayList)m_Owner.NIRFiles);
                                    break;
                        
                                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                                    LoadType((ArrayList)m_Owner.RS232Files);
                                    break;
                            }
                        }
                        else
                        {
                            comboBoxType.Items.Clear();

                            comboBoxType.Text = "";	
            
                            comboBoxModel.Items.Clear();
            
                            comboBoxModel.Text = "";                            
                        }
                    }
                    else
                    {
                        comboBoxType.Items.Clear();

                        comboBoxType.Text = "";	
            
                        comboBoxModel.Items.Clear();
            
                        comboBoxModel.Text = "";                            
                    }
                }
                else
                {
                    // For example, with items {Alpha, Beta}, typed "Beta" selects index 1 and
                    // loads Beta's types. "beta" or "Bet" matches nothing, because the comparison
                    // is exact, and clears the lower boxes.
                    if(FindNewTextInList(comboBoxBrand, comboBoxBrand.Text) == true)
                    {
                        // set the Type combobox to the new index
                        m_iBrandIndex = comboBoxBrand.SelectedIndex;

                        switch(m_iDeviceType)
                        {
                            case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                                LoadType((ArrayList)m_Owner.NIRFiles);
                                break;
                        
                            case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                                LoadType((ArrayList)m_Owner.RS232Files);
                                break;
                        }
                    }
                    else
                    {
                        comboBoxType.Items.Clear();

                        comboBoxType.Text = "";	
            
                        comboBoxModel.Items.Clear();
            
                        comboBoxModel.Text = "";                            
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as comboBoxBrand_TextChanged one level down: a match loads the chosen type's
        /// models, and anything else clears only the Model box.
        /// </summary>
        private void comboBoxType_TextChanged(object sender, System.EventArgs e)
        {
            // Eliminate when user types some text
            if(m_bFinInList)
                return;

            // Don't show the new text into the sample list box when Type is loading
            if(m_bLoadingType)
                return;

            if(comboBoxType.DroppedDown)
                m_bCheckTypeByIndex = true;
            else
            {
                if(m_bCheckTypeByIndex)
                {
                    m_bCheckTypeByIndex = false;

                    if(comboBoxType.SelectedIndex != -1)
                    {
                        if(FindNewTextInList(comboBoxType, (string)comboBoxType.Items[comboBoxType.SelectedIndex]) == true)
                        {
                            // set the Model combobox to the new index
                            m_iTypeIndex = comboBoxType.SelectedIndex;

                            switch(m_iDeviceType)
                            {
                                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                                    LoadModel((ArrayList)m_Owner.NIRFiles);
                                    break;
                        
                                case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                                    LoadModel((ArrayList)m_Owner.RS232Files);
                                    break;
                            }
                        }
                        else
                        {
                            comboBoxModel.Items.Clear();

                            comboBoxModel.Text = "";		
                        }
                    }
                    else
                    {
                        comboBoxModel.Items.Clear();

                        comboBoxModel.Text = "";
                    }
                }
                else
                {
                    if(FindNewTextInList(comboBoxType, comboBoxType.Text) == true)
                    {
                        // set the Model combobox to the new index
                        m_iTypeIndex = comboBoxType.SelectedIndex;

                        switch(m_iDeviceType)
                        {
                            case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                                LoadModel((ArrayList)m_Owner.NIRFiles);
                                break;
                        
                            case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                                LoadModel((ArrayList)m_Owner.RS232Files);
                                break;
                        }
                    }
                    else
                    {
                        comboBoxModel.Items.Clear();

                        comboBoxModel.Text = "";		
                    }
                }
            }
        }

        /// <summary>
        /// Model is the last level, so a match here means Brand, Type and Model together name an
        /// existing entry, and an error box says so. No match is the expected case for a new model
        /// and does nothing.
        /// </summary>
        private void comboBoxModel_TextChanged(object sender, System.EventArgs e)
        {
            // Eliminate when user types some text
            if(m_bFinInList)
                return;

            // Don't show the new text into the sample list box when Type is loading
            if(m_bLoadingModel)
                return;

            if(comboBoxModel.DroppedDown)
                m_bCheckModelByIndex = true;
            else
            {
                if(m_bCheckModelByIndex)
                {
                    m_bCheckModelByIndex = false;

                    if(comboBoxModel.SelectedIndex != -1)
                    {
                        if(FindNewTextInList(comboBoxModel, (string)comboBoxModel.Items[comboBoxModel.SelectedIndex]) == true)
                        {
                            // set the index
                            m_iModelIndex = comboBoxModel.SelectedIndex;


                            // Reads the names through m_iBrandIndex and m_iTypeIndex, which must
                            // be valid indexes into the current Brand and Type items; both are set
                            // whenever those boxes load or match.
                            MessageBox.Show("The device Brand: " + (string)comboBoxBrand.Items[m_iBrandIndex] +
                                            ", Type: " + (string)comboBoxType.Items[m_iTypeIndex] +
                                            " and Model: " + (string)comboBoxModel.Items[m_iModelIndex] +
                                            " already exist in the library database.", "Same device", 
                                            MessageBoxButtons.OK, MessageBoxIcon.Error );
                        }                       
                    }
                }
                else
                {
                    // Typed text equal to an existing model also counts, so the message appears as
                    // soon as the typed name completes a known entry, for example on the last key
                    // of "X1".
                    if(FindNewTextInList(comboBoxModel, comboBoxModel.Text) == true)
                    {
                        // set the Model combobox to the new index
                        m_iModelIndex = comboBoxModel.SelectedIndex;
                            
                        MessageBox.Show("The device Brand: " + (string)comboBoxBrand.Items[m_iBrandIndex] +
                            ", Type: " + (string)comboBoxType.Items[m_iTypeIndex] +
                            " and Model: " + (string)comboBoxModel.Items[m_iModelIndex] +
                            " already exist in the library database.", "Same device", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error );
                    }             
                }
            } 
        }

        /// <summary>
        /// Searches pObj's items for the first one exactly equal to text, using case-sensitive
        /// string equality. On a match it selects that item and returns true; otherwise it leaves
        /// the selection as it was and returns false, including on an empty list. Every item must
        /// be a string or the cast throws.
        /// </summary>
        private bool FindNewTextInList(System.Windows.Forms.ComboBox pObj, string text)
        {
            int i,nCount;
            bool bExist=false;
            
            //Always do this to force find same text in different place in all the list
            m_bFinInList = true;	

            nCount = pObj.Items.Count;
            for(i=0;i<nCount && !bExist;i++)
            {
                if((string)pObj.Items[i] == text)
                {
                    // Changing SelectedIndex raises the combobox's SelectedIndexChanged and
                    // TextChanged handlers. They return at once because m_bFinInList is set, so
                    // callers must load the dependent lists themselves.
                    pObj.SelectedIndex = i;
                    bExist = true;	
                }
            }

            m_bFinInList = false;

            return bExist;
        }

        
        /// <summary>
        /// Checks the three fields and refuses a Brand, Type and Model that all already exist.
        /// Otherwise it builds the library path and file name, stores them and the file kind on the
        /// owner, and opens the learn-buttons screen for m_iDeviceType.
        /// </summary>
        private void nilesCreate_Click(object sender, System.EventArgs e)
        {
            string strTemp = "";
            string strTempFile = "";
            bool bFounded = false;

            // test fields to complete
            if(comboBoxBrand.SelectedIndex == -1 && comboBoxBrand.Text.CompareTo("") == 0)
            {
                // Reached only when nothing is selected and the text is empty; a field holding
                // only spaces passes this check.
                MessageBox.Show("You have to fill or select one Brand", "Missing Brand", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            if(comboBoxType.SelectedIndex == -1 && comboBoxType.Text.CompareTo("") == 0)
            {
                MessageBox.Show("You have to fill or select one Type", "Missing Type", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }		  

            if(comboBoxModel.SelectedIndex == -1 && comboBoxModel.Text.CompareTo("") == 0)
            {
                MessageBox.Show("You have to fill or select one Model", "Missing Model", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
			  
            bFounded = false;
            // The checks are nested and run on the current lists, so a duplicate is reported only
            // when all three texts match. The selection changes they make do not reload the
            // dependent lists, because of m_bFinInList.
            if(FindNewTextInList(comboBoxBrand, comboBoxBrand.Text) == true)
            {
                if(FindNewTextInList(comboBoxType, comboBoxType.Text) == true)
                {
                    if(FindNewTextInList(comboBoxModel, comboBoxModel.Text) == true)
                    {
                        bFounded = true;
                        MessageBox.Show("The device Brand:" + comboBoxBrand.Text +
                            ", Type:" + comboBoxType.Text + 
                            " and Model:" + comboBoxModel.Text + " already exist in the library database.",
                            "Same device", 
                            MessageBoxButtons.OK, MessageBoxIcon.Error );

                    }
                }
            }

            if(bFounded == false)
            {
                switch(m_iDeviceType)
                {
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                        strTemp = "IR Files\\";
                        break;

                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                        strTemp = "RS232 Files\\";
                        break;
                }

                // For example, an IR device with Brand "Alpha", Type "TV" and Model "X1" gives IR
                // Files\Alpha_TV_X1.NIR here and Alpha_TV_X1.NIR in strTempFile; RS232 uses the
                // RS232 Files folder and the .NR2 extension.
                strTemp += comboBoxBrand.Text + "_" + comboBoxType.Text + "_" + comboBoxModel.Text;

                strTempFile = comboBoxBrand.Text + "_" + comboBoxType.Text + "_" + comboBoxModel.Text;

                // Any other device type gets neither folder nor extension here and leaves
                // m_Owner.DeviceType unchanged.
                switch(m_iDeviceType)
                {
                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR:
                        strTemp += ".NIR";
                        strTempFile += ".NIR";
                        m_Owner.DeviceType = IRCaptureForm.EnFileType.NIR_FILES;
                        break;

                    case (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232:
                        strTemp += ".NR2";
                        strTempFile += ".NR2";
                        m_Owner.DeviceType = IRCaptureForm.EnFileType.RS232_FILES;
                        break;
                }

                m_Owner.FilenameDevice = strTemp;
                m_Owner.FilenameBTM = strTempFile;

                // Switches screens through IRCaptureForm.Instance(), passing NEW_C and
                // m_iDeviceType along.
                IRCaptureForm.Instance().SelectScreen((int)IRCaptureForm.EnSelectScreenIndex.LEARN_BUTTONS,
                                                        (int)IRCaptureForm.EnLSO.NEW_C, m_iDeviceType);
            }
        }

        /// <summary>
        /// Asks the form to show the SELECT_NEW_COMPONENT screen with 0 as the third argument;
        /// field values are neither kept nor reset here.
        /// </summary>
        private void nilesCancel_Click(object sender, System.EventArgs e)
        {
            // go back to Select New Component page
            IRCaptureForm.Instance().SelectScreen((int)IRCaptureForm.EnSelectScreenIndex.SELECT_NEW_COMPONENT, (int)IRCaptureForm.EnLSO.NEW_C, 0);
        }


        /// <summary>
        /// Each MouseEnter and MouseLeave pair below starts or tears down the delayed tooltip for
        /// its own control.
        /// </summary>
        private void comboBoxBrand_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip(EnNewCompControls.CTRL_COMBOBOX_BRAND);
        }

        private void comboBoxBrand_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void comboBoxType_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip(EnNewCompControls.CTRL_COMBOBOX_TYPE);
        }

        private void comboBoxType_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void comboBoxModel_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip(EnNewCompControls.CTRL_COMBOBOX_MODEL);
        }

        private void comboBoxModel_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }
        
        private void buttonCreate_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip(EnNewCompControls.CTRL_BUTTON_CREATE);
        }

        private void buttonCreate_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        private void buttonNewCancel_MouseEnter(object sender, System.EventArgs e)
        {
            CreateToolTip(EnNewCompControls.CTRL_BUTTON_CANCEL);
        }

        private void buttonNewCancel_MouseLeave(object sender, System.EventArgs e)
        {
            DestroyToolTip();
        }

        /// <summary>
        /// Replaces any tooltip in progress, arms the 700 ms timer and binds a new ToolTip to the
        /// hovered control with empty text. The real text is supplied only when the timer fires, so
        /// a pointer that leaves within 700 ms shows nothing.
        /// </summary>
        private void CreateToolTip(EnNewCompControls ctrl)
        {
            DestroyToolTip();

            // Start Timer
            timerNewComponent.Interval = 700;
            timerNewComponent.Enabled = true;

            // Set the current control
            m_enCurrControl = ctrl;

            // Searching control
            switch(m_enCurrControl)
            {
                case EnNewCompControls.CTRL_COMBOBOX_BRAND:
                    // The ToolTip is added to components, so disposing the page also disposes one
                    // that is still alive.
                    m_hToolTip = new ToolTip(this.components);
                    m_hToolTip.SetToolTip(comboBoxBrand, "");
                    break;

                case EnNewCompControls.CTRL_COMBOBOX_TYPE:
                    m_hToolTip = new ToolTip(this.components);
                    m_hToolTip.SetToolTip(comboBoxType, "");
                    break;

                case EnNewCompControls.CTRL_COMBOBOX_MODEL:
                    m_hToolTip = new ToolTip(this.components);
                    m_hToolTip.SetToolTip(comboBoxModel, "");
                    break;

                case EnNewCompControls.CTRL_BUTTON_CREATE:
                    m_hToolTip = new ToolTip(this.components);
                    m_hToolTip.SetToolTip(buttonCreate, "");
                    break;

                case EnNewCompControls.CTRL_BUTTON_CANCEL:
                    m_hToolTip = new ToolTip(this.components);
                    m_hToolTip.SetToolTip(buttonNewCancel, "");
                    break;
            }
        }

        /// <summary>
        /// Works with or without an active tooltip. It hides the tooltip on the control recorded in
        /// m_enCurrControl, clears that record, stops the timer, then disposes and drops the
        /// ToolTip. Hiding must come before the reset, because the switch reads m_enCurrControl.
        /// </summary>
        private void DestroyToolTip()
        {
            if(m_hToolTip != null)
            {
                switch(m_enCurrControl)
                {
                    case EnNewCompControls.CTRL_COMBOBOX_BRAND:
                        m_hToolTip.Hide(comboBoxBrand);
                        break;

                    case EnNewCompControls.CTRL_COMBOBOX_TYPE:
                        m_hToolTip.Hide(comboBoxType);
                        break;

                    case EnNewCompControls.CTRL_COMBOBOX_MODEL:
                        m_hToolTip.Hide(comboBoxModel);
                        break;

                    case EnNewCompControls.CTRL_BUTTON_CREATE:
                        m_hToolTip.Hide(buttonCreate);
                        break;

                    case EnNewCompControls.CTRL_BUTTON_CANCEL:
                        m_hToolTip.Hide(buttonNewCancel);
                        break;
                }
            }

            m_enCurrControl = EnNewCompControls.CTRL_NONE;

            // stop Timer
            timerNewComponent.Enabled = false;

            if(m_hToolTip != null)
            {
                m_hToolTip.Dispose();
                m_hToolTip = null;
            }

            // A kind of memory cleaner (ToolTip dispose makes a bug under Win98 platform)
            GC.Collect();
        }

        /// <summary>
        /// Disabling the timer first makes it fire once per hover. Each case converts the cursor
        /// from screen to the control's client coordinates and shows the text 15 px right and 3 px
        /// down for 7000 ms; for example, a pointer at client (40, 10) puts the tip at (55, 13).
        /// m_hToolTip is non-null here, because every CreateToolTip caller passes a real control
        /// and each case creates it before the timer can tick.
        /// </summary>
        private void timerNewComponent_Tick(object sender, System.EventArgs e)
        {
            timerNewComponent.Enabled = false;

            Point pt;
            
            // Show tooltips
            switch(m_enCurrControl)
            {
                case EnNewCompControls.CTRL_COMBOBOX_BRAND:
                    pt = comboBoxBrand.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_COMBOBOX_BRAND, comboBoxBrand, pt.X + 15, pt.Y + 3, 7000);
                    break;

                case EnNewCompControls.CTRL_COMBOBOX_TYPE:
                    pt = comboBoxType.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_COMBOBOX_TYPE, comboBoxType, pt.X + 15, pt.Y + 3, 7000);
                    break;

                case EnNewCompControls.CTRL_COMBOBOX_MODEL:
                    pt = comboBoxModel.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_COMBOBOX_MODEL, comboBoxModel, pt.X + 15, pt.Y + 3, 7000);
                    break;

                case EnNewCompControls.CTRL_BUTTON_CREATE:
                    pt = buttonCreate.PointToClient(Control.MousePosition);
                    // The Create button's text follows the device kind, with the generic text for
                    // any other value.
                    if(m_iDeviceType == (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_NIR)
                        m_hToolTip.Show(TOOLTIP_BUTTON_CREATE_IR, buttonCreate, pt.X + 15, pt.Y + 3, 7000);
                    else if(m_iDeviceType == (int)IRCaptureForm.EnSelectScreenIndex.NEW_COMPONENT_RS232)
                        m_hToolTip.Show(TOOLTIP_BUTTON_CREATE_RS232, buttonCreate, pt.X + 15, pt.Y + 3, 7000);
                    else
                        m_hToolTip.Show(TOOLTIP_BUTTON_CREATE, buttonCreate, pt.X + 15, pt.Y + 3, 7000);
                    break;

                case EnNewCompControls.CTRL_BUTTON_CANCEL:
                    pt = buttonNewCancel.PointToClient(Control.MousePosition);
                    m_hToolTip.Show(TOOLTIP_BUTTON_CANCEL_NEW_COMPONENT, buttonNewCancel, pt.X + 15, pt.Y + 3, 7000);
                    break;

            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposing components stops and releases the timer and any live ToolTip together with
			// the page.
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.nilesShape3 = new PriroBex.ZalvazoShape();
            this.nilesShape2 = new PriroBex.ZalvazoShape();
            this.nilesShape1 = new PriroBex.ZalvazoShape();
            this.comboBoxBrand = new System.Windows.Forms.ComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.comboBoxModel = new System.Windows.Forms.ComboBox();
            this.nilesShape4 = new PriroBex.ZalvazoShape();
            this.buttonNewCancel = new PriroBex.ZalvazoButton();
            this.buttonCreate = new PriroBex.ZalvazoButton();
            this.labelNewComponent = new System.Windows.Forms.Label();
            this.timerNewComponent = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // nilesShape3
            // 
            this.nilesShape3.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape3.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape3.Cut = 4;
            this.nilesShape3.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nilesShape3.ForeColor = System.Drawing.Color.White;
            this.nilesShape3.Location = new System.Drawing.Point(258, 444);
            this.nilesShape3.Name = "nilesShape3";
            this.nilesShape3.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape3.Size = new System.Drawing.Size(220, 26);
            this.nilesShape3.TabIndex = 3;
            this.nilesShape3.Text = "Model";
            this.nilesShape3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape2
            // 
            this.nilesShape2.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape2.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape2.Cut = 4;
            this.nilesShape2.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nilesShape2.ForeColor = System.Drawing.Color.White;
            this.nilesShape2.Location = new System.Drawing.Point(258, 376);
            this.nilesShape2.Name = "nilesShape2";
            this.nilesShape2.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape2.Size = new System.Drawing.Size(220, 26);
            this.nilesShape2.TabIndex = 1;
            this.nilesShape2.Text = "Type";
            this.nilesShape2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // nilesShape1
            // 
            this.nilesShape1.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape1.BackRegion = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.nilesShape1.Cut = 4;
            this.nilesShape1.EdgeRegion = System.Drawing.Color.Black;
            this.nilesShape1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nilesShape1.ForeColor = System.Drawing.Color.White;
            this.nilesShape1.Location = new System.Drawing.Point(258, 308);
            this.nilesShape1.Name = "nilesShape1";
            this.nilesShape1.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape1.Size = new System.Drawing.Size(220, 26);
            this.nilesShape1.TabIndex = 9;
            this.nilesShape1.Text = "Brand";
            this.nilesShape1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBrand
            // 
            this.comboBoxBrand.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.comboBoxBrand.FormattingEnabled = true;
            this.comboBoxBrand.Location = new System.Drawing.Point(501, 308);
            this.comboBoxBrand.MaxLength = 18;
            this.comboBoxBrand.Name = "comboBoxBrand";
            this.comboBoxBrand.Size = new System.Drawing.Size(258, 26);
            this.comboBoxBrand.TabIndex = 0;
            this.comboBoxBrand.SelectedIndexChanged += new System.EventHandler(this.comboBoxBrand_SelectedIndexChanged);
            this.comboBoxBrand.MouseEnter += new System.EventHandler(this.comboBoxBrand_MouseEnter);
            this.comboBoxBrand.MouseLeave += new System.EventHandler(this.comboBoxBrand_MouseLeave);
            this.comboBoxBrand.TextChanged += new System.EventHandler(this.comboBoxBrand_TextChanged);
            // 
            // comboBoxType
            // 
            this.comboBoxType.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(501, 376);
            this.comboBoxType.MaxLength = 18;
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(258, 26);
            this.comboBoxType.TabIndex = 2;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            this.comboBoxType.MouseEnter += new System.EventHandler(this.comboBoxType_MouseEnter);
            this.comboBoxType.MouseLeave += new System.EventHandler(this.comboBoxType_MouseLeave);
            this.comboBoxType.TextChanged += new System.EventHandler(this.comboBoxType_TextChanged);
            // 
            // comboBoxModel
            // 
            this.comboBoxModel.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.comboBoxModel.FormattingEnabled = true;
            this.comboBoxModel.Location = new System.Drawing.Point(501, 444);
            this.comboBoxModel.MaxLength = 18;
            this.comboBoxModel.Name = "comboBoxModel";
            this.comboBoxModel.Size = new System.Drawing.Size(258, 26);
            this.comboBoxModel.TabIndex = 4;
            this.comboBoxModel.MouseEnter += new System.EventHandler(this.comboBoxModel_MouseEnter);
            this.comboBoxModel.MouseLeave += new System.EventHandler(this.comboBoxModel_MouseLeave);
            this.comboBoxModel.TextChanged += new System.EventHandler(this.comboBoxModel_TextChanged);
            // 
            // nilesShape4
            // 
            this.nilesShape4.BackColor = System.Drawing.Color.Transparent;
            this.nilesShape4.BackRegion = System.Drawing.Color.Transparent;
            this.nilesShape4.Cut = 4;
            this.nilesShape4.EdgeRegion = System.Drawing.Color.Transparent;
            this.nilesShape4.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.nilesShape4.ForeColor = System.Drawing.Color.White;
            this.nilesShape4.Location = new System.Drawing.Point(258, 144);
            this.nilesShape4.Name = "nilesShape4";
            this.nilesShape4.Shape = PriroBex.EnShape.RoundCorner;
            this.nilesShape4.Size = new System.Drawing.Size(501, 137);
            this.nilesShape4.TabIndex = 7;
            this.nilesShape4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonNewCancel
            // 
            this.buttonNewCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonNewCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonNewCancel.ForeColor = System.Drawing.Color.White;
            this.buttonNewCancel.Location = new System.Drawing.Point(546, 527);
            this.buttonNewCancel.Name = "buttonNewCancel";
            this.buttonNewCancel.Scheme = PriroBex.EnSchemes.Yellow;
            this.buttonNewCancel.Size = new System.Drawing.Size(139, 39);
            this.buttonNewCancel.TabIndex = 6;
            this.buttonNewCancel.Text = "Cancel";
            this.buttonNewCancel.UseVisualStyleBackColor = true;
            this.buttonNewCancel.MouseLeave += new System.EventHandler(this.buttonNewCancel_MouseLeave);
            this.buttonNewCancel.Click += new System.EventHandler(this.nilesCancel_Click);
            this.buttonNewCancel.MouseEnter += new System.EventHandler(this.buttonNewCancel_MouseEnter);
            // 
            // buttonCreate
            // 
            this.buttonCreate.BackColor = System.Drawing.Color.Transparent;
            this.buttonCreate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.buttonCreate.ForeColor = System.Drawing.Color.White;
            this.buttonCreate.Location = new System.Drawing.Point(331, 527);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Scheme = PriroBex.EnSchemes.Yellow;
            this.buttonCreate.Size = new System.Drawing.Size(139, 39);
            this.buttonCreate.TabIndex = 5;
            this.buttonCreate.Text = "Create";
            this.buttonCreate.UseVisualStyleBackColor = true;
            this.buttonCreate.MouseLeave += new System.EventHandler(this.buttonCreate_MouseLeave);
            this.buttonCreate.Click += new System.EventHandler(this.nilesCreate_Click);
            this.buttonCreate.MouseEnter += new System.EventHandler(this.buttonCreate_MouseEnter);
            // 
            // labelNewComponent
            // 
            this.labelNewComponent.BackColor = System.Drawing.Color.Transparent;
            this.labelNewComponent.Font = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelNewComponent.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(41)), ((System.Byte)(122)));
            this.labelNewComponent.Location = new System.Drawing.Point(266, 144);
            this.labelNewComponent.Name = "labelNewComponent";
            this.labelNewComponent.Size = new System.Drawing.Size(483, 137);
            this.labelNewComponent.TabIndex = 8;
            this.labelNewComponent.Text = "Add to the Library by Brand, Type, and Model";
            this.labelNewComponent.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timerNewComponent
            // 
            this.timerNewComponent.Tick += new System.EventHandler(this.timerNewComponent_Tick);
            // 
            // SelectNewComponentPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelNewComponent);
            this.Controls.Add(this.buttonNewCancel);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.nilesShape4);
            this.Controls.Add(this.comboBoxModel);
            this.Controls.Add(this.comboBoxType);
            this.Controls.Add(this.comboBoxBrand);
            this.Controls.Add(this.nilesShape3);
            this.Controls.Add(this.nilesShape2);
            this.Controls.Add(this.nilesShape1);
            this.Name = "SelectNewComponentPage";
            this.Size = new System.Drawing.Size(1016, 710);
            this.ResumeLayout(false);

        }
		#endregion
	}
}
