using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// Key codes of the volume keys, compared with the codes of CommonMsg.BBRKeyCodes.
    /// </summary>
    public enum EnMSUFunctionKeyCode
    {
        Mute = CiNet_IR.IR_MUTE,
        VolumeUp = CiNet_IR.IR_VOL_UP,
        VolumeDown = CiNet_IR.IR_VOL_DN
    }
}
