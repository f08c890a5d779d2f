namespace IntelliFile4
{
    /// <summary>
    /// Columns of the function key sequence grid: the key label, its sequence, and the hidden
    /// key code.
    /// </summary>
    public enum EnTSF4Col
    {
        Label = 0,
        Sequence,
        Key
    }
}
