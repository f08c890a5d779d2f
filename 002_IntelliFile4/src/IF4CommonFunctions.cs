namespace IntelliFile4
{
	using System;
	using System.Windows.Forms;
	using Datastore = JalviNo.IC2;
	using PriroBex;
	using LorvoTia;

	public class IF4CommonFunctions
	{
        #region Master Key

        /// <summary>
        /// Quick clear functions for Master Key's
        /// </summary>
        /// <param name="MSUDS">The MSU datastore to clear the Master Key from</param>
        /// <param name="iPortNum">The port number of the component that is being deletedget checked</param>
        /// <param name="enPortType">The port type of the component that is being deleted/check</param>
        public static void ClearMKAssignedWithComp(Datastore.MSU MSUDS, int iPortNum, Datastore.EnPortType enPortType)
        {
            Datastore.MasterKey mkMK = null;
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                mkMK = MSUDS.MasterKeys[i];
                // Master keys are indexed from 1 through MaxMasterKeys inclusive. Only labelled
                // keys matching both port number and port type are cleared.
                if ((mkMK != null) && (mkMK.Label != "") && mkMK.ComponentPort == iPortNum && mkMK.ComponentPortType == enPortType)
                {
                    mkMK.ClearAllFields();
                }
            }
        }

        /// <summary>
        /// This function disable rows that has
        /// automation bypass on
        /// </summary>
        /// <param name="MSUDS">The MSU datastore</param>
        /// <param name="mkLabels">mk grid</param>
        public static void DisableMKWithAutomationBypass(Datastore.MSU MSUDS, ref MKLabels mkLabels)
        {
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                // The MSU indexer is 1-based like MasterKeys. Rows matching the flag are disabled,
                // and other rows are left as they are.
                if (MSUDS[i].AutomationBypass == true)
                {
                    mkLabels.DisableRow(i);
                }
            }
        }

        /// <summary>
        /// This function disable rows that has
        /// TV power off
        /// </summary>
        /// <param name="MSUDS">The MSU datastore</param>
        /// <param name="mkLabels">mk grid</param>
        public static void DisableMKWithTVPowerOff(Datastore.MSU MSUDS, ref MKLabels mkLabels)
        {
            for (int i = 1; i <= MSUDS.MaxMasterKeys; i++)
            {
                if (MSUDS[i].Event8.TVPowerEvent == Datastore.EnComponentState.COMPONENT_TURN_OFF)
                {
                    mkLabels.DisableRow(i);
                }
            }
        }

        //check master key type
        static public void SetAutomationBypassBasedOnType(string strType, ref Datastore.MasterKey mk)
        {
            bool bAutomationByPass = false;
            
            //check masket key type name
            for (int i = 0; i < 13; i++)
            {
                // The comparison is case-insensitive and covers only the first 13 entries of
                // TypeAutomationBypass.
                if (strType.ToUpper().CompareTo(IF4Constant.TypeAutomationBypass[i].ToUpper()) == 0)
                {
                    //need update bypass flag
                    bAutomationByPass = true;
                    break;
                }                
            }

            //check flag then update bypass flag if nescessary
            if (bAutomationByPass == true)
            {
                // Both outcomes are written, so a key whose type no longer matches has its bypass
                // flag reset.
                mk.AutomationBypass = true;
            }
            else
            {
                mk.AutomationBypass = false;
            }
        }
        #endregion

        #region Grid stuff

        /// <summary>
        /// Populates an XGrid with the appropriate data.
        /// </summary>
        /// <param name="pMSU">The msu.</param>
        /// <param name="nilesGrid">The Niles grid.</param>
        /// <param name="enPortType">Type of the port.</param>
        /// <param name="iHighLightIndex">The high light index.</param>
        /// <param name="bDisableTVRec">if set to <c>true</c> [b disable TV rec].</param>
        public static void PopulateGrid(ref Datastore.MSU pMSU, ref ZalvazoXGrid nilesGrid, Datastore.EnPortType enPortType, int iHighLightIndex, bool bDisableTVRec)
        {
            Datastore.Component CompTemp = null;
            int iMaxCompNum = 0;

            //clean the form first
            nilesGrid.Clean();

            //check if CiNet
            if (enPortType == Datastore.EnPortType.CiNet)
            {
                // IR and LLD share the MaxIRComponent row count.
                iMaxCompNum = pMSU.MaxCiNetComponent;
            }
            else
            {
                iMaxCompNum = pMSU.MaxIRComponent;
            }

            //loop each row in grid
            for (int x = 1; x <= iMaxCompNum; x++)
            {
                //set the port number based on component type
                if (enPortType == Datastore.EnPortType.IR || enPortType == Datastore.EnPortType.RS232)
                {
                    // Only IR, LLD and CiNet write a port label here. Other types keep whatever
                    // Clean left in column 0.
                    nilesGrid.SetItemText(x, 0, IF4Constant.SRC + x.ToString());
                }
                else if (enPortType == Datastore.EnPortType.CiNet)
                        
                {
                    nilesGrid.SetItemText(x, 0, x.ToString());
                }

                //check port 7-8
                if (x == 7)
                {
                     // Rows 7 and 8 always get the TV and receiver labels, overwriting the number
                     // just written for every port type.
                     nilesGrid.SetItemText(x, 0, IF4Constant.TV7);
                }
                else if (x == 8)
                {
                    nilesGrid.SetItemText(x, 0, IF4Constant.RCV8);
                }
                

                //pick the right component to display

                CompTemp = pMSU.GetComponentByTypeAndPort(enPortType, x);
                if (CompTemp != null)
                {
                    UpdateGridByRow(ref nilesGrid, x, CompTemp);

                    //check tv rec
                    if (CompTemp.TVRecType != Datastore.EnTVRecType.NONE && bDisableTVRec == true )
                    {
                        //disable the row
                        nilesGrid.DisableRow(x);
                        // A disabled TV/receiver row carries no component object, so selecting it
                        // yields nothing to edit.
                        nilesGrid.SetItemObject(x, null);
                    }
                    else
                    {
                    // The row is enabled explicitly, so a row disabled by an earlier call with
                    // bDisableTVRec becomes usable again.
                    nilesGrid.EnableRow(x);
                    nilesGrid.SetItemObject(x, CompTemp);
                    }
                }
                else
                {
                    // Every row gets its object set on each pass, so it holds either this call's
                    // component or null.
                    nilesGrid.SetItemObject(x, null);
                }
        }


            //display default index
            if (iHighLightIndex > 0)
            {
                // Zero or a negative index leaves the selection as Clean left it.
                nilesGrid.SelectedIndex = iHighLightIndex;
            }
        }

        /// <summary>
        /// Updates the grid by row.
        /// </summary>
        /// <param name="nilesGrid">The niles grid.</param>
        /// <param name="iRowNumber">The i row number.</param>
        /// <param name="Comp">The comp.</param>
        public static void UpdateGridByRow(ref ZalvazoXGrid nilesGrid, int iRowNumber, Datastore.Component Comp)
        {
            if (Comp != null)
            {
                nilesGrid.SetItemText(iRowNumber, 1, Comp.Brand);
                nilesGrid.SetItemText(iRowNumber, 2, Comp.Type);
                nilesGrid.SetItemText(iRowNumber, 3, Comp.Model);

                //check maxcolumn
                if (nilesGrid.MaxColumDesign == 5)
                {
                    //power config grid
                    string strTemp = "";
                    
                    //set data if not empty
                    if (Comp.Brand != "" && Comp.Type != "" && Comp.Model != "")
                    {
                        //set power setup
                        if (Comp.PowerMgmt.PowerSetup == Datastore.EnPowerSetup.LATCHING)
                        {
                            strTemp = "Latching";
                        }
                        else if (Comp.PowerMgmt.PowerSetup == Datastore.EnPowerSetup.TOGGLE)
                        {
                            strTemp = "Toggle";
                        }
                        else if (Comp.PowerMgmt.PowerSetup == Datastore.EnPowerSetup.SEPARATE_ON_OFF)
                        {
                            strTemp = "Separate";
                        }
                        else
                        {
                            strTemp = "None";
                        }

                    }

                    nilesGrid.SetItemText(iRowNumber, 4, strTemp);
            }
                else if (nilesGrid.MaxColumDesign == 6)
                {
                    //power: on adjustment config grid
                    //set data if not empty
                    if (Comp.Brand != "" && Comp.Type != "" && Comp.Model != "")
                    {
                        //set power power on dead time
                        nilesGrid.SetItemText(iRowNumber, 4, Comp.PowerMgmt.AdjustPowerOnDeadTime.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Clears the grid.
        /// </summary>
        /// <param name="nilesGrid">The niles grid.</param>
        /// <param name="RowIndex">Index of the row.</param>
        /// <param name="ColIndex">Index of the col.</param>
        public static void ClearGrid(ref ZalvazoXGrid nilesGrid, int RowIndex, int ColIndex, int StartRowNum)
        {
            string strData = "";
            int iSrcNum = StartRowNum;

            //check grid
            if (nilesGrid != null)
            {
                for (int i = RowIndex; i < nilesGrid.MaxRowDesign; i++)
                {
                    for (int j = ColIndex; j < nilesGrid.MaxColumDesign; j++)
                    {
                        //check row num
                        if (StartRowNum >= 0 && j == 0)
                        {
                            //pad row num
                            strData = iSrcNum.ToString();
                        }
                        else
                        {
                            strData = "";
                        }
                        
                        nilesGrid.SetItemText(i, j, strData);
                        nilesGrid.SetItemImage(i, j, null);
                    }
                    // The number advances once per row, not per cell.
                    iSrcNum++;
                }
            }
        }
        #endregion

        public static bool IsNonCiNetMKValid(Datastore.MasterKey mk)
        {
            bool bIsValid = false;

            // A null key, a blank label, port 0, an Unknown type or a CiNet type all count as
            // invalid.
            if (mk != null && mk.Label != "" && mk.ComponentPort != 0 &&
                mk.ComponentPortType != Datastore.EnPortType.NONE && mk.ComponentPortType != Datastore.EnPortType.CiNet)
            {
                bIsValid = true;
            }

            return bIsValid;
        }

        //returns the next unassigned source cor this mk type
        public static int GetNextUnassignedSource(ref Datastore.MSU pMSU, int iSelectedIndex, Datastore.EnPortType enPortType)
        {
            int iIndex = -1;
            int iMaxNum = 0;

            
            //max number based on type
            if (enPortType == Datastore.EnPortType.CiNet)
            {
                // The port limits are fixed here at 6 for CiNet and 8 for others, rather than read
                // from the MSU. The search runs from iSelectedIndex through iMaxNum inclusive and
                // returns -1 when no port is free.
                iMaxNum = 6;
            }
            else
            {
                iMaxNum = 8;
            }


            //start from index 
            for( int i = iSelectedIndex; i <= iMaxNum; i++)
            {
                //get comp
                Datastore.Component comp = pMSU.GetComponentByTypeAndPort(enPortType, i);
                // Ports holding a TV or receiver are never offered. A port counts as free when any
                // one of brand, type or model is empty.
                if (comp.TVRecType == Datastore.EnTVRecType.NONE)
                {
                    //check if empty
                    if (comp.Brand == "" || comp.Type == "" || comp.Model == "")
                    {
                        iIndex = i;
                        break;
                    }
                }
            }

            return iIndex;
        }

        //utilities to convert a seqitem to string value
        public static string ConvertSeqItemToString(Datastore.MSU MSUDS, Datastore.SeqItem sI)
        {
            Datastore.Component comp = null;
            string strTemp = "";
            float fdata = 0;

            // A null item, an unlisted SeqDataType, or an IR/LLD port with no component all yield
            // an empty string.
            if (sI != null)
            {
                switch (sI.SeqDataType)
                {
                    case Datastore.EnSeqDataType.IR:
                        comp = MSUDS.GetComponentByTypeAndPort(Datastore.EnPortType.IR, sI.Port);
                        if (comp != null)
                        {
                            strTemp = comp.GetkeyCodeLabel((int)sI.KeyCode);
                        }
                        break;
                    case Datastore.EnSeqDataType.RS232:
                        comp = MSUDS.GetComponentByTypeAndPort(Datastore.EnPortType.RS232, sI.Port);
                        if (comp != null)
                        {
                            strTemp = comp.GetkeyCodeLabel((int)sI.KeyCode);
                        }
                        break;
                    case Datastore.EnSeqDataType.DELAY:
                        // KeyCode holds the delay in tenths. The float cast keeps the fraction, so
                        // 25 gives "Delay-2.5" rather than "Delay-2". ToString follows the current
                        // culture's decimal separator.
                        fdata = ((float)sI.KeyCode / 10);
                        strTemp = "Delay-" + fdata.ToString();
                        break;
                    case Datastore.EnSeqDataType.l2V:
                        // Any positive KeyCode means On, while zero or below means Off. For
                        // example, port 3 with KeyCode 1 gives "12V-3-On".
                        if (sI.KeyCode > 0)
                        {
                            strTemp = "12V-" + sI.Port.ToString() + "-On";
                        }
                        else
                        {
                            strTemp = "12V-" + sI.Port.ToString() + "-Off";
                        }
                        break;
                    case Datastore.EnSeqDataType.RELAY:
                        if (sI.KeyCode > 0)
                        {
                            strTemp = "Relay-" + sI.Port.ToString() + "-On";
                        }
                        else
                        {
                            strTemp = "Relay-" + sI.Port.ToString() + "-Off";
                        }
                        break;
                }
            }

            return strTemp;
        }

        /// <summary>
        /// Selects the next row in the grid using
        /// the given grid
        /// </summary>
        /// <param name="nXG">The grid containing the rows
        /// to select</param>
        /// <returns>The index of the selected row</returns>
        public static int SelectNextRow(ZalvazoXGrid nXG)
        {
            if (nXG.SelectedIndex > -1)
            {
                int nCurrentIndex = nXG.SelectedIndex;
                nXG.SelectedIndex++;

                // If the increment leaves SelectedIndex unchanged, the grid has refused to move
                // past the last row, so the selection wraps to the first row.
                if (nCurrentIndex == nXG.SelectedIndex)
                {
                    nXG.SelectedIndex = IF4CommonFunctions.GetFirstRowIndex(nXG);
                }
            }

            return nXG.SelectedIndex;
        }

        /// <summary>
        /// Gets the first index of the first row in the grid
        /// </summary>
        /// <param name="nXG">The grid to find the first row in</param>
        /// <returns>The index of the first row, in the form of an
        /// (indexed at 0) integer</returns>
        public static int GetFirstRowIndex(ZalvazoXGrid nXG)
        {
            // The first row index is found by selecting row 0 and reading back what the grid
            // accepted. The selection is then cleared to -1, so callers that want a selection must
            // set it again, as SelectNextRow does.
            nXG.SelectedIndex = 0;
            int nIndex = nXG.SelectedIndex;
            nXG.SelectedIndex = -1;

            return nIndex;
        }
    }        

}
