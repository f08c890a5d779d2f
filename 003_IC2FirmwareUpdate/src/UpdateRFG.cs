/*
 * Updates the firmware of an IC2_RFG unit over the network, as an Update subclass.
 * StartCommunication requires the base GetPCNetworkAvailables to succeed, GetFilename maps the
 * processor and Zigbee role to a firmware file, and UpdateFirmware hands the transfer to the base
 * UpdateFirmwareViaEthernet. Serial discovery does not apply and always returns false.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using DravaNor.Communication.Network;
using DravaNor.Communication.Protocol;
using LorvoTia.Common;
using JalviNo.ICS;
using System.Security;
using System.Security.Cryptography;

namespace IC2FirmwareUpdate
{
	/// <summary>
	/// Summary description for Update.
	/// </summary>
	internal class UpdateRFG : Update
	{
		public UpdateRFG()
		{
		}

		public override void Dispose()
		{
			FreeMemory();
		}

		public override bool StartCommunication()
		{
			///////////////////////////////////////
			//				TCP/IP				//
			/////////////////////////////////////
			if (!this.GetPCNetworkAvailables(JalviNo.ICS.Device.IC2_RFG))
			{
				m_bInProcess = false;
				return false;
			}				
			return true;
		}

		public override bool FindOBiOrBlackBoxPlugInSerialPort()
		{
			// No used
			return false;
		}

		/// <summary>
		/// Only the main case sets both version strings. The Zigbee cases set just version, and the
		/// remote and flash cases set neither, so the caller's ref values stay as they were.
		/// </summary>
		public override void GetFilename(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type, ref string filename, ref string version, ref string versionFile)
		{
			switch (processor)
			{
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
					Parent.AddMessage("Update MAIN Processor");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_MAIN) + ".bin";
					versionFile = this.m_pParent.Release.GetVersion(JalviNo.ICS.Device.IC2_RFG);
					version = this.Dev.m_strVersion;
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
					// The Zigbee file depends on the unit's role: master, repeater or end point
					// (handheld). Any other role leaves filename unchanged.
					switch (zigbee_type)
					{
						case DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType.MASTER: 
							Parent.AddMessage("Update ZIGBEE Processor (Master)");
							filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_MASTER) + ".bin";
							break;
						case DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType.REPEATER: 
							Parent.AddMessage("Update ZIGBEE Processor (Repeater)");
							filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_REPEATER) + ".bin";
							break;
						case DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType.END_POINT: 
							Parent.AddMessage("Update ZIGBEE Processor (Handheld)");
							filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_HANDHELD) + ".bin";
							break;
					}
					version = this.Dev.m_strVersionZigbee;
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.REMOTE_MAIN_PROCESSOR:
					Parent.AddMessage("Update Handheld main Processor");
					// Both remote cases print the same handheld main processor message and pass
					// fixed indices to GetFirmwareFilename.
					filename = this.Dev.GetFirmwareFilename(4) + ".bin";
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.REMOTE_ZIGBEE:
					Parent.AddMessage("Update Handheld main Processor");
					filename = this.Dev.GetFirmwareFilename(5) + ".bin";
					break;
				// The flash cases reuse the same master, repeater and handheld firmware files as
				// the matching Zigbee roles.
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_MASTER: 
					Parent.AddMessage("Update FLASH (Master)");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_MASTER) + ".bin";
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_REPEATER: 
					Parent.AddMessage("Update FLASH (Repeater)");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_REPEATER) + ".bin";
					break;
				case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.FLASH_ENDPOINT: 
					Parent.AddMessage("Update FLASH (Handheld)");
					filename = this.Dev.GetFirmwareFilename(JalviNo.ICS.Device.FIRMWARE_ZIGBEE_HANDHELD) + ".bin";
					break;
			}
		}

		/// <summary>
		/// Obtain the product identification.
		/// </summary>
		/// <returns>The product ID.</returns>
		public override short GetDevice()
		{
			return JalviNo.ICS.Device.IC2_RFG;
		}

		/// <summary>
		/// Unlike the serial variant, no progress bar is set here. Only the process state brackets
		/// the base Ethernet transfer, whose result is returned unchanged.
		/// </summary>
		public override bool UpdateFirmware(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type)
		{
			bool result = false;

			SetProcess();
			result = this.UpdateFirmwareViaEthernet(processor, zigbee_type);
			ResetProcess();
			
			return result;
		}
	} // Class Update
} // Namespace IC2FirmwareUpdate
