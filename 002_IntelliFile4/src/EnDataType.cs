namespace IntelliFile4
{
    /// <summary>
    /// Port and master key row of the receiver (port 8).
    /// </summary>
    public enum EnDataType
    {
        dtReceiver = 8
    }
}
