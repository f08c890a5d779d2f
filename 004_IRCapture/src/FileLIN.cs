namespace DravaNor.RemoteControl.XmlFiles
{
    /// <summary>
    /// Imports a LIN file. A LIN file has the layout of a NIR file (its keys carry the
    /// "Zalvazo LIN" format), so it is read as one.
    /// </summary>
    public class FileLIN : FileImport
    {
        public FileLIN(string filename)
        {
            this.Filename = filename;
        }

        public override void Import(ref RemoteControl pIR)
        {
            new FileNIR(this.Filename).Import(ref pIR);
        }
    }
}
