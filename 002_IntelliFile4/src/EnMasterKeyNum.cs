namespace IntelliFile4
{
    /// <summary>
    /// Master key numbers (from 1). Key 8 is the Aux key.
    /// </summary>
    public enum EnMasterKeyNum
    {
        Aux = 8
    }
}
