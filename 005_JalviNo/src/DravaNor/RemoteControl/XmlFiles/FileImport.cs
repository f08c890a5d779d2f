/*
 * Defines the import contract, a Filename and an Import that fills a RemoteControl, together with
 * a static writer that saves a RemoteControl as NIRFile XML. WriteRemoteControlFile writes the
 * header elements and branches on IsRS232File, choosing between a doctype and the serial settings.
 * It then writes one Key element per IRList entry and hands each of the four codes to WriteCode,
 * which picks the RS232 or the IR text form.
 */
namespace DravaNor.RemoteControl.XmlFiles
{
    using System;
    using System.Text;
    using System.Xml;
    using DravaNor.RemoteControl.IR;

    /// <summary>
    /// Base of the device-file readers, and the writer of the XML they read back: a NIRFile root
    /// with Brand, Type, Model, for RS232 the SerialConfiguration and DataFormat, then the KeyList.
    /// </summary>
    public abstract class FileImport
    {
        /// <summary>
        /// Used both by the XmlWriter and by the code text generators, so the code data lines up
        /// with the element indentation.
        /// </summary>
        private const string INDENT = "\t";

        /// <summary>
        /// Starts as "" so Filename is never null unless it is set to null.
        /// </summary>
        private string m_strFilename = "";

        public string Filename
        {
            get { return m_strFilename; }
            set { m_strFilename = value; }
        }

        /// <summary>
        /// pRemote is passed by ref, so an implementation may replace the object as well as fill
        /// it.
        /// </summary>
        public abstract void Import(ref RemoteControl pRemote);

        public static void WriteRemoteControlFile(string strFilename, ref RemoteControl pRemote)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = INDENT;
            // CRLF line ends, together with UTF-8 and tab indentation.
            settings.NewLineChars = "\r\n";
            settings.Encoding = Encoding.UTF8;
            // Control bytes of an ASCII RS232 command are written as character references.
            settings.CheckCharacters = false;

            // The using block disposes the writer, which flushes and closes the file even when a
            // write throws.
            using (XmlWriter writer = XmlWriter.Create(strFilename, settings))
            {
                writer.WriteStartDocument();
                // Only IR files get the doctype; RS232 files have none.
                if (!pRemote.IsRS232File)
                {
                    writer.WriteDocType("NIRFile", null, "NIRFile.dtd", null);
                }
                writer.WriteStartElement("NIRFile");
                writer.WriteAttributeString("version", "3.0");
                writer.WriteElementString("Brand", pRemote.Brand);
                writer.WriteElementString("Type", pRemote.Type);
                writer.WriteElementString("Model", pRemote.Model);
                if (pRemote.IsRS232File)
                {
                    writer.WriteStartElement("SerialConfiguration");
                    // Each serial setting is written as the integer value of its enum, so a reader
                    // must convert the numbers back.
                    writer.WriteElementString("BPS", Convert.ToString((int)pRemote.BaudRate));
                    writer.WriteElementString("DataBits", Convert.ToString((int)pRemote.DataBits));
                    writer.WriteElementString("Parity", Convert.ToString((int)pRemote.Parity));
                    writer.WriteElementString("StopBits", Convert.ToString((int)pRemote.StopBits));
                    writer.WriteElementString("FlowControl", Convert.ToString((int)pRemote.FlowControl));
                    writer.WriteEndElement();
                    // Any format other than STR_FORMAT_HEX is written as ASCII.
                    writer.WriteElementString("DataFormat", pRemote.StringFormat == IRPulseStream.EnStringFormat.STR_FORMAT_HEX ? "HEX" : "ASCII");
                }
                writer.WriteStartElement("KeyList");
                // Keys are written in IRList order, one Key element each.
                foreach (IRKey key in pRemote.IRList)
                {
                    writer.WriteStartElement("Key");
                    writer.WriteElementString("Name", key.Name);
                    writer.WriteElementString("ID", Convert.ToString(key.KeyCode));
                    writer.WriteElementString("Format", key.Format);
                    writer.WriteElementString("FormatFlags", key.FormatFlags);
                    writer.WriteElementString("CarrierFrequency", key.CarrieFrequency);
                    writer.WriteElementString("CarrierDutyCycle", key.CarrieDutyCycle);
                    writer.WriteElementString("MinBlasts", Convert.ToString(key.MinBlasts));
                    writer.WriteElementString("MaxBlasts", Convert.ToString(key.MaxBlasts));
                    writer.WriteElementString("Options", key.Options);
                    // The four codes are always tried in this order; WriteCode leaves out any that
                    // is empty.
                    WriteCode(writer, "Code", key.Code, pRemote.IsRS232File);
                    WriteCode(writer, "RepeatCode", key.RepeatCode, pRemote.IsRS232File);
                    WriteCode(writer, "ToggledCode", key.CodeToggle, pRemote.IsRS232File);
                    WriteCode(writer, "ToggledRepeatCode", key.RepeatCodeToggle, pRemote.IsRS232File);
                    writer.WriteEndElement();
                }
                // These close KeyList, then NIRFile, then the document, matching the start calls
                // above.
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        /// <summary>
        /// An empty code is left out: read back, "()" would give an RS232 key an empty command.
        /// The data sits at depth 5 (NIRFile, KeyList, Key, code, PulseStream, data).
        /// </summary>
        private static void WriteCode(XmlWriter writer, string strName, IRCode code, bool bRS232)
        {
            // A code with no entries produces neither its element nor its PulseStream.
            if (code.Count > 0)
            {
                writer.WriteStartElement(strName);
                writer.WriteStartElement("PulseStream");
                writer.WriteElementString("Comment", code.Comment);
                // RS232 files store the code through GetStream and IR files through
                // GetPulseStream; both get the same depth and INDENT.
                writer.WriteElementString("Data", bRS232 ? code.GetStream(6, INDENT) : code.GetPulseStream(6, INDENT));
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
