using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// Rows of the BBR function key grid: one per entry of CommonMsg.BBRKeyCodes.
    /// </summary>
    public enum EnBBRFunctionKey
    {
        MAX = CommonMsg.BBR_KEY_COUNT
    }
}
