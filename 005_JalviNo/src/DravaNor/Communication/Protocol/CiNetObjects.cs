namespace DravaNor.Communication.Protocol
{
    public class CiNetObjects
    {
        /// <summary>
        /// CIO_MSU travels in the command byte of a CIP 0x10 packet, where 6 is CMD_HT_TRANSPORT.
        /// </summary>
        public enum Cio_OBJECTS : byte
        {
            CIO_MSU = 6
        }
    }
}
