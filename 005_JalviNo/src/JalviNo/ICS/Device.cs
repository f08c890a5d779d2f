/*
 * Represents one device found on the network, built from the raw bytes of an enumeration reply.
 * The constructor copies the MAC and IP, reads the product ID from byte 10 and then decodes the
 * rest of the reply with a byte layout chosen by that ID. Most lookup methods switch on the same
 * product ID to give firmware file names, short codes, display names, short tags and a sort rank,
 * while the role texts read m_Master and the export flag. Chassis devices keep six nested Device
 * objects for their source cards, filled through SetSourceCard or ChangeSourceProductID and
 * versioned through SetSourceCardVersion. Every version string is four decimal bytes joined by
 * dots.
 */
using System;
using System.Windows.Forms;


namespace JalviNo.ICS
{
	/// <summary>
	/// Holds one device's identity and its decoded status; most fields are public, so they can be
	/// read and written directly as well as through the Set methods.
	/// </summary>
	public class Device
	{
		#region constants
		// Product IDs (byte 10 of an enumeration reply) and release.txt keys
		public const short IC2_OBI88 = 60;			// iC2 Remote
		/// <summary>
		/// GetStrProductID names this ID "RFG", and GetFirmwareFilename maps its main image to
		/// "rfg".
		/// </summary>
		public const short IC2_RFG = 62;
		/// <summary>
		/// GetFirmwareFilename gives this ID only an IR_Processor image, so every other index
		/// returns "None".
		/// </summary>
		public const short IC2_OBI88_DB9 = 65;		// IR Capture Station
		/// <summary>
		/// None of the switch statements below list 59, so every lookup returns its default text
		/// for it.
		/// </summary>
		public const short IC2_OBI16 = 59;			// release key of the iC2 Remote's Zigbee image
		// Image indexes of GetFirmwareFilename (EnIC2Filename)
		public const int FIRMWARE_MAIN = 0;
		public const int FIRMWARE_ZIGBEE_MASTER = 1;
		public const int FIRMWARE_ZIGBEE_REPEATER = 2;
		public const int FIRMWARE_ZIGBEE_HANDHELD = 3;
		// Commands of the iC2 Remote serial protocol (DravaNor OBiProtocol); a reply carries the
		// command of its request
		public const byte ENQ_COMMAND = LorvoTia.Common.CiNet_Commands.CMD_ENUMERATION;
		public const byte UPGRADE_RESPOND_PROGRAM_COMMAND_START = LorvoTia.Common.CiNet_Commands.CMD_BBR_FWUPDATE;
		public const byte UPGRADE_RESPOND_PROGRAM_COMMAND_BLOCK = LorvoTia.Common.CiNet_Commands.CMD_BBR_FWBLOCK;
		public const byte UPGRADE_RESPOND_ZIGBEE_COMMAND_START = LorvoTia.Common.CiNet_Commands.CMD_BBR_RADIO_FWUPDATE;
		public const byte UPGRADE_RESPOND_ZIGBEE_COMMAND_BLOCK = LorvoTia.Common.CiNet_Commands.CMD_BBR_RADIO_FWBLOCK;
		#endregion

		#region private values
		/// <summary>
		/// Chooses the reply layout in the constructor and the answer of most lookup methods; it is
		/// a short, but a parsed reply fills it from one byte, so the value lies between 0 and 255.
		/// </summary>
		public short m_ProductID;
		/// <summary>
		/// Six bytes in reply order; IsMACIqual reads all six and needs the array to be set.
		/// </summary>
		public byte[] m_MAC;
		/// <summary>
		/// Upper-case hex pairs joined by dots; bytes 0, 26, 43, 60, 77 and 94 give
		/// "00.1A.2B.3C.4D.5E".
		/// </summary>
		public string m_strMAC;
		public byte[] m_IP;
		public string m_strIP;
		public string m_strVersion;
		/// <summary>
		/// Role number whose source depends on the product: the low nibble of byte 11 or 12 for IDs
		/// 2, 74 and 72, the top two bits of byte 12 for IDs 62 and 63, and the whole of byte 11
		/// for ID 70.
		/// </summary>
		public byte m_Master;
		/// <summary>
		/// Set only when a chassis reply has 0xFF in byte 11; the role texts then show "Factory
		/// Setup", and ChangeProductID clears it.
		/// </summary>
		bool m_bFactorySettings = false;
		/// <summary>
		/// Set when the high nibble of the role byte is exactly 1, or when bit 4 is set for IDs 62
		/// and 63; the name and role methods then add an export suffix.
		/// </summary>
		public bool m_bExport;

		/// <summary>
		/// Six source-card slots, created only for chassis IDs 2 and 74; SetSourceCard takes a
		/// one-based slot, while the other source methods take a zero-based index.
		/// </summary>
		public Device[] m_Sources;

		/// <summary>
		/// Filled by SetChassisVersion, which stores one field for each chassis image id.
		/// </summary>
		public string m_strNetworkVersion;
		public string m_strControlVersion;
		public string m_strBridgeVersion;
		public string m_strZoneVersion;
		public string m_strCP2NPCPLDVersion;
		public string m_strBridgeCPLDVersion;
		/// <summary>
		/// Read from byte 11 for several products; GetGXR2ConnectedTo turns it into a port number.
		/// </summary>
		public byte m_Zone;

		/// <summary>
		/// Fifteen entries, created only for product 72; SetHandheldVersion writes each entry once.
		/// </summary>
		public string[] m_strHandheldVersion;

		/// <summary>
		/// Builds an empty device whose product ID stays 0 until it is set; the source-card methods
		/// use it and then give it only an ID and a version.
		/// </summary>
		public Device()
		{
			
			m_MAC = null;
			m_IP = null;
			m_Sources = null;
			m_strHandheldVersion = null;

		}

		//*************************************
		//*	mini status Begin
		//*************************************

		public byte m_Source;
		/// <summary>
		/// Byte 12 of replies from IDs 90 to 92.
		/// </summary>
		public byte m_Type;
		public string m_strVersionZigbee;
		public string m_strVersionIR;
		/// <summary>
		/// Bit flags that the constructor sets when a version block in the reply is all zero bytes;
		/// which block sets which bit depends on the product.
		/// </summary>
		public byte m_byFUstatus;

		//*************************************
		//*	mini status End
		//*************************************

		#endregion

		public Device(Byte[] buffer, int len)
		{

			// Reply layout: bytes 0-5 MAC, 6-9 IP, 10 product ID, then a tail that depends on the
			// product and starts at byte 11. The buffer must hold every byte that the chosen case
			// reads, up to index 24 for IDs 61 and 64.
			m_MAC = new byte[6];
			for (int i = 0; i < 6; i++)
				m_MAC[i] = buffer[i];
			// Must follow the copy, because it formats m_MAC.
			GetMACIDString();

			m_IP = new byte[4];
			for (int i = 0; i < 4; i++)
				m_IP[i] = buffer[i + 6];
			GetIpAddressString();

			// A byte widened to short, so a reply never yields an ID above 255.
			m_ProductID = buffer[10];

			switch (m_ProductID)
			{
				case 2:
				case 74:

					// 0xFF in the role byte marks factory settings; the export flag is not touched
					// on this path.
					if (buffer[11] == 0xFF)
					{
						m_bFactorySettings = true;
						m_Master = 0;
					}
					else
					{
						byte tMaster = buffer[11];
						m_bExport = false;
						// Byte 0x12 has high nibble 1, so export is true and m_Master becomes 2;
						// byte 0x22 gives export false and m_Master 2.
						if ((buffer[11] & 0xF0) == 0x10)
							m_bExport = true;
						m_Master = (byte)(tMaster & 0x0f);

					}
					// Only these chassis IDs get the slots that Dispose, SetSourceCard and the
					// other source methods work on.
					m_Sources = new Device[6];
					break;
				case 3:
				case 72:
				case 80:
				case 82:
				case 83:
				case 85:
				case 89:

					m_Zone = buffer[11];
					// Only ID 72 carries a role byte at index 12 and gets handheld version slots.
					if (m_ProductID == 72)
					{
						byte tMaster = buffer[12];
						m_Master = (byte)(tMaster & 0x0f);
						m_bExport = false;
						if ((buffer[12] & 0xF0) == 0x10)
							m_bExport = true;
						m_strHandheldVersion = new string[15];
					}
					break;

				//*************************************
				//*	mini status Begin
				//*************************************

				case 90:
				case 91:
				case 92:
					m_Source = buffer[11];
					m_Type = buffer[12];
					break;
				case 61:
				case 64:
					m_Zone = buffer[11];
					m_strVersion = System.Convert.ToString(buffer[12]) + "." + System.Convert.ToString(buffer[13])
									+ "." + System.Convert.ToString(buffer[14]) + "." + System.Convert.ToString(buffer[15]);
					m_strVersionZigbee = System.Convert.ToString(buffer[16]) + "." + System.Convert.ToString(buffer[17])
									+ "." + System.Convert.ToString(buffer[18]) + "." + System.Convert.ToString(buffer[19]);
					// Each IR byte becomes one character, and a zero byte shows as '0'.
					// m_strVersionIR starts as null, and C# string concatenation treats null as
					// empty, so bytes 'A', 0, '3', 0 give "A030".
					m_strVersionIR = m_strVersionIR + (char)((buffer[21] != 0) ? buffer[21] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[22] != 0) ? buffer[22] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[23] != 0) ? buffer[23] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[24] != 0) ? buffer[24] : (byte)'0');

					// Reset before flagging: 0x02 is set when bytes 16-20 are all zero, and 0x04
					// when bytes 21-24 are all zero; both together give 0x06.
					m_byFUstatus = 0x00;
					if (buffer[16] == 0x00 && buffer[17] == 0x00
						&& buffer[18] == 0x00 && buffer[19] == 0x00 && buffer[20] == 0x00)
						m_byFUstatus |= 0x02;
					if (buffer[21] == 0x00 && buffer[22] == 0x00
						&& buffer[23] == 0x00 && buffer[24] == 0x00)
						m_byFUstatus |= 0x04;
					// For ID 64, byte 12 also carries the export marker, tested the same way as
					// for the chassis.
					if (m_ProductID == 64)
					{
						byte tMaster = buffer[12];
						m_bExport = false;
						if ((buffer[12] & 0xF0) == 0x10)
							m_bExport = true;
					}
					break;
				// ID 60 has no zone byte, so its main version starts at byte 11 and its radio
				// version at byte 15.
				case 60:
					m_strVersion = System.Convert.ToString(buffer[11]) + "." + System.Convert.ToString(buffer[12])
									+ "." + System.Convert.ToString(buffer[13]) + "." + System.Convert.ToString(buffer[14]);
					m_strVersionZigbee = System.Convert.ToString(buffer[15]) + "." + System.Convert.ToString(buffer[16])
									+ "." + System.Convert.ToString(buffer[17]) + "." + System.Convert.ToString(buffer[18]);
					break;
				case 62:
				case 63:
					m_Zone = buffer[11];
					byte rfgMaster = buffer[12];
					// The role sits in the top two bits, so 0x80 gives 2, which GetStrRFGType
					// shows as "EndPoint"; export is bit 4, so 0x90 gives role 2 with export.
					m_Master = (byte)((rfgMaster & 0xc0) >> 6);
					m_bExport = false;
					if ((buffer[12] & 0x10) == 0x10)
						m_bExport = true;
					m_strVersion = System.Convert.ToString(buffer[13]) + "." + System.Convert.ToString(buffer[14])
									+ "." + System.Convert.ToString(buffer[15]) + "." + System.Convert.ToString(buffer[16]);
					m_strVersionZigbee = System.Convert.ToString(buffer[17]) + "." + System.Convert.ToString(buffer[18])
									+ "." + System.Convert.ToString(buffer[19]) + "." + System.Convert.ToString(buffer[20]);
					break;
				case 66:
					m_Zone = buffer[11];
					m_byFUstatus = buffer[12];
					m_strVersion = System.Convert.ToString(buffer[13]) + "." + System.Convert.ToString(buffer[14])
									+ "." + System.Convert.ToString(buffer[15]) + "." + System.Convert.ToString(buffer[16]);
					m_strVersionIR = m_strVersionIR + (char)((buffer[17] != 0) ? buffer[17] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[18] != 0) ? buffer[18] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[19] != 0) ? buffer[19] : (byte)'0');
					m_strVersionIR = m_strVersionIR + (char)((buffer[20] != 0) ? buffer[20] : (byte)'0');

					// For ID 66 only bit 0x02 is set, and only when all four IR version bytes
					// 17-20 are zero.
					m_byFUstatus = 0x00;
					if (buffer[17] == 0x00 && buffer[18] == 0x00
						&& buffer[19] == 0x00 && buffer[20] == 0x00)
						m_byFUstatus |= 0x02;
					break;
				case 70:
					// ID 70 keeps the whole byte as its role and reads its version from bytes
					// 18-21.
					m_Master = buffer[11];
					m_strVersion = System.Convert.ToString(buffer[18]) + "." + System.Convert.ToString(buffer[19])
									+ "." + System.Convert.ToString(buffer[20]) + "." + System.Convert.ToString(buffer[21]);
					break;

				//*************************************
				//*	mini status End
				//*************************************

				default:
					// Unlisted IDs keep only the MAC, the IP and the product ID.
					break;
			}
		}
		/////////////////////////////////////////////////////////////////////////
		public void Dispose()
		{
			// Drops the arrays and disposes each source card before clearing its slot; the null
			// check runs on every pass, so a device without slots gets through the loop.
			if (m_MAC != null)
				m_MAC = null;
			if (m_IP != null)
				m_IP = null;
			for (int i = 0; i < 6; i++)
			{
				if (m_Sources != null && m_Sources[i] != null)
				{
					m_Sources[i].Dispose();
					m_Sources[i] = null;
				}
			}
			m_Sources = null;
			// Clears the fifteen handheld entries only when the array exists, then drops the array
			// itself.
			for (int i = 0; i < 15; i++)
			{
				if (m_strHandheldVersion != null)
					m_strHandheldVersion[i] = null;
			}
			m_strHandheldVersion = null;
			// Forces a full garbage collection on every call.
			GC.Collect();
		}
		/////////////////////////////////////////////////////////////////////////
		public void GetMACIDString()
		{
			// X2 pads each byte to two upper-case hex digits, so 10 becomes "0A".
			m_strMAC = string.Format("{0:X2}.{1:X2}.{2:X2}.{3:X2}.{4:X2}.{5:X2}",
				m_MAC[0], m_MAC[1], m_MAC[2], m_MAC[3], m_MAC[4], m_MAC[5]);
		}
		/////////////////////////////////////////////////////////////////////////
		public void GetIpAddressString()
		{
			// D prints each byte as plain decimal with no padding, so byte 5 gives "5".
			m_strIP = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", m_IP[0], m_IP[1], m_IP[2], m_IP[3]);
		}
		/////////////////////////////////////////////////////////////////////////
		public enum EnChassisFilename
		{
			/// <summary>
			/// Order matters: GetFirmwareFilename casts its index to this enum for IDs 2 and 74, so
			/// 0 is Network_Module and 5 is Network.
			/// </summary>
			Network_Module, Control_Module, Zone, Bridge, Control, Network
		};
		public enum EnBaseFilename
		{
			/// <summary>
			/// Index enum for IDs 3, 72 and 80; 0 is Base_Module and 5 is Base.
			/// </summary>
			Base_Module, RepeaterRadio, MasterRadio, Remote, RemoteRadio, Base
		};
		/// <summary>
		/// Index enum for IDs 60 to 66 and 68; the FIRMWARE_ constants match its first four values.
		/// </summary>
		public enum EnIC2Filename {
			Main_Processor, Zigbee_Processor_Coordinator, Zigbee_Processor_Repeater, Zigbee_Processor_End_Device, Handheld_Main_Processor, Handheld_Repeater_Processor, IR_Processor
		};


		/// <summary>
		/// Returns the name of image 0, which for the products with several images is the first
		/// enum entry.
		/// </summary>
		public string GetFirmwareFilename()
		{
			return GetFirmwareFilename(0);
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetFirmwareFilename(int index)
		{
			// Maps a product ID and an image index to a firmware base name; any pair without a
			// match returns "None". The index is cast to the enum of the product's family, so one
			// number names different images: index 4 is RemoteRadio for IDs 3, 72 and 80 but
			// Handheld_Main_Processor for the iC2 IDs.
			string strReturn = "None";
			switch (m_ProductID)
			{
				case 2:
				case 74:
					switch ((EnChassisFilename)index)
					{
						case EnChassisFilename.Network_Module:
							strReturn = "NP_Controller";
							break;
						case EnChassisFilename.Control_Module:
							strReturn = "CP_Controller";
							break;
						case EnChassisFilename.Zone:
							strReturn = "Zone";
							break;
						case EnChassisFilename.Bridge:
							strReturn = "Bridge";
							break;
						case EnChassisFilename.Control:
							strReturn = "Control";
							break;
						case EnChassisFilename.Network:
							strReturn = "NetProc";
							break;
						default:
							break;
					}
					break;
				// Products with a single image ignore the index, so every index returns the same
				// name.
				case 5:
					strReturn = "im_server";
					break;
				case 8:
					strReturn = "im_s_reqst";
					break;
				case 9:
					strReturn = "im_s_dms4";
					break;
				case 10:
					strReturn = "im_s_escnt";
					break;
				case 73:
					strReturn = "im_ipod";
					break;
				case 75:
					strReturn = "tm_amfm";
					break;
				case 77:
					strReturn = "im_audio";
					break;
				case 79:
					strReturn = "tm_xm";
					break;
				case 81:
					strReturn = "tm_sirius";
					break;
				case 86:
					strReturn = "tm_dab";
					break;
				case 87:
					strReturn = "tm_hd";
					break;
				// IDs 75 and 88 share one file name.
				case 88:
					strReturn = "tm_amfm";
					break;
				// Only these three IDs use the base enum; the other IDs grouped with them in the
				// constructor each have one fixed name here.
				case 3:
				case 72:
				case 80:
					switch ((EnBaseFilename)index)
					{
						case EnBaseFilename.Base_Module:
							strReturn = "iRemote_Controller";
							break;
						case EnBaseFilename.RepeaterRadio:
							strReturn = "RepeaterRadio";
							break;
						case EnBaseFilename.MasterRadio:
							strReturn = "MasterRadio";
							break;
						case EnBaseFilename.Remote:
							strReturn = "iremote";
							break;
						case EnBaseFilename.RemoteRadio:
							strReturn = "EndPointRadio";
							break;
						case EnBaseFilename.Base:
							strReturn = "base";
							break;
						default:
							break;
					}
					break;
				case 82:
					strReturn = "single";
					break;
				case 83:
					strReturn = "Display";
					break;
				case 85:
					strReturn = "ts2";
					break;
				case 89:
					strReturn = "rs232g_userinterface";
					break;
				case 90:
					strReturn = "rs232g_lutron";
					break;
				case 91:
					strReturn = "rs232g_escient";
					break;
				case 92:
					strReturn = "rs232g_request";
					break;
				case 67:
					strReturn = "netg";
					break;
				// For ID 61, indexes 4 and 5 fall to the default and return "None", while index 6
				// gives the IR image.
				case 61:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "htmsu";
							break;
						case EnIC2Filename.Zigbee_Processor_Coordinator:
							strReturn = "MasterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_Repeater:
							strReturn = "RepeaterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_End_Device:
							strReturn = "EndpointRadio";
							break;
						case EnIC2Filename.IR_Processor:
							strReturn = "ircs";
							break;
						default:
							break;
					}
					break;
				case 60:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "ic2remote";
							break;
						case EnIC2Filename.Zigbee_Processor_Coordinator:
							strReturn = "MasterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_Repeater:
							strReturn = "RepeaterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_End_Device:
							strReturn = "EndpointRadio";
							break;
						default:
							break;
					}
					break;
				case 64:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "iRemoteTS";
							break;
						case EnIC2Filename.Zigbee_Processor_Coordinator:
							strReturn = "MasterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_Repeater:
							strReturn = "RepeaterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_End_Device:
							strReturn = "EndpointRadio";
							break;
						case EnIC2Filename.IR_Processor:
							strReturn = "ircs";
							break;
						default:
							break;
					}
					break;
				// ID 68 has only an IR image, so any other index returns "None".
				case 68:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.IR_Processor:
							strReturn = "ircs";
							break;
						default:
							break;
					}
					break;
				case 62:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "rfg";
							break;
						case EnIC2Filename.Zigbee_Processor_Coordinator:
							strReturn = "MasterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_Repeater:
							strReturn = "RepeaterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_End_Device:
							strReturn = "EndpointRadio";
							break;
						default:
							break;
					}
					break;
				case 63:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "rfge";
							break;
						case EnIC2Filename.Zigbee_Processor_Coordinator:
							strReturn = "MasterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_Repeater:
							strReturn = "RepeaterRadio";
							break;
						case EnIC2Filename.Zigbee_Processor_End_Device:
							strReturn = "EndpointRadio";
							break;
						// Only ID 63 maps the two handheld images, indexes 4 and 5.
						case EnIC2Filename.Handheld_Main_Processor:
							strReturn = "iremote";
							break;
						case EnIC2Filename.Handheld_Repeater_Processor:
							strReturn = "EndpointRadio";
							break;
						default:
							break;
					}
					break;
				case 66:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.Main_Processor:
							strReturn = "irg";
							break;
						case EnIC2Filename.IR_Processor:
							strReturn = "ircs";
							break;
						default:
							break;
					}
					break;
				// ID 65 has only an IR image, at index 6.
				case 65:
					switch ((EnIC2Filename)index)
					{
						case EnIC2Filename.IR_Processor:
							strReturn = "bamIrProj";
							break;
						default:
							break;
					}
					break;
				case 70:
					strReturn = "vs6";
					break;
				default:
					break;
			}

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrProductID()
		{
			// Returns an upper-case code for the product, or "Unknown" when the ID is not listed;
			// IDs 72 and 74 also read the export flag.
			string strReturn = "Unknown";

			switch (m_ProductID)
			{
				case 1:
					strReturn = "UPDATE_PC";
					break;
				case 2:
					strReturn = "UPDATE_GXR2";
					break;
				case 3:
					strReturn = "UPDATE_RF_BASE";
					break;
				case 4:
					strReturn = "TS2_PC";
					break;
				case 5:
					strReturn = "IM_SERVER";
					break;
				case 8:
					strReturn = "IM_S_REQUEST";
					break;
				case 9:
					strReturn = "IM_S_DMS4";
					break;
				case 10:
					strReturn = "IM_S_ESCIENT";
					break;
				case 72:
					if (m_bExport)
						strReturn = "RF_BASE EX";
					else
						strReturn = "RF_BASE";
					break;
				case 73:
					strReturn = "IM_IPOD";
					break;
				case 74:
					if (m_bExport)
						strReturn = "GXR2 EX";
					else
						strReturn = "GXR2";
					break;
				case 75:
					strReturn = "TM_AMFM";
					break;
				case 76:
					strReturn = "IM_MP3";
					break;
				case 77:
					strReturn = "IM_AUDIO";
					break;
				case 78:
					strReturn = "DMS160";
					break;
				case 79:
					strReturn = "TM_XM";
					break;
				case 80:
					strReturn = "I_REMOTE";
					break;
				case 81:
					strReturn = "TM_SIRIUS";
					break;
				case 82:
					strReturn = "SINGLE";
					break;
				case 83:
					strReturn = "DISPLAY";
					break;
				case 84:
					strReturn = "ANT_XM";
					break;
				case 85:
					strReturn = "TS2_IP";
					break;
				case 86:
					strReturn = "TM_DAB";
					break;
				case 87:
					strReturn = "TM_HD";
					break;
				case 88:
					strReturn = "TM_AMFM_EX";
					break;
				case 89:
					strReturn = "RS232G_UI";
					break;
				case 90:
					strReturn = "RS232G_LUTRON";
					break;
				case 91:
					strReturn = "RS232G_ESCIENT";
					break;
				case 92:
					strReturn = "RS232G_REQUEST";
					break;
				case 67:
					strReturn = "NETG";
					break;
				case 61:
					strReturn = "HT-MSU";
					break;
				case 60:
					strReturn = "OBI";
					break;
				case 64:
					strReturn = "I_REMOTE_TS";
					break;
				case 62:
					strReturn = "RFG";
					break;
				case 63:
					strReturn = "RFGE";
					break;
				case 66:
					strReturn = "IRG";
					break;
				case 65:
					strReturn = "IR_CAPTURE_STATION";
					break;
				case 70:
					strReturn = "VS6";
					break;
				default:
					break;
			}

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrName()
		{
			// Display-name variant of GetStrProductID; the export flag changes the name for IDs
			// 72, 74, 64 and 62, so one ID can yield two names.
			string strReturn = "Unknown";

			switch (m_ProductID)
			{
				case 1:
					strReturn = "ICS Programmer";
					break;
				case 2:
					strReturn = "GXR2 in program mode";
					break;
				case 3:
					strReturn = "Base in program mode";
					break;
				case 4:
					strReturn = "Contact for PC";
					break;
				case 5:
					strReturn = "Net Server";
					break;
				case 8:
					strReturn = "Net Server ReQuest";
					break;
				case 9:
					strReturn = "Net Server DMS4";
					break;
				case 10:
					strReturn = "Net Server Escient";
					break;
				case 72:
					if (m_bExport)
						strReturn = "RF Base EX";
					else
						strReturn = "RF Base";
					break;
				case 73:
					strReturn = "iPod";
					break;
				case 74:
					if (m_bExport)
						strReturn = "GXR2 EX";
					else
						strReturn = "GXR2";
					break;
				case 75:
					strReturn = "AM / FM";
					break;
				case 76:
					strReturn = "IM_MP3";
					break;
				case 77:
					strReturn = "Audio";
					break;
				case 78:
					strReturn = "DMS160";
					break;
				case 79:
					strReturn = "XM";
					break;
				case 80:
					strReturn = "Remote";
					break;
				case 81:
					strReturn = "Sirius";
					break;
				case 82:
					strReturn = "Single";
					break;
				case 83:
					strReturn = "Display";
					break;
				case 84:
					strReturn = "Antenna XM";
					break;
				case 85:
					strReturn = "Contact";
					break;
				case 86:
					strReturn = "DAB";
					break;
				case 87:
					strReturn = "HD Radio";
					break;
				case 88:
					strReturn = "AM / FM EX";
					break;
				case 89:
					strReturn = "RS232G UI";
					break;
				case 90:
					strReturn = "RS232G Lutron";
					break;
				case 91:
					strReturn = "RS232G Escient";
					break;
				case 92:
					strReturn = "RS232G ReQuest";
					break;
				case 67:
					strReturn = "NetG";
					break;
				case 61:
					strReturn = "HT-MSU";
					break;
				case 60:
					strReturn = "OBi";
					break;
				case 64:
					if (m_bExport)
						strReturn = "iRemoteTSEx";
					else
						strReturn = "iRemoteTS";
					break;
				case 62:
					if (m_bExport)
						strReturn = "RFGEx";
					else
						strReturn = "RFG";
					break;
				case 63:
					strReturn = "RFGE";
					break;
				case 66:
					strReturn = "IRG";
					break;
				case 65:
					strReturn = "IR Capture Station";
					break;
				case 70:
					strReturn = "VS6";
					break;
				default:
					break;
			}

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrGXR2Type()
		{
			// ID 2 always reads as program mode, without the export suffix; otherwise m_Master 0
			// to 4 picks the role, and values above 4 keep "Master".
			string strReturn = "Master";
			if (m_ProductID == 2)
				strReturn = "Chassis In Mode Program";
			else
			{
				switch (m_Master)
				{
					case 0:
						if (m_bFactorySettings)
							strReturn = "Factory Setup";
						else
							strReturn = "Master";
						break;
					case 1:
						strReturn = "Slave 1";
						break;
					case 2:
						strReturn = "Slave 2";
						break;
					case 3:
						strReturn = "Slave 3";
						break;
					case 4:
						strReturn = "Slave 4";
						break;
				}

				// The suffix is added to whatever role was picked, so m_Master 2 with export gives
				// "Slave 2 EX".
				if (m_bExport)
					strReturn += " EX";
			}

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrVS6Type()
		{
			// Same role table as GetStrGXR2Type but with no product check; for ID 70 m_Master is
			// the whole reply byte, so any value above 4 reads as "Master".
			string strReturn = "Master";
			switch (m_Master)
			{
				case 0:
					if (m_bFactorySettings)
						strReturn = "Factory Setup";
					else
						strReturn = "Master";
					break;
				case 1:
					strReturn = "Slave 1";
					break;
				case 2:
					strReturn = "Slave 2";
					break;
				case 3:
					strReturn = "Slave 3";
					break;
				case 4:
					strReturn = "Slave 4";
					break;
			}

			if (m_bExport)
				strReturn += " EX";

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrBaseType()
		{
			// Any nonzero m_Master counts as a repeater, so 3 gives "Repeater".
			string strReturn = "Master";
			if (m_Master == 0)
				strReturn = "Master";
			else
				strReturn = "Repeater";
			if (m_bExport)
				strReturn += " EX";
			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetStrRFGType()
		{
			// For IDs 62 and 63, m_Master comes from two bits, so 3 is the only value left
			// unlisted, and it reads as "Master".
			string strReturn = "Master";

			switch (m_Master)
			{
				case 0:
					strReturn = "Master";
					break;
				case 1:
					strReturn = "Repeater";
					break;
				case 2:
					strReturn = "EndPoint";
					break;
			}
			if (m_bExport)
				strReturn += " EX";
			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public string GetMiniType()
		{
			// Short tag, or an empty string for unlisted IDs; for 62, 63 and 72 any nonzero role
			// gives "R", so an RFG with role 2 also shows "R".
			string strReturn = "";
			switch (m_ProductID)
			{
				case 3:
					strReturn = "U";
					break;
				case 62:
				case 63:
				case 72:
					if (m_Master == 0)
						strReturn = "M";
					else
						strReturn = "R";
					if (m_bExport)
						strReturn += " EX";
					break;
				//*************************************
				//*	mini status Begin
				//*************************************
				case 89:
					strReturn = "UI";
					break;
				case 90:
					strReturn = "LT";
					break;
				case 91:
					strReturn = "ES";
					break;
				case 92:
					strReturn = "RQ";
					break;
				default:
					break;
				//*************************************
				//*	mini status End
				//*************************************
			}

			return strReturn;
		}
		/////////////////////////////////////////////////////////////////////////
		public int GetGXR2ConnectedTo()
		{
			// Groups zones in blocks of six: 1-6 give 0, 7-12 give 1, and so on up to 25-30, which
			// give 4; zone 14 gives 2. Zone 0 or any zone above 30 also returns 0, so it looks the
			// same as the first block.
			int portNum = 0;
			if (1 <= m_Zone && m_Zone < 7)
				portNum = 0;
			else if (7 <= m_Zone && m_Zone < 13)
				portNum = 1;
			else if (13 <= m_Zone && m_Zone < 19)
				portNum = 2;
			else if (19 <= m_Zone && m_Zone < 25)
				portNum = 3;
			else if (25 <= m_Zone && m_Zone < 31)
				portNum = 4;

			return portNum;
		}
		/////////////////////////////////////////////////////////////////////////
		public bool IsMACIqual(ref byte[] pMAC)
		{
			// Compares exactly six bytes, so pMAC needs at least six; the ref array is only read
			// and never replaced.
			if (m_MAC[0] == pMAC[0] && m_MAC[1] == pMAC[1]
				&& m_MAC[2] == pMAC[2] && m_MAC[3] == pMAC[3]
				&& m_MAC[4] == pMAC[4] && m_MAC[5] == pMAC[5])
				return true;

			return false;
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetMAC(byte[] pMAC)
		{
			// Copies the first six bytes of pMAC, so later changes to the caller's array don't
			// reach this device; the string is rebuilt in the same format as GetMACIDString.
			m_MAC = null;
			GC.Collect();
			m_MAC = new byte[6];

			for (int i = 0; i < 6; i++)
				m_MAC[i] = pMAC[i];

			m_strMAC = string.Format("{0:X2}.{1:X2}.{2:X2}.{3:X2}.{4:X2}.{5:X2}",
				m_MAC[0], m_MAC[1], m_MAC[2], m_MAC[3], m_MAC[4], m_MAC[5]);
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetIP(int IP)
		{
			m_IP = null;
			GC.Collect();
			m_IP = new byte[4];

			// The uint mask widens the expression to 64 bits, so an IP with the top bit set, such
			// as -1, still yields 0xFF here.
			m_IP[0] = (byte)((IP & 0xff000000) >> 24);
			m_IP[1] = (byte)((IP & 0x00ff0000) >> 16);
			m_IP[2] = (byte)((IP & 0x0000ff00) >> 8);
			m_IP[3] = (byte)((IP & 0x000000ff));

			m_strIP = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", m_IP[0], m_IP[1], m_IP[2], m_IP[3]);
		}
		/////////////////////////////////////////////////////////////////////////
		public void ChangeProductID(short newProductID)
		{
			// Resets the parsed fields for the new ID but keeps the MAC, the IP, their strings,
			// the radio and IR version strings and m_byFUstatus. m_Sources and
			// m_strHandheldVersion become null even when the new ID is a chassis or 72.
			m_bFactorySettings = false;

			m_ProductID = newProductID;
			m_strVersion = "";
			m_Master = 0;
			m_bExport = false;
			m_Sources = null;
			m_strNetworkVersion = "";
			m_strControlVersion = "";
			m_strBridgeVersion = "";
			m_strZoneVersion = "";
			m_strCP2NPCPLDVersion = "";
			m_strBridgeCPLDVersion = "";
			m_Zone = 0;

			m_strHandheldVersion = null;

			//*************************************
			//*	mini status Begin
			//*************************************

			m_Source = 0;
			m_Type = 0;

			//*************************************
			//*	mini status End
			//*************************************

		}
		/////////////////////////////////////////////////////////////////////////
		public void ChangeSourceProductID(int index, short newProductID)
		{
			// index is zero-based, unlike the slot of SetSourceCard. An empty slot gets a new
			// Device that holds only the ID, while a filled slot is reset in place and keeps the
			// same object.
			if (m_Sources[index] == null)
			{
				m_Sources[index] = new Device();
				m_Sources[index].m_ProductID = newProductID;
			}
			else
			{
				m_Sources[index].ChangeProductID(newProductID);
			}
		}

		public bool SourceCardAvailable(int pos)
		{
			// pos is zero-based, and m_Sources must exist.
			if (m_Sources[pos] != null)
				return true;
			return false;
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetSourceCard(byte slot, byte productID)
		{
			// slot is one-based, so slot 1 fills index 0; the byte subtraction yields an int, so
			// slot 0 gives index -1 and throws. Any card already in the slot is replaced.
			m_Sources[(int)(slot - 1)] = new Device();
			m_Sources[(int)(slot - 1)].m_ProductID = productID;
			m_Sources[(int)(slot - 1)].m_strVersion = "";
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetChassisVersion(byte id, byte major, byte minor, byte release, byte build)
		{
			// id is compared with EnFirmwareUpdateFilename values cast to byte; an id that matches
			// none of them changes nothing.
			switch (id)
			{
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_NETWORK:
					m_strNetworkVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_CONTROL:
					m_strControlVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_BRIDGE:
					m_strBridgeVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_ZONE:
					m_strZoneVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_CP2NPCPLD:
					m_strCP2NPCPLDVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
				case (byte)EnFirmwareUpdateFilename.FILENAME_CHASSIS_BRIDGECPLD:
					m_strBridgeCPLDVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
					break;
			}
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetSourceCardVersion(byte index, byte major, byte minor, byte release, byte build)
		{
			// index is zero-based into m_Sources, and that slot must already hold a Device.
			m_Sources[index].m_strVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetVersion(byte major, byte minor, byte release, byte build)
		{
			m_strVersion = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
		}
		/////////////////////////////////////////////////////////////////////////
		public void SetHandheldVersion(int index, byte major, byte minor, byte release, byte build)
		{
			// The first version stored in a slot stays; later calls for the same index are ignored
			// until the array is cleared.
			if (m_strHandheldVersion[index] == null)
				m_strHandheldVersion[index] = string.Format("{0:D}.{1:D}.{2:D}.{3:D}", major, minor, release, build);
		}
		/////////////////////////////////////////////////////////////////////////
		public int ZOrder()
		{
			// Sort rank by product ID, in bands 1-6, 101-111, 301-315, 401 and 501-502; unlisted
			// IDs get 0, which is below every listed rank.
			int Order = 0;
			switch (m_ProductID)
			{
				case 4:
					Order = 1;
					break;
				case 85:
					Order = 2;
					break;
				case 64:
					Order = 3;
					break;
				case 83:
					Order = 4;
					break;
				case 82:
					Order = 5;
					break;
				case 61:
					Order = 6;
					break;

				//*************************************
				//*	mini status Begin
				//*************************************
				case 89:
					Order = 101;
					break;
				case 90:
					Order = 102;
					break;
				case 91:
					Order = 103;
					break;
				case 92:
					Order = 104;
					break;
				//*************************************
				//*	mini status End
				//*************************************

				case 66:
					Order = 105;
					break;
				case 67:
					Order = 106;
					break;
				case 62:
					Order = 107;
					break;
				case 63:
					Order = 108;
					break;
				case 72:
					Order = 109;
					break;
				case 3:
					Order = 110;
					break;
				case 80:
					Order = 111;
					break;
				case 5:
					Order = 301;
					break;
				case 8:
					Order = 302;
					break;
				case 10:
					Order = 303;
					break;
				case 9:
					Order = 304;
					break;
				case 77:
					Order = 305;
					break;
				case 75:
					Order = 306;
					break;
				case 73:
					Order = 307;
					break;
				case 76:
					Order = 308;
					break;
				case 78:
					Order = 309;
					break;
				case 79:
					Order = 310;
					break;
				case 84:
					Order = 311;
					break;
				case 81:
					Order = 312;
					break;
				case 86:
					Order = 313;
					break;
				case 87:
					Order = 314;
					break;
				case 88:
					Order = 315;
					break;
				case 70:
					Order = 401;
					break;
				case 2:
					Order = 501;
					break;
				case 74:
					Order = 502;
					break;
				default:
					break;
			}
			return Order;
		}
		/////////////////////////////////////////////////////////////////////////
	}
}
