/*
 * TV direct-video-input flag: NO is 0, YES is 1, MAX_TV_DIRECT_INPUT is 2.
 */
namespace JalviNo.IC2
{
    public enum EnTVHasDirectVideoInput
    {
        NONE = -1,
        NO,
        YES,
        MAX_TV_DIRECT_INPUT
    }
}
