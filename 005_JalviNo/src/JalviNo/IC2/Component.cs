/*
 * Describes one controlled device, with its port, brand, type and model, and manages the key codes
 * used to drive it. Brand, type and model together name a key-code file: loading it fills KeyCodes
 * and a list of code-to-label pairs. CreateRemoteControl and the Rebuild methods build
 * KeyCodesFromDevice from received bytes and write it out as a file. ReadXML and WriteXML store
 * the settings under matching element names, and ReadXML finishes by loading the label list once
 * all three names are known. Clear resets the device identity and key codes but keeps the port
 * type, port number, slot and GlobalIR.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Net.Sockets;
using DravaNor.RemoteControl;
using DravaNor.RemoteControl.IR;
using DravaNor.RemoteControl.XmlFiles;
using LorvoTia.Dialog;
using LorvoTia.Common;
using DravaNor.Communication.Serial;

namespace JalviNo.IC2
{
	[Serializable]
	public class Component : IDisposable
	{
		#region "Constants"

		private const string IR_EXT = ".NIR";
		private const string RS232_EXT = ".NR2";

		#endregion

		#region Variables

		EnPortType					m_enPortType;
		int							m_enPort;
		EnTVRecType					m_enTVRecType;
		string						m_strBrand;
		string						m_strType;
		string						m_strModel;
		int							m_iICS_Slot;
		/// <summary>
		/// Set to -1 by initialization and by Clear, and overwritten by ReadXML from the ICSCardID
		/// element.
		/// </summary>
		int							m_iICS_CardID;
		/// <summary>
		/// Loaded from the component file by LoadKeyCodeLabelList; null until then and again after
		/// Clear.
		/// </summary>
		RemoteControl				m_KeyCodes;
		/// <summary>
		/// Built by CreateRemoteControl and filled by the Rebuild methods from received bytes, kept
		/// apart from the file-loaded set in m_KeyCodes.
		/// </summary>
		RemoteControl				m_KeyCodesFromDevice;
		PowerManagement				m_PowerMgmt;
		bool						m_bOriginalRCThroughIRMSU;
		bool						m_bLineOfSight;
		/// <summary>
		/// Holds KeyCodeLabel entries, one per key that carries a code; GetkeyCodeLabel searches
		/// it.
		/// </summary>
		ArrayList					m_KeyCodeLabelList;
		EnGlobalIR					m_enGlobalIR;

		#endregion

		#region Constructor

		public Component()
		{
			InitializeComponent(EnPortType.NONE, 0);
		}

		public Component(EnPortType enPortType, int enPort)
		{
			InitializeComponent(enPortType, enPort);
		}

		/// <summary>
		/// Shared by both constructors; the parameterless one passes port type NONE and number 0.
		/// Starts with empty names, no key codes, an empty label list, GlobalIR PASS and card ID
		/// -1, while Slot keeps the int default 0.
		/// </summary>
		private void InitializeComponent(EnPortType enPortType, int enPort)
		{
			this.PortType = enPortType;
			this.PortNumber = enPort;
			this.TVRecType = EnTVRecType.NONE;
			this.PowerMgmt = new PowerManagement();
			this.Brand = "";
			this.Type = "";
			this.Model = "";
			this.KeyCodes = null;
			m_KeyCodesFromDevice = null;
			this.OriginalRCThroughIRMSU = true;
			this.LineOfSight = false;
			this.KeyCodeLabelList = new ArrayList();
			this.m_enGlobalIR = EnGlobalIR.PASS;
			this.m_iICS_CardID = -1;
		}

		#endregion

		#region Functions

		/// <summary>
		/// Disposes both key-code objects before dropping them, so the next load starts from null.
		/// Port type, port number, slot and GlobalIR stay as they were, and OriginalRCThroughIRMSU
		/// ends false here.
		/// </summary>
		public void Clear()
		{
			this.TVRecType = EnTVRecType.NONE;
			m_strBrand = "";
			m_strType = "";
			m_strModel = "";
			if(m_KeyCodes != null)
			{
				m_KeyCodes.Dispose();
			}
			m_KeyCodes = null;
			if(m_KeyCodesFromDevice != null)
			{
				m_KeyCodesFromDevice.Dispose();
			}
			m_KeyCodesFromDevice = null;
			this.OriginalRCThroughIRMSU = false;
			this.LineOfSight = false;
			this.KeyCodeLabelList.Clear();
			this.PowerMgmt.Clear();
			m_iICS_CardID = -1;
			GC.Collect();
		}

		/// <summary>
		/// Builds the path only when brand, type and model are all non-empty and the port is IR or
		/// RS232; any other case returns an empty string. For example brand B, type T and model M
		/// on an IR port give CommonMsg.IRPath followed by B_T_M.NIR.
		/// </summary>
		public string GetComponentFile()
		{
			string strPath = "";
			string strName = "";
			if((m_strBrand.Length > 0) && (m_strType.Length > 0) && (m_strModel.Length > 0))
			{
				strName = m_strBrand + "_" + m_strType + "_" + m_strModel;
				if(m_enPortType == EnPortType.IR)
				{
					strName += IR_EXT;
					strPath = CommonMsg.IRPath;
				}
				else if(m_enPortType == EnPortType.RS232)
				{
					strName += RS232_EXT;
					strPath = CommonMsg.RS232Path;
				}
			}
			if((strPath.Length > 0) && (strName.Length > 0))
			{
				return strPath + strName;
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Reloads m_KeyCodes from the file named by GetComponentFile, picking the importer by port
		/// type, then rebuilds the label list from the imported keys. When that name is empty,
		/// File.Exists returns false and the missing-file message is shown instead. For a port type
		/// other than IR or RS232, m_KeyCodes becomes an empty RemoteControl and the label list is
		/// left untouched.
		/// </summary>
		public void LoadKeyCodeLabelList()
		{
			FileImport fileImport = null;
			KeyCodeLabel data;

			string strFilename = GetComponentFile();
            if(File.Exists(strFilename) == true)
            {
                //Load the data
                if (strFilename.Length > 0)
                {
                    //Discard current object
                    if (m_KeyCodes != null)
                    {
                        m_KeyCodes.Dispose();
                        m_KeyCodes = null;
                    }
                    m_KeyCodes = new RemoteControl();
                    //Load data
                    switch (m_enPortType)
                    {
                        case EnPortType.IR:
                            fileImport = new FileNIR(strFilename);
                            break;
                        case EnPortType.RS232:
                            fileImport = new FileRS232(strFilename);
                            break;
                    }
                    if (fileImport != null)
                    {
                    	// Import data
                    	fileImport.Import(ref m_KeyCodes);
                    	//Clear label list
                    	this.KeyCodeLabelList.Clear();

                    	//Load data
                    	foreach (IRKey item in m_KeyCodes.IRList)
                    	{
                    		//Enter only with commands having value
                    		if(item.Code.Count != 0)
                    		{
                    			// Keys whose Code list is empty get no label.
                    			data = new KeyCodeLabel();
                    			data.KeyCode = (byte)item.KeyCode;
                    			data.Label = item.Name;
                    			this.KeyCodeLabelList.Add(data);
                    		}

                    	}
                    }
                }
            }
            else
            {
                MessageBox.Show("The file " + strFilename + " does not exist.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
		}

		/// <summary>
		/// Takes labels and key codes from the same file by two routes: labels from the entries
		/// CommonFunc.ReadXML returns, key codes through the importer chosen by port type. Only
		/// entries with a non-empty PulseStream get a label, and byte.Parse needs each ID to be a
		/// whole number from 0 to 255, otherwise it throws.
		/// </summary>
		public void LoadKeyCodeLabelList(string fileName)
		{
			FileImport fileImport = null;
			KeyCodeLabel data;

            if (File.Exists(fileName) == true)
			{
				//Load the data
				if (fileName.Length > 0)
				{
					ArrayList pList = new ArrayList();
					CommonFunc.ReadXML(fileName, ref pList);
					
					//Clear label list
					this.KeyCodeLabelList.Clear();

					//Load data
					foreach(LorvoTia.Common.IR_Data.IRStruct item in pList)
					{
						//Enter only with commands having value
						if((item.PulseStream != null) && (item.PulseStream.Length > 0))
						{
							data = new KeyCodeLabel();
							data.KeyCode = byte.Parse(item.ID);
							data.Label = item.Name;
							this.KeyCodeLabelList.Add(data);
						}
					}
					//Discard current object
					if(m_KeyCodes != null)
					{
						m_KeyCodes.Dispose();
						m_KeyCodes = null;
					}
					if(m_KeyCodes == null)
					{
						fileImport = null;
						// Import data
						m_KeyCodes = new RemoteControl();
						// For a port type other than IR or RS232 no importer is made, and
						// m_KeyCodes stays an empty RemoteControl.
						switch (m_enPortType)
						{
							case EnPortType.IR:
								fileImport = new FileNIR(fileName);
								break;
							case EnPortType.RS232:
								fileImport = new FileRS232(fileName);
								break;
						}
						if (fileImport != null)
						{
							fileImport.Import(ref m_KeyCodes);
						}
					}
				}
			}
			else
			{
				MessageBox.Show("The file " + fileName + " does not exist.", "Missing file", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Scans the whole list and keeps the last match, so with duplicate key codes the later
		/// label wins; returns an empty string when nothing matches.
		/// </summary>
		public string GetkeyCodeLabel(int KeyCode)
		{
			string strTmp = "";
			foreach(KeyCodeLabel item in this.KeyCodeLabelList)
			{
				if(item.KeyCode == KeyCode)
				{
					strTmp = item.Label;
				}
			}
			return strTmp;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Leaves KeyCodeLabelList null, so Clear or either label loader called afterwards would
		/// throw on it.
		/// </summary>
		public void Dispose()
		{
			this.m_PowerMgmt = null;
			this.m_KeyCodes = null;
			m_KeyCodesFromDevice = null;
			this.KeyCodeLabelList.Clear();
			this.KeyCodeLabelList = null;
		}

		#endregion

		#region "Properties"

		public int PortNumber
		{
			get
			{
				return m_enPort;
			}
			set
			{
				m_enPort = value;
			}
		}

		public EnPortType PortType
		{
			get
			{
				return m_enPortType;
			}
			set
			{
				m_enPortType = value;
			}
		}

		public EnTVRecType TVRecType
		{
			get { return m_enTVRecType; }
			set { m_enTVRecType = value; }
		}

		public string Brand
		{
			get { return m_strBrand; }
			set { m_strBrand = value; }
		}

		public string Type
		{
			get { return m_strType; }
			set { m_strType = value; }
		}

		public string Model
		{
			get { return m_strModel; }
			set { m_strModel = value; }
		}

		public int Slot
		{
			get { return m_iICS_Slot; }
			set { m_iICS_Slot = value; }
		}

		public int CardID
		{
			get { return m_iICS_CardID; }
			set { m_iICS_CardID = value; }
		}

		public RemoteControl KeyCodes
		{
			get { return m_KeyCodes; }
			set { m_KeyCodes = value; }
		}

		public RemoteControl KeyCodesFromDevice
		{
			get { return m_KeyCodesFromDevice; }
			set { m_KeyCodesFromDevice = value; }
		}

		/// <summary>
		/// Replaces m_KeyCodesFromDevice with a fresh RemoteControl that carries only the three
		/// names; the RS232 overload below also sets the line settings. The Rebuild methods fill in
		/// the key codes afterwards.
		/// </summary>
		public void CreateRemoteControl(string brand, string type, string model)
		{
			if(m_KeyCodesFromDevice != null)
			{
				m_KeyCodesFromDevice = null;
			}
			GC.Collect();
			m_KeyCodesFromDevice = new RemoteControl();
			m_KeyCodesFromDevice.Brand = brand;
			m_KeyCodesFromDevice.Type = type;
			m_KeyCodesFromDevice.Model = model;
		}

		public void CreateRemoteControl(string brand, string type, string model,
			EnBaud baud, EnParity parity, EnByteSize data_bits, EnStopBits stop_bits)
		{
			if(m_KeyCodesFromDevice != null)
			{
				m_KeyCodesFromDevice = null;
			}
			GC.Collect();
			m_KeyCodesFromDevice = new RemoteControl();
			m_KeyCodesFromDevice.Brand = brand;
			m_KeyCodesFromDevice.Type = type;
			m_KeyCodesFromDevice.Model = model;
			m_KeyCodesFromDevice.BaudRate = baud;
			m_KeyCodesFromDevice.Parity = parity;
			m_KeyCodesFromDevice.DataBits = data_bits;
			m_KeyCodesFromDevice.StopBits = stop_bits;
		}

		public PowerManagement PowerMgmt
		{
			get
			{
				return m_PowerMgmt;
			}
			set
			{
				m_PowerMgmt = value;
			}
		}

		public bool OriginalRCThroughIRMSU
		{
			get
			{
				return m_bOriginalRCThroughIRMSU;
			}
			set
			{
				m_bOriginalRCThroughIRMSU = value;
			}
		}

		public bool LineOfSight
		{
			get
			{
				return m_bLineOfSight;
			}
			set
			{
				m_bLineOfSight = value;
			}
		}

		public ArrayList KeyCodeLabelList
		{
			get
			{
				return m_KeyCodeLabelList;
			}
			set
			{
				m_KeyCodeLabelList = value;
			}
		}

		public EnGlobalIR GlobalIR
		{
			get
			{
				return m_enGlobalIR;
			}
			set
			{
				m_enGlobalIR = value;
			}
		}

		#region "Relative paths"
		
		/// <summary>
		/// Builds the path under the current working directory without checking for empty names;
		/// with brand B, type T and model M it ends in \IR Files\B_T_M.NIR. The result follows any
		/// change of the current directory.
		/// </summary>
		public string GetIRComponentFileReadFromMSU()
		{
			string strPath = System.Environment.CurrentDirectory + "\\IR Files\\";
			strPath += m_strBrand + "_";
			strPath += m_strType + "_";
			strPath += m_strModel + IR_EXT;
			return strPath;
		}

		public string GetRS232ComponentFileReadFromMSU()
		{
			string strPath = System.Environment.CurrentDirectory + "\\RS232 Files\\";
			strPath += m_strBrand + "_";
			strPath += m_strType + "_";
			strPath += m_strModel + RS232_EXT;
			return strPath;
		}

		#endregion

		/// <summary>
		/// Starts a fresh KeyCodesFromDevice from this component's names and rebuilds its key codes
		/// from pData and iData. It writes that set to the IR path only when no file exists there,
		/// then reloads the labels through GetComponentFile.
		/// </summary>
		public void RebuildIRFile(byte[] pData, int iData)
		{
			CreateRemoteControl(this.Brand, this.Type, this.Model);
			if(m_KeyCodesFromDevice != null)
			{
				m_KeyCodesFromDevice.RebuildKeyCodes(pData, iData);
				string strCompFile = GetIRComponentFileReadFromMSU();
				if(File.Exists(strCompFile) == false)
				{
					File.Delete(strCompFile);
					FileImport.WriteRemoteControlFile(strCompFile, ref m_KeyCodesFromDevice);
				}
				LoadKeyCodeLabelList();
			}
		}

		/// <summary>
		/// This does not create KeyCodesFromDevice itself, so it does nothing unless
		/// CreateRemoteControl ran first, for example the RS232 overload with the line settings.
		/// </summary>
		public void RebuildRS232File(byte[] pData, int iData)
		{
			if(m_KeyCodesFromDevice != null)
			{
				m_KeyCodesFromDevice.RebuildKeyCodes(pData, iData);
				string strCompFile = GetRS232ComponentFileReadFromMSU();
				if(File.Exists(strCompFile) == false)
				{
					File.Delete(strCompFile);
					FileImport.WriteRemoteControlFile(strCompFile, ref m_KeyCodesFromDevice);
				}
				LoadKeyCodeLabelList();
			}
		}

		#endregion

		#region "Serialize"

		/// <summary>
		/// Reads child elements in any order and ignores names it does not know; numeric values go
		/// through Convert, which throws on non-numeric text. A boolean element is true only when
		/// its value is 1, and fields whose element is missing keep their current values.
		/// </summary>
		public void ReadXML(DlgProgressForm dlgPrgs, XmlNode pNode)
		{
			XmlNode pSubChild;
			// Get the first child node
			pSubChild = pNode.FirstChild;
			while(pSubChild != null)
			{
				//Check for port type
				if(pSubChild.Name == "PortType")
				{
					this.PortType = (EnPortType)System.Convert.ToInt32(pSubChild.InnerText);
				}
				//Check for port number
				else if(pSubChild.Name == "PortNumber")
				{
					this.PortNumber = System.Convert.ToInt32(pSubChild.InnerText);
				}
				else if(pSubChild.Name == "TvRecvType")
				{
					this.TVRecType = (EnTVRecType)System.Convert.ToInt32(pSubChild.InnerText);
				}
				//Check for brand
				else if(pSubChild.Name == "Brand")
				{
					this.Brand = pSubChild.InnerText;
				}
				//Check for type
				else if(pSubChild.Name == "Type")
				{
					this.Type = pSubChild.InnerText;
				}
				//Check for model
				else if(pSubChild.Name == "Model")
				{
					this.Model = pSubChild.InnerText;
				}
				// Check for ICS slot
				else if (pSubChild.Name == "ICSslot")
				{
					this.Slot = System.Convert.ToInt32(pSubChild.InnerText);
				}
				// Check for card ID number
				else if (pSubChild.Name == "ICSCardID")
				{
					this.CardID = System.Convert.ToInt32(pSubChild.InnerText);
				}
				// Check for power management
				else if(pSubChild.Name == "PowerManagement")
				{
					this.PowerMgmt.ReadXML(dlgPrgs, pSubChild);
				}
				else if(pSubChild.Name == "OriginalRCThroughIRMSU")
				{
					this.OriginalRCThroughIRMSU = (System.Convert.ToByte(pSubChild.InnerText) == 1 ? true : false);
				}
				else if(pSubChild.Name == "LineOfSight")
				{
					this.LineOfSight = (System.Convert.ToByte(pSubChild.InnerText) == 1 ? true : false);
				}
				else if(pSubChild.Name == "GlobalIR")
				{
					this.GlobalIR = (EnGlobalIR)System.Convert.ToInt32(pSubChild.InnerText);
				}
				// Look for next node
				pSubChild = pSubChild.NextSibling;
			}
			//Import the keycode label list
			if((this.PortType != EnPortType.CiNet) && (this.Brand != "") && (this.Type != "") && (this.Model != ""))
			{
				// Runs only for non-CiNet ports with brand, type and model all set, since the
				// component file name is built from those three.
				this.LoadKeyCodeLabelList();
			}
		}

		/// <summary>
		/// Writes the same element names ReadXML reads, with enums as integers and booleans as 1 or
		/// 0. iDeepIndent is raised while the element is open and passed to PowerMgmt.WriteXML at
		/// that raised level.
		/// </summary>
		public void WriteXML(System.Xml.XmlWriter writer, ref int iDeepIndent)
		{
			iDeepIndent++;
			writer.WriteStartElement("Component");
			writer.WriteElementString("PortType", System.Convert.ToString((int)this.PortType));
			writer.WriteElementString("PortNumber", System.Convert.ToString(this.PortNumber));
			writer.WriteElementString("TvRecvType", System.Convert.ToString((int)this.TVRecType));
			writer.WriteElementString("Brand", this.Brand);
			writer.WriteElementString("Type", this.Type);
			writer.WriteElementString("Model", this.Model);
			// Save slot
			writer.WriteElementString("ICSslot", System.Convert.ToString(this.Slot));
			// Save card ID
			writer.WriteElementString("ICSCardID", System.Convert.ToString(this.CardID));
			// Save power management
			this.PowerMgmt.WriteXML(writer, ref iDeepIndent);
			writer.WriteElementString("OriginalRCThroughIRMSU", (this.OriginalRCThroughIRMSU == true ? "1" : "0"));
			writer.WriteElementString("LineOfSight", (this.LineOfSight == true ? "1" : "0"));
			writer.WriteElementString("GlobalIR", System.Convert.ToString((int)this.GlobalIR));

			iDeepIndent--;
			writer.WriteEndElement();
		}

		#endregion
	}
}
