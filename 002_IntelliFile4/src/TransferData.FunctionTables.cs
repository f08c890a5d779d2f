
/*
 * Builds the two tables of paired get/set transfer delegates, one for the HTMSU function set and
 * one for the IREMOTETS function set, and marks which IREMOTETS functions are enabled.
 * SelectIREMOTETSFunctions sets flags in m_aIREMOTETSTransferFuncEnabled. The two Building methods
 * then read their enable arrays and append one StTransferFunction per enabled index that has a
 * matching case. Each entry holds a get delegate, a set delegate and the enum tag it was built
 * for. Flags are read only when a Building method runs, so flags set afterwards have no effect on
 * a list until that list is rebuilt.
 */
namespace IntelliFile4
{
	/// <summary>
	/// SELTARO Trnasfer function project TransferData component.
	/// </summary>
	public partial class TransferData
	{
		/// <summary>
		/// Rebuilds m_aHTMSUTransferFunc from m_aHTMSUTransferFuncEnabled by walking indexes 0 to
		/// 24 in ascending order. Each enabled index whose EnHTMSUFunctions value has a case below
		/// adds exactly one entry. For example, with only two flags true and both matching cases,
		/// the list ends with two entries, the lower index first. The order of the case labels does
		/// not affect the order of the list. Only enHTMSUFuncType is assigned on these entries;
		/// enIREMOTETSFuncType is left as the entry's constructor sets it.
		/// </summary>
		private void BuildingHTMSUTransferFunctions()
		{
			// A new list replaces any earlier one on every call, so entries never accumulate
			// across rebuilds, and a reference held to the old list keeps its old contents.
			m_aHTMSUTransferFunc = new System.Collections.ArrayList();

			// The bound is the literal 25 rather than a named length, so
			// m_aHTMSUTransferFuncEnabled must hold at least 25 flags or the indexing below
			// throws. Any enum value at 25 or above is never visited here.
			for (int f = 0; f < 25; f++)
			{
				// A false flag skips the index entirely, so disabled functions get no entry and
				// the list can be empty when no flag is set.
				if (m_aHTMSUTransferFuncEnabled[f])
				{
					// The loop counter is cast straight to the enum, so the integer value of each
					// EnHTMSUFunctions member decides which flag index controls it. An index with
					// no named member still casts legally and falls to default.
					switch ((EnHTMSUFunctions)f)
					{
						// Each case follows the same pattern: create an entry, bind a Get method
						// and a Set method through DelegateTransferFromTo, tag it with its enum
						// value, and append it. Every bound method must match that delegate's
						// signature for the code to compile.
						case EnHTMSUFunctions.MSU_Control_Environment:
							StTransferFunction stMSU_ControlE = new StTransferFunction();
							stMSU_ControlE.m_fnGet = new DelegateTransferFromTo(GetMSUControlEnvironment);
							stMSU_ControlE.m_fnSet = new DelegateTransferFromTo(SetMSUControlEnvironment);
							stMSU_ControlE.enHTMSUFuncType = EnHTMSUFunctions.MSU_Control_Environment;
							// ArrayList.Add appends at the end, which is why the final order
							// follows the flag index and not the switch layout.
							m_aHTMSUTransferFunc.Add(stMSU_ControlE);
							break;

						case EnHTMSUFunctions.MSU_Client_Information:
							StTransferFunction stMSU_ClientInfo = new StTransferFunction();
							stMSU_ClientInfo.m_fnGet = new DelegateTransferFromTo(GetMSUClientInformation);
							stMSU_ClientInfo.m_fnSet = new DelegateTransferFromTo(SetMSUClientInformation);
							stMSU_ClientInfo.enHTMSUFuncType = EnHTMSUFunctions.MSU_Client_Information;
							m_aHTMSUTransferFunc.Add(stMSU_ClientInfo);
							break;

						// Initial_MSU_Setup appears only in this table. The IREMOTETS table
						// instead starts its own initial setup through the iRemoteTS_init pair.
						case EnHTMSUFunctions.Initial_MSU_Setup:
							StTransferFunction stMSU_InitialSetup = new StTransferFunction();
							stMSU_InitialSetup.m_fnGet = new DelegateTransferFromTo(GetInitialMSUSetup);
							stMSU_InitialSetup.m_fnSet = new DelegateTransferFromTo(SetInitialMSUSetup);
							stMSU_InitialSetup.enHTMSUFuncType = EnHTMSUFunctions.Initial_MSU_Setup;
							m_aHTMSUTransferFunc.Add(stMSU_InitialSetup);
							break;

						case EnHTMSUFunctions.MSU_Device_Port_Setup:
							StTransferFunction stMSU_DevicePortS = new StTransferFunction();
							stMSU_DevicePortS.m_fnGet = new DelegateTransferFromTo(GetMSUDevicePortSetup);
							stMSU_DevicePortS.m_fnSet = new DelegateTransferFromTo(SetMSUDevicePortSetup);
							stMSU_DevicePortS.enHTMSUFuncType = EnHTMSUFunctions.MSU_Device_Port_Setup;
							m_aHTMSUTransferFunc.Add(stMSU_DevicePortS);
							break;

						case EnHTMSUFunctions.MSU_GXR2_Source_Port:
							StTransferFunction stMSU_SourcePort = new StTransferFunction();
							stMSU_SourcePort.m_fnGet = new DelegateTransferFromTo(GetMSUGXR2SourcePort);
							stMSU_SourcePort.m_fnSet = new DelegateTransferFromTo(SetMSUGXR2SourcePort);
							stMSU_SourcePort.enHTMSUFuncType = EnHTMSUFunctions.MSU_GXR2_Source_Port;
							m_aHTMSUTransferFunc.Add(stMSU_SourcePort);
							break;

						// The same GetMSUMasterkeySetup and SetMSUMasterkeySetup pair is also
						// registered in the IREMOTETS table. A change to either method affects
						// both lists.
						case EnHTMSUFunctions.MSU_Masterkey_Setup:
							StTransferFunction stMasterkeySetup = new StTransferFunction();
							stMasterkeySetup.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySetup);
							stMasterkeySetup.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySetup);
							stMasterkeySetup.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Setup;
							m_aHTMSUTransferFunc.Add(stMasterkeySetup);
							break;

						case EnHTMSUFunctions.MSU_TV_And_Receiver_Setup:
							StTransferFunction stTvAndRecieverSetup = new StTransferFunction();
							stTvAndRecieverSetup.m_fnGet = new DelegateTransferFromTo(GetMSUTVAndReceiverSetup);
							stTvAndRecieverSetup.m_fnSet = new DelegateTransferFromTo(SetMSUTVAndReceiverSetup);
							stTvAndRecieverSetup.enHTMSUFuncType = EnHTMSUFunctions.MSU_TV_And_Receiver_Setup;
							m_aHTMSUTransferFunc.Add(stTvAndRecieverSetup);
							break;

						// The function-key and favorite-key pairs below are also shared with the
						// IREMOTETS table, under that table's own enum tags.
						case EnHTMSUFunctions.MSU_OBi_iRemoteTS_Function_Keys:
							StTransferFunction	stiRemoteTSFuncKeys = new StTransferFunction();
							stiRemoteTSFuncKeys.m_fnGet			= new DelegateTransferFromTo(GetMSUOBiiRemoteTSFunctionKeys);
							stiRemoteTSFuncKeys.m_fnSet			= new DelegateTransferFromTo(SetMSUOBiiRemoteTSFunctionKeys);
							stiRemoteTSFuncKeys.enHTMSUFuncType	= EnHTMSUFunctions.MSU_OBi_iRemoteTS_Function_Keys;
							m_aHTMSUTransferFunc.Add(stiRemoteTSFuncKeys);
							break;

						case EnHTMSUFunctions.MSU_OBi_iRemoteTS_Favorite_Keys:
							StTransferFunction	stiRemoteTSFavKeys = new StTransferFunction();
							stiRemoteTSFavKeys.m_fnGet				= new DelegateTransferFromTo(GetMSUOBiiRemoteTSFavoriteKeys);
							stiRemoteTSFavKeys.m_fnSet				= new DelegateTransferFromTo(SetMSUOBiiRemoteTSFavoriteKeys);
							stiRemoteTSFavKeys.enHTMSUFuncType		= EnHTMSUFunctions.MSU_OBi_iRemoteTS_Favorite_Keys;
							m_aHTMSUTransferFunc.Add(stiRemoteTSFavKeys);
							break;

						case EnHTMSUFunctions.MSU_Television_Input_Manager:
							StTransferFunction stTVInputManager = new StTransferFunction();
							stTVInputManager.m_fnGet = new DelegateTransferFromTo(GetMSUTelevisionInputManager);
							stTVInputManager.m_fnSet = new DelegateTransferFromTo(SetMSUTelevisionInputManager);
							stTVInputManager.enHTMSUFuncType = EnHTMSUFunctions.MSU_Television_Input_Manager;
							m_aHTMSUTransferFunc.Add(stTVInputManager);
							break;

						// This case and the next six bind the scene sequence and status pairs. The
						// same seven method pairs are registered again in
						// BuildingIREMOTETSTransferFunctions, so both tables reach the same data
						// through them.
						case EnHTMSUFunctions.MSU_Masterkey_Scene_Initial_Sequence:
							StTransferFunction stSceneISeq = new StTransferFunction();
							stSceneISeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneInitialSequence);
							stSceneISeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneInitialSequence);
							stSceneISeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Initial_Sequence;
							m_aHTMSUTransferFunc.Add(stSceneISeq);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Status:
							StTransferFunction stSceneTeleStatus = new StTransferFunction();
							stSceneTeleStatus.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneTelevisionStatus);
							stSceneTeleStatus.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneTelevisionStatus);
							stSceneTeleStatus.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Status;
							m_aHTMSUTransferFunc.Add(stSceneTeleStatus);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Status:
							StTransferFunction stSceneRecStatus = new StTransferFunction();
							stSceneRecStatus.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverStatus);
							stSceneRecStatus.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverStatus);
							stSceneRecStatus.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Status;
							m_aHTMSUTransferFunc.Add(stSceneRecStatus);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Input_Sequence:
							StTransferFunction stSceneTVInputSeq = new StTransferFunction();
							stSceneTVInputSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneTelevisionInputSequence);
							stSceneTVInputSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneTelevisionInputSequence);
							stSceneTVInputSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Television_Input_Sequence;
							m_aHTMSUTransferFunc.Add(stSceneTVInputSeq);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence:
							StTransferFunction stSceneREInputSeq = new StTransferFunction();
							stSceneREInputSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverInputSequence);
							stSceneREInputSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverInputSequence);
							stSceneREInputSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence;
							m_aHTMSUTransferFunc.Add(stSceneREInputSeq);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence:
							StTransferFunction stSceneREInSurSeq = new StTransferFunction();
							stSceneREInSurSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverSurroundSequence);
							stSceneREInSurSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverSurroundSequence);
							stSceneREInSurSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence;
							m_aHTMSUTransferFunc.Add(stSceneREInSurSeq);
							break;

						case EnHTMSUFunctions.MSU_Masterkey_Scene_Ending_Sequence:
							StTransferFunction stSceneEndSeq = new StTransferFunction();
							stSceneEndSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneEndingSequence);
							stSceneEndSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneEndingSequence);
							stSceneEndSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_Masterkey_Scene_Ending_Sequence;
							m_aHTMSUTransferFunc.Add(stSceneEndSeq);
							break;

						// The system ON and OFF sequence pairs are also present in the IREMOTETS
						// table. Utilities, RS232 communications and RS232 codes, further down,
						// appear only in this table.
						case EnHTMSUFunctions.MSU_System_ON_Sequence:
							StTransferFunction stMSUSysONSeq = new StTransferFunction();
							stMSUSysONSeq.m_fnGet = new DelegateTransferFromTo(GetMSUSystemONSequence);
							stMSUSysONSeq.m_fnSet = new DelegateTransferFromTo(SetMSUSystemONSequence);
							stMSUSysONSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_System_ON_Sequence;
							m_aHTMSUTransferFunc.Add(stMSUSysONSeq);
							break;

						case EnHTMSUFunctions.MSU_System_OFF_Sequence:
							StTransferFunction stMSUSysOFFSeq = new StTransferFunction();
							stMSUSysOFFSeq.m_fnGet = new DelegateTransferFromTo(GetMSUSystemOFFSequence);
							stMSUSysOFFSeq.m_fnSet = new DelegateTransferFromTo(SetMSUSystemOFFSequence);
							stMSUSysOFFSeq.enHTMSUFuncType = EnHTMSUFunctions.MSU_System_OFF_Sequence;
							m_aHTMSUTransferFunc.Add(stMSUSysOFFSeq);
							break;

						case EnHTMSUFunctions.MSU_Utilities:
							StTransferFunction stMSUUtilities = new StTransferFunction();
							stMSUUtilities.m_fnGet = new DelegateTransferFromTo(GetMSUUtilities);
							stMSUUtilities.m_fnSet = new DelegateTransferFromTo(SetMSUUtilities);
							stMSUUtilities.enHTMSUFuncType = EnHTMSUFunctions.MSU_Utilities;
							m_aHTMSUTransferFunc.Add(stMSUUtilities);
							break;

						// Flow control parameters and IR codes are shared with the IREMOTETS
						// table. RS232 communications and RS232 codes, which follow, are not.
						case EnHTMSUFunctions.MSU_Flow_Control_Parameters:
							StTransferFunction stMSUFlowCtlParam = new StTransferFunction();
							stMSUFlowCtlParam.m_fnGet = new DelegateTransferFromTo(GetMSUFlowControlParameters);
							stMSUFlowCtlParam.m_fnSet = new DelegateTransferFromTo(SetMSUFlowControlParameters);
							stMSUFlowCtlParam.enHTMSUFuncType = EnHTMSUFunctions.MSU_Flow_Control_Parameters;
							m_aHTMSUTransferFunc.Add(stMSUFlowCtlParam);
							break;

						case EnHTMSUFunctions.MSU_RS232_Communications:
							StTransferFunction stMSURSCommun = new StTransferFunction();
							stMSURSCommun.m_fnGet = new DelegateTransferFromTo(GetMSURS232Communications);
							stMSURSCommun.m_fnSet = new DelegateTransferFromTo(SetMSURS232Communications);
							stMSURSCommun.enHTMSUFuncType = EnHTMSUFunctions.MSU_RS232_Communications;
							m_aHTMSUTransferFunc.Add(stMSURSCommun);
							break;

						case EnHTMSUFunctions.MSU_IR_Codes:
							StTransferFunction stMSUIRCodes = new StTransferFunction();
							stMSUIRCodes.m_fnGet = new DelegateTransferFromTo(GetMSUIRCodes);
							stMSUIRCodes.m_fnSet = new DelegateTransferFromTo(SetMSUIRCodes);
							stMSUIRCodes.enHTMSUFuncType = EnHTMSUFunctions.MSU_IR_Codes;
							m_aHTMSUTransferFunc.Add(stMSUIRCodes);
							break;

						case EnHTMSUFunctions.MSU_RS232_Codes:
							StTransferFunction stMSURS232Codes = new StTransferFunction();
							stMSURS232Codes.m_fnGet = new DelegateTransferFromTo(GetMSURS232Codes);
							stMSURS232Codes.m_fnSet = new DelegateTransferFromTo(SetMSURS232Codes);
							stMSURS232Codes.enHTMSUFuncType = EnHTMSUFunctions.MSU_RS232_Codes;
							m_aHTMSUTransferFunc.Add(stMSURS232Codes);
							break;

						// An enabled index whose enum value has no case lands here and adds
						// nothing, so a set flag does not by itself guarantee an entry.
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds m_aIREMOTETSTransferFunc from m_aIREMOTETSTransferFuncEnabled, following the
		/// same pattern as the HTMSU table. The differences are that the loop runs to
		/// INITIAL_SETUP_BUFFER_LEN, the enum is EnIREMOTETSFunctions, and only enIREMOTETSFuncType
		/// is tagged. Many cases reuse the MSU get/set methods that the HTMSU table also binds.
		/// Because the two tables use different enums, the same method pair can sit at different
		/// flag indexes in each table.
		/// </summary>
		private void BuildingIREMOTETSTransferFunctions()
		{
			// Each call discards the previous list. Calling SelectIREMOTETSFunctions after this
			// point changes nothing until this method runs again.
			m_aIREMOTETSTransferFunc = new System.Collections.ArrayList();

			// The enable array must hold at least INITIAL_SETUP_BUFFER_LEN flags. Enum members
			// whose integer value is at or above that length are never built, even when selected.
			for (int f = 0; f < INITIAL_SETUP_BUFFER_LEN; f++)
			{
				// Entries are produced only for true flags. After
				// SelectIREMOTETSFunctions(All_Functions), every index below the bound is tried.
				if (m_aIREMOTETSTransferFuncEnabled[f])
				{
					// The cast mirrors the default branch of SelectIREMOTETSFunctions, which
					// stores a flag at (int)funcs. Selecting a member therefore enables exactly
					// the case for that member here.
					switch ((EnIREMOTETSFunctions)f)
					{
						// The iRemoteTS_init pair is the initial-setup entry for this table. It is
						// built only when its own flag is set.
						case EnIREMOTETSFunctions.iRemoteTS_init:
							StTransferFunction stiRemote_InitialSetup = new StTransferFunction();
							stiRemote_InitialSetup.m_fnGet = new DelegateTransferFromTo(GetiRemoteTS_init);
							stiRemote_InitialSetup.m_fnSet = new DelegateTransferFromTo(SetiRemoteTS_init);
							stiRemote_InitialSetup.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_init;
							m_aIREMOTETSTransferFunc.Add(stiRemote_InitialSetup);
							break;

						// This binds the same masterkey setup methods as the HTMSU table, but tags
						// them with the EnIREMOTETSFunctions member of the same name.
						case EnIREMOTETSFunctions.MSU_Masterkey_Setup:
							StTransferFunction stMasterkeySetup = new StTransferFunction();
							stMasterkeySetup.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySetup);
							stMasterkeySetup.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySetup);
							stMasterkeySetup.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Setup;
							m_aIREMOTETSTransferFunc.Add(stMasterkeySetup);
							break;

						// The screens, screen keys, favorites keys, icons and splash screen pairs,
						// through to the IR LOS case, exist only in this table.
						case EnIREMOTETSFunctions.iRemoteTS_Screens_Configuration:
							StTransferFunction stiRemoteTSScreenConfig = new StTransferFunction();
							stiRemoteTSScreenConfig.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSScreensConfiguration);
							stiRemoteTSScreenConfig.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSScreensConfiguration);
							stiRemoteTSScreenConfig.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_Screens_Configuration;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSScreenConfig);
							break;

						case EnIREMOTETSFunctions.iRemoteTS_Screens_Keys_Configuration:
							StTransferFunction stiRemoteTSScreenKeysConfig = new StTransferFunction();
							stiRemoteTSScreenKeysConfig.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSScreenKeysConfiguration);
							stiRemoteTSScreenKeysConfig.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSScreenKeysConfiguration);
							stiRemoteTSScreenKeysConfig.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_Screens_Keys_Configuration;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSScreenKeysConfig);
							break;

						// Here the Get and Set method names differ in form (Favorite versus
						// Favorites). Both are still bound as one pair under a single tag.
						case EnIREMOTETSFunctions.iRemoteTS_Screens_Favorites_Keys_Configuration:
							StTransferFunction stiRemoteTSFavoritesConfig = new StTransferFunction();
							stiRemoteTSFavoritesConfig.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSScreenFavoriteKeysConfiguration);
							stiRemoteTSFavoritesConfig.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSScreenFavoritesKeysConfiguration);
							stiRemoteTSFavoritesConfig.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_Screens_Favorites_Keys_Configuration;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSFavoritesConfig);
							break;

						case EnIREMOTETSFunctions.iRemoteTS_Icons:
							StTransferFunction stiRemoteTSIcons = new StTransferFunction();
							stiRemoteTSIcons.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSIcons);
							stiRemoteTSIcons.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSIcons);
							stiRemoteTSIcons.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_Icons;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSIcons);
							break;

						case EnIREMOTETSFunctions.iRemoteTS_Splash_Screen:
							StTransferFunction stiRemoteTSSplash = new StTransferFunction();
							stiRemoteTSSplash.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSSplashScreen);
							stiRemoteTSSplash.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSSplashScreen);
							stiRemoteTSSplash.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_Splash_Screen;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSSplash);
							break;

						case EnIREMOTETSFunctions.iRemoteTS_IR_LOS:
							StTransferFunction stIRLOS = new StTransferFunction();
							stIRLOS.m_fnGet = new DelegateTransferFromTo(GetiRemoteTS_IR_LOS);
							stIRLOS.m_fnSet = new DelegateTransferFromTo(SetiRemoteTS_IR_LOS);
							stIRLOS.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_IR_LOS;
							m_aIREMOTETSTransferFunc.Add(stIRLOS);
							break;

						// Client information and device port setup reuse the HTMSU methods. Their
						// position in this list follows the EnIREMOTETSFunctions value, not their
						// position in the HTMSU list.
						case EnIREMOTETSFunctions.MSU_Client_Information:
							StTransferFunction stMSU_ClientInfo = new StTransferFunction();
							stMSU_ClientInfo.m_fnGet = new DelegateTransferFromTo(GetMSUClientInformation);
							stMSU_ClientInfo.m_fnSet = new DelegateTransferFromTo(SetMSUClientInformation);
							stMSU_ClientInfo.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Client_Information;
							m_aIREMOTETSTransferFunc.Add(stMSU_ClientInfo);
							break;

						case EnIREMOTETSFunctions.MSU_Device_Port_Setup:
							StTransferFunction stMSU_DevicePortS = new StTransferFunction();
							stMSU_DevicePortS.m_fnGet = new DelegateTransferFromTo(GetMSUDevicePortSetup);
							stMSU_DevicePortS.m_fnSet = new DelegateTransferFromTo(SetMSUDevicePortSetup);
							stMSU_DevicePortS.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Device_Port_Setup;
							m_aIREMOTETSTransferFunc.Add(stMSU_DevicePortS);
							break;

						// The OBi function-key and favorite-key pairs are the same methods the
						// HTMSU table binds.
						case EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Function_Keys:
							StTransferFunction	stiRemoteTSFuncKeys = new StTransferFunction();
							stiRemoteTSFuncKeys.m_fnGet			= new DelegateTransferFromTo(GetMSUOBiiRemoteTSFunctionKeys);
							stiRemoteTSFuncKeys.m_fnSet			= new DelegateTransferFromTo(SetMSUOBiiRemoteTSFunctionKeys);
							stiRemoteTSFuncKeys.enIREMOTETSFuncType	= EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Function_Keys;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSFuncKeys);
							break;

						case EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Favorite_Keys:
							StTransferFunction	stiRemoteTSFavKeys = new StTransferFunction();
							stiRemoteTSFavKeys.m_fnGet				= new DelegateTransferFromTo(GetMSUOBiiRemoteTSFavoriteKeys);
							stiRemoteTSFavKeys.m_fnSet				= new DelegateTransferFromTo(SetMSUOBiiRemoteTSFavoriteKeys);
							stiRemoteTSFavKeys.enIREMOTETSFuncType	= EnIREMOTETSFunctions.MSU_OBi_iRemoteTS_Favorite_Keys;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSFavKeys);
							break;

						// The seven scene cases that follow register the same method pairs as the
						// HTMSU table, each tagged with the matching EnIREMOTETSFunctions member.
						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Initial_Sequence:
							StTransferFunction stSceneISeq = new StTransferFunction();
							stSceneISeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneInitialSequence);
							stSceneISeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneInitialSequence);
							stSceneISeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Initial_Sequence;
							m_aIREMOTETSTransferFunc.Add(stSceneISeq);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Status:
							StTransferFunction stSceneTeleStatus = new StTransferFunction();
							stSceneTeleStatus.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneTelevisionStatus);
							stSceneTeleStatus.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneTelevisionStatus);
							stSceneTeleStatus.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Status;
							m_aIREMOTETSTransferFunc.Add(stSceneTeleStatus);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Status:
							StTransferFunction stSceneRecStatus = new StTransferFunction();
							stSceneRecStatus.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverStatus);
							stSceneRecStatus.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverStatus);
							stSceneRecStatus.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Status;
							m_aIREMOTETSTransferFunc.Add(stSceneRecStatus);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Input_Sequence:
							StTransferFunction stSceneTVInputSeq = new StTransferFunction();
							stSceneTVInputSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneTelevisionInputSequence);
							stSceneTVInputSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneTelevisionInputSequence);
							stSceneTVInputSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Television_Input_Sequence;
							m_aIREMOTETSTransferFunc.Add(stSceneTVInputSeq);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence:
							StTransferFunction stSceneREInputSeq = new StTransferFunction();
							stSceneREInputSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverInputSequence);
							stSceneREInputSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverInputSequence);
							stSceneREInputSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Input_Sequence;
							m_aIREMOTETSTransferFunc.Add(stSceneREInputSeq);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence:
							StTransferFunction stSceneREInSurSeq = new StTransferFunction();
							stSceneREInSurSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneReceiverSurroundSequence);
							stSceneREInSurSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneReceiverSurroundSequence);
							stSceneREInSurSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Receiver_Surround_Sequence;
							m_aIREMOTETSTransferFunc.Add(stSceneREInSurSeq);
							break;

						case EnIREMOTETSFunctions.MSU_Masterkey_Scene_Ending_Sequence:
							StTransferFunction stSceneEndSeq = new StTransferFunction();
							stSceneEndSeq.m_fnGet = new DelegateTransferFromTo(GetMSUMasterkeySceneEndingSequence);
							stSceneEndSeq.m_fnSet = new DelegateTransferFromTo(SetMSUMasterkeySceneEndingSequence);
							stSceneEndSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Masterkey_Scene_Ending_Sequence;
							m_aIREMOTETSTransferFunc.Add(stSceneEndSeq);
							break;

						// The system ON and OFF sequences, flow control parameters, IR codes and
						// TV and receiver setup cases all reuse HTMSU methods.
						case EnIREMOTETSFunctions.MSU_System_ON_Sequence:
							StTransferFunction stMSUSysONSeq = new StTransferFunction();
							stMSUSysONSeq.m_fnGet = new DelegateTransferFromTo(GetMSUSystemONSequence);
							stMSUSysONSeq.m_fnSet = new DelegateTransferFromTo(SetMSUSystemONSequence);
							stMSUSysONSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_System_ON_Sequence;
							m_aIREMOTETSTransferFunc.Add(stMSUSysONSeq);
							break;

						case EnIREMOTETSFunctions.MSU_System_OFF_Sequence:
							StTransferFunction stMSUSysOFFSeq = new StTransferFunction();
							stMSUSysOFFSeq.m_fnGet = new DelegateTransferFromTo(GetMSUSystemOFFSequence);
							stMSUSysOFFSeq.m_fnSet = new DelegateTransferFromTo(SetMSUSystemOFFSequence);
							stMSUSysOFFSeq.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_System_OFF_Sequence;
							m_aIREMOTETSTransferFunc.Add(stMSUSysOFFSeq);
							break;

						case EnIREMOTETSFunctions.MSU_Flow_Control_Parameters:
							StTransferFunction stMSUFlowCtlParam = new StTransferFunction();
							stMSUFlowCtlParam.m_fnGet = new DelegateTransferFromTo(GetMSUFlowControlParameters);
							stMSUFlowCtlParam.m_fnSet = new DelegateTransferFromTo(SetMSUFlowControlParameters);
							stMSUFlowCtlParam.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_Flow_Control_Parameters;
							m_aIREMOTETSTransferFunc.Add(stMSUFlowCtlParam);
							break;

						case EnIREMOTETSFunctions.MSU_IR_Codes:
							StTransferFunction stMSUIRCodes = new StTransferFunction();
							stMSUIRCodes.m_fnGet = new DelegateTransferFromTo(GetMSUIRCodes);
							stMSUIRCodes.m_fnSet = new DelegateTransferFromTo(SetMSUIRCodes);
							stMSUIRCodes.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_IR_Codes;
							m_aIREMOTETSTransferFunc.Add(stMSUIRCodes);
							break;

						case EnIREMOTETSFunctions.MSU_TV_And_Receiver_Setup:
							StTransferFunction stTvAndRecieverSetup = new StTransferFunction();
							stTvAndRecieverSetup.m_fnGet = new DelegateTransferFromTo(GetMSUTVAndReceiverSetup);
							stTvAndRecieverSetup.m_fnSet = new DelegateTransferFromTo(SetMSUTVAndReceiverSetup);
							stTvAndRecieverSetup.enIREMOTETSFuncType = EnIREMOTETSFunctions.MSU_TV_And_Receiver_Setup;
							m_aIREMOTETSTransferFunc.Add(stTvAndRecieverSetup);
							break;

						// The RF config tag is bound to the RF channel get/set methods. This pair
						// exists only in this table.
						case EnIREMOTETSFunctions.iRemoteTS_RF_Config:
							StTransferFunction stiRemoteTSRFConfig = new StTransferFunction();
							stiRemoteTSRFConfig.m_fnGet = new DelegateTransferFromTo(GetiRemoteTSRFChannel);
							stiRemoteTSRFConfig.m_fnSet = new DelegateTransferFromTo(SetiRemoteTSRFChannel);
							stiRemoteTSRFConfig.enIREMOTETSFuncType = EnIREMOTETSFunctions.iRemoteTS_RF_Config;
							m_aIREMOTETSTransferFunc.Add(stiRemoteTSRFConfig);
							break;

						// Any index whose value has no case adds nothing. This includes
						// All_Functions, if its value falls within the loop range, and any unnamed
						// integer value.
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Marks IREMOTETS functions for inclusion the next time BuildingIREMOTETSTransferFunctions
		/// runs. Flags are only ever set to true here and are never cleared, so successive calls
		/// add to the selection. For example, selecting MSU_IR_Codes and then iRemoteTS_Icons
		/// leaves both flags true.
		/// </summary>
		private void SelectIREMOTETSFunctions(EnIREMOTETSFunctions funcs)
		{
			// All_Functions is handled as a special value that enables every index. Every other
			// value is treated as a single index into the enable array.
			switch (funcs)
			{
				case EnIREMOTETSFunctions.All_Functions:
					// Only indexes below INITIAL_SETUP_BUFFER_LEN are set, matching the range the
					// build loop reads.
					for (int i = 0; i < INITIAL_SETUP_BUFFER_LEN; i++)
						m_aIREMOTETSTransferFuncEnabled[i] = true;
					break;

				default:
					// The enum's integer value is used directly as the array index. Any value
					// outside the array bounds throws here instead of being ignored.
					m_aIREMOTETSTransferFuncEnabled[(int)funcs] = true;
					break;
			}
		}
	}
}
