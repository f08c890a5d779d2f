/*
 * Adapts the shared Update workflow to device code 66, which is reached only over the network.
 * StartCommunication checks that the PC's network offers that code. GetFilename picks the image
 * file and both version strings for the MAIN or IR processor. UpdateFirmware runs the Ethernet
 * transfer between SetProcess and ResetProcess.
 */
using System.Windows.Forms;

using DravaNor.Communication;

namespace IC2FirmwareUpdate
{
    class UpdateIRG : Update
    {
        public UpdateIRG()
            : base()
        {
        }

        public override void Dispose()
        {
            this.FreeMemory();
        }

        /// <summary>
        /// Fails and clears the in-process flag when no network endpoint for code 66 is available;
        /// on success the flag is left as it was.
        /// </summary>
        public override bool StartCommunication()
        {
            if (this.GetPCNetworkAvailables((short)66) == false)
            {
                m_bInProcess = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always false, so no serial port is ever reported for this device.
        /// </summary>
        public override bool FindOBiOrBlackBoxPlugInSerialPort()
        {
            return false;
        }

        /// <summary>
        /// Any processor other than MAIN or IR, ZIGBEE included, leaves all three ref strings as
        /// the caller passed them.
        /// </summary>
        public override void GetFilename(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type, ref string filename, ref string version, ref string versionFile)
        {
            switch (processor)
            {
                case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
                    {
                        Parent.AddMessage("Update MAIN Processor");

                        // Index 0 selects the main image, which uses the .bin extension, while the
                        // IR image below uses index 6 and .hex.
                        filename = Dev.GetFirmwareFilename((byte)0) + ".bin";
                        versionFile = m_pParent.Release.GetVersion((short)66);
                        version = Dev.m_strVersion;
                    }
                    break;

                // The IR release version is looked up under the IR processor's code, 68, as
                // for the HT-MSU.
                case DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor.IR_PROCESSOR:
                    {
                        Parent.AddMessage("Update IR Processor");

                        filename = Dev.GetFirmwareFilename((byte)6) + ".hex";
                        versionFile = m_pParent.Release.GetVersion((short)68);
                        version = Dev.m_strVersionIR;
                    }
                    break;
            }
        }

        public override short GetDevice()
        {
            return 66;
        }

        public override bool UpdateFirmware(DravaNor.Communication.Protocol.CiNetProtocol.EnProcesor processor, DravaNor.Communication.Protocol.CiNetProtocol.EnZigbeeType zigbee_type)
        {
            bool Success = false;

            this.SetProcess();

            Success = this.UpdateFirmwareViaEthernet(processor, zigbee_type);

            this.ResetProcess();

            return Success;
        }
    }
}
