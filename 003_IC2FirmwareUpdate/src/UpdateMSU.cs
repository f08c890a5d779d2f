/*
 * Adapts the shared Update workflow to device code 61, whose MAIN, ZIGBEE and IR processors are
 * all updated over Ethernet. For each processor, GetFilename gives the image file name, the
 * version the device reports and the version in the release, with MAIN, ZIGBEE and IR looked up
 * under codes 61, 57 and 68. UpdateFirmware runs the transfer after SetProcess, records the result
 * in the parent's grid, and only then calls ResetProcess.
 */
using System.Windows.Forms;

using DravaNor.Communication;
using DravaNor.Communication.Protocol;

namespace IC2FirmwareUpdate
{
    class UpdateMSU : Update
    {
        public UpdateMSU()
            : base()
        {
        }

        public override void Dispose()
        {
            this.FreeMemory();
        }

        /// <summary>
        /// Clears the in-process flag and fails when no network endpoint for code 61 is found;
        /// otherwise the flag is untouched.
        /// </summary>
        public override bool StartCommunication()
        {
            if (this.GetPCNetworkAvailables((short)61) == false)
            {
                m_bInProcess = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always false, so this device is never looked for on a serial port.
        /// </summary>
        public override bool FindOBiOrBlackBoxPlugInSerialPort()
        {
            return false;
        }

        /// <summary>
        /// Processors without a case leave filename, version and versionFile unchanged.
        /// </summary>
        public override void GetFilename(CiNetProtocol.EnProcesor processor, CiNetProtocol.EnZigbeeType zigbee_type, ref string filename, ref string version, ref string versionFile)
        {
            switch (processor)
            {
                case CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
                    {
                        Parent.AddMessage("Update MAIN Processor");

                        filename = Dev.GetFirmwareFilename((byte)0) + ".bin";
                        versionFile = m_pParent.Release.GetVersion((short)61);
                        version = Dev.m_strVersion;
                    }
                    break;

                case CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
                    {
                        Parent.AddMessage("Update ZIGBEE Processor");

                        // The ZIGBEE image uses firmware index 1 and the .bin extension, and its
                        // versionFile comes from release code 57 rather than the device code 61.
                        filename = Dev.GetFirmwareFilename((byte)1) + ".bin";
                        versionFile = m_pParent.Release.GetVersion((short)57);
                        version = Dev.m_strVersionZigbee;
                    }
                    break;

                case CiNetProtocol.EnProcesor.IR_PROCESSOR:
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
            return 61;
        }

        public override bool UpdateFirmware(CiNetProtocol.EnProcesor processor, CiNetProtocol.EnZigbeeType zigbee_type)
        {
            bool Success = false;

            this.SetProcess();

            Success = this.UpdateFirmwareViaEthernet(processor, zigbee_type);

            // The grid row is ticked with the update's result; rows 1 to 3 of column 3
            // map to MAIN, ZIGBEE and IR.
            switch (processor)
            {
                case CiNetProtocol.EnProcesor.MAIN_PROCESSOR:
                    {
                        m_pParent.Grid.SetItemCheck(1, 3, Success);
                    }
                    break;
                case CiNetProtocol.EnProcesor.ZIGBEE_PROCESSOR:
                    {
                        m_pParent.Grid.SetItemCheck(2, 3, Success);
                    }
                    break;
                case CiNetProtocol.EnProcesor.IR_PROCESSOR:
                    {
                        m_pParent.Grid.SetItemCheck(3, 3, Success);
                    }
                    break;

                // Other processors get no grid tick, but their result is still returned.
                default:
                    break;
            }

            // The reset comes after the grid update, so the process stays marked active while the
            // row is ticked.
            this.ResetProcess();

            return Success;
        }
    }
}
