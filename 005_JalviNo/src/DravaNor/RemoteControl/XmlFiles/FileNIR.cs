/*
 * Loads an infrared remote-control description from an XML file into a RemoteControl object.
 * Import reads the whole file as text and patches it with ValidatingFile so the parser accepts it.
 * It then walks the root's children, copying brand, type and model, and hands KeyList to
 * ParseKeyList. ParseKeyList builds one key per Key element through ParseKey, which fills the
 * current IRKey's fields and passes each code element to ParsePulseStrem.
 */
namespace DravaNor.RemoteControl.XmlFiles
{
    using System;
    using System.IO;
    using System.Xml;

    public class FileNIR : FileImport
    {
        public FileNIR(string filename)
        {
            this.Filename = filename;
        }

        public override void Import(ref RemoteControl pIR)
        {
            // A missing file raises no exception; the method returns and pIR is left unchanged.
            if (File.Exists(this.Filename))
            {
                string data = "";
                StreamReader reader = new StreamReader(this.Filename);
                data = reader.ReadToEnd();
                reader.Close();
                this.ValidatingFile(ref data);
                XmlDocument document = new XmlDocument();
                document.LoadXml(data);
                for (XmlNode node = document.DocumentElement.FirstChild; node != null; node = node.NextSibling)
                {
                    if (node.Name == "Brand")
                    {
                        pIR.Brand = node.InnerText;
                    }
                    else if (node.Name == "Category" || node.Name == "Type")
                    {
                        // Category and Type set the same property, so if both appear, the later
                        // one wins.
                        pIR.Type = node.InnerText;
                    }
                    else if (node.Name == "Model")
                    {
                        pIR.Model = node.InnerText;
                    }
                    else if (node.Name == "KeyList")
                    {
                        // KeyList may appear anywhere among the root's children, and its keys are
                        // appended in document order.
                        this.ParseKeyList(node, ref pIR);
                    }
                }
            }
        }

        private void ParseKey(XmlNode pNode, ref RemoteControl pIR)
        {
            XmlNode nextSibling = pNode.FirstChild;
            while (nextSibling != null)
            {
                if (nextSibling.Name == "Name")
                {
                    pIR.IRKey.Name = nextSibling.InnerText;
                }
                else if (nextSibling.Name == "ID")
                {
                    // Convert.ToInt32 throws FormatException on empty or non-numeric text such as
                    // "12a", and that ends the whole import.
                    pIR.IRKey.KeyCode = Convert.ToInt32(nextSibling.InnerText);
                }
                else if (nextSibling.Name == "Format")
                {
                    pIR.IRKey.Format = nextSibling.InnerText;
                }
                else if (nextSibling.Name == "FormatFlags")
                {
                    pIR.IRKey.FormatFlags = nextSibling.InnerText;
                }
                else if (nextSibling.Name == "CarrierFrequency")
                {
                    // Carrier frequency and duty cycle are kept as text, unlike ID and the blast
                    // counts.
                    pIR.IRKey.CarrieFrequency = nextSibling.InnerText;
                }
                else if (nextSibling.Name == "CarrierDutyCycle")
                {
                    pIR.IRKey.CarrieDutyCycle = nextSibling.InnerText;
                }
                else if (nextSibling.Name == "MinBlasts")
                {
                    pIR.IRKey.MinBlasts = Convert.ToInt32(nextSibling.InnerText);
                }
                else if (nextSibling.Name == "MaxBlasts")
                {
                    pIR.IRKey.MaxBlasts = Convert.ToInt32(nextSibling.InnerText);
                }
                else if (nextSibling.Name == "Options")
                {
                    pIR.IRKey.Options = nextSibling.InnerText;
                }
                else if ((((nextSibling.Name == "Code") || (nextSibling.Name == "RepeatCode")) || (nextSibling.Name == "ToggledCode")) || (nextSibling.Name == "ToggledRepeatCode"))
                {
                    // Each of these four elements fills its own pulse-stream slot of the current
                    // key.
                    this.ParsePulseStrem(nextSibling, ref pIR);
                }
                nextSibling = nextSibling.NextSibling;
            }
        }

        private void ParseKeyList(XmlNode pNode, ref RemoteControl pIR)
        {
            XmlNode nextSibling = pNode.FirstChild;
            while (nextSibling != null)
            {
                if (nextSibling.Name == "Key")
                {
                    // SeparateIRKeyInMemory runs before ParseKey writes into pIR.IRKey, and
                    // AddIRKeyToList runs after it. A Key element with no recognized children is
                    // still added.
                    pIR.SeparateIRKeyInMemory();
                    this.ParseKey(nextSibling, ref pIR);
                    pIR.AddIRKeyToList();
                }
                nextSibling = nextSibling.NextSibling;
            }
        }

        private void ParsePulseStrem(XmlNode pNode, ref RemoteControl pIR)
        {
            XmlNode firstChild = pNode.FirstChild;
            // The expected shape is a code element whose first child is PulseStream; inside it,
            // the first child's text becomes the comment and the second child's text is parsed as
            // pulse data. The names of those two inner elements are not checked. Any other shape
            // is skipped silently and leaves that slot as it was.
            if ((firstChild != null) && (firstChild.Name == "PulseStream"))
            {
                XmlNode node2 = firstChild.FirstChild;
                if (node2 != null)
                {
                    XmlNode nextSibling = node2.NextSibling;
                    if (nextSibling != null)
                    {
                        if (pNode.Name == "Code")
                        {
                            pIR.IRKey.Code.Comment = node2.InnerText;
                            pIR.IRKey.Code.ParseData(nextSibling.InnerText);
                        }
                        else if (pNode.Name == "RepeatCode")
                        {
                            pIR.IRKey.RepeatCode.Comment = node2.InnerText;
                            pIR.IRKey.RepeatCode.ParseData(nextSibling.InnerText);
                        }
                        else if (pNode.Name == "ToggledCode")
                        {
                            pIR.IRKey.CodeToggle.Comment = node2.InnerText;
                            pIR.IRKey.CodeToggle.ParseData(nextSibling.InnerText);
                        }
                        else if (pNode.Name == "ToggledRepeatCode")
                        {
                            pIR.IRKey.RepeatCodeToggle.Comment = node2.InnerText;
                            pIR.IRKey.RepeatCodeToggle.ParseData(nextSibling.InnerText);
                        }
                    }
                }
            }
        }

        private void ValidatingFile(ref string data)
        {
            // Points the DTD reference at an "IR Files" subfolder. Inserting at index + 1 puts the
            // text just after the opening quote, so "NIRFile.dtd" in quotes becomes "IR
            // Files\NIRFile.dtd".
            if (data.Contains("NIRFile.dtd"))
            {
                int index = data.IndexOf("\"NIRFile.dtd\"");
                data = data.Insert(index + 1, "IR Files\\");
            }
            bool flag = true;
            // Escapes bare ampersands in the spellings b&k, b&K, B&k and B&K, one occurrence per
            // pass, because a raw & is not well-formed XML and LoadXml would throw. The loop ends
            // when no spelling is found.
            while (flag)
            {
                flag = false;
                if (this.AddValidationXML(ref data, "b&k"))
                {
                    flag = true;
                }
                else if (this.AddValidationXML(ref data, "b&K"))
                {
                    flag = true;
                }
                else if (this.AddValidationXML(ref data, "B&k"))
                {
                    flag = true;
                }
                else if (this.AddValidationXML(ref data, "B&K"))
                {
                    flag = true;
                }
            }
        }

        /// <summary>
        /// Returns true when it changed data, which makes ValidatingFile scan again.
        /// </summary>
        private bool AddValidationXML(ref string data, string validate)
        {
            if (data.Contains(validate))
            {
                int startIndex = data.IndexOf(validate);
                // The insert goes right after the "&". For example, "B&K" at index 10 becomes
                // "B&amp;K". The result no longer matches the search text, which lets the loop in
                // ValidatingFile end.
                data = data.Insert(startIndex + 2, "amp;");
                return true;
            }
            return false;
        }
    }
}
