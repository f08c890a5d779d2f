/*
 * Hosts the library manager's main window as one form that shows a single page control at a time
 * below its menu strip. On construction it starts the capture dongle and loads six text parameter
 * files from the working directory. It also builds a brand, type and model index from the NIR, NR2
 * and LIN files in fixed subfolders. Pages call back through Instance() and SelectScreen, which
 * removes the page recorded in m_iCurrPage, resets the menus and adds the requested page. Menu
 * handlers pass save, capture and command actions to whichever page m_iCurrPage names, print a
 * two-column library report, and batch-convert version 2.0 NIR files in a chosen folder.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using LorvoTia.Common;
using LorvoTia.XmlLibraryUtilities;
using DravaNor.Dongle;

using DravaNor.RemoteControl;
using DravaNor.RemoteControl.XmlFiles;
using LorvoTia.Dialog;

namespace IRCapture
{
	public partial class IRCaptureForm : Form
	{
        /* Content messages flags for Screens */
        public const int WM_SELECT_DEVICE_TYPE      =   1224;
        public const int WM_SELECT_NEW_COMPONENT    =   1225;
        public const int WM_SELECT_COMPONENT        =   1226;
        public const int WM_SELECT_NEW_IR           =   1227;
        public const int WM_SELECT_EDIT_IR          =   1228;
        public const int WM_SELECT_NEW_RS232        =   1229;
        public const int WM_SELECT_EDIT_RS232       =   1230;
        public const int WM_SELECT_PRINT_LIBRARY    =   1231;
        public const int WM_SELECT_KEYCODES_BY_GROUP=   1232;
        public const int WM_BUTTON_EXIT             =   1233;
        public const int WM_START_CAPTURE_IR        =   1232;
        public const int WM_END_CAPTURE_IR          =   1233;
        public const int WM_CAPTURE_IR_PROCESS_CANCELED = 1234;
        /* Content messages flags for Screens - END */

        public const int MAX_ROW_ITEMS = 22;

        /// <summary>
        /// Selectors for PrintReport. Any other value still builds the report rows, but the switch
        /// then neither previews nor prints.
        /// </summary>
        private const int PRINT_PREVIEW_REPORT = 1;
        private const int PRINT_REPORT = 2;

        // The name of the application
        public const string APPLICATION_TITLE = "IntelliFile 3 Build 120, Library Manager "; // Build 120
		/// <summary>
		/// Three-letter upper-case extensions without a dot. Callers compare them with the last
		/// three characters of a file name after ToUpper, so matching ignores case.
		/// </summary>
		public const string NIR_EXTENSION = "NIR";
		public const string LIN_EXTENSION = "LIN";
		public const string RS232_EXTENSION = "NR2";
        public const int TOOL_TIP_TIMEOUT_TO_SHOW = 700;
        public const int TOOL_TIP_TIMEOUT_TO_HIDE = 7000;

		/// <summary>
		/// Kind of the device file being edited, set through DeviceType. MAX_FILE_TYPES follows the
		/// three real kinds as a count rather than naming a file kind.
		/// </summary>
		public enum EnFileType
		{
			NIR_FILES, LIN_FILES, RS232_FILES, MAX_FILE_TYPES
		}
        /// <summary>
        /// One brand node of the library index: a brand name and an ArrayList of StType. As a
        /// struct it is copied when read out of an ArrayList. Its aTypes field still refers to the
        /// stored list, so adding types through the copy changes the index itself.
        /// </summary>
        public struct StBrand
		{
			public	string		strBrand;
			public	ArrayList	aTypes;
		}
		/// <summary>
		/// One type under a brand, with an ArrayList of model name strings. The StBrand copy rule
		/// applies: changes made through aModels persist, but assigning strType on a copy would
		/// not.
		/// </summary>
		public struct StType
		{
			public	string		strType;
			public	ArrayList	aModels;
		}

        /// <summary>
        /// Working directory captured once at startup. Every parameter file, library folder and
        /// edited file path is built from this string rather than from a fresh
        /// Environment.CurrentDirectory.
        /// </summary>
        private     string                m_strCurDir;
        private     FileParamsStrStr      m_Synonyms;
        private     FileParamsStrStr      m_AudioClipMap;
        private     FileParamsNumStr      m_DefaultFunctions;
        /// <summary>
        /// Two separate objects loaded from the same Library Template.txt.
        /// RemoveFromTemplateForNewDevicesCustomsKeyCodes edits only the second (exposed as
        /// LibraryTemplateNewDev), so LibraryTemplate keeps the file's full contents.
        /// </summary>
        private     FileParamsStrNumStr   m_LibraryTemplate;
        private     FileParamsStrNumStr   m_LibraryTemplateForNew;
        private     FileParamsStrStrStr   m_LibraryTemplateSynonyms;

        /// <summary>
        /// Page controls created once in the constructor and reused. Each screen change removes one
        /// from Controls and adds another, so a page's state can carry over between visits.
        /// </summary>
        private     SelectDeviceTypePage        m_SelectDeviceTypePage;
        private     SelectComponentPage         m_SelectComponentPage;
        private     SelectNewComponentPage      m_SelectNewComponentPage;
        private     SelectKeyCodesByGroupsPage  m_SelectKeyCodesByGroupPage;
        private     IRPage                      m_IRPage;
        private     IRNewPage                   m_IRNewPage;
        private     RS232Page                   m_RS232Page;
        /// <summary>
        /// Identifier of the page now in Controls. RemoveControl and FormClosing rely on it to take
        /// down the right page, and the menu handlers use it to pick the page that receives an
        /// action.
        /// </summary>
        private     int                         m_iCurrPage;

        /// <summary>
        /// Brand indexes: ArrayLists of StBrand built by MakeFilesList. They are rebuilt each time
        /// the device-type page is shown and cleared on closing.
        /// </summary>
        private ArrayList                   m_aNIRFiles;        // Library I/R Files (RC)
        private ArrayList                   m_aRS232Files;      // Library RS232 Files (RC)
        private ArrayList                   m_aLINFiles;        // Library LIN Files (RC)
        /// <summary>
        /// Folder of a LIN file chosen in the import dialog. SelectScreen uses it once for the
        /// edit-IR path and then sets it back to null, so the next edit builds its path from
        /// m_strCurDir.
        /// </summary>
        private string                      m_strDirectoryLIN;

		/// <summary>
		/// File name that SelectScreen appends to the working directory, or to the LIN folder, to
		/// form the FilePath handed to the IR and RS232 pages.
		/// </summary>
		private string						m_strFilenameDevice;	// selected device.(nir,nlb,nli,nr2)
        private string						m_strFilenameDeviceNoPath;  // get the BTM filename.
		private EnFileType					m_enType;	// selected device type.

        /// <summary>
        /// Capture dongle started in the constructor with this form passed in. SelectScreen checks
        /// IsForzeDonglePresent on it, and FormClosing disposes it.
        /// </summary>
        private DongleCaptureStation        m_Dongle;

		/// <summary>
		/// Single form object returned by Instance(); null until the first call.
		/// </summary>
		private static IRCaptureForm 		instance;
        /// <summary>
        /// Folder chosen in the convert dialog. CreateOrignalFileDir reads this field, so it must
        /// be set before that call.
        /// </summary>
        private string                      m_strSelectedIRPath; // the current path for the directory where I will convert the IR files
                                                                 // when the user select from the menu this option.
        private DlgProgressForm             m_DlgPrgs;

		/// <summary>
		/// Creates the form on the first call and returns that same object on every later call. The
		/// constructor is protected, so other classes obtain the form only through here. The pages
		/// and menu handlers also reach SelectScreen this way.
		/// </summary>
		public static IRCaptureForm Instance()
		{
			if (instance == null)
				instance = new IRCaptureForm();
			return instance;

		}

        /// <summary>
        /// Builds the form in a fixed order: designer controls, the dongle, the caption, the
        /// parameter files, the library index, then the pages. Each parameter file object is
        /// constructed and then loaded in sequence. If any Load returns false, a fatal message box
        /// appears and the process ends with exit code 0, so no page is built unless all six files
        /// have loaded.
        /// </summary>
        protected IRCaptureForm()
		{
			InitializeComponent();

            m_Dongle = new DongleCaptureStation();
            // The dongle is started before the pages exist, so no page has to wait for it later.
            m_Dongle.StartDongle(false, this);

            this.Text = ApplicationTitle + Version;
            // Captured before any file is loaded, because every relative parameter file name below
            // is resolved against it.
            m_strCurDir = Environment.CurrentDirectory;


            m_Synonyms = new FileParamsStrStr(m_strCurDir, "Synonyms.txt");
            if(m_Synonyms != null)
            {
                m_AudioClipMap = new FileParamsStrStr(m_strCurDir, "AudioClipMap.txt");
                if(m_AudioClipMap != null)
                {
                    m_DefaultFunctions = new FileParamsNumStr(m_strCurDir, "Default Functions.txt");
                    if(m_DefaultFunctions != null)
                    {
                        m_LibraryTemplate = new FileParamsStrNumStr(m_strCurDir, "Library Template.txt");
                        if(m_LibraryTemplate != null)
                        {
                            // Loaded a second time into its own object so the new-device template
                            // can be trimmed without altering LibraryTemplate.
                            m_LibraryTemplateForNew = new FileParamsStrNumStr(m_strCurDir, "Library Template.txt");
                            if(m_LibraryTemplateForNew != null)
                            {
                                m_LibraryTemplateSynonyms = new FileParamsStrStrStr(m_strCurDir, "Library Template Synonyms.txt");
                                if(m_LibraryTemplateSynonyms != null)
                                {
                                    if(m_Synonyms.Load())
                                    {
                                        if(m_AudioClipMap.Load())
                                        {
                                            if(m_DefaultFunctions.Load())
                                            {
                                                if(m_LibraryTemplate.Load())
                                                {
                                                    if(m_LibraryTemplateForNew.Load())
                                                    {
                                                        if(m_LibraryTemplateSynonyms.Load())
                                                        {

                                                            // Empty until the device pages or the LIN import set
                                                            // FilenameDevice.
                                                            m_strFilenameDevice = "";

                                                            iRToolStripMenuItem.Enabled = false;
                                                            rS232ToolStripMenuItem.Enabled = false;

                                                            // The index is filled before any page is
                                                            // constructed. A page that reads NIRFiles,
                                                            // RS232Files or LINFiles while being built therefore
                                                            // finds the lists filled.
                                                            LoadLibraryFiles(); // LIN FILES

                                                            // Create the screens for the libraryManager
                                                            m_SelectDeviceTypePage = new SelectDeviceTypePage(this);
                                                            // A Y offset of 24 puts each page just below the
                                                            // menu strip, whose designer height is 24.
                                                            m_SelectDeviceTypePage.Location = new Point(0, 24);
                                                            m_SelectDeviceTypePage.ResumeLayout(false);

                                                            m_SelectComponentPage = new SelectComponentPage(this);
                                                            m_SelectComponentPage.Location = new Point(0, 24);
                                                            m_SelectComponentPage.ResumeLayout(false);

                                                            m_SelectNewComponentPage = new SelectNewComponentPage(this);
                                                            m_SelectNewComponentPage.Location = new Point(0, 24);
                                                            m_SelectNewComponentPage.ResumeLayout(false);

                                                            m_SelectKeyCodesByGroupPage  = new SelectKeyCodesByGroupsPage(this);
                                                            m_SelectKeyCodesByGroupPage.Location = new Point(0, 24);
                                                            m_SelectKeyCodesByGroupPage.ResumeLayout(false);

                                                            m_IRNewPage = new IRNewPage(this);
                                                            m_IRNewPage.Location = new Point(0, 24);
                                                            m_IRNewPage.ResumeLayout(false);

                                                            m_IRPage = new IRPage(this);
                                                            m_IRPage.Location = new Point(0, 24);
                                                            m_IRPage.ResumeLayout(false);

                                                            m_RS232Page = new RS232Page(this);
                                                            m_RS232Page.Location = new Point(0, 24);
                                                            m_RS232Page.ResumeLayout(false);

                                                            // initial page
                                                            iRToolStripMenuItem.Enabled = false;
                                                            rS232ToolStripMenuItem.Enabled = false;
                                                            saveToolStripMenuItem.Enabled = false;
                                                            saveAsToolStripMenuItem.Enabled = false;
                                                            // The device-type page is the starting screen.
                                                            // m_iCurrPage must name the page actually added, so
                                                            // that the first SelectScreen or FormClosing removes
                                                            // it.
                                                            m_iCurrPage = WM_SELECT_DEVICE_TYPE;
                                                            this.Controls.Add(m_SelectDeviceTypePage);
                                                        }
                                                        else
                                                        {
                                                            MessageBox.Show("Cannot load LibraryTemplateSynonyms", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                            // Exit code 0 is used on every fatal load failure,
                                                            // so the exit code alone does not show that loading
                                                            // failed.
                                                            System.Environment.Exit(0);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        MessageBox.Show("Cannot load LibraryTemplate for New Devices", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                        System.Environment.Exit(0);
                                                    }
                                                }
                                                else
                                                {
                                                    MessageBox.Show("Cannot load LibraryTemplate", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                    System.Environment.Exit(0);
                                                }
                                            }
                                            else
                                            {
                                                MessageBox.Show("Cannot load Synonyms", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                System.Environment.Exit(0);
                                            }
                                        }
                                        else
                                        {
                                            MessageBox.Show("Cannot load AutoClipMap", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            System.Environment.Exit(0);
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("Cannot load DefaultFunctions", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        System.Environment.Exit(0);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Cannot allocate memory for LibraryTemplateSynonyms", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    System.Environment.Exit(0);
                                }
                            }
                            else
                            {
                                MessageBox.Show("Cannot allocate memory for LibraryTemplate for New Devices", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                System.Environment.Exit(0);
                            }
                        }
                        else
                        {
                            MessageBox.Show("Cannot allocate memory for LibraryTemplate", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            System.Environment.Exit(0);
                        }
                    }
                    else
                    {
                        MessageBox.Show("Cannot allocate memory for DefaultFunctions", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        System.Environment.Exit(0);
                    }
                }
                else
                {
                    MessageBox.Show("Cannot allocate memory for AutoClipMap", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    System.Environment.Exit(0);
                }
            }
            else
            {
                MessageBox.Show("Cannot allocate memory for Synonyms", "Fatal Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Environment.Exit(0);
            }

            // Created only on the success path, after all files have loaded.
            m_DlgPrgs = new DlgProgressForm();
		}

        /// <summary>
        /// Tears the form down on close. The current page is removed first, so the IR and RS232
        /// pages get to run ClosePage. The dongle is then disposed and nulled, so a repeated close
        /// skips it, and the three brand indexes are emptied.
        /// </summary>
        private void IRCaptureForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SuspendLayout();

            // Layout is suspended around the removal, so the form does not relayout while the page
            // leaves Controls.
            RemoveControl(m_iCurrPage);

            ResumeLayout();

            if (m_Dongle != null)
            {
                m_Dongle.Dispose();
                m_Dongle = null;
            }

            // After these calls the three list fields are null, because ClearBTMList nulls them
            // through its ref parameter.
            ClearNIRFiles();
            ClearRS232Files();
            ClearLINFiles();
            GC.Collect();
        }

        /// <summary>
        /// Returns the live list, not a copy. LoadNIRFiles replaces the field, so callers must read
        /// the property again after the device-type page reloads the library.
        /// </summary>
        public ArrayList NIRFiles   
        { 
            get { return m_aNIRFiles; } 
        }

        public ArrayList RS232Files 
        { 
            get { return m_aRS232Files; } 
        }

        public ArrayList LINFiles   
        { 
            get { return m_aLINFiles; }
        }

		/// <summary>
		/// File name of the device being edited, as stored without a folder. SelectScreen joins it
		/// to a directory when it sets a page's FilePath.
		/// </summary>
		public string FilenameDevice
		{
			get
			{
				return m_strFilenameDevice;
			}

			set
			{
				m_strFilenameDevice = value;
			}
		}

		/// <summary>
		/// Kind of the current device file. The LIN import sets it to LIN_FILES before switching to
		/// the edit-IR page.
		/// </summary>
		public EnFileType DeviceType
		{
			get
			{
				return m_enType;
			}

			set
			{
				m_enType = value;
			}
		}

		/// <summary>
		/// Stored separately from FilenameDevice. The LIN import sets both to the same bare file
		/// name.
		/// </summary>
		public string FilenameBTM
		{
			get
			{
				return m_strFilenameDeviceNoPath;
			}

			set
			{
				m_strFilenameDeviceNoPath = value;
			}
		}

		/// <summary>
		/// Parameter sets loaded in the constructor. They are exposed read-only so pages share one
		/// copy instead of reloading the files.
		/// </summary>
		public FileParamsStrStr Synonyms
		{
			get
			{
				return m_Synonyms;
			}
		}

		public FileParamsStrStr AudioClipMap
		{
			get
			{
				return m_AudioClipMap;
			}
		}

        public FileParamsNumStr DefaultFunctions
        {
            get
            {
                return m_DefaultFunctions;
            }
        }

		public FileParamsStrNumStr LibraryTemplateNewDev
		{
			get
			{
				return m_LibraryTemplateForNew;
			}
		}

		public FileParamsStrNumStr LibraryTemplate
		{
			get
			{
				return m_LibraryTemplate;
			}
		}

        public FileParamsStrStrStr LibraryTemplateSynonyms
        {
            get
            {
                return m_LibraryTemplateSynonyms;
            }
        }


        public string Version
        {
            get 
            {
                Assembly systemAssembly = Assembly.GetEntryAssembly();
                return " Version " + systemAssembly.GetName().Version.ToString();
            }
         }

        /// <summary>
        /// Rebuilt on every read from CommonFunc.GetBuildNumber. SelectScreen reads it on each page
        /// switch to restore the caption.
        /// </summary>
        public string ApplicationTitle 
        { 
            get 
            {
                return "IntelliFile 3 Build " + CommonFunc.GetBuildNumber() + ", LibraryManager";
            }  
         }

        /// <summary>
        /// The dongle started in the constructor. It becomes null once FormClosing has disposed it.
        /// </summary>
        public DongleCaptureStation Dongle
        {
            get { return m_Dongle; }
        }

        /// <summary>
        /// The directory captured at startup, not the process's current directory at the time of
        /// the call.
        /// </summary>
        public string CurrentDirectory
        {
            get { return m_strCurDir; }
        }

        /// <summary>
        /// Exposes the Save and Save As items so pages can enable them. SelectScreen disables both
        /// on every switch, so a page must enable them again after it is shown.
        /// </summary>
        public ToolStripMenuItem SaveMenu
        {
            get { return saveToolStripMenuItem; }
        }

        public ToolStripMenuItem SaveAsMenu
        {
            get { return saveAsToolStripMenuItem; }
        }

        #region Load / Clear Library files

        /// <summary>
        /// Rebuilds all three indexes in the order NIR, RS232, LIN. Each step first clears its old
        /// list.
        /// </summary>
        private void LoadLibraryFiles()
        {
            LoadNIRFiles();
            LoadRS232Files();
            LoadLINFiles();
        }

        /// <summary>
        /// Clears the old index, starts an empty list and fills it from every *.NIR file in the IR
        /// Files subfolder. A missing folder or no matching files leaves an empty list, not null.
        /// </summary>
        private void LoadNIRFiles()
        {
            ClearNIRFiles();
            m_aNIRFiles = new ArrayList();
            MakeFilesList(m_strCurDir + @"\IR Files\" + "*.NIR", ref m_aNIRFiles);
        }

        /// <summary>
        /// Leaves m_aNIRFiles null; LoadNIRFiles must run before NIRFiles is read again.
        /// </summary>
        private void ClearNIRFiles()
        {
            ClearBTMList(ref m_aNIRFiles);
        }

        private void LoadRS232Files()
        {
            ClearRS232Files();
            m_aRS232Files = new ArrayList();
            MakeFilesList(m_strCurDir + @"\RS232 Files\" + "*.NR2", ref m_aRS232Files);
        }

        private void ClearRS232Files()
        {
            ClearBTMList(ref m_aRS232Files);
        }

        private void LoadLINFiles()
        {
            ClearLINFiles();
            m_aLINFiles = new ArrayList();
            MakeFilesList(m_strCurDir + @"\Lin Files\" + "*.LIN", ref m_aLINFiles);
        }

        private void ClearLINFiles()
        {
            ClearBTMList(ref m_aLINFiles);
        }

        /// <summary>
        /// Enumerates the files matching the wildcard path with FindFirstFile/FindNextFile and
        /// passes each bare file name to AddFile. A handle of 0 or -1 means nothing was found, and
        /// the list is left unchanged. Only entries that have the archive attribute bit are added.
        /// The test masks just that bit, so a file that is also read-only or hidden still
        /// qualifies.
        /// </summary>
        private void MakeFilesList( string path,
                                    ref ArrayList aList)
        {
            FindData findData = new FindData();
            IntPtr hFind = FindFile.FindFirstFile(path, findData);
            long lFileAttribute = CommonMsg.FILE_ATTRIBUTE_ARCHIVE;            

            if(hFind.ToInt32() != 0 && hFind.ToInt32() != -1)
            {
                do
                {
                    // The AND isolates the archive bit; the result equals the constant only when
                    // that bit is set.
                    if(Convert.ToInt64((findData.fileAttributes & lFileAttribute)) == CommonMsg.FILE_ATTRIBUTE_ARCHIVE)
                        AddFile(findData.fileName, ref aList);
                } while(FindFile.FindNextFile(hFind, findData));

                // The handle is closed only on the found path, since the other path never opened
                // one.
                FindFile.FindClose(hFind);
            }
        }

        /// <summary>
        /// Splits a file name at underscores, up to its first dot. The text before the first '_' is
        /// the brand, the text between the first and second '_' is the type, and everything after
        /// the second '_', underscores included, is the model. SONY_TV_RM_100.NIR gives brand SONY,
        /// type TV, model RM_100. A name with no '_' fills only the brand, and a leading '_' gives
        /// an empty brand. All three outputs are reset first, so the caller's old values never
        /// carry over.
        /// </summary>
        public void ExtractBandTypeAndModel(string strFilename, 
                                            ref string strBrand,
                                            ref string strType,
                                            ref string strModel)
        {
            strBrand = "";
            strType = "";
            strModel = "";

            // Extract (brand, type and model)
            //----------------------------------------
            int i = 0;
            int j = 0;
            // Stops at the first dot, so in a name with several dots everything after the first
            // one is ignored.
            while(i < strFilename.Length && strFilename[i] != '.')
            {
                // True for every ordinary character, and for any '_' once three separators have
                // been passed (j is 3 or more).
                if(strFilename[i] != '_' || j >= 3)
                {
                    switch(j)
                    {
                        case 0: strBrand+= strFilename[i]; break;
                        case 1: strType += strFilename[i];  break;
                        default: strModel += strFilename[i];    break;
                    }
                }
                else
                {
                    // The third underscore is kept in the model text while j still advances. From
                    // then on j is 3, and later underscores take the first branch.
                    if(j == 2)
                        if(strFilename[i] == '_')
                            strModel += strFilename[i];
                    j++;
                }
                i++;
            }
            //----------------------------------------
        }

        /// <summary>
        /// Adds one file's brand, type and model to the three-level index without duplicates. It
        /// walks the brands, then that brand's types, then that type's models, and adds only the
        /// missing level. An unseen model is appended to its type; an unseen type is created
        /// holding the model; an unseen brand is appended with a new type. Example: SONY_TV_A,
        /// SONY_TV_B, then SONY_DVD_C give one SONY brand with types TV (A, B) and DVD (C). Entries
        /// keep the order the files were enumerated in.
        /// </summary>
        private void AddFile(string strFilename,
                             ref ArrayList aList)
        {
			int i, j, k;

			string strBrand = "";
			string strType = "";
			string strModel = "";
			ExtractBandTypeAndModel(strFilename, ref strBrand, ref strType, ref strModel);
			//----------------------------------------

			// add it in the filelist (brand,type,model) where is not duplicate that files.
			//----------------------------------------
			i = 0;
			bool bFind = false;
			while(i < aList.Count && !bFind)
			{
				StBrand Brand = (StBrand)aList[i];
				// CompareTo uses the current culture's string comparison; a result of 0 counts as
				// the same brand.
				if(Brand.strBrand.CompareTo(strBrand) == 0)
				{
					j = 0;
					bool bSubFind = false;
					while(j < Brand.aTypes.Count && !bSubFind)
					{
						StType Type = (StType)Brand.aTypes[j];
						if(Type.strType.CompareTo(strType) == 0)
						{
							k = 0;
							bool bSubSubFind = false;	
							while(k < Type.aModels.Count && !bSubSubFind)
							{
								String strTmpModel = (String)Type.aModels[k];
								if(strTmpModel.CompareTo(strModel) == 0)
									bSubSubFind = true;
								k++;
							}
							// The model is appended through Type, a struct copy. This still
							// changes the index, because aModels refers to the stored list.
							if(!bSubSubFind)
								Type.aModels.Add(strModel);
							// Set whether or not the model was new, so the type loop stops at the
							// first matching type.
							bSubFind = true;
						}
						j++;
					}
					if(!bSubFind)
					{
						StType Type = new StType();
						Type.strType = strType;
						Type.aModels = new System.Collections.ArrayList();
						Type.aModels.Add(strModel);
						// Brand is a copy too, but Brand.aTypes is the stored list, so the new
						// type lands in the index.
						Brand.aTypes.Add(Type);
					}
					// A matching brand ends the outer loop, so only the first brand with this name
					// is ever extended.
					bFind = true;
				}
				i++;
			}
			if(!bFind)
			{
				StBrand Brand = new StBrand();
				StType Type = new StType();
				Type.strType = strType;
				Type.aModels = new System.Collections.ArrayList();
				Type.aModels.Add(strModel);
				Brand.strBrand = strBrand;
				Brand.aTypes = new System.Collections.ArrayList();
				Brand.aTypes.Add(Type);				
				aList.Add(Brand);
			}
			//----------------------------------------
		}

        /// <summary>
        /// Empties every model list, every type list and then the brand list. It then sets the
        /// caller's field to null through the ref parameter, so the matching property returns null
        /// until the next Load*Files call. A null list is skipped, but GC.Collect runs in either
        /// case.
        /// </summary>
        private void ClearBTMList(ref ArrayList aList)
        {
			if(aList != null)
			{
				for(int i = 0; i < aList.Count; i++)
				{
					StBrand Brand = (StBrand)aList[i];
					for(int j = 0; j < Brand.aTypes.Count; j++)
					{
						StType Type = (StType)Brand.aTypes[j];
						Type.aModels.Clear();
					}
					Brand.aTypes.Clear();
				}
				aList.Clear();

				aList = null;
			}

			GC.Collect();
        }
        #endregion

        #region Work methods

        /// <summary>
        /// Takes the page for the given identifier out of Controls by its Name key. The IR and
        /// RS232 pages run ClosePage first. RemoveByKey does nothing when no child has that name,
        /// and an identifier with no case, such as WM_BUTTON_EXIT, removes nothing.
        /// </summary>
        private void RemoveControl(int oldForm)
		{
			switch(oldForm)
			{
                /* Content messages flags for Screens */
				case WM_SELECT_DEVICE_TYPE:
					Controls.RemoveByKey("SelectDeviceTypePage");
					break;
				case WM_SELECT_NEW_COMPONENT:
					Controls.RemoveByKey("SelectNewComponentPage");
					break;
				case WM_SELECT_COMPONENT:
					Controls.RemoveByKey("SelectComponentPage");
					break;				
				case WM_SELECT_NEW_IR:
                    m_IRNewPage.ClosePage();
					Controls.RemoveByKey("IRNewPage");
					break;
				case WM_SELECT_EDIT_IR:
                    m_IRPage.ClosePage();
					Controls.RemoveByKey("IRPage");
					break;
				// The new and edit RS232 identifiers share one page object, so both remove the
				// same control.
				case WM_SELECT_NEW_RS232:
				case WM_SELECT_EDIT_RS232:
                    m_RS232Page.ClosePage();
					Controls.RemoveByKey("RS232Page");
					break;
				case WM_SELECT_KEYCODES_BY_GROUP:
					Controls.RemoveByKey("SelectKeyCodesByGroupsPage");
					break;
				case WM_SELECT_PRINT_LIBRARY:
					Controls.RemoveByKey("PrintPage");
					break;
                /* Content messages flags for Screens - END */
			}
		}

		/// <summary>
		/// Switches the visible page. It removes the oldForm page, restores the caption, disables
		/// the IR, RS232 and save menus, and turns toggle capture off on both IR pages. It then
		/// adds the newForm page and enables only the menus that page uses. nextForm is used only
		/// by the component and key-code pages, as their DeviceType. Each page case also records
		/// its identifier in m_iCurrPage, which later removal and menu routing depend on.
		/// </summary>
		public void SelectScreen(int newForm, int oldForm, int nextForm)
		{
            // The wait cursor covers the removal and the page setup, both of which can reload
            // files.
            this.UseWaitCursor = true;

			// Remove current page
			RemoveControl(oldForm);

			// Select the new page
			Text = ApplicationTitle + Version;

			iRToolStripMenuItem.Enabled = false;
			rS232ToolStripMenuItem.Enabled = false;
            saveToolStripMenuItem.Enabled = false;
            saveAsToolStripMenuItem.Enabled = false;

            // Reset on both IR pages and in the menu check, so a page that is shown again always
            // starts with toggle capture off.
            m_IRNewPage.EnabledToggleCapture = false;
            m_IRPage.EnabledToggleCapture = false;
            enableToggleCaptureToolStripMenuItem.Checked = false;

			switch(newForm)
			{
                /* Content messages flags for Screens */
				case WM_SELECT_NEW_IR:

					m_iCurrPage = WM_SELECT_NEW_IR;
                    // When IsForzeDonglePresent is true, the IR tools menu stays disabled.
                    // Otherwise it is enabled, with the waveform editor item disabled on this
                    // new-IR page.
                    if(m_Dongle.IsForzeDonglePresent)
                    {
                        iRToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
					    iRToolStripMenuItem.Enabled = true;
                        enableGraphicEditorToolStripMenuItem.Enabled = false;
                    }
                    // The page receives a full path made from the startup directory and the stored
                    // file name.
                    m_IRNewPage.FilePath = m_strCurDir + @"\" + m_strFilenameDevice;
                    Controls.Add(m_IRNewPage);
					break;
				 
				case WM_SELECT_EDIT_IR:
					m_iCurrPage = WM_SELECT_EDIT_IR;
                    if(m_Dongle.IsForzeDonglePresent)
                    {
                        iRToolStripMenuItem.Enabled = false;
                    }
                    else
                    {
					    iRToolStripMenuItem.Enabled = true;
                        // Unlike the new-IR page, the edit page allows the waveform editor item.
                        enableGraphicEditorToolStripMenuItem.Enabled = true;
                    }
                    enableToggleCaptureToolStripMenuItem.Checked = false;
					
                    // A LIN import supplies its own folder; otherwise the file is taken from the
                    // working directory.
                    if (m_strDirectoryLIN != null)
                    {
                        m_IRPage.FilePath = m_strDirectoryLIN + @"\" + m_strFilenameDevice;
                    }
                    else
                    {
                        m_IRPage.FilePath = m_strCurDir + @"\" + m_strFilenameDevice;
                    }
                    Controls.Add(m_IRPage);
                    // Cleared right after use, so only the screen switch that follows an import
                    // uses the LIN folder.
                    m_strDirectoryLIN = null;
					break;

				case WM_SELECT_NEW_RS232:
					m_iCurrPage = WM_SELECT_NEW_RS232;
					rS232ToolStripMenuItem.Enabled = true;
					// NewFile tells the shared RS232 page whether it is creating a file or editing
					// the existing one at FilePath.
					m_RS232Page.NewFile = true;
                    m_RS232Page.FilePath = m_strCurDir + @"\" + m_strFilenameDevice;
					Controls.Add(m_RS232Page);
					break;
				case WM_SELECT_EDIT_RS232:
					m_iCurrPage = WM_SELECT_EDIT_RS232;
					rS232ToolStripMenuItem.Enabled = true;
					m_RS232Page.NewFile = false;
                    m_RS232Page.FilePath = m_strCurDir + @"\" + m_strFilenameDevice;
					Controls.Add(m_RS232Page);
					break;
		
				case WM_SELECT_DEVICE_TYPE:
                    // The indexes are reloaded from disk and the list view refilled on each
                    // return, so files written since the last visit appear.
                    LoadLibraryFiles();
                    m_SelectDeviceTypePage.LoadListView();
					m_iCurrPage = WM_SELECT_DEVICE_TYPE;
					Controls.Add(m_SelectDeviceTypePage);
					break;
				case WM_SELECT_COMPONENT:
					m_iCurrPage = WM_SELECT_COMPONENT;
					// nextForm is handed to the component page as its DeviceType; the page's own
					// code interprets the value.
					m_SelectComponentPage.DeviceType = nextForm;
					Controls.Add(m_SelectComponentPage);
					break;
				case WM_SELECT_NEW_COMPONENT:
					m_iCurrPage = WM_SELECT_NEW_COMPONENT;
					m_SelectNewComponentPage.DeviceType = nextForm;
					Controls.Add(m_SelectNewComponentPage);
					break;
				case WM_SELECT_KEYCODES_BY_GROUP:
					m_iCurrPage = WM_SELECT_KEYCODES_BY_GROUP;
					m_SelectKeyCodesByGroupPage.DeviceType = nextForm;
					Controls.Add(m_SelectKeyCodesByGroupPage);
					break;

				// Close raises FormClosing, which removes the page named in m_iCurrPage and
				// disposes the dongle.
				case WM_BUTTON_EXIT:
					exitToolStripMenuItem_Click(null, null);
					break;

                /* Content messages flags for Screens - END */
			}

            this.UseWaitCursor = false;
		}

        /// <summary>
        /// Builds the report rows from the NIR and RS232 indexes only; LIN files are left out. It
        /// sets the colours, two header lines and the rows on the shared LibraryPrinting instance,
        /// then previews or prints according to type. The local lists are cleared and GC.Collect
        /// runs afterwards. aAll is the object assigned to LibraryPrinting.Instance.Data.
        /// </summary>
        private void PrintReport(int type)
        {
            ArrayList aTmpNIR = new ArrayList();
            ArrayList aTmpRS = new ArrayList();
            ArrayList aAll = new ArrayList();

            string[] strHeader = new string[2];
            strHeader[0] = "LIBRARY REPORT";
            strHeader[1] = "IR Files / RS232 Files";

            GetItemToPrint(ref aTmpNIR, m_aNIRFiles);
            GetItemToPrint(ref aTmpRS, m_aRS232Files);

            // NIR rows fill the left three columns and RS232 rows fill the right three.
            MergeItemToPrint(ref aAll, aTmpNIR, aTmpRS);

            // Set print properties
            LibraryPrinting.Instance.HeaderBackColor = Color.DarkGray;
            LibraryPrinting.Instance.RowsBackColor = Color.LightGray;
            LibraryPrinting.Instance.HeaderLines = strHeader;
            LibraryPrinting.Instance.Data = aAll;

            switch(type)
			{
				case PRINT_PREVIEW_REPORT:
					LibraryPrinting.Instance.PrintPreview(this);
					break;
				case PRINT_REPORT:

					LibraryPrinting.Instance.Print(this);
					break;
			}

            aAll.Clear();
            aTmpRS.Clear();
            aTmpNIR.Clear();
            aAll = null;
            aTmpRS = null;
            aTmpNIR = null;
            GC.Collect();
        }

        /// <summary>
        /// Flattens a brand index into one PrintItem per model. The brand text appears only on a
        /// brand's first row and the type text only on each type's first row. Other rows carry
        /// empty strings, giving a grouped look. Example: SONY with TV (a, b) and DVD (c) yields
        /// (SONY, TV, a), ("", "", b), ("", DVD, c). The right three columns are always empty.
        /// </summary>
        private void GetItemToPrint(ref ArrayList aDst, ArrayList aSrc)
        {
            int i, j, k;

            for(i = 0; i < aSrc.Count; i++ )
            {
                IRCaptureForm.StBrand Brand = (IRCaptureForm.StBrand)aSrc[i];
                // Reset for each brand, and bTypeFind for each type, so each name is printed once
                // per group.
                bool bBrandFind = true;

                for(j = 0; j < Brand.aTypes.Count; j++)
                {
                    IRCaptureForm.StType Type = (IRCaptureForm.StType)Brand.aTypes[j];
                    bool bTypeFind = true;

                    for(k = 0; k < Type.aModels.Count; k++)
                    {
                        string strBrand = "";
                        string strType = "";
                        string strModel = (string)Type.aModels[k];
                        if(bBrandFind)
                        {
                            strBrand = Brand.strBrand;
                            bBrandFind = false;
                        }
                        if(bTypeFind)
                        {
                            strType = Type.strType;
                            bTypeFind = false;
                        }
                        PrintItem Item = new PrintItem(strBrand, strType, strModel, "", "", "");
                        aDst.Add(Item);
                    }
                }
            }
        }

        /// <summary>
        /// Zips two row lists side by side. Row i combines the left columns of aSrc1[i] with the
        /// left columns of aSrc2[i]. When one list runs out, its side is blank. Example: 3 NIR rows
        /// and 1 RS232 row give 3 rows, the last two with empty right columns. Two empty inputs add
        /// nothing.
        /// </summary>
        private void MergeItemToPrint(ref ArrayList aDst, ArrayList aSrc1, ArrayList aSrc2)
        {
            int i;
            int iSrc1Count = aSrc1.Count;
            int iSrc2Count = aSrc2.Count;
            int iMax;
			
            // The longer list sets the row count, so no row from either side is lost.
            if(iSrc1Count < iSrc2Count)
                iMax = iSrc2Count;
            else
                iMax = iSrc1Count;

            // The length of both ArrayList is not the same
            // the remaining IR Item are added at the end of the dst array.

            for(i = 0; i < iMax; i++)
            {
                PrintItem Item1 = null;
                PrintItem Item2 = null;
                PrintItem Item = null;

                if(i < iSrc1Count)
                    Item1 = (PrintItem)aSrc1[i];
                if(i < iSrc2Count)
                    Item2 = (PrintItem)aSrc2[i];

                if(Item1 != null)
                {
                    if(Item2 != null)
                    {
                        Item = new PrintItem(Item1.IRBrand, Item1.IRType, Item1.IRModel,
                                             Item2.IRBrand, Item2.IRType, Item2.IRModel);
                        aDst.Add(Item);
                    }
                    else
                    {
                        Item = new PrintItem(Item1.IRBrand, Item1.IRType, Item1.IRModel,
                                     "", "", "");
                        aDst.Add(Item);
                    }
                }
                else
                {
                    if(Item2 != null)
                    {
                        Item = new PrintItem("", "", "",
                                            Item2.IRBrand, Item2.IRType, Item2.IRModel);
                        aDst.Add(Item);
                    }
                }                                                  
            }
        }

        /// <summary>
        /// For every top-level item of the new-device template, hides each sub-item from lists and
        /// deletes the ones marked Custom. After each removal the for loop stops and the while loop
        /// rescans from index 0, so shifted indices are never skipped. A pass with no removal ends
        /// that item. Example: [A, C1, B, C2] with C1 and C2 custom takes three passes and leaves
        /// [A, B], both with ShowInList false.
        /// </summary>
        public void RemoveFromTemplateForNewDevicesCustomsKeyCodes()
        {
            foreach(FileItem Item in LibraryTemplateNewDev.Data)
            {
                bool bFind = true;
                while(bFind)
                {
                    bFind = false;
                    for(int i = 0; i < Item.List.Count && !bFind; i++)
                    {
                        FileItem SubItem = Item.List[i] as FileItem;
                        // Hidden before the Custom test, so non-custom sub-items also end up
                        // hidden from lists.
                        SubItem.ShowInList = false;
                        if(SubItem.Custom == true)
                        {
                            Item.List.RemoveAt(i);
                            bFind = true;
                        }
                    }                    
                }
            } 
        }
        #endregion


        #region Actions on the main menu 

        /// <summary>
        /// New goes back to the device-type page unless it is already shown, removing whichever
        /// page is current.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_iCurrPage != WM_SELECT_DEVICE_TYPE)
            {
                Instance().SelectScreen(WM_SELECT_DEVICE_TYPE, m_iCurrPage, 0);
            }
        }

        /// <summary>
        /// Lets the user pick a .lin file and opens it on the edit-IR page. The file's folder is
        /// stored so SelectScreen builds the path from that folder instead of the working
        /// directory. Any exception from the dialog, the extension check or the page switch is
        /// shown in a message box.
        /// </summary>
        private void importLINFilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.InitialDirectory = Environment.CurrentDirectory + "\\Lin Files";
            dlg.Filter = @"Lin Files (*.lin)|*.lin";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;

            try
            {
                if(dlg.ShowDialog() == DialogResult.OK)
                {
                    int newPage = IRCaptureForm.WM_SELECT_EDIT_IR;

                    string strFilename = "";
                    string strFilenameNoPath = "";
                    char[] Extension = new char[4];
                    string strExtension = "";
                    m_strDirectoryLIN = Path.GetDirectoryName(dlg.FileName);

                    strFilenameNoPath = Path.GetFileName(dlg.FileName);
                    // Get extension.
                    strFilenameNoPath.CopyTo(strFilenameNoPath.Length - 3, Extension, 0, 3);
                    strExtension += Extension[0];
                    strExtension += Extension[1];
                    strExtension += Extension[2];
                    strExtension = strExtension.ToUpper();
				
                    // Check the file extension.
                    if(strExtension == LIN_EXTENSION)
                    {
						newPage = WM_SELECT_EDIT_IR;
						DeviceType = EnFileType.LIN_FILES;
						strFilename += strFilenameNoPath;

						FilenameDevice = strFilename;
						FilenameBTM = strFilenameNoPath;
						// The device-type page is passed as the page to remove, and nextForm is 0
						// because the edit-IR page does not use it.
						IRCaptureForm.Instance().SelectScreen(newPage, IRCaptureForm.WM_SELECT_DEVICE_TYPE, 0);
					}
					else
						MessageBox.Show(dlg.FileName + " is not a LIN file.", "Import LIN files" , MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        /// <summary>
        /// Converts every version 2.0 NIR file in a chosen folder. A timestamped backup folder is
        /// created first. Each NIR file that OlderIRFiles flags is rewritten to name_New. When that
        /// succeeds, the original moves into the backup folder and the new file takes the original
        /// name. The backup folder is deleted if it ends up empty. Errors are shown in a message
        /// box.
        /// </summary>
        private void convertIRFilesToolStripMenuItem4_Click(object sender, EventArgs e)
        {
            DirectoryInfo origDir = null;
            bool bConverted = false;

            FolderBrowserDialog folderBrowserDlg = new FolderBrowserDialog();
            folderBrowserDlg.Description = "Select the directory where IR files need to be converted.";
            folderBrowserDlg.ShowNewFolderButton = false;
            // The browser starts at CommonMsg.IRPath, with backslashes turned into the platform
            // separator.
            folderBrowserDlg.SelectedPath = CommonMsg.IRPath.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                if (folderBrowserDlg.ShowDialog() == DialogResult.OK)
                {
                    m_strSelectedIRPath = folderBrowserDlg.SelectedPath;
                    // Created before any file is checked. It is removed at the end if nothing was
                    // moved into it.
                    CreateOrignalFileDir(ref origDir);
                    Cursor = Cursors.WaitCursor;
                    m_DlgPrgs.Show(this);
                    Win32.ReleaseMessages();
                    m_DlgPrgs.SetMarquee("Converting IR files...");
                    DirectoryInfo directoryFileInfo = new DirectoryInfo(m_strSelectedIRPath);
                    FileInfo[] fileInfoArray = null;
                    FileInfo fi = null;
                    fileInfoArray = directoryFileInfo.GetFiles();
                    foreach (FileInfo fileInfo in fileInfoArray)
                    {
                        String strSrcFileName = fileInfo.FullName;
                        // Temporary output path: the full original name with _New appended, in the
                        // same folder.
                        fi = new FileInfo(fileInfo.FullName + "_New");

                        // Matches the last three characters of the name in upper case. A name
                        // shorter than three characters makes Substring throw, which the catch
                        // below shows.
                        string strFileExtension = fileInfo.Name.Substring( fileInfo.Name.Length - 3, 3 ).ToUpper();
                        if (strFileExtension == NIR_EXTENSION)
                        {
                            if (OlderIRFiles(fileInfo.FullName))
                            {
                                bConverted = ConvertOldIRToNewIR(fileInfo.FullName, fi.FullName);
                                // Files are swapped only when conversion succeeded and a backup
                                // folder exists. Otherwise the original stays in place, and any
                                // _New file already written stays beside it.
                                if (bConverted && origDir != null)
                                {
                                    // The original must be moved away before the converted file
                                    // can take its name, since MoveTo fails when the target
                                    // exists.
                                    fileInfo.MoveTo(origDir.FullName + @"\" + fileInfo.Name);
                                    fi.MoveTo(strSrcFileName);

                                }
                            }
                        }
                        Win32.ReleaseMessages();
                    }
                    // An empty backup folder means no file was converted, so it is removed.
                    if (origDir != null && origDir.GetFiles().Length == 0)
                    {
                        origDir.Delete();
                    }
                    Win32.ReleaseMessages();
                    Cursor = Cursors.Default;
                    m_DlgPrgs.Hide();

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Creates a backup folder inside the selected folder, named OriginalIRFile followed by the
        /// local date and time as DateTime.ToString formats it. In that text '/' becomes '-' and
        /// ':' becomes '_', since neither is allowed in a folder name. On failure it shows the
        /// message and leaves origDirInfo null, which the caller treats as no backup, so nothing is
        /// moved.
        /// </summary>
        private void CreateOrignalFileDir(ref DirectoryInfo origDirInfo)
        {
            try
            {
                String strOrignalDirectory = m_strSelectedIRPath + @"\OriginalIRFile";
                String strDate = DateTime.Now.ToString();
                strDate = strDate.Replace(@"/", "-");
                strDate = strDate.Replace(@":", "_");
                strOrignalDirectory += strDate;
                origDirInfo = Directory.CreateDirectory(strOrignalDirectory);
             }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Reads the file line by line until the first line that contains nirfile version=
        /// (ignoring case). It returns true only if that same line also contains 2.0. Reading stops
        /// at that line either way. A file without such a line, or an empty path, gives false.
        /// </summary>
        private bool OlderIRFiles(string strFileName)
        {
            bool bFound = false;
            if (strFileName.Length > 0)
            {
                String Str;
                int strIndex;
                StreamReader SRFileRead = new StreamReader(strFileName);
                while ((Str = SRFileRead.ReadLine()) != null)
                {
                    // > 0 rather than >= 0, so a match counts only when at least one character,
                    // such as '<', comes before it.
                    strIndex = Str.ToLower().IndexOf("nirfile version=");
                    if (strIndex > 0)
                    {
                        // 2.0 is searched for anywhere on the version line, not only right after
                        // version=.
                        strIndex = Str.ToLower().IndexOf("2.0");
                        if (strIndex > 0)
                        {
                            bFound = true;
                        }
                        break;
                    }
                }
                SRFileRead.Close();
            }
            return bFound;
        }

        /// <summary>
        /// Copies strSrc to strDest line by line and upgrades it. On the version 2.0 line, every
        /// '2' character becomes '3'. After each name line, the following id line gets the key code
        /// that LibraryTemplateSynonyms gives for that name, unless the code is 0 or already taken.
        /// In that case it gets the next fallback code. Returns false for an empty path or any
        /// exception, and the caller then keeps the original.
        /// </summary>
        private bool ConvertOldIRToNewIR(string strSrc, string strDest)
        {
            bool bSuccess = true;
            ArrayList alUsedKeycode = new ArrayList();
            // Fallback codes are handed out from 210 upwards, up to 255. Once 256 is reached, a
            // conflicting id is left as it was.
            int DynamicKeycodeStartIndex = 210;
            int BeginIndex = -1;
            int EndIndex = -1;

            if (strSrc.Length > 0 && strDest.Length > 0)
            {
                try
                {               
                    String strLine;
                    StreamReader SRFileRead = new StreamReader(strSrc);
                    StreamWriter SWFileWrite = new StreamWriter(strDest);
                    int nKeyCode = 0;
                    while ((strLine = SRFileRead.ReadLine()) != null)
                    {
                        if (strLine.ToLower().IndexOf("nirfile version=\"2.0\"") > 0)
                        {
                            BeginIndex = strLine.IndexOf("2");
                            strLine = strLine.Replace('2', '3');
                            SWFileWrite.WriteLine(strLine);
                            continue;
                        }
                        // The name is the text between the line's first '>' and the next '<', so
                        // <name>Power</name> gives Power.
                        if (strLine.ToLower().IndexOf("<name>") > 0)
                        {
                            BeginIndex = strLine.IndexOf(">");
                            EndIndex = strLine.IndexOf("<", BeginIndex);
                            string strKeyName = strLine.Substring(BeginIndex+1, EndIndex - BeginIndex - 1);
                            // The name is looked up through the synonyms against LibraryTemplate.
                            // A result of 0 is treated as no usable code.
                            nKeyCode = LibraryTemplateSynonyms.GetZalvazoKeyCodeUsingSynonyms(strKeyName, LibraryTemplate);
                            string strNextLine;
                            // The next line is consumed here, so the main loop never sees it. If
                            // it is not an id line, it is written out unchanged after the name
                            // line.
                            if ((((strNextLine = SRFileRead.ReadLine()) != null) && (strNextLine.ToLower().IndexOf("<id>") > 0)))
                            {
                                BeginIndex = strNextLine.IndexOf(">");
                                EndIndex = strNextLine.IndexOf("<", BeginIndex);
                                String strKeyCode = strNextLine.Substring(BeginIndex + 1, EndIndex - BeginIndex - 1);
                                // Example: if Power maps to 15 and the file has id 7, the id
                                // becomes 15 and 15 is marked used. A later key that also maps to
                                // 15 gets 210 instead. Fallback codes are not added to
                                // alUsedKeycode.
                                if (Convert.ToInt32(strKeyCode) != nKeyCode)
                                {
                                    if (nKeyCode != 0 && IsKeyCodeAvaiableToUse(nKeyCode, alUsedKeycode) == true )
                                    {
                                        // Replace changes every occurrence of the old id text on
                                        // the line. Only the digits between the tags change, since
                                        // the tag names contain no digits.
                                        strNextLine = strNextLine.Replace(strKeyCode, nKeyCode.ToString());
                                        alUsedKeycode.Add(nKeyCode);
                                    }
                                    else if( DynamicKeycodeStartIndex < 256)
                                    {
                                        strNextLine = strNextLine.Replace(strKeyCode, DynamicKeycodeStartIndex.ToString());
                                        DynamicKeycodeStartIndex++;
                                    }
                                }
                                else
                                    alUsedKeycode.Add(Convert.ToInt32(strKeyCode));
                            }
                            // The name line is always written before its id line, so the line
                            // order of the file is kept.
                            SWFileWrite.WriteLine(strLine);
                            SWFileWrite.WriteLine(strNextLine);
                        }
                        else
                            SWFileWrite.WriteLine(strLine);
                    }
                    SRFileRead.Close();
                    SWFileWrite.Close();
                }
                catch (Exception ex)
                {
                    bSuccess = false;
                    MessageBox.Show(ex.Message);
                }
            }
            else
                bSuccess = false;
            return bSuccess;
        }

        /// <summary>
        /// Returns false if iCode is already in the list, comparing string forms of the boxed
        /// values. An empty list returns true.
        /// </summary>
        private bool IsKeyCodeAvaiableToUse(int iCode, ArrayList keyCodeList)
        {
            bool bIsAvaiable = true;
            for (int i = 0; i < keyCodeList.Count; i++)
            {
                if (iCode.ToString() == keyCodeList[i].ToString())
                {
                    bIsAvaiable = false;
                    break;
                }
            }
            return bIsAvaiable;
        }

        /// <summary>
        /// Passes Save to the page named by m_iCurrPage. On any other page the item does nothing.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch( m_iCurrPage )
            {
                case IRCaptureForm.WM_SELECT_NEW_IR:
                    m_IRNewPage.SaveFile();
                    break;

                case IRCaptureForm.WM_SELECT_EDIT_IR:
                    m_IRPage.SaveFile();
                    break;

                case IRCaptureForm.WM_SELECT_NEW_RS232:
                case IRCaptureForm.WM_SELECT_EDIT_RS232:
                    m_RS232Page.SaveFile();
                    break;
            }
        }

        /// <summary>
        /// Same routing as Save. Both RS232 identifiers go to the shared RS232 page.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch( m_iCurrPage )
            {
                case IRCaptureForm.WM_SELECT_NEW_IR:
                    m_IRNewPage.SaveAsFile();
                    break;

                case IRCaptureForm.WM_SELECT_EDIT_IR:
                    m_IRPage.SaveAsFile();
                    break;

                case IRCaptureForm.WM_SELECT_NEW_RS232:
                case IRCaptureForm.WM_SELECT_EDIT_RS232:
                    m_RS232Page.SaveAsFile();
                    break;
            }
        }

        /// <summary>
        /// Only the two IR pages have a frequency setting; other pages ignore the item.
        /// </summary>
        private void setFrequencyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch( m_iCurrPage )
            {
                case IRCaptureForm.WM_SELECT_NEW_IR:
                    m_IRNewPage.SetFrequency();
                    break;

                case IRCaptureForm.WM_SELECT_EDIT_IR:
                    m_IRPage.SetFrequency();
                    break;
            }
        }

        /// <summary>
        /// Flips toggle capture on the current IR page and mirrors the result in the menu check.
        /// SelectScreen resets both on every page switch.
        /// </summary>
        private void enableToggleCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch(m_iCurrPage)
            {
                case IRCaptureForm.WM_SELECT_NEW_IR:
                    m_IRNewPage.EnabledToggleCapture = !m_IRNewPage.EnabledToggleCapture;
                    enableToggleCaptureToolStripMenuItem.Checked = m_IRNewPage.EnabledToggleCapture;
                    break;

                case IRCaptureForm.WM_SELECT_EDIT_IR:
                    m_IRPage.EnabledToggleCapture = !m_IRPage.EnabledToggleCapture;
                    enableToggleCaptureToolStripMenuItem.Checked = m_IRPage.EnabledToggleCapture;
                    break;
            }
        }

        private void addNewCommandToolStripMenuItem_Click(object sender, EventArgs e)
        {
            switch( m_iCurrPage )
            {
                case IRCaptureForm.WM_SELECT_NEW_IR:
                    m_IRNewPage.AddNewCommand();
                    break;

                case IRCaptureForm.WM_SELECT_EDIT_IR:
                    m_IRPage.AddNewCommand();
                    break;
            }
        }

        /// <summary>
        /// Always targets the RS232 page. SelectScreen enables this menu only while an RS232 page
        /// is shown.
        /// </summary>
        private void addNewCommandToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_RS232Page.AddNewCommand();
        }

        /// <summary>
        /// Print preview and print share PrintReport and differ only in the type passed.
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintReport(PRINT_PREVIEW_REPORT);
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintReport(PRINT_REPORT);
        }

        /// <summary>
        /// Close raises FormClosing, which performs the teardown.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            exitClicked = false;
            Close();
        }

        #region DebugMode
        private bool exitClicked = false;

        /// <summary>
        /// Writes NIR_ReportSize.txt in the working directory. It holds a header, whatever
        /// RemoteControl.WriteMaxBytesUsage writes for each *.NIR file imported through FileNIR,
        /// and a summary of the largest and smallest byte counts with the file names returned
        /// through the ref arguments. Only entries whose attributes exactly equal the archive value
        /// are read. Unlike MakeFilesList, a file that also has another attribute bit set is
        /// skipped.
        /// </summary>
        private void NIRSizeReport()
        {
            string strPath = m_strCurDir + @"\IR Files\" + "*.NIR";
            FindData findData = new FindData();
            IntPtr hFind = FindFile.FindFirstFile(strPath, findData);
            RemoteControl remoteControl = null;
            DravaNor.RemoteControl.XmlFiles.FileImport fileImport = null;
            int iMaxBytes = 0;
            int iMinBytes = 0;
            string strMinFileName = "";
            string strMaxFileName = "";
            bool isFirst;

            StreamWriter writer = new StreamWriter(m_strCurDir + @"\NIR_ReportSize.txt");

            try
            {
                writer.Write(@"NIR Size Report" + "\r\n");

                // A handle of 0 or -1 means no match; the report then holds only the header and a
                // zero summary.
                if (hFind.ToInt32() != 0 && hFind.ToInt32() != -1)
                {
                    strMinFileName = "";
                    strMaxFileName = "";
                    isFirst = true;
                    iMaxBytes = 0;
                    iMinBytes = 0;

                    do
                    {
                        if (findData.fileAttributes == CommonMsg.FILE_ATTRIBUTE_ARCHIVE)
                        {
                            string strFileName = m_strCurDir + @"\IR Files\" + findData.fileName;

                            fileImport = null;
                            remoteControl = null;
                            // Previous objects are released before each import, so only one
                            // imported file is held at a time.
                            GC.Collect();

                            fileImport = new FileNIR(strFileName);

                            if (fileImport != null)
                            {
                                remoteControl = new RemoteControl();

                                if (remoteControl != null)
                                {
                                    fileImport.Import(ref remoteControl);
                                    remoteControl.WriteMaxBytesUsage( writer, ref iMaxBytes, 
                                                                    ref strMaxFileName, 
                                                                    ref iMinBytes,
                                                                    ref strMinFileName );
                                    // After the first file, iMinBytes is set to the iMaxBytes that
                                    // file produced, so the minimum starts from a real count
                                    // rather than the initial 0.
                                    if (isFirst == true)
                                    {
                                        isFirst = false;
                                        iMinBytes = iMaxBytes;
                                    }
                                }
                            }
                        }
                    } while (FindFile.FindNextFile(hFind, findData));

                    FindFile.FindClose(hFind);
                }

                findData = null;
                hFind = new IntPtr(0);
                remoteControl = null;
                fileImport = null;
                GC.Collect();

                // The summary is written after all files, from the values WriteMaxBytesUsage left
                // in the ref variables.
                writer.Write("\r\n\r\nREPORT");
                writer.Write("\r\n======");
                writer.Write("\r\nMax bytes: " + Convert.ToString(iMaxBytes));
                writer.Write("\r\n" + strMaxFileName);
                writer.Write("\r\nMin bytes: " + Convert.ToString(iMinBytes));
                writer.Write("\r\n" + strMinFileName);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Same procedure as NIRSizeReport for *.LIN files in the Lin Files folder, written to
        /// LIN_ReportSize.txt. These files are also read through FileNIR.
        /// </summary>
        private void LINSizeReport()
        {
            string strPath = m_strCurDir + @"\Lin Files\" + "*.LIN";
            FindData findData = new FindData();
            IntPtr hFind = FindFile.FindFirstFile(strPath, findData);
            RemoteControl remoteControl = null;
            DravaNor.RemoteControl.XmlFiles.FileImport fileImport = null;
            int iMaxBytes = 0;
            int iMinBytes = 0;
            string strMinFileName = "";
            string strMaxFileName = "";
            bool isFirst;

            StreamWriter writer = new StreamWriter(m_strCurDir + @"\LIN_ReportSize.txt");
            
            try
            {
                writer.Write(@"LIN Size Report" + "\r\n");

                if (hFind.ToInt32() != 0 && hFind.ToInt32() != -1)
                {
                    strMinFileName = "";
                    strMaxFileName = "";
                    isFirst = true;
                    iMaxBytes = 0;
                    iMinBytes = 0;

                    do
                    {
                        if (findData.fileAttributes == CommonMsg.FILE_ATTRIBUTE_ARCHIVE)
                        {
                            string strFileName = m_strCurDir + @"\Lin Files\" + findData.fileName;

                            fileImport = null;
                            remoteControl = null;
                            GC.Collect();

                            fileImport = new FileNIR(strFileName);

                            if (fileImport != null)
                            {
                                remoteControl = new RemoteControl();

                                if (remoteControl != null)
                                {
                                    fileImport.Import(ref remoteControl);
                                    remoteControl.WriteMaxBytesUsage( writer, ref iMaxBytes, 
                                                                       ref strMaxFileName, 
                                                                       ref iMinBytes,
                                                                       ref strMinFileName );
                                    if (isFirst == true)
                                    {
                                        isFirst = false;
                                        iMinBytes = iMaxBytes;
                                    }
                                }
                            }

                        }
                    } while (FindFile.FindNextFile(hFind, findData));

                    FindFile.FindClose(hFind);
                }

                findData = null;
                hFind = new IntPtr(0);
                remoteControl = null;
                fileImport = null;
                GC.Collect();

                writer.Write("\r\n\r\nREPORT");
                writer.Write("\r\n======");
                writer.Write("\r\nMax bytes: " + Convert.ToString(iMaxBytes));
                writer.Write("\r\n" + strMaxFileName);
                writer.Write("\r\nMin bytes: " + Convert.ToString(iMinBytes));
                writer.Write("\r\n" + strMinFileName);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Same procedure as NIRSizeReport for *.NR2 files in the RS232 Files folder, written to
        /// RS232_ReportSize.txt, again through FileNIR.
        /// </summary>
        private void RS232SizeReport()
        {
            string strPath = m_strCurDir + @"\RS232 Files\" + "*.NR2";
            FindData findData = new FindData();
            IntPtr hFind = FindFile.FindFirstFile(strPath, findData);
            RemoteControl remoteControl = null;
            DravaNor.RemoteControl.XmlFiles.FileImport fileImport = null;
            int iMaxBytes = 0;
            int iMinBytes = 0;
            string strMinFileName = "";
            string strMaxFileName = "";
            bool isFirst;

            StreamWriter writer = new StreamWriter(m_strCurDir + @"\RS232_ReportSize.txt");
            
            try
            {
                writer.Write(@"RS232 Size Report" + "\r\n");

                if (hFind.ToInt32() != 0 && hFind.ToInt32() != -1)
                {
                    strMinFileName = "";
                    strMaxFileName = "";
                    isFirst = true;
                    iMaxBytes = 0;
                    iMinBytes = 0;

                    do
                    {
                        if (findData.fileAttributes == CommonMsg.FILE_ATTRIBUTE_ARCHIVE)
                        {
                            string strFileName = m_strCurDir + @"\RS232 Files\" + findData.fileName;

                            fileImport = null;
                            remoteControl = null;
                            GC.Collect();

                            fileImport = new FileNIR(strFileName);

                            if (fileImport != null)
                            {
                                remoteControl = new RemoteControl();

                                if (remoteControl != null)
                                {
                                    fileImport.Import(ref remoteControl);
                                    remoteControl.WriteMaxBytesUsage( writer, ref iMaxBytes, 
                                                                       ref strMaxFileName, 
                                                                       ref iMinBytes,
                                                                       ref strMinFileName );
                                    
                                    if (isFirst == true)
                                    {
                                        isFirst = false;
                                        iMinBytes = iMaxBytes;
                                    }
                                }
                            }

                        }
                    } while (FindFile.FindNextFile(hFind, findData));

                    FindFile.FindClose(hFind);
                }

                findData = null;
                hFind = new IntPtr(0);
                remoteControl = null;
                fileImport = null;
                GC.Collect();

                writer.Write("\r\n\r\nREPORT");
                writer.Write("\r\n======");
                writer.Write("\r\nMax bytes: " + Convert.ToString(iMaxBytes));
                writer.Write("\r\n" + strMaxFileName);
                writer.Write("\r\nMin bytes: " + Convert.ToString(iMinBytes));
                writer.Write("\r\n" + strMinFileName);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary>
        /// Flips the edit-IR page's waveform editor and its title visibility together, with the
        /// menu check following the title flag. The two flags stay in step only while they start
        /// equal. The new-IR page is not affected.
        /// </summary>
        private void enableGraphicEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_IRPage.graphicEditorVisibility = !m_IRPage.graphicEditorVisibility;
            m_IRPage.graphicEditorTitleVisibility = !m_IRPage.graphicEditorTitleVisibility;
            enableGraphicEditorToolStripMenuItem.Checked = m_IRPage.graphicEditorTitleVisibility;
        }

        /// <summary>
        /// Flips semi-automatic capture on each IR page separately, and the check follows the
        /// edit-IR page. If the two pages ever differ, they stay opposite.
        /// </summary>
        private void semiAutoIRCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_IRPage.semiAutoLearnIRMode = !m_IRPage.semiAutoLearnIRMode;
            m_IRNewPage.semiAutoLearnIRMode = !m_IRNewPage.semiAutoLearnIRMode;
            semiAutoIRCaptureToolStripMenuItem.Checked = m_IRPage.semiAutoLearnIRMode;
        }

        #endregion
        #endregion

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components only for an explicit Dispose call, not during
			// finalization.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
        /// <summary>
        /// Designer container for non-visual components; null unless the designer adds any, hence
        /// the check in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importLINFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iRToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rS232ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setFrequencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem enableToggleCaptureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewCommandToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addNewCommandToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem convertIRFilesToolStripMenuItem4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem enableGraphicEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem semiAutoIRCaptureToolStripMenuItem;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IRCaptureForm));
            menuMain = new System.Windows.Forms.MenuStrip();
            fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            importLINFilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            convertIRFilesToolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            iRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            setFrequencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            enableToggleCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addNewCommandToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            enableGraphicEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            semiAutoIRCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            rS232ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            addNewCommandToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            menuMain.SuspendLayout();
            SuspendLayout();
            // 
            // menuMain
            // 
            menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            fileToolStripMenuItem,
            toolsToolStripMenuItem});
            menuMain.Location = new System.Drawing.Point(0, 0);
            menuMain.Name = "menuMain";
            menuMain.Size = new System.Drawing.Size(1014, 24);
            menuMain.TabIndex = 11;
            menuMain.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            openToolStripMenuItem,
            importLINFilesToolStripMenuItem,
            convertIRFilesToolStripMenuItem4,
            toolStripSeparator1,
            saveToolStripMenuItem,
            saveAsToolStripMenuItem,
            toolStripMenuItem2,
            printPreviewToolStripMenuItem,
            printToolStripMenuItem,
            toolStripMenuItem1,
            exitToolStripMenuItem});
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
            fileToolStripMenuItem.Text = "&File";
            // 
            // openToolStripMenuItem
            // 
            openToolStripMenuItem.Name = "openToolStripMenuItem";
            openToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            openToolStripMenuItem.Text = "&New ...";
            openToolStripMenuItem.Click += new System.EventHandler(openToolStripMenuItem_Click);
            // 
            // importLINFilesToolStripMenuItem
            // 
            importLINFilesToolStripMenuItem.Enabled = false;
            importLINFilesToolStripMenuItem.Name = "importLINFilesToolStripMenuItem";
            importLINFilesToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            importLINFilesToolStripMenuItem.Text = "&Import LIN Files ...";
            importLINFilesToolStripMenuItem.Visible = false;
            importLINFilesToolStripMenuItem.Click += new System.EventHandler(importLINFilesToolStripMenuItem_Click);
            // 
            // convertIRFilesToolStripMenuItem4
            // 
            convertIRFilesToolStripMenuItem4.Name = "convertIRFilesToolStripMenuItem4";
            convertIRFilesToolStripMenuItem4.Size = new System.Drawing.Size(207, 22);
            convertIRFilesToolStripMenuItem4.Text = "Convert IR Files ...";
            convertIRFilesToolStripMenuItem4.Click += new System.EventHandler(convertIRFilesToolStripMenuItem4_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // saveToolStripMenuItem
            // 
            saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            saveToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            saveToolStripMenuItem.Text = "&Save";
            saveToolStripMenuItem.Click += new System.EventHandler(saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            saveAsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            saveAsToolStripMenuItem.Text = "Save &As ...";
            saveAsToolStripMenuItem.Click += new System.EventHandler(saveAsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            toolStripMenuItem2.Name = "toolStripMenuItem2";
            toolStripMenuItem2.Size = new System.Drawing.Size(204, 6);
            // 
            // printPreviewToolStripMenuItem
            // 
            printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            printPreviewToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            printPreviewToolStripMenuItem.Text = "Library List Print &Preview ...";
            printPreviewToolStripMenuItem.Click += new System.EventHandler(printPreviewToolStripMenuItem_Click);
            // 
            // printToolStripMenuItem
            // 
            printToolStripMenuItem.Name = "printToolStripMenuItem";
            printToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            printToolStripMenuItem.Text = "Library List P&rint ...";
            printToolStripMenuItem.Click += new System.EventHandler(printToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            toolStripMenuItem1.Name = "toolStripMenuItem1";
            toolStripMenuItem1.Size = new System.Drawing.Size(204, 6);
            // 
            // exitToolStripMenuItem
            // 
            exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            exitToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            exitToolStripMenuItem.Text = "&Exit";
            exitToolStripMenuItem.Click += new System.EventHandler(exitToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            iRToolStripMenuItem,
            rS232ToolStripMenuItem});
            toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            toolsToolStripMenuItem.Text = "&Tools";
            // 
            // iRToolStripMenuItem
            // 
            iRToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            setFrequencyToolStripMenuItem,
            enableToggleCaptureToolStripMenuItem,
            addNewCommandToolStripMenuItem,
            enableGraphicEditorToolStripMenuItem,
            semiAutoIRCaptureToolStripMenuItem});
            iRToolStripMenuItem.Name = "iRToolStripMenuItem";
            iRToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            iRToolStripMenuItem.Text = "IR";
            // 
            // setFrequencyToolStripMenuItem
            // 
            setFrequencyToolStripMenuItem.Name = "setFrequencyToolStripMenuItem";
            setFrequencyToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            setFrequencyToolStripMenuItem.Text = "Set Frequency ...";
            setFrequencyToolStripMenuItem.Click += new System.EventHandler(setFrequencyToolStripMenuItem_Click);
            // 
            // enableToggleCaptureToolStripMenuItem
            // 
            enableToggleCaptureToolStripMenuItem.Name = "enableToggleCaptureToolStripMenuItem";
            enableToggleCaptureToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            enableToggleCaptureToolStripMenuItem.Text = "Enable Toggle Capture";
            enableToggleCaptureToolStripMenuItem.Click += new System.EventHandler(enableToggleCaptureToolStripMenuItem_Click);
            // 
            // addNewCommandToolStripMenuItem
            // 
            addNewCommandToolStripMenuItem.Name = "addNewCommandToolStripMenuItem";
            addNewCommandToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            addNewCommandToolStripMenuItem.Text = "Add  new command";
            addNewCommandToolStripMenuItem.Click += new System.EventHandler(addNewCommandToolStripMenuItem_Click);
            // 
            // enableGraphicEditorToolStripMenuItem
            // 
            enableGraphicEditorToolStripMenuItem.Name = "enableGraphicEditorToolStripMenuItem";
            enableGraphicEditorToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            enableGraphicEditorToolStripMenuItem.Text = "Enable IR Waveform Editor";
            enableGraphicEditorToolStripMenuItem.Click += new System.EventHandler(enableGraphicEditorToolStripMenuItem_Click);
            // 
            // semiAutoIRCaptureToolStripMenuItem
            // 
            semiAutoIRCaptureToolStripMenuItem.Name = "semiAutoIRCaptureToolStripMenuItem";
            semiAutoIRCaptureToolStripMenuItem.Size = new System.Drawing.Size(204, 22);
            semiAutoIRCaptureToolStripMenuItem.Text = "Semi-Auto IR Capture";
            semiAutoIRCaptureToolStripMenuItem.Click += new System.EventHandler(semiAutoIRCaptureToolStripMenuItem_Click);
            // 
            // rS232ToolStripMenuItem
            // 
            rS232ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            addNewCommandToolStripMenuItem1});
            rS232ToolStripMenuItem.Name = "rS232ToolStripMenuItem";
            rS232ToolStripMenuItem.Size = new System.Drawing.Size(105, 22);
            rS232ToolStripMenuItem.Text = "RS232";
            // 
            // addNewCommandToolStripMenuItem1
            // 
            addNewCommandToolStripMenuItem1.Name = "addNewCommandToolStripMenuItem1";
            addNewCommandToolStripMenuItem1.Size = new System.Drawing.Size(164, 22);
            addNewCommandToolStripMenuItem1.Text = "Add new command";
            addNewCommandToolStripMenuItem1.Click += new System.EventHandler(addNewCommandToolStripMenuItem1_Click);
            // 
            // IRCaptureForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1014, 732);
            Controls.Add(menuMain);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = menuMain;
            this.MaximizeBox = false;
            Name = "IRCaptureForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "IRCapture";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.IRCaptureForm_FormClosing);
            menuMain.ResumeLayout(false);
            menuMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

        #endregion

    }
}
