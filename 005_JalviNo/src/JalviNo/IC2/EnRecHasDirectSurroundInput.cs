/*
 * Receiver surround-input flag: NO is 0, YES is 1, and the MAX member is 2.
 */
namespace JalviNo.IC2
{
    public enum EnRecHasDirectSurroundInput
    {
        NONE = -1,
        NO,
        YES,
        MAX_RECEIVER_SURROUND_INPUT
    }
}
