/*
 * Declares a void delegate type that takes an unsigned process value and a millisecond count.
 */
namespace IC2FirmwareUpdate
{
    public delegate void DelegateDelayForReception(uint uiProcess, int iMillisec);
}
