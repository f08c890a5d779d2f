namespace DravaNor.Communication.Protocol
{
    /// <summary>
    /// CIE_ and command-like CIC_ values go in the command byte and equal the CiNet_Commands CMD_
    /// codes; CIC_ values that start a GET (command 3) or SET (command 4) payload equal the
    /// TAG_PARM_ codes. A reply carries the command byte of its request, except CIE_MSU_CMD_ACK.
    /// </summary>
    public enum Cimd_cmd : byte
    {
        CIC_RESET_SLAVE         = 0,    // CMD_RESET
        CIC_SLAVE_CHASSIS       = 3,    // TAG_PARM_CHASSIS_NUM
        CIE_SLAVE_CHASSIS       = 4,    // CMD_SET_PARAM
        CIC_MAC                 = 5,    // TAG_PARM_MAC
        CIC_ZIGBEE_NETWORK      = 6,    // TAG_PARM_RF_CONFIG
        CIC_ENUM_SLAVES         = 8,    // CMD_ENUMERATION
        CIE_PRODUCT_ID          = 11,   // CMD_PRODUCT_ID
        CIE_DOWNLOAD_FIRMWARE   = 12,   // CMD_FIRMWARE_UPDATE
        CIC_VERSION             = 13,   // CMD_FIRMWARE_VERSION
        CIC_INIT_VERSION        = 20,   // TAG_PARM_GXR2_VER
        CIC_REQUEST_ID          = 22,   // TAG_PARM_CARD_INFO
        CIC_FACTORY_SETTING     = 27,   // CMD_EEPROM_CLEAR
        CIE_HT_MSU_FW_DOWNLOAD  = 33,   // CMD_HT_MSU_FIRMWARE_UPDATE
        CIE_CNTRL_C_DATA        = 34,   // CMD_HT_MSU_RS232_FIRMWARE_UPDATE
        CIE_RFG_FW_DOWNLOAD     = 39,   // CMD_RFG_FW_UPDATE
        CIE_CONTROL_C_LOADING   = 40,   // CMD_HT_MSU_RS232_DEVICE
        CIE_IRG_FW_DOWNLOAD     = 41,   // CMD_IRG_FW_UPDATE
        CIE_MSU_STATUS          = 69,   // CMD_HT_MSU_SYSTEM_STATUS
        CIE_MSU_CMD_ACK         = 0x80  // RSP_ACK, the reply to a transport key
    }
}
