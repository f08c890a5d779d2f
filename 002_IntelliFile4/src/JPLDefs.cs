using LorvoTia.Common;

namespace IntelliFile4
{
    /// <summary>
    /// INVALID_ID marks no row, key or port selected (the grids' -1). The scan keys are the
    /// key codes of fast forward, rewind and stop.
    /// </summary>
    public class JPLDefs
    {
        public const int INVALID_ID = -1;
        public const int SCAN_UP = CiNet_IR.IR_FAST_FORWARD;
        public const int SCAN_DOWN = CiNet_IR.IR_REWIND;
        public const int SCAN_STOP = CiNet_IR.IR_STOP;
    }
}
