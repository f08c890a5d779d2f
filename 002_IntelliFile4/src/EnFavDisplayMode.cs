using JalviNo.IC2;

namespace IntelliFile4
{
    /// <summary>
    /// HandheldKey.DisplayMode of a favourite: shown with its label (DisplayMode.TEXT) or with
    /// its icon.
    /// </summary>
    public enum EnFavDisplayMode
    {
        SHOW_LABEL_ONLY = DisplayMode.TEXT,
        SHOW_ICON_ONLY
    }
}
