/*
 * Edits two sequences stored on each master key's Event8, TV1InitialSeq and TV2InitialSeq, and
 * shows each one as comma-joined text in a one-row grid. Choosing a row in the master key label
 * list sets m_SelectedMasterKey and redraws both grids. Items reach a sequence by dropping a
 * SeqItem on a grid, by double-clicking in the key code list, or by pasting
 * MainForm.m_SavedSequence from a grid's context menu. m_SelGrid records the grid last clicked or
 * dragged over and decides where double-clicked items go. GetInfoFromMSU hooks the sequence editor
 * and key code handlers, and SetInfoInMSU unhooks them.
 */
using System;
using System.Data;
using System.Windows.Forms;


using JalviNo.IC2;
using LorvoTia.Common;

namespace IntelliFile4
{
	public partial class MKTVInitialSequence : UserControlBase
	{
		#region Variables and Properties

		#region Constants and Data Type Variables

		/// <summary>
		/// Kept in a field so the finalizer can remove the same delegate instance from the label
		/// control.
		/// </summary>
		private event ptrHandleMKLabelMouseDown m_ptrHandleMKLabelMouseDown;
        private event ptrHandleMKLabelSelectIndex m_ptrHandleMKLabelSelectIndex;
        
        /// <summary>
        /// Created in GetInfoFromMSU and removed in SetInfoInMSU, so it is null outside that span.
        /// </summary>
        private event UpdateSequenceText m_ptrDisplaySequenceText;

        /// <summary>
        /// Index into MSUDS.MasterKeys of the key being edited, with -1 meaning none; the menu,
        /// drop and double-click handlers check it before touching a sequence.
        /// </summary>
        private int m_SelectedMasterKey = -1;

        private event DblClickDeleg m_HandleKeyCodeDelayRelayAnd12VDblClick;

        /// <summary>
        /// Grid last clicked or dragged over. It chooses which sequence receives double-clicked
        /// items and which grid the TV1 Delete and Paste items redraw. It stays null until a grid
        /// is touched.
        /// </summary>
        private PriroBex.ZalvazoXGrid m_SelGrid;

		#endregion
		#endregion
		#region Constructor and Destructor

		public MKTVInitialSequence(foMainForm mainForm) : base(mainForm)
		{
			InitializeComponent();

			// Theme colours from CommonColor replace the designer colours, so they must be set
			// after InitializeComponent.
			labelTitle.BackColor = CommonColor.USER_CONTROL_BACK_COLOR;
                labelTitle.ForeColor = CommonColor.SCREEN_TITLE_DARK_BLUE;
            panelTVInitSeq.BackColor = CommonColor.PANEL_BACKGROUND;
                nilesShapeTVInitSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
                nilesShapeTVInitSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;
            panelTV2InitSeq.BackColor = CommonColor.PANEL_BACKGROUND;
                nilesShapeTV2InitSeq.BackRegion = CommonColor.PANEL_HEADER_TITLE;
                nilesShapeTV2InitSeq.ForeColor = CommonColor.PANEL_HEADER_TITLE_TEXT_COLOR;

            // Both label-list events go to handlers that set m_SelectedMasterKey and redraw the
            // two grids.
            m_ptrHandleMKLabelMouseDown = new ptrHandleMKLabelMouseDown(HandleMKLabelMouseDown);
            MKLabelsTVInitSeq.m_ptrHandleMKLabelMouseDown += m_ptrHandleMKLabelMouseDown;

            m_ptrHandleMKLabelSelectIndex = new ptrHandleMKLabelSelectIndex(HandleMKLabelSelectIndex);
            MKLabelsTVInitSeq.m_ptrHandleMKLabelSelectIndex += m_ptrHandleMKLabelSelectIndex;
		}

		/// <summary>
		/// Removes the mouse-down handler from the label control, then forces a collection.
		/// </summary>
		~MKTVInitialSequence()
		{
            MKLabelsTVInitSeq.m_ptrHandleMKLabelMouseDown -= m_ptrHandleMKLabelMouseDown;
            if(m_ptrHandleMKLabelMouseDown!=null)
            m_ptrHandleMKLabelMouseDown = null;

            GC.Collect();
		}

		#endregion

		#region Event Handlers

		#endregion

		#region UserControl Override Methods

		public override void GetInfoFromMSU()
		{
			ClearDataFields();

			// Each call adds a fresh delegate, and SetInfoInMSU removes only the one stored last,
			// so the two calls are meant to alternate.
			m_ptrDisplaySequenceText = new UpdateSequenceText(DisplaySelectedMasterKeyInitialSequence);
            m_pMainForm.m_SeqEditor.m_UpdateSequenceText += m_ptrDisplaySequenceText;

            // The key code list raises this on double-click with the chosen SeqItem as sender.
            m_HandleKeyCodeDelayRelayAnd12VDblClick = new DblClickDeleg(HandleKeyCodeDelayRelayAnd12VDblClick); 
			keyCodeAndDelay1.m_HandleDblClick += m_HandleKeyCodeDelayRelayAnd12VDblClick;
			keyCodeAndDelay1.ShowComponentList(); 
			keyCodeAndDelay1.SetRefToMainForm(MainForm);

            MKLabelsTVInitSeq.SetRefToMainForm(MainForm);

			// The TV2 panel is shown only for a dual-TV setup. Its grid still exists and is still
			// filled otherwise.
			if (MSUDS.TvSetup == EnMSUTvSetup.DUAL_TV)
			{
                panelTV2InitSeq.Visible = true;
			}
			else
			{
                panelTV2InitSeq.Visible = false;
			}


			if (MSUDS != null)
			{
				// Label rows are filled first; the two helpers after it receive the label control
				// by ref.
				MKLabelsTVInitSeq.PopulateGrid();

				IF4CommonFunctions.DisableMKWithAutomationBypass(MSUDS, ref MKLabelsTVInitSeq);
				IF4CommonFunctions.DisableMKWithTVPowerOff(MSUDS, ref MKLabelsTVInitSeq);
			}

            // Leaves the component list with nothing selected when the screen is loaded.
            keyCodeAndDelay1.ComponentBTM.SelectedIndex = -1;
		}

		public override void SetInfoInMSU()
		{

            // Undoes the subscriptions from GetInfoFromMSU. The null checks let a repeated call do
            // nothing.
            if (m_HandleKeyCodeDelayRelayAnd12VDblClick != null)
            {
                keyCodeAndDelay1.m_HandleDblClick -= m_HandleKeyCodeDelayRelayAnd12VDblClick;
                m_HandleKeyCodeDelayRelayAnd12VDblClick = null;
            }

            if (m_ptrDisplaySequenceText != null)
            {
                m_pMainForm.m_SeqEditor.m_UpdateSequenceText -= m_ptrDisplaySequenceText;
                m_ptrDisplaySequenceText = null;
            }


            GC.Collect();
		}

		#endregion

		#region Methods

        /// <summary>
        /// Adds a SeqItem chosen in the key code list. An item whose SeqDataType is NONE is
        /// ignored.
        /// </summary>
        private void HandleKeyCodeDelayRelayAnd12VDblClick(object sender)
		{
            SeqItem SeqItemToBeAdded = (SeqItem)sender;

			if (SeqItemToBeAdded != null && SeqItemToBeAdded.SeqDataType != EnSeqDataType.NONE)
			{
                // While the sequence editor is open, the item goes into the sequence being edited
                // instead of into either grid.
                if (m_pMainForm != null && m_pMainForm.m_SeqEditor != null && m_pMainForm.m_SeqEditor.Visible)
                {
                    m_pMainForm.m_SeqEditor.AddSequenceItem(SeqItemToBeAdded);
                }
                else
                {
                    if (m_SelectedMasterKey > -1)
                    {
                        MasterKey MK = MSUDS.MasterKeys[m_SelectedMasterKey];

                        if (MK != null)
                        {
                            // m_SelGrid picks TV1 or TV2. If no grid has been touched yet this
                            // returns null and the item is not added.
                            Sequence initSequence = GetSeqBasedOnSelectedGrid(m_SelGrid);

                            if (initSequence != null)
                            {
                                initSequence.AddItem(SeqItemToBeAdded);

                                DisplayMasterKeyInitialSequence(MK, m_SelGrid);

                                // Marks the data as changed so the modification is known
                                // elsewhere.
                                MSU.m_bModify = true;
                            }
                        }
                    }
                }
			}
		}

        /// <summary>
        /// Maps a grid to the matching sequence on the selected key's Event8. Any other grid, or no
        /// selected key, gives null.
        /// </summary>
        public Sequence GetSeqBasedOnSelectedGrid(PriroBex.ZalvazoXGrid xGrd)
        {
            if (this.m_SelectedMasterKey > -1)
            {
                MasterKey MK = MSUDS.MasterKeys[m_SelectedMasterKey];

                if (xGrd == nilesXGridTVInitSeq)
                {
                    return MK.Event8.TV1InitialSeq;
                }
                else if (xGrd == nilesXGridTV2InitSeq)
                {
                    return MK.Event8.TV2InitialSeq;
                }

            }

            return null;
        }

		public override void ClearDataFields()
		{
	
		}

		#endregion

		#region Local Event Handlers

        /// <summary>
        /// Label row n selects master key n + 1; for example, row 0 selects key 1 and row 4 selects
        /// key 5.
        /// </summary>
        public void HandleMKLabelMouseDown(int iSelectedMKRow)
		{
            m_SelectedMasterKey = iSelectedMKRow + 1;

            nilesXGridTVInitSeq.Clean();

            MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

            // 10/14/08 special handling was added to work within Common Master Keys
            if (SelectedMK != null && SelectedMK.Label != "")
            {
                //03/11/2008 display selected mk command type and port number
                keyCodeAndDelay1.SelectBTM(SelectedMK.ComponentPort, SelectedMK.ComponentPortType);

                // Both grids are redrawn because they show two sequences of the same key.
                DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTVInitSeq);
                DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTV2InitSeq);

            }
            else
            {
                // A missing key or an empty label leaves nothing selected, so the menu and drop
                // actions then do nothing.
                m_SelectedMasterKey = -1;
            }
		}

        /// <summary>
        /// This redraws both grids for the row and, like the mouse-down handler, updates
        /// m_SelectedMasterKey.
        /// </summary>
        public void HandleMKLabelSelectIndex(int iSelectedMKRow)
        {
            // Uses the same row-to-key offset as HandleMKLabelMouseDown: row 2 gives key 3.
            m_SelectedMasterKey = iSelectedMKRow + 1;
            MasterKey MK = MSUDS.MasterKeys[m_SelectedMasterKey];

            if (MK != null && MK.Label != "")
            {
                //03/11/2008 display selected mk command type and port number
                keyCodeAndDelay1.SelectBTM(MK.ComponentPort, MK.ComponentPortType);

                DisplayMasterKeyInitialSequence(MK, nilesXGridTVInitSeq);
                DisplayMasterKeyInitialSequence(MK, nilesXGridTV2InitSeq);

            }
            else
            {
                m_SelectedMasterKey = -1;
            }
        }

	
       
		/// <summary>
		/// Clears the grid's row highlight and makes this grid the target for double-click
		/// additions.
		/// </summary>
		private void nilesXGridTVInitSeq_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            nilesXGridTVInitSeq.SelectedIndex = -1;
            m_SelGrid = nilesXGridTVInitSeq;
		}

		/// <summary>
		/// Also records this grid in m_SelGrid during the drag.
		/// </summary>
		private void nilesXGridTVInitSeq_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
            m_SelGrid = nilesXGridTVInitSeq;
			MasterKey SelectedMK = MSUDS[m_SelectedMasterKey];

            // 10/14/08 special handling was added to work within Common Master Keys
            if (SelectedMK != null && SelectedMK.Label != "" && !SelectedMK.AutomationBypass)
			{
				// Copy is allowed only for a labelled key without AutomationBypass; otherwise
				// Effect keeps whatever value it already had.
				e.Effect = DragDropEffects.Copy;
			}
		}

		private void nilesXGridTVInitSeq_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
            try
            {
                if (m_SelectedMasterKey > -1)
                {
                    MasterKey MK = MSUDS.MasterKeys[m_SelectedMasterKey];
                    m_SelGrid = nilesXGridTVInitSeq;
                    // 10/14/08 special handling was added to work within Common Master Keys
                    if (MK != null && MK.Label != "")
                    {
                        Sequence TV1InitSeq = MK.Event8.TV1InitialSeq;

                        if (TV1InitSeq != null)
                        {
                            // The drag data must carry a SeqItem. Any exception in this block ends
                            // the drop without a message.
                            SeqItem e1 = (SeqItem)e.Data.GetData(typeof(SeqItem));

                            TV1InitSeq.AddItem(e1);

                            // m_SelGrid was set to this grid just above, so the TV1 grid is the
                            // one redrawn.
                            DisplayMasterKeyInitialSequence(MK, m_SelGrid);
                            MSU.m_bModify = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


		/// <summary>
		/// Opens the TV1 sequence in the sequence editor. After an edit, the editor's update event
		/// calls DisplaySelectedMasterKeyInitialSequence.
		/// </summary>
		private void toolStripMenuItem_EditSeq_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
			
                // 10/14/08 special handling was added to work within Common Master Keys
                if (SelectedMK != null && SelectedMK.Label != "" && m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
				{
                    m_pMainForm.m_SeqEditor.GetSeqToEdit(SelectedMK.Event8.TV1InitialSeq);
                    m_pMainForm.m_SeqEditor.Show();
					MSU.m_bModify = true;
				}
                else
                {
                    // Nothing to do
                }
				
			}
		}

		private void toolStripMenuItem_DeleteSeq_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
			
				if (SelectedMK != null && SelectedMK.Label != "")
				{
                    // Before clearing, the sequence is saved to MainForm.m_SavedSequence, so a
                    // later Paste can put it back.
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV1InitialSeq);

					SelectedMK.Event8.TV1InitialSeq.Clear();

                    // The grid redrawn is m_SelGrid, the grid last touched.
                    DisplayMasterKeyInitialSequence(SelectedMK, m_SelGrid);
                    MSU.m_bModify = true;

				}
                else
                {
                    // Nothing to do
                }
			}
		}

		/// <summary>
		/// Replaces the saved sequence with this key's TV1 sequence. Because the saved sequence
		/// lives on MainForm, it can be pasted into either grid's sequence.
		/// </summary>
		private void toolStripMenuItem_CopySeq_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
			
				if (SelectedMK != null && SelectedMK.Label != "")
				{
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV1InitialSeq);

				}
                else
                {
                    // Nothing to do
                }
			}
		}

		private void toolStripMenuItem_PasteSeq_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedMasterKey > -1)
			{
				MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];
			
				if (SelectedMK != null && SelectedMK.Label != "")
				{
					// Paste overwrites rather than appends: the sequence is cleared first, so an
					// empty saved sequence leaves it empty.
					SelectedMK.Event8.TV1InitialSeq.Clear();

                    SelectedMK.Event8.TV1InitialSeq.Copy(MainForm.m_SavedSequence);

                    DisplayMasterKeyInitialSequence(SelectedMK, m_SelGrid);
                    MSU.m_bModify = true;
				}
                else
                {
                    // Nothing to do
                }
			}
		}

		/// <summary>
		/// Runs on the sequence editor's update event and redraws both grids for the selected key.
		/// With no key selected, it only cleans the TV1 grid.
		/// </summary>
		private void DisplaySelectedMasterKeyInitialSequence()
		{
            nilesXGridTVInitSeq.Clean();

            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];


                DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTVInitSeq);
                DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTV2InitSeq);
            }
		}

		/// <summary>
		/// Writes the whole sequence into cell 0,0 of the grid, or an empty string when there is no
		/// key, no sequence or no items.
		/// </summary>
		private void DisplayMasterKeyInitialSequence(MasterKey mk, PriroBex.ZalvazoXGrid xGrd)
		{
            string seqToDisplay = "";
            string allSeq = "";

            // The sequence comes from xGrd and m_SelectedMasterKey, not from mk; mk only decides
            // the empty case.
            Sequence initSequence = GetSeqBasedOnSelectedGrid(xGrd);

            if (mk == null || initSequence == null || initSequence.Count == 0)
			{
                xGrd.SetItemText(0, 0, "");                
			}
			else 
			{
				for (int itemCount = 0; itemCount < initSequence.Count; itemCount++)
				{
                    seqToDisplay = IF4CommonFunctions.ConvertSeqItemToString(MSUDS, initSequence[itemCount]);

                    if (allSeq == "")
					{
						allSeq = seqToDisplay;
					}
					else
					{
						// Items are joined with commas and no spaces: three items shown as A, B
						// and C become "A,B,C".
						allSeq = allSeq + "," + seqToDisplay;
					}
				}

                xGrd.SetItemText(0, 0, allSeq);
			}
		}

        /// <summary>
        /// Same as the TV1 handler: clears the highlight and makes the TV2 grid the double-click
        /// target.
        /// </summary>
        private void nilesXGridTV2InitSeq_GridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            nilesXGridTV2InitSeq.SelectedIndex = -1;
            m_SelGrid = nilesXGridTV2InitSeq;
        }

        /// <summary>
        /// Applies the same label and AutomationBypass rule as the TV1 drag-over handler.
        /// </summary>
        private void nilesXGridTV2InitSeq_GridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            m_SelGrid = nilesXGridTV2InitSeq;
            MasterKey SelectedMK = MSUDS[m_SelectedMasterKey];

            // 10/14/08 special handling was added to work within Common Master Keys
            if (SelectedMK != null && SelectedMK.Label != "" && !SelectedMK.AutomationBypass)
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Appends the dropped SeqItem to TV2InitialSeq. Exceptions are swallowed as in the TV1
        /// drop handler.
        /// </summary>
        private void nilesXGridTV2InitSeq_GridDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            try
            {
                if (m_SelectedMasterKey > -1)
                {
                    MasterKey MK = MSUDS.MasterKeys[m_SelectedMasterKey];
                    m_SelGrid = nilesXGridTV2InitSeq;
                    // 10/14/08 special handling was added to work within Common Master Keys
                    if (MK != null && MK.Label != "")
                    {
                        Sequence TV2InitSeq = MK.Event8.TV2InitialSeq;

                        if (TV2InitSeq != null)
                        {
                            SeqItem e1 = (SeqItem)e.Data.GetData(typeof(SeqItem));

                            TV2InitSeq.AddItem(e1);

                            DisplayMasterKeyInitialSequence(MK, nilesXGridTV2InitSeq);
                            MSU.m_bModify = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Opens TV2InitialSeq in the sequence editor and marks the data as modified.
        /// </summary>
        private void toolStripMenuItem2_EditSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

                // 10/14/08 special handling was added to work within Common Master Keys
                if (SelectedMK != null && SelectedMK.Label != "" && m_pMainForm != null && m_pMainForm.m_SeqEditor != null)
                {
                    m_pMainForm.m_SeqEditor.GetSeqToEdit(SelectedMK.Event8.TV2InitialSeq);
                    m_pMainForm.m_SeqEditor.Show();
                    MSU.m_bModify = true;
                }
                else
                {
                    // Nothing to do
                }

            }
        }

        /// <summary>
        /// Saves TV2InitialSeq to MainForm.m_SavedSequence, then clears it and redraws the TV2 grid
        /// directly.
        /// </summary>
        private void toolStripMenuItem2_DeleteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

                if (SelectedMK != null && SelectedMK.Label != "")
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV2InitialSeq);

                    SelectedMK.Event8.TV2InitialSeq.Clear();

                    DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTV2InitSeq);
                    MSU.m_bModify = true;

                }
                else
                {
                    // Nothing to do
                }
            }
        }

        /// <summary>
        /// Copying from TV2 overwrites whatever the saved sequence held, including a sequence
        /// copied from TV1.
        /// </summary>
        private void toolStripMenuItem2_CopySeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

                if (SelectedMK != null && SelectedMK.Label != "")
                {
                    MainForm.m_SavedSequence.Clear();
                    MainForm.m_SavedSequence.Copy(SelectedMK.Event8.TV2InitialSeq);

                }
                else
                {
                    // Nothing to do
                }
            }
        }

        /// <summary>
        /// Replaces TV2InitialSeq with a copy of the saved sequence and redraws the TV2 grid.
        /// </summary>
        private void toolStripMenuItem2_PasteSeq_Click(object sender, System.EventArgs e)
        {
            if (m_SelectedMasterKey > -1)
            {
                MasterKey SelectedMK = MSUDS.MasterKeys[m_SelectedMasterKey];

                if (SelectedMK != null && SelectedMK.Label != "")
                {
                    SelectedMK.Event8.TV2InitialSeq.Clear();

                    SelectedMK.Event8.TV2InitialSeq.Copy(MainForm.m_SavedSequence);

                    DisplayMasterKeyInitialSequence(SelectedMK, nilesXGridTV2InitSeq);
                    MSU.m_bModify = true;
                }
                else
                {
                    // Nothing to do
                }
            }

        }

        #endregion
    }
}
