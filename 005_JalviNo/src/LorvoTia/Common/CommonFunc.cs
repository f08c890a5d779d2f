/*
 * Static helpers that load IR key data from XML into an ArrayList of IR_Data.IRStruct, fill a
 * struct field by element name, list the results in a ListBox, and read a build number from a text
 * file. ReadXML keeps only Key elements that have Code, ID and Name children, and stores just Name
 * and ID. GetXMLData with FillIRStruct walks a node tree to fill every known field. Errors are
 * shown through MessageBox or swallowed rather than thrown.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.IO;
using System.Collections;



namespace LorvoTia.Common
{
    public class CommonFunc
    {
        /// <summary>
        /// Parses the whole file before touching the list, so a load or parse failure leaves
        /// IRdataList unchanged. Errors show a message box, and the method returns 0 in every case.
        /// </summary>
        public static int ReadXML(string file, ref ArrayList IRdataList)
        {
            int iRes = 0;
            try
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                readerSettings.ConformanceLevel = ConformanceLevel.Auto;
                readerSettings.IgnoreWhitespace= true;
                readerSettings.IgnoreComments = true;
                // DTDs are processed, but with no resolver set, external entities and files are
                // not fetched.
                readerSettings.ProhibitDtd = false;
                readerSettings.XmlResolver = null;
                readerSettings.ValidationFlags = System.Xml.Schema.XmlSchemaValidationFlags.None;
                readerSettings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(CommonFunc.XMLValidationHandler);

                XmlReader reader = XmlReader.Create(file, readerSettings);
                XmlDocument x = new XmlDocument();
                x.Load(reader);
                XmlNodeList node = x.GetElementsByTagName("Key");
                IRdataList.Clear();
                foreach (XmlNode n in node)
                {
                    
                    // Searches from the first child onward, so Code, ID and Name must be direct
                    // children of Key, in any order; a Key without Code is skipped.
                    XmlNode tmpnode = n.FirstChild;
                    if (GetNextSiblingWithName(tmpnode, "Code") != null)
                    {
                        XmlNode idnode = GetNextSiblingWithName(tmpnode, "ID");
                        XmlNode namenode = GetNextSiblingWithName(tmpnode, "Name");

                        if (idnode != null && namenode != null)
                        {
                            IR_Data.IRStruct IRStruct = new IR_Data.IRStruct();
                            IRStruct.Name = namenode.InnerText;
                            IRStruct.ID = idnode.InnerText;
                            IRdataList.Add(IRStruct);

                        }
                    }

                }
            }
            catch(Exception ex)
            {
		        MessageBox.Show(ex.TargetSite.ToString() + ": " + ex.Message.ToString());
            }
            return iRes;
        }
        /// <summary>
        /// Walks nn and all its following siblings depth-first. Each text node is stored under its
        /// parent element's name, so a later element with the same name overwrites an earlier one.
        /// </summary>
        public static void GetXMLData(XmlNode nn, ref IR_Data.IRStruct IRStruct)
        {
            for (; (nn != null); nn = nn.NextSibling)
            {
                if (nn.NodeType == XmlNodeType.Element)
                {
                    if (nn.HasChildNodes)
                    {
                        GetXMLData(nn.FirstChild, ref IRStruct);
                    }
                }
                else if (nn.NodeType == XmlNodeType.Text)
                {
                    FillIRStruct(ref IRStruct, nn.ParentNode.Name, nn.Value.ToString());
                }
            }
        }
        /// <summary>
        /// Checks nn itself first, then its following siblings, and returns the first match; it
        /// returns null when nothing matches or nn is null.
        /// </summary>
        public static XmlNode GetNextSiblingWithName(XmlNode nn,string nodeName)
        {

            for(XmlNode n1=nn;n1 !=null; n1=n1.NextSibling)
            {
                if(n1.Name == nodeName)
                {
                    return n1;
                }
            }
            return null;

        }

        /// <summary>
        /// Both ID and KeyCode write st.ID, so whichever comes last wins; unknown names leave st
        /// unchanged.
        /// </summary>
        public static void FillIRStruct(ref IR_Data.IRStruct st, String NodeName, String data)
        {
            if (NodeName == "Name")
            {
                st.Name = data;
            }
            else if (NodeName == "ID")
            {
                st.ID = data;
            }
            else if (NodeName == "KeyCode")
            {
                st.ID = data;
            }
            else if (NodeName == "Format")
            {
                st.Format = data;
            }
            else if (NodeName == "FormatFlags")
            {
                st.FormatFlags = data;
            }
            else if (NodeName == "CarrierFrequency")
            {
                st.CarrierFrequency = data;
            }
            else if (NodeName == "CarrierDutyCycle")
            {
                st.CarrierDutyCycle = data;
            }
            else if (NodeName == "MinBlasts")
            {
                st.MinBlasts = data;
            }
            else if (NodeName == "MaxBlasts")
            {
                st.MaxBlasts = data;
            }
            else if (NodeName == "Options")
            {
                st.Options = data;
            }
            else if (NodeName == "PulseStream")
            {
                st.PulseStream = data;
            }

        }
        /// <summary>
        /// Clears the list box, then adds a separator plus ten labelled lines per entry; every item
        /// in IRdataList must be an IR_Data.IRStruct, or the foreach cast throws.
        /// </summary>
        public static void DisplayXMLData(ref ArrayList IRdataList,ref ListBox listBox)
        {
            listBox.Items.Clear();

            foreach (IR_Data.IRStruct IRStruct in IRdataList)
            {
                listBox.Items.Add("-------");
                listBox.Items.Add("Name......" + IRStruct.Name);
                listBox.Items.Add("ID......" + IRStruct.ID);
                listBox.Items.Add("Fomat......" + IRStruct.Format);
                listBox.Items.Add("FormatFlags......" + IRStruct.FormatFlags);
                listBox.Items.Add("CarrierFrequency......" + IRStruct.CarrierFrequency);
                listBox.Items.Add("CarrierDutyCycle......" + IRStruct.CarrierDutyCycle);
                listBox.Items.Add("MinBlasts......" + IRStruct.MinBlasts );
                listBox.Items.Add("MaxBlasts......" + IRStruct.MaxBlasts);
                listBox.Items.Add("Options......" + IRStruct.Options);
                listBox.Items.Add("PulseStream......" + IRStruct.PulseStream);

            }
        }

        public static void XMLValidationHandler(object sender, System.Xml.Schema.ValidationEventArgs ee)
        {
           MessageBox.Show("XMLValidationHandler: " + ee.Message.ToString());
        }
       
        /// <summary>
        /// Shows one message box per node the reader visits, including nodes with an empty value
        /// such as element tags.
        /// </summary>
        public static void ReadXML2(string file)
        {
            try
            {
                XmlTextReader reader = new XmlTextReader(file);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    MessageBox.Show(reader.Value.ToString());
                }
            }
            catch(Exception err)
            {
                MessageBox.Show(err.Message.ToString());
            }
         }

        /// <summary>
        /// Reads Bins\release.txt under the current directory and returns the text after _BUILD_ on
        /// the first line that contains it; for example, "APP_BUILD_1234" gives "1234". A missing
        /// file, a read error or no match returns an empty string.
        /// </summary>
        public static string GetBuildNumber()
        {
            String fn = System.Environment.CurrentDirectory + "\\Bins\\release.txt";

            const string bld_num = "_BUILD_";
            String str;
            String line;

            str = "";
            StreamReader r = null;
            try
            {
                r = new StreamReader(fn);
                if (r != null)
                {
                    while (-1 != r.Peek())
                    {
                        line = r.ReadLine();

                        int i1;
                        i1 = line.IndexOf(bld_num);
                        if (i1 > -1)
                        {
                            str = line.Substring(i1 + bld_num.Length);
                            break;
                        }
                    }
                    r.Close();
                    r.Dispose();
                }
            }
            catch (Exception)
            {
            }

            return str;
        }


    }


    
}
