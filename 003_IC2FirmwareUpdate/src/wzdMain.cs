/*
 * Runs a firmware update for one of two devices, chosen by the message value passed to Start.
 * Start hands off to SearchMTMSU or SearchIC2Remote, which retitle the page, fill the grid with
 * one row per processor, lay out the controls and call SearchDevice. SearchDevice creates the
 * matching Update object, gives it this page as Parent, opens communication and, if that works,
 * calls UpdateDevice to flash each processor in turn. Stop refuses to leave the page while
 * m_Update reports InProcess. On failure the form goes back to the entry page; on success only
 * DONE, which exits the application, is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using static DravaNor.Communication.Protocol.CiNetProtocol;

namespace IC2FirmwareUpdate
{
    public partial class wzdMain : wzdWizard
    {
        /// <summary>
        /// Holds the lParam given to Start; only WM_SELECT_HTMSU and WM_SELECT_IC2REMOTE lead to a
        /// search and an update, any other value does nothing.
        /// </summary>
        private int                 m_iDevice;
        /// <summary>
        /// Set by the search methods, MASTER for HT-MSU and END_POINT for iC2 Remote, and passed to
        /// every UpdateFirmware call.
        /// </summary>
        private EnZigbeeType        m_enZigbeeType;
        /// <summary>
        /// Owned by this page: created anew by each SearchDevice, disposed before it is replaced
        /// and again in Stop.
        /// </summary>
        private Update              m_Update;

        public PriroBex.ZalvazoXGrid Grid
        {
            get { return gridInfo; }
        }
        public ProgressBar PrgssBar
        {
            get { return prgssBar; }
        }
        public void ClearMessages()
        {
            listboxStatus.Items.Clear();
        }
        public void AddMessage(string strMsg)
        {   
            int iIndex;

            iIndex = listboxStatus.Items.Count;
            listboxStatus.Items.Add(strMsg);
            // Selecting the new item scrolls the list so the latest line is visible; clearing the
            // selection at once keeps it from staying highlighted.
            listboxStatus.SelectedIndex = iIndex;
            listboxStatus.SelectedIndex = -1;
        }

        public void AppendMessage(string strMsg)
        {
            int iIndex;
            string strTemp;

            // Needs at least one existing line, since on an empty list the index would be -1 and
            // the indexer would throw.
            iIndex = listboxStatus.Items.Count - 1;
            strTemp = listboxStatus.Items[iIndex].ToString();
            strTemp += strMsg;
            // The item is removed and re-added with the joined text; because it was the last item,
            // it returns to the same index.
            listboxStatus.Items.RemoveAt(iIndex);
            listboxStatus.Items.Add(strTemp);
            listboxStatus.SelectedIndex = iIndex;
            listboxStatus.SelectedIndex = -1;
        }
        public wzdMain(IC2FUForm pParent, string strCurDir, ref LorvoTia.Common.ReleaseFile pReleaseFile) :
            base(pParent, strCurDir, ref pReleaseFile)
        {
            InitializeComponent();
            m_iDevice       = 0;
            m_enZigbeeType  = EnZigbeeType.NONE;
            m_Update        = null;
        }
        public override string ClassName()
        {
            return "wzdMain";
        }
        public override void Start(int lParam)
        {
            m_iDevice = lParam;
            // Both stay disabled during the update; UpdateDevice re-enables DONE only when every
            // processor succeeds.
            Grid.Enabled = false;
            buttonDone.Enabled = false;
            switch (m_iDevice)
            {
            case Win32_Msg_App1.WM_SELECT_HTMSU:
                SearchMTMSU();
                break;
            case Win32_Msg_App1.WM_SELECT_IC2REMOTE:
                SearchIC2Remote();
                break;
            default:
                break;
            }
        }
        public override bool Stop()
        {
            if (m_Update != null)
            {
                // Returning false while an update runs tells the caller to stay on this page.
                if (m_Update.InProcess)
                    return false;

                m_Update.Dispose();
                m_Update = null;
            }
            GC.Collect();
                        
            return true;
        }

        private bool SearchMTMSU()
        {
            Point p = new Point();
            bool bAdded = false;

            SuspendLayout();
            shapeTitle.Text = "HT-MSU Firmware Update";
            ResumeLayout(true);
            // Refresh draws the new title at once, before the search and update that follow run on
            // this same thread.
            this.Refresh();

            SuspendLayout();
            gridInfo.RemoveRows();
            // Grid rows are addressed from 1 here, and UpdateDevice reads rows 1 to Count - 1.
            gridInfo.AddRow();
            gridInfo.AddRow();
            gridInfo.AddRow();

            gridInfo.SetItemText(1, 0, "Main Processor");
            gridInfo.SetItemObject(1, EnProcesor.MAIN_PROCESSOR);

            gridInfo.SetItemText(2, 0, "Zigbee Processor");
            gridInfo.SetItemObject(2, EnProcesor.ZIGBEE_PROCESSOR);
            m_enZigbeeType = EnZigbeeType.MASTER;

            gridInfo.SetItemText(3, 0, "IR Processor");
            gridInfo.SetItemObject(3, EnProcesor.IR_PROCESSOR);

            // Listbox goes 11 px below the grid and stretches down to y = 498: with the grid at y
            // 54, 54 + 101 + 11 = 166, giving a height of 332.
            gridInfo.Height = 101;
            
            p = listboxStatus.Location;
            p.Y = gridInfo.Location.Y + gridInfo.Height + 11;
            listboxStatus.Location = p;
            listboxStatus.Height = 498 - listboxStatus.Location.Y;

            p = buttonDone.Location;
            p.Y = listboxStatus.Location.Y;
            buttonDone.Location = p;

            // Progress bar sits 10 px under DONE: 166 + 41 + 10 = 217 for the HT-MSU layout.
            p = buttonDone.Location;
            p.Y = p.Y + buttonDone.Height + 10;
            prgssBar.Location = p;
            prgssBar.Visible = false;

            ResumeLayout();
            SearchDevice();

            return bAdded;
        }

        private bool SearchIC2Remote()
        {
            Point p = new Point();
            bool bAdded = false;

            SuspendLayout();
            shapeTitle.Text = "iC2 Remote Firmware Update";
            ResumeLayout(true);
            this.Refresh();
            
            SuspendLayout();
            gridInfo.RemoveRows();
            gridInfo.AddRow();
            gridInfo.AddRow();

            gridInfo.SetItemText(1, 0, "Main Processor");
            gridInfo.SetItemObject(1, EnProcesor.MAIN_PROCESSOR);

            gridInfo.SetItemText(2, 0, "Zigbee Processor");
            gridInfo.SetItemObject(2, EnProcesor.ZIGBEE_PROCESSOR);
            m_enZigbeeType = EnZigbeeType.END_POINT;
            
            // Two rows need less height: 54 + 77 + 11 = 142, so the listbox gets 498 - 142 = 356.
            gridInfo.Height = 77;

            p = listboxStatus.Location;
            p.Y = gridInfo.Location.Y + gridInfo.Height + 11;
            listboxStatus.Location = p;
            listboxStatus.Height = 498 - listboxStatus.Location.Y;

            p = buttonDone.Location;
            p.Y = listboxStatus.Location.Y;
            buttonDone.Location = p;

            p = buttonDone.Location;
            p.Y = p.Y + buttonDone.Height + 10;
            prgssBar.Location = p;
            prgssBar.Visible = false;
            
            ResumeLayout();
            SearchDevice();

            return bAdded;
        }

        private void SearchDevice()
        {
            // Any earlier Update object is disposed first, so only one is open at a time.
            if (m_Update != null)
            {
                m_Update.Dispose();
                m_Update = null;
            }
            switch (m_iDevice)
            {
            case Win32_Msg_App1.WM_SELECT_HTMSU:
                m_Update = new UpdateMSU();
                break;
            case Win32_Msg_App1.WM_SELECT_IC2REMOTE:
                m_Update = new UpdateBBR();
                break;
            default:
                break;
            }
            
            if (m_Update != null)
            {
                m_Update.Parent = this;
                m_Update.CurDir = m_strCurDir;
                // When no device answers, a message is shown and the form returns to the entry
                // page without updating.
                if (m_Update.StartCommunication())
                {
                    UpdateDevice();
                }
                else
                {
                    AddMessage("");
                    switch (m_iDevice)
                    {
                    case Win32_Msg_App1.WM_SELECT_HTMSU:
                        AddMessage("CANNOT FIND A HT-MSU");
                        break;
                    case Win32_Msg_App1.WM_SELECT_IC2REMOTE:
                        AddMessage("CANNOT FIND A iC2Remote");
                        break;
                    default:
                        break;
                    }
                    IC2FUForm.Instance().SelectEntry();

                }
            }

        }
        private void UpdateDevice()
        {
            int             i;
            // The loop runs from the last row up to row 1, so HT-MSU is flashed IR, then Zigbee,
            // then Main; it stops after the first processor whose update returns false.
            int             iTotalRow = gridInfo.Count - 1;
            EnProcesor      enProcessor;
            bool            bRet = true;
            UpdateBBR       pUpdateBBR = null;
            
            AddMessage("");
            switch (m_iDevice)
            {
            case Win32_Msg_App1.WM_SELECT_HTMSU:
                AddMessage("UPDATING HT-MSU");
                break;
            case Win32_Msg_App1.WM_SELECT_IC2REMOTE:
                AddMessage("UPDATING iC2Remote");
                break;
            default:
                break;
            }
            
            if (m_iDevice == Win32_Msg_App1.WM_SELECT_IC2REMOTE)
                pUpdateBBR = m_Update as UpdateBBR;
            
            for (i = iTotalRow; i >= 1 && bRet != false; i--)
            {
                enProcessor = (EnProcesor)gridInfo.GetItemObject(i);
                // When the remote reports Brick, its Zigbee row is skipped and only the main
                // processor is updated.
                if (m_iDevice == Win32_Msg_App1.WM_SELECT_IC2REMOTE && pUpdateBBR.Brick)
                {
                    if (enProcessor == EnProcesor.ZIGBEE_PROCESSOR)
                        continue;
                }
                bRet &= m_Update.UpdateFirmware(enProcessor, m_enZigbeeType);
            }
            AddMessage("");
            if (bRet)
            {
                AddMessage("UPDATE COMPLETED");
                buttonDone.Enabled = true;
            }
            else
            {
                AddMessage("UPDATE FAILED");
                AddMessage("");
                AddMessage("Reset the device and try again !!!");
                this.Invalidate();
                IC2FUForm.Instance().SelectEntry();
                this.Invalidate();
            }
            // Cleared here, after success or failure, so that Stop will dispose the update and let
            // the page close.
            m_Update.InProcess = false;
        }
        private void buttonDone_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
    }
}
