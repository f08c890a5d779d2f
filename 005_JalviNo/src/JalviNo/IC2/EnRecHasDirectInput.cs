/*
 * Receiver direct-input flag: NO is 0, YES is 1, MAX_RECEIVER_DIRECT_INPUT is 2.
 */
namespace JalviNo.IC2
{
    public enum EnRecHasDirectInput
    {
        NONE = -1,
        NO,
        YES,
        MAX_RECEIVER_DIRECT_INPUT
    }
}
