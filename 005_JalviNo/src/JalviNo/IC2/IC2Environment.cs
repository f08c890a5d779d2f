/*
 * Enumerations for an IC2 setup: ports, component power states, IR and 12-volt options, flasher,
 * handheld, volume and TV layout modes. Most reserve NONE = -1 for "no choice" and number their
 * real values from 0. Several end in a MAX_ member equal to the count of real values, which makes
 * it usable as a loop bound or array size.
 */
namespace JalviNo.IC2
{
	#region enums
	//-----------------------------------------//
	//  enums
	//-----------------------------------------//
	public enum EnPort
	{
		/// <summary>
		/// Unlike the other enums, NONE here is 0, so PORT1 to PORT6 are 1 to 6, TV is 7, RECEIVER
		/// is 8 and MAX_PORT_SETUP is 9.
		/// </summary>
		NONE = 0,
		PORT1, PORT2, PORT3, PORT4, PORT5, PORT6,
		TV, RECEIVER,
		MAX_PORT_SETUP
	}
	//-------------------------------//
	//  EnComponentState
	//-------------------------------//
	public enum EnComponentState
	{
		NONE = -1,
		COMPONENT_TURN_OFF = 0,
		COMPONENT_TURN_ON,
		COMPONENT_LEAVE_ALONE,
		/// <summary>
		/// Equals 3, the number of states numbered from 0.
		/// </summary>
		MAX_COMPONENT_STATE
	}

	//-------------------------------//
	//  EnIRFlasher
	//-------------------------------//
	public enum EnIRFlasher
	{
		NONE=-1, DO_NOT_PASS=0, PASS=1
	}

	//---------------------------------//
	// En12VoltsOperationMode
	//---------------------------------//
	public enum En12VoltsOperationMode
	{
		NONE = -1, 
		FIXED = 0, MOMENTARY = 1,
		/// <summary>
		/// Equals 2, one past MOMENTARY.
		/// </summary>
		MAX_RELAY_MODE
	}
	//---------------------------------//
	//  EnGlobalIR
	//---------------------------------//
	public enum EnGlobalIR
	{
		NONE = -1,
		DO_NOT_PASS=0, PASS=1
	}

	//---------------------------------//
	//  EnFlasherMode
	//---------------------------------//
	public enum EnFlasherMode
	{
		NONE = -1,
		NORMAL = 0,		
		BLAST,
		MAX_FLASHER_MODE,
	}

	//---------------------------------//
	//  EnBasicProgrammingInquiry
	//---------------------------------//
	public enum EnBasicProgrammingInquiry
	{
		NONE = -1,
		REVIEW = 0,		
		TRANSFER_SAVE,
		ADVANCED,
	}

	//---------------------------------//
	//  EnHandheldType
	//---------------------------------//
	/// <summary>
	/// TS. COM, OBI
	/// </summary>
	public enum EnHandheldType
	{
		NONE = -1,
		OBI=0, IREMOTE_TS, IREMOTE_TS_ONLY, HT_MSU_ONLY,
		/// <summary>
		/// Equals 4: OBI is 0 through HT_MSU_ONLY at 3.
		/// </summary>
		MAX_HANDHELD_TYPES
	}

	//---------------------------------//
	// EnMKVolumeControl
	//---------------------------------//
	public enum EnMKVolumeControl
	{
		NONE = -1, 
		LEAVE_ALONE = 0,
		REC, TV,		
		MAX_VOLUME_CONTROL_TYPE
	}

	//---------------------------------//
	// EnMSUTvSetup
	//---------------------------------//
	public enum EnMSUTvSetup
	{
		//IC2 Algorithm
		NONE = -1,
		SINGLE_TV = 0, 
		DUAL_TV, 
		TV_ARRAY,		
		/// <summary>
		/// Equals 3, counting SINGLE_TV, DUAL_TV and TV_ARRAY.
		/// </summary>
		MAX_MSU_TV_SETUP
	}
	#endregion enums

}
