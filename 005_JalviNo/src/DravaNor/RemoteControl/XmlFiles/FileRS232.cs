#region Using Directives

using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using DravaNor.Communication.Serial;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl;

#endregion

namespace DravaNor.RemoteControl.XmlFiles
{
    /// <summary>
    /// Reads a serial-device XML file into a RemoteControl record, filling brand, type, model, port
    /// settings, data format and keys.
    /// </summary>
    public class FileRS232 : FileImport
    {
        /// <summary>
        /// Constructor 
        /// </summary>
        /// <param name="filename">The name of the XML file to import</param>
        public FileRS232(string filename)
        {
            Filename = filename;
        }


        /// <summary>
        /// Import the RS232 file into the Remote object
        /// </summary>
        /// <param name="pRS232">The RS232 remote object </param>
        public override void Import(ref RemoteControl pRS232)
        {
            // A missing file returns quietly and leaves the record untouched, so the caller cannot
            // tell a missing file from an empty one.
            if (File.Exists(Filename) == false)
                return;

            string sFileText = "";

            // Load the file
            StreamReader sr = new StreamReader(Filename);
            sFileText = sr.ReadToEnd();
            sr.Close();

            // Create the Xml file and give it the entire Xml text
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are never fetched while the text is
            // parsed.
            doc.XmlResolver = null;
            doc.LoadXml(sFileText);

            // Only direct children of the root element are read, in document order; unknown
            // element names are skipped, and a repeated element overwrites the earlier value.
            for (XmlNode node = doc.DocumentElement.FirstChild; node != null; node = node.NextSibling)
            {
                if (node.Name == "Brand")
                    pRS232.Brand = node.InnerText; // save the Brand
                else if (node.Name == "Category" || node.Name == "Type")
                    pRS232.Type = node.InnerText;  // Save the category / type
                else if (node.Name == "Model")
                    pRS232.Model = node.InnerText; // Save the model
                else if (node.Name == "SerialConfiguration")
                    ParseSerialConfiguration(node, ref pRS232); // Parse the serial options
                else if (node.Name == "DataFormat")
                {
                    // The match is exact and case sensitive; any other text, such as "ascii",
                    // leaves StringFormat as it was.
                    if (node.InnerText == "ASCII")
                        pRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_ASCII;
                    else if (node.InnerText == "HEX")
                        pRS232.StringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_HEX;
                }
                else if (node.Name == "KeyList")
                    ParseKeyList(node, ref pRS232);     // Parse the key list
            }
        }

        /// <summary>
        /// Capture Serial Configuration
        /// </summary>
        /// <param name="pNode">The node to look at</param>
        /// <param name="pRS232">The current object</param>
        private void ParseSerialConfiguration(XmlNode pNode, ref RemoteControl pRS232)
        {
            // Step 1--> Parse the Name + value
            for (XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling)
            {
                // Each value is a number cast straight to its enum, so a number outside the enum
                // is kept as is. Text that is not a number throws FormatException and stops the
                // whole import.
                if (child.Name == "BPS")
                    pRS232.BaudRate = (EnBaud)Convert.ToInt64(child.InnerText);
                else if (child.Name == "DataBits")
                    pRS232.DataBits = (EnByteSize)Convert.ToInt32(child.InnerText);
                else if (child.Name == "Parity")
                    pRS232.Parity = (EnParity)Convert.ToInt32(child.InnerText);
                else if (child.Name == "StopBits")
                    pRS232.StopBits = (EnStopBits)Convert.ToInt32(child.InnerText);
                else if (child.Name == "FlowControl")
                    pRS232.FlowControl = (EnHandshake)Convert.ToInt32(child.InnerText);
            }
        }

        /// <summary>
        /// Capture the keys from the XML file
        /// </summary>
        /// <param name="pNode">The current XML node</param>
        /// <param name="pRS232">The remote object</param>
        private void ParseKeyList(XmlNode pNode, ref RemoteControl pRS232)
        {
            // Step 1--> Go through all children
            for (XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling)
            {
                // Parse out a Key
                if (child.Name == "Key")
                {
                    // This must run before ParseKey so that each Key element fills a separate
                    // IRKey rather than overwriting the one already added to the list.
                    pRS232.SeparateIRKeyInMemory();

                    // Parse this tree for the Key
                    ParseKey(child, ref pRS232);

                    // Add the key to the list of keys
                    pRS232.AddIRKeyToList();
                }
            }
        }

        /// <summary>
        /// Parse a Key From the Xml File
        /// </summary>
        /// <param name="pNode">The current XML node</param>
        /// <param name="pRS232">The remote object</param>
        private void ParseKey(XmlNode pNode, ref RemoteControl pRS232)
        {
            for (XmlNode child = pNode.FirstChild; child != null; child = child.NextSibling)
            {
                // Name and ID are assigned even when empty. An empty ID throws in Convert.ToInt32,
                // while the optional fields below are only set when their text is not empty.
                if (child.Name == "Name")               // Save the Name of the Key
                    pRS232.IRKey.Name = child.InnerText;
                else if (child.Name == "ID")           // KeyCode
                    pRS232.IRKey.KeyCode = Convert.ToInt32(child.InnerText);
                else if (child.Name == "Format")            // Format
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.Format = child.InnerText;
                }
                else if (child.Name == "FormatFlags")      // Format Flags
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.FormatFlags = child.InnerText;
                }
                else if (child.Name == "CarrierFrequency")      // Carrier Frequency
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.CarrieFrequency = child.InnerText;
                }
                else if (child.Name == "CarrierDutyCycle")      // Carrier Duty Cycle
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.CarrieDutyCycle = child.InnerText;
                }
                else if (child.Name == "MinBlasts")          // Min Blasts
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.MinBlasts = Convert.ToInt32(child.InnerText);
                }
                else if (child.Name == "MaxBlasts")         // Max Blasts
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.MaxBlasts = Convert.ToInt32(child.InnerText);
                }
                else if (child.Name == "Options")           // Options
                {
                    if (child.InnerText != "")
                        pRS232.IRKey.Options = child.InnerText;
                }
                else if (child.Name == "Code" ||            // These cases are combined intentionally
                    child.Name == "RepeatCode" ||
                    child.Name == "ToggledCode" ||
                    child.Name == "ToggledRepeatCode")
                {
                    // All four code kinds share one parser, which picks the destination from the
                    // element name.
                    ParsePulseStrem(child, ref pRS232);
                }
            }
        }

        /// <summary>
        /// Parse a pulse stream XML node
        /// </summary>
        /// <param name="pNode">The current node</param>
        /// <param name="pRS232">The remote object</param>
        private void ParsePulseStrem(XmlNode pNode, ref RemoteControl pRS232)
        {
            // Step 1 --> make sure we have a pulse stream
            XmlNode ps = pNode.FirstChild;
            // The PulseStream must be the first child. If it is missing, or is not first, the code
            // is silently ignored.
            if (ps != null)
            {
                if (ps.Name == "PulseStream")
                {
                    // Get the comment node
                    XmlNode commentNode = (XmlNode)ps.FirstChild;
                    // The comment is taken by position as the first child and the data as the
                    // second; their element names are never checked.
                    if (commentNode != null)
                    {
                        // Get the data node
                        XmlNode dataNode = (XmlNode)commentNode.NextSibling;

                        // Store the comment and data in the matching code
                        if (dataNode != null)
                        {
                            if (pNode.Name == "Code")
                            {
                                pRS232.IRKey.Code.Comment = commentNode.InnerText;
                                // Data is decoded using the StringFormat in effect at this point.
                                // DataFormat should therefore come before KeyList in the file, or
                                // keys are parsed with the previous format.
                                pRS232.IRKey.Code.ParseRS232Data(dataNode.InnerText, pRS232.StringFormat);
                            }
                            else if (pNode.Name == "RepeatCode")
                            {
                                pRS232.IRKey.RepeatCode.Comment = commentNode.InnerText;
                                pRS232.IRKey.RepeatCode.ParseRS232Data(dataNode.InnerText, pRS232.StringFormat);
                            }
                            else if (pNode.Name == "ToggledCode")
                            {
                                pRS232.IRKey.CodeToggle.Comment = commentNode.InnerText;
                                pRS232.IRKey.CodeToggle.ParseRS232Data(dataNode.InnerText, pRS232.StringFormat);
                            }
                            else if (pNode.Name == "ToggledRepeatCode")
                            {
                                pRS232.IRKey.RepeatCodeToggle.Comment = commentNode.InnerText;
                                pRS232.IRKey.RepeatCodeToggle.ParseRS232Data(dataNode.InnerText, pRS232.StringFormat);
                            }
                        }
                    }
                }
            }
        }
    }
}
