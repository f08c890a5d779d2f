/*
 * Holds a remote control's header strings, brand, type and model, a list of IRKey objects and
 * serial-port settings, and turns that list into a packed byte image or rebuilds keys from one.
 * PrepareCodesToSendMSU builds the image: a table of 16-bit little-endian offsets indexed by key
 * code, then, for each key, its hex data packed two digits per byte, a name block and a fixed
 * trailer. RebuildKeyCodes reads an image with the same layout and creates new IRKey objects from
 * it. Keys are built by calling SeparateIRKeyInMemory, filling the IRKey property, then
 * AddIRKeyToList. Setting any serial property marks the object as RS232, which switches packing
 * and rebuilding to the RS232 forms of the key data.
 */
using System; 
using System.IO; 
using System.Collections; 
using System.Windows.Forms; 
using System.Runtime.InteropServices;
using DravaNor.RemoteControl.IR; 
using DravaNor.Communication.Serial;

namespace DravaNor.RemoteControl 
{
	
	[Serializable]
	public class RemoteControl : IDisposable 
	{
		#region Private Const
		/// <summary>
		/// Starting size of the packing buffer (1024 bytes), and also the step by which it grows.
		/// </summary>
		private const int MAX_BUFFER_IR_CODES = 0x0400;
		/// <summary>
		/// Key codes run from 0 to 255, but the packing and writing loops only visit codes 1 to
		/// 255.
		/// </summary>
		private const int MAX_KEY_CODES = 0x0100;
		/// <summary>
		/// Size of the offset table at the start of the image: 2 bytes per key code, so 512 bytes,
		/// and key data starts right after it.
		/// </summary>
		private const int MAX_KEY_CODES_WORD_BYTES = (MAX_KEY_CODES*2);
		#endregion

		#region Private Struct
		/// <summary>
		/// Filled piecewise by ParseVersionAndEncoding, ParseStyleSheet and the Name property.
		/// </summary>
		[Serializable]
		private struct StHeader 
		{
			public string strVersion;
			public string strEncoding;
			public string strType;
			public string strHref;
			public string strName; 
		} 
		#endregion

		#region Atributes

		private StHeader m_stHeader;
		private string m_strBand;
		private string m_strType;
		private string m_strModel;
		private ArrayList m_aIRList;
		/// <summary>
		/// The key being assembled; AddIRKeyToList puts this same reference into the list.
		/// </summary>
		private IRKey m_IRKeyTemp;

		private EnBaud m_enBaudRate; 
		private EnByteSize m_enDataBits;
		private EnParity m_enParity;
		private EnStopBits m_enStopBits;
		private EnHandshake m_enFlowCtrl;
		private IRPulseStream.EnStringFormat m_enStringFormat;

		/// <summary>
		/// Set to true by every serial setter and otherwise only changed by copying; it selects the
		/// RS232 paths in packing and rebuilding.
		/// </summary>
		private bool m_bRS232File; 

		#endregion

		#region Constructor

		public RemoteControl() 
		{ 
			m_stHeader = new StHeader();
			m_strBand = "";
			m_strType = "";
			m_strModel = "";
			m_aIRList = new ArrayList();
			m_IRKeyTemp = null;

			m_enBaudRate = EnBaud.Baud_9600;
			m_enDataBits = EnByteSize.Eight;
			m_enParity = EnParity.None;
			m_enStopBits = EnStopBits.One;
			m_enFlowCtrl = EnHandshake.None;
			m_enStringFormat = IRPulseStream.EnStringFormat.STR_FORMAT_ASCII;

			m_bRS232File = false; 
		} 

		/// <summary>
		/// Copies each key with the IRKey copy constructor, so the two objects do not share key
		/// instances.
		/// </summary>
		public RemoteControl(RemoteControl pObj) 
		{ 
			m_stHeader = new StHeader();
			m_stHeader.strVersion = pObj.m_stHeader.strVersion;
			m_stHeader.strEncoding = pObj.m_stHeader.strEncoding;
			m_stHeader.strType = pObj.m_stHeader.strType;
			m_stHeader.strHref = pObj.m_stHeader.strHref;
			m_stHeader.strName = pObj.m_stHeader.strName;

			m_strBand = pObj.m_strBand;
			m_strType = pObj.m_strType;
			m_strModel = pObj.m_strModel;

			m_aIRList = new ArrayList();
			IRKey Obj;
			for(int i = 0; i < pObj.m_aIRList.Count; i++)
			{
				Obj = new IRKey((IRKey)pObj.m_aIRList[i]);
				m_aIRList.Add(Obj);
			}

			if(pObj.m_IRKeyTemp != null)
			   m_IRKeyTemp = new IRKey(pObj.m_IRKeyTemp);

			m_enBaudRate = pObj.m_enBaudRate;
			m_enDataBits = pObj.m_enDataBits;
			m_enParity = pObj.m_enParity;
			m_enStopBits = pObj.m_enStopBits;
			m_enFlowCtrl = pObj.m_enFlowCtrl;
			m_enStringFormat = pObj.m_enStringFormat;

			m_bRS232File = pObj.m_bRS232File; 
		} 
 
		#endregion

		#region IDisposable
		/// <summary>
		/// Leaves the key list null, so the object cannot be used again afterwards.
		/// </summary>
		public void Dispose()
		{
			m_aIRList.Clear();
			m_aIRList = null;

			if(m_IRKeyTemp != null)
			   m_IRKeyTemp.Dispose();
			m_IRKeyTemp = null;

			GC.Collect();
		}
		#endregion

		#region Public Methodos

		/// <summary>
		/// Stops at the first match; list entries that are not IRKey are skipped.
		/// </summary>
		public bool FindKeyCode(int key_code) 
		{
			bool lOk = false;

			int iCounter = m_aIRList.Count;
			for(int i = 0; (i < iCounter) && !lOk ; i++)
			{
				IRKey irTmp = m_aIRList[i] as IRKey;
				if(irTmp != null && irTmp.KeyCode == key_code)
				   lOk = true;
			} 
			return lOk;
		}

		public void Copy(RemoteControl pObj)
		{
			Copying(pObj, true);
		}
		public void CopyWithoutIRKeyList(RemoteControl pObj)
		{
			Copying(pObj, false);
		}
		
		/// <summary>
		/// Replaces all state with the source's. The list is a new instance, so references obtained
		/// earlier through IRList or Keys still point at the old, cleared list. The source's
		/// temporary key is copied even when bCopyIRKeys is false.
		/// </summary>
		private void Copying(RemoteControl pObj, bool bCopyIRKeys)
		{
			m_aIRList.Clear();
			m_aIRList = null;

			if(m_IRKeyTemp != null)
			   m_IRKeyTemp.Dispose();
			m_IRKeyTemp = null;

			GC.Collect();
			
			m_stHeader.strVersion = pObj.m_stHeader.strVersion;
			m_stHeader.strEncoding = pObj.m_stHeader.strEncoding;
			m_stHeader.strType = pObj.m_stHeader.strType;
			m_stHeader.strHref = pObj.m_stHeader.strHref;
			m_stHeader.strName = pObj.m_stHeader.strName;

			m_strBand = pObj.m_strBand;
			m_strType = pObj.m_strType;
			m_strModel = pObj.m_strModel;

			m_aIRList = new ArrayList();
			if(bCopyIRKeys)
			{
				IRKey Obj;
				for(int i = 0; i < pObj.m_aIRList.Count; i++)
				{
					Obj = new IRKey((IRKey)pObj.m_aIRList[i]);
					m_aIRList.Add(Obj);
				}
			}

			if(pObj.m_IRKeyTemp != null)
			   m_IRKeyTemp = new IRKey(pObj.m_IRKeyTemp);

			m_enBaudRate = pObj.m_enBaudRate;
			m_enDataBits = pObj.m_enDataBits;
			m_enParity = pObj.m_enParity;
			m_enStopBits = pObj.m_enStopBits;
			m_enFlowCtrl = pObj.m_enFlowCtrl;
			m_enStringFormat = pObj.m_enStringFormat;

			m_bRS232File = pObj.m_bRS232File; 
		}

		/// <summary>
		/// Returns the live list, not a copy; Keys returns the same list.
		/// </summary>
		public ArrayList IRList 
		{ 
			get{ return m_aIRList; }
		} 

		/// <summary>
		/// Splits on single spaces: the first token is appended to the version and the second to
		/// the encoding, and later tokens are ignored. For example, "1.0 UTF-8" gives "1.0" and
		/// "UTF-8". Text is appended, so a second call concatenates, and a double space moves the
		/// second token past case 1 and drops it.
		/// </summary>
		public void ParseVersionAndEncoding(string str) 
		{
			int i = 0, iDataCounter = 0;
			for(; i < str.Length; i++)
			{
				if(str[i] == ' ')
				{ 
					iDataCounter ++;
					continue;
				}

				switch(iDataCounter)
				{
					case 0:
						m_stHeader.strVersion += str[i];
						break;
					case 1:
						m_stHeader.strEncoding += str[i];
						break;
				}
			}
		}

		/// <summary>
		/// Same splitting as ParseVersionAndEncoding, but the tokens go to the stylesheet type and
		/// href.
		/// </summary>
		public void ParseStyleSheet(string str) 
		{
			int i = 0, iDataCounter = 0;
			for(; i < str.Length; i++)
			{
				if(str[i] == ' ')
				{ 
					iDataCounter ++;
					continue;
				}

				switch(iDataCounter)
				{
					case 0:
						m_stHeader.strType += str[i];
						break;
					case 1:
						m_stHeader.strHref += str[i];
						break;
				}
			}
		}

		public string Name
		{
			get { return m_stHeader.strName; }
			set { m_stHeader.strName = value; }
		}

		public string Brand
		{
			get 
			{ 
				return m_strBand; 
			}
			set 
			{ 
				m_strBand = value;
			}
		}

		public string Type
		{
			get 
			{ 
				return m_strType; 
			}
			set 
			{ 
				m_strType = value;
			}
		}

		public string Model
		{
			get 
			{ 
				return m_strModel; 
			}
			set 
			{ 
				m_strModel = value;
			}
		}

		/// <summary>
		/// Replaces the working key without disposing it; if it was already added to the list, it
		/// stays there.
		/// </summary>
		public void SeparateIRKeyInMemory() 
		{
			m_IRKeyTemp = null;
			m_IRKeyTemp = new IRKey();
		}

		/// <summary>
		/// Adds a reference, so later edits through the IRKey property change the listed key until
		/// SeparateIRKeyInMemory is called again.
		/// </summary>
		public void AddIRKeyToList()
		{
			m_aIRList.Add(m_IRKeyTemp);
		}

		public IRKey IRKey
		{
			get { return m_IRKeyTemp; }
		}

		/// <summary>
		/// Shows a message box rather than returning a value: the key count, each key's byte usage
		/// ten per line, and the sum. With 12 keys, ten values fill the first line, two go on the
		/// next, and since j is 2 an extra line break is added.
		/// </summary>
		public void GetMaxBytesUsage()
		{
			string strTmp = "";
			int iCounter = m_aIRList.Count;
			strTmp = "Key count: " + Convert.ToString(iCounter) + "\n\n";
			strTmp += "Bytes per Key: \n";
			int j = 0;
			int iMaxSpace = 0;
			foreach(IRKey key in m_aIRList)
			{
				iMaxSpace += key.TotalBytesUsage();
				if( j < 9 ) 
				{
					strTmp += Convert.ToString(key.TotalBytesUsage()) + " ";
					j++;
				}
				else                                                           
				{
					strTmp += Convert.ToString(key.TotalBytesUsage()) + "\n";
					j = 0;
				}
			}
			strTmp += "\n";
			if(j != 0)
				strTmp += "\n";
			strTmp += "Total bytes usage: " + Convert.ToString(iMaxSpace);                                                  
			MessageBox.Show(strTmp);
		}

		/// <summary>
		/// Writes the same report to sw and updates running extremes across calls: iMax and fileMax
		/// are replaced only when this remote's total is strictly larger, and iMin and fileMin only
		/// when it is strictly smaller. The caller seeds the extremes.
		/// </summary>
		public void WriteMaxBytesUsage(StreamWriter sw, ref int iMax, ref string fileMax, ref int iMin, ref string fileMin)
		{
			string strTmp = "";
			int iCounter = m_aIRList.Count;

			strTmp = "\r\n\r\n\r\nFilename: " + m_strBand + "_" + m_strType + "_" + m_strModel + ".NIR\r\n";
			
			strTmp += "Key count: " + Convert.ToString(iCounter) + "\r\n";
			strTmp += "Bytes per Key: \r\n";
			int j = 0;
			int iMaxSpace = 0;
			foreach(IRKey key in m_aIRList)
			{
				iMaxSpace += key.TotalBytesUsage();
				if( j < 9 ) 
				{
					strTmp += Convert.ToString(key.TotalBytesUsage()) + " ";
					j++;
				}
				else                                                           
				{
					strTmp += Convert.ToString(key.TotalBytesUsage()) + "\r\n";
					j = 0;
				}
			}
			strTmp += "\r\n";
			if(j != 0)
				strTmp += "\r\n";
			strTmp += "Total bytes usage: " + Convert.ToString(iMaxSpace);
			strTmp += "\r\n";

			if(iMax < iMaxSpace)
			{
				fileMax = "Filename: " + m_strBand + "_" + m_strType + "_" + m_strModel + ".NIR";
				iMax = iMaxSpace;
			}

			if(iMaxSpace < iMin)
			{
				fileMin = "Filename: " + m_strBand + "_" + m_strType + "_" + m_strModel + ".NIR";
				iMin = iMaxSpace;
			}


			sw.Write(strTmp);
		}

		/// <summary>
		/// The longest key duration, capped at one second.
		/// </summary>
		public uint GetMaxTimeInMicroseconds
		{
			get { return MaxTimeInMicroseconds(); }
		}

		public IRKey this[int index]
		{
			get { return (IRKey)m_aIRList[index]; }
		}

		/// <summary>
		/// Returns the first key with this code, or null.
		/// </summary>
		public IRKey GetKeyByKeyCode(int keycode)
		{
			for(int i = 0; i < m_aIRList.Count; i++)
			{
				if(((IRKey)m_aIRList[i]).KeyCode == keycode)
				   return (IRKey)m_aIRList[i];
			}
			return null;
		}

		/// <summary>
		/// Despite the method name, this overload matches on Name.
		/// </summary>
		public IRKey GetKeyByKeyCode(string name)
		{
			for(int i = 0; i < m_aIRList.Count; i++)
			{
				if(((IRKey)m_aIRList[i]).Name == name)
				   return (IRKey)m_aIRList[i];
			}
			return null;
		}

		public ArrayList Keys
		{
			get { return m_aIRList; }
		}

		/// <summary>
		/// Each serial setter also flags the object as RS232.
		/// </summary>
		public EnBaud BaudRate
		{
			get { return m_enBaudRate; }
			set { m_enBaudRate = value; m_bRS232File = true; }
		}

		public EnByteSize DataBits
		{
			get { return m_enDataBits; }
			set { m_enDataBits = value; m_bRS232File = true; }
		}

		public EnParity Parity
		{
			get { return m_enParity; }
			set { m_enParity = value; m_bRS232File = true; }
		}

		public EnStopBits StopBits
		{
			get { return m_enStopBits; }
			set { m_enStopBits = value; m_bRS232File = true; }
		}

		public EnHandshake FlowControl
		{
			get { return m_enFlowCtrl; }
			set { m_enFlowCtrl = value; m_bRS232File = true; }
		}

		public IRPulseStream.EnStringFormat StringFormat
		{
			get { return m_enStringFormat; }
			set 
            {
                // Keys are reformatted only when the format actually changes.
                IRPulseStream.EnStringFormat prevStrFormat = m_enStringFormat;
                m_enStringFormat = value; 
                m_bRS232File = true;

                if (m_enStringFormat != prevStrFormat)
                {
                    //update the keys
                    foreach (IRKey irKey in m_aIRList)
                        irKey.ChangeFormat(m_enStringFormat);
                }
            }
        }

		public bool IsRS232File
		{
			get { return m_bRS232File; }
		}

		/// <summary>
		/// Removes only the first key that matches both name and code; nothing happens if none
		/// matches.
		/// </summary>
		public void DeleteCode(string strName, int iKeyCode)
		{
			int iCounter = m_aIRList.Count, i;
			bool lOk = false;

			for(i = 0; i < iCounter && !lOk; i++) 
			{
				IRKey key = (IRKey)m_aIRList[i];
				if(key.Name == strName && key.KeyCode == iKeyCode)
				{
					m_aIRList.RemoveAt(i);
					lOk = true;
				} 
			}
			GC.Collect();
		}
		#endregion

		#region Private Methodos

		/// <summary>
		/// Returns 0 for an empty list; otherwise the maximum over keys, clamped to 1,000,000
		/// microseconds.
		/// </summary>
		private uint MaxTimeInMicroseconds() 
		{
			uint iMaxTime = 0, iTmpTime;

			foreach(IRKey irKey in m_aIRList)
			{
				iTmpTime = irKey.TotalTimeInMicroseconds();
				if(iTmpTime > iMaxTime)
				   iMaxTime = iTmpTime;
			}
			if(iMaxTime > 1000000)
				iMaxTime = 1000000;

			return iMaxTime;
		}

		/// <summary>
		/// Writes a text listing in key-code order 1 to 255, including only keys with a valid
		/// carrier frequency. Only the first key with each code is written, and key code 0 never
		/// is.
		/// </summary>
		public void WriteCodesToSendMSU(string strPath)
		{
			File.Delete(strPath);
			StreamWriter sw = new StreamWriter(strPath);

			try 
			{
				// Write Header to file
				sw.Write(Brand + "_" + Type + "_" + Model + "\r\n");

				// Write data to file
				
				string rawData;
				int i;
				IRKey irKey;
				for(i = 1; i < MAX_KEY_CODES; i++)
				{
					irKey = this.GetKeyByKeyCode(i);

					if(irKey != null && irKey.ValidCarrierFrequency())
					{
						rawData = irKey.BuildRawData();
						sw.Write("\r\n");
						sw.Write("Name: " + irKey.Name + "\r\n");         
						sw.Write("KeyCode: " + Convert.ToString(irKey.KeyCode) + "\r\n");   
						sw.Write("Data: \r\n");                                         
						sw.Write(rawData);
					}
				}
			}
			finally
			{
				sw.Close();
			}
		}

		/// <summary>
		/// Writes a hex dump, 16 bytes per line, each line prefixed "start-end: ". For example, the
		/// first line is "0000-000F: " followed by 16 bytes, and with len 20 the last line is
		/// "0010-0013: " followed by 4 bytes, taking its end address from len - 1.
		/// </summary>
		public void WriteHexCodesToSendMSU(string strPath, byte[] buffer, int len)
		{
			int i;
			string strLine = "";
			string strTmp;
			File.Delete(strPath);
			StreamWriter sw = new StreamWriter(strPath);
			bool bAdd;

			try 
			{
				// Write Header to file
				sw.Write(Brand + "_" + Type + "_" + Model + "\r\n\r\n");
				bAdd = true;

				for(i = 0; i < len; i++)
				{
					string strAddr = string.Format("{0:X4}", i);
					string strData = string.Format("{0:X2}", buffer[i]);
					
					if(((i + 1)%16) == 0)
					{ 
							strLine  = strLine + strData + " ";
						sw.Write(strAddr + ": ");
						sw.Write(strLine);
						bAdd = true; 
						strLine = ""; 
						// Writes the line feed
						sw.Write("\r\n"); 
					} 
					else 
					{ 
						if(bAdd == true)
						{ 
							sw.Write(strAddr + "-"); 
							bAdd = false; 
						} 
						strLine = strLine + strData + " ";
					} 
				}

				if(!bAdd)
				{
					sw.Write(string.Format("{0:X4}", len - 1) + ": ");
					sw.Write(strLine);
					sw.Write("\r\n");
				}
			}
			finally
			{
				sw.Close();
			}
		}

		/// <summary>
		/// Key code k's data offset goes at bytes 2k and 2k+1, and key data is appended from byte
		/// 512 onward. Entries for absent or invalid keys stay zero, which RebuildKeyCodes treats
		/// as "no key". Offsets are stored in 16 bits.
		/// </summary>
		public void PrepareCodesToSendMSU(out byte[] buffer, out int len)
		{
			if(m_aIRList != null)
			{   
				byte[] buff;
				int iBuffSize = MAX_BUFFER_IR_CODES;
				buff = new byte[iBuffSize];

				int i, j;

				int iPosition = MAX_KEY_CODES_WORD_BYTES;

				for(i = 1; i < MAX_KEY_CODES; i++)
				{
					IRKey irKey = GetKeyByKeyCode(i);

					if(irKey != null)
					{
						bool validData = false;
						// In RS232 mode a key needs an RS232 string; otherwise it needs a valid
						// carrier frequency.
						if(IsRS232File)
							validData = irKey.HaveRS232String;
						else
							validData = irKey.ValidCarrierFrequency();

						if(validData)
						{   
							string strData;
							if(IsRS232File)
								strData = irKey.BuildRS232RawData();
							else
								strData = irKey.BuildRawData();

							int iNameLength;
							iNameLength = irKey.Name.Length;

							// Rounds the name length up to whole 16-bit words: "VOL" has 3
							// characters, so it becomes 2 words, written as 'V','O','L',0.
							if(iNameLength%2 != 0)
								iNameLength++;

							iNameLength /= 2;

							// check memory buffer and allocate more memory
							if(strData.Length + 2 * iNameLength + iPosition + 10 + 20 > iBuffSize)
							{   
								// we are going to increase the buffer size
								byte[] buffcopy = null;
								// The size check counts one byte per data character, which is more
								// than the packed size since two characters share a byte and
								// spaces are skipped, plus the name bytes and fixed allowances of
								// 10 and 20. Only the first iPosition bytes are kept across the
								// reallocation.
								buffcopy = new byte[iPosition];
								Array.Copy(buff, buffcopy, iPosition);
								buff = null;
								GC.Collect();
								
								// realloc the memory								
								do
								{   
									// Grows in 1024-byte steps until the estimate fits.
									iBuffSize += MAX_BUFFER_IR_CODES;
								}while (strData.Length + 2 * iNameLength + iPosition + 10 + 20 > iBuffSize);

								// reallocate memory in buffer
								buff=new byte[iBuffSize];
								Array.Copy(buffcopy, buff, iPosition);
								buffcopy = null;
								GC.Collect();	
							}

							// Put KeyCode in proper buffer position
							SetKeyCodePosition(ref buff,irKey.KeyCode, iPosition);

							//  Put the strData in buffer buff
							int iCounter = 0;
							// Every four non-space characters form one word, stored little-endian:
							// "12AB" becomes 0xAB, then 0x12. A final group of fewer than four
							// characters is dropped.
							byte data1 = 0, data2 = 0, data3 = 0, data4 = 0;
							for(j = 0; j < strData.Length; j++)
							{
								if(strData[j] == ' ')
									continue;

								switch( iCounter )
								{
									case 0:
										data1 = (byte)strData[j];
										iCounter ++;
										break;
									case 1:
										data2 = (byte)strData[j];
										iCounter ++;
										break;
									case 2:
										data3 = (byte)strData[j];
										iCounter ++;
										break;
									case 3:
										data4 = (byte)strData[j];
										AddWord(ref buff,iPosition++, (byte)data4, (byte)data3);
										AddWord(ref buff,iPosition++, (byte)data2, (byte)data1);
										iCounter = 0;
										data1 = 0;
										data2 = 0;
										data3 = 0;
										data4 = 0;
										break;
								}
							}

							// Put the key name length
							buff[iPosition++] = (byte)(iNameLength & 0x00ff);
							// Name length in words, little-endian, followed by 2 × that many name
							// bytes, zero-padded.
							buff[iPosition++] = (byte)((iNameLength & 0xff00)>>8);

							// Put the key name
							for(j = 0; j < 2*iNameLength; j++)
							{
								if(j < irKey.Name.Length)  
									buff[iPosition++] = (byte)irKey.Name[j];
								else
									buff[iPosition++] = 0;
							}

							// A fixed trailer, the word 10 followed by 20 bytes of 0xFF, follows
							// every key; RebuildKeyCodes does not read it.
							int iTime = 10;
							// Put IR counts
							buff[iPosition++] = (byte)(iTime & 0x00ff);
							buff[iPosition++] = (byte)((iTime & 0xff00)>>8);
							for(j = 0; j < 2 * iTime; j++)
							{
								buff[iPosition++] = 0xff;
							}
						}
					}
				}
				
				// Trims the result to exactly the bytes used.
				len = iPosition;
				buffer = new byte[len];
				Array.Copy(buff, buffer, len);
				buff = null;
				GC.Collect();
			}
			else
			{
				buffer = null;
				len = 0;
			}
		}

		/// <summary>
		/// Writes position little-endian into the table slot for keycode: code 5 at position 0x0230
		/// sets buff[10]=0x30 and buff[11]=0x02.
		/// </summary>
		private void SetKeyCodePosition(ref byte[] buff, int keycode, int position)
		{
			int iMult = keycode * 2;
			buff[iMult] = (byte)(position & 0x00ff);
			buff[iMult + 1] = (byte)((position & 0xff00)>>8);
		}

		private void AddWord(ref byte[] buff, int position, byte param1, byte param2)
		{
			// Writes one byte, with param2 as the high nibble and param1 as the low: '1' and 'A'
			// give 0xA1.
			buff[position] = (byte)((Ascii2Hex(param2)&0x0f)<<4 | Ascii2Hex(param1)&0x0f);
		}

		/// <summary>
		/// Maps '0'-'9', 'A'-'F' and 'a'-'f' to 0 to 15, so 'C' (0x43) gives 12; any other byte
		/// gives 0.
		/// </summary>
		private byte Ascii2Hex(byte data)
		{
			byte lol = 0;
			if(0x30 <= data && data <= 0x39)
				lol = (byte)(data - 0x30);
	       
			if(0x41 <= data && data <= 0x46)
				lol = (byte)(data - 0x37); 

			if(0x61 <= data && data <= 0x66)
				lol = (byte)(data - 0x57);

			return lol;
		}

		/// <summary>
		/// Reads table slots for codes 1 to 255 and skips zero offsets. New keys are appended to
		/// the existing list, so calling this on a filled list can produce duplicate codes.
		/// </summary>
		public void RebuildKeyCodes(byte[] pData, int iData)
		{
			for(int i = 2; i < MAX_KEY_CODES_WORD_BYTES; i += 2)
			{
				int iKeyLoc = (pData[i + 1] << 8) + pData[i];
				if(iKeyLoc != 0)
				{
					int iCode = i / 2;
					IRKey irKey = new IRKey();
					string strLine ;
					int iCounterIR;
					
					// The first word at the key's offset is a count; adding 1 and doubling gives
					// the bytes to read, including the count word itself. For example, count 3
					// means 8 bytes, which become four words such as "0003 XXXX XXXX XXXX".
					iCounterIR = (pData[iKeyLoc + 1] << 8) + pData[iKeyLoc];
					iCounterIR ++;
					iCounterIR <<= 1;

					if(iCounterIR != 0)
					{
						strLine = "";
						for(int j = iKeyLoc; j < (iKeyLoc + iCounterIR); j += 2)
						{
							// High byte first, reversing the little-endian packing, so 0xAB then
							// 0x12 reads back as "12AB".
							strLine += ByteToStr(pData[j + 1]);
							strLine += ByteToStr(pData[j]);
							if(j < ((iKeyLoc + iCounterIR) - 2))
								strLine += " ";
						}

						if(m_bRS232File)
							irKey.ImportRS232FromIRCaptureStation(strLine, m_enStringFormat);
						else
							irKey.ImportIRFromIRCaptureStation(strLine);
					}

					// The name block starts right after the data: a word count, then 2 × that many
					// bytes, with zero padding skipped.
					int iStart = iKeyLoc + iCounterIR;
					int iCounterName = (pData[iStart + 1] << 8) + pData[iStart];
					iCounterName <<= 1;
					if(iCounterName != 0)
					{
						strLine = "";
						for(int j = (iStart + 2); j < (iStart + 2 + iCounterName); j++)
						{
							if(pData[j] != 0)
								strLine += (char)pData[j];
						}
						irKey.Name = strLine;
					}
					irKey.KeyCode = iCode;
					m_aIRList.Add(irKey);
				}
			}
		}

		/// <summary>
		/// Splits a byte into two uppercase hex digits: 0xAB gives "AB".
		/// </summary>
		private string ByteToStr(byte data)
		{
			string lol = "";
			lol += Hex2Ascii((byte)((data>>4)&0x0f));
			lol += Hex2Ascii((byte)(data&0x0f));
			return lol;
		}

		/// <summary>
		/// Maps 0 to 9 to '0'-'9' and 10 to 15 to 'A'-'F'; anything else gives '\0'.
		/// </summary>
		private char Hex2Ascii(byte data)
		{
			if(0 <= data && data <= 9)
				return (char)(data + 0x30);
	       
			if(10 <= data && data <= 0x0f)
				return (char)(data + 0x37); 

			return '\0';
		}
		#endregion
	} 
} 
