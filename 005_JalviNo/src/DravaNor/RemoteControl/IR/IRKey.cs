/*
 * Holds one infrared remote key: its name, key code, format, flags, carrier and option settings,
 * plus four pulse segments (code, repeat code, code toggle and repeat code toggle) held as IRCode
 * lists of (High, Low) pairs in tenths of microseconds. Text settings are kept beside their parsed
 * numbers, and each string setter reparses so the pair stays in step. ImportFromHexCode and
 * ImportIRFromIRCaptureStation rebuild the key and fill the segments. BuildRawData turns the key
 * back into space-separated hex words with a checksum. GetPulsesToPixels lays the pairs out on a
 * pixel width in m_PulseStreams, which RemoveSelectedPulses then uses to delete pairs by pixel
 * range.
 */
using System;
using System.Collections;

namespace DravaNor.RemoteControl.IR
{
	[Serializable]
	public class IRKey : IDisposable
	{
		/// <summary>
		/// ParseFormat ORs these values together for each comma-separated name it reads, so a key
		/// listing several names holds the OR of their values.
		/// </summary>
		public enum EnFormatType
		{
			FT_HEX_CODE = 0x100,
			FT_ZALVAZO_LIN = 0x200,
			FT_PULSED = 0x1000,
			FT_CONSTANT_PULSE = 0x2000,
			FT_CONSTANT_GAP = 0x3000,
			FT_MULTI_GAP = 0x4000,

			// the philips formats.
			FT_PHILIPS = 0x5000,
			FT_PHILIPS_RC5 = 0x5001,
			FT_PHILIPS_RC5X = 0x5002,
			FT_PHILIPS_RC6 = 0x5003,
			FT_PHILIPS_RC6X = 0x5004,
		};

		/// <summary>
		/// Single-bit flags that ParseFormatFlags and ParseFormatFlagsNumber convert to and from
		/// their STR_ names. For example, 0x003 becomes "Single, Single Repeat".
		/// </summary>
		public enum EnFlagBits
		{
			FB_SINGLE = 0x001,
			FB_SINGLE_REPEAT = 0x002,
			FB_ALTERNATE = 0x004,
			FB_C1_EQ_C2 = 0x008,
			FB_C2_EQ_C3 = 0x010,
			FB_C3_EQ_C4 = 0x020,
			FB_C1_EQ_C3 = 0x040,
			FB_C2_EQ_C4 = 0x080
		};
		public enum EnOptionBits
		{
			//Use given carrier frequency to capture IR_Out
			OB_CAPTURE_USING_GIVEN_CARRIER = 0x01
		};
		public const string STR_SPACE = " ";
		public const string STR_GIVEN_CARRIER = "Given Carrier";
		public const string STR_PULSED = "Pulsed";
		public const string STR_HEX_CODE = "Hex Code";
		public const string STR_ZALVAZO_LIN = "Zalvazo LIN";
		public const string STR_CONSTANT_PULSE = "Constant Pulse";
		public const string STR_CONSTANT_GAP = "Constant Gap";
		public const string STR_MULTI_GAP = "Multi Gap";
		public const string STR_PHILIPS = "Philips";
		public const string STR_PHILIPS_RC5 = "Philips RC5";
		public const string STR_PHILIPS_RC5X = "Philips RC5X";
		public const string STR_PHILIPS_RC6 = "Philips RC6";
		public const string STR_PHILIPS_RC6X = "Philips RC6X";
		public const string STR_SINGLE = "Single";
		public const string STR_SINGLE_REPEAT = "Single Repeat";
		public const string STR_ALTERNATE = "Alternate";
		public const string STR_C1_EQ_C2 = "C1EqC2";
		public const string STR_C2_EQ_C3 = "C2EqC3";
		public const string STR_C3_EQ_C4 = "C3EqC4";
		public const string STR_C1_EQ_C3 = "C1EqC3";
		public const string STR_C2_EQ_C4 = "C2EqC4";
		/// <summary>
		/// Divided by the frequency word of a hex-code string to get the carrier in Hz. For
		/// example, 4145146 / 109 gives 38028.
		/// </summary>
		public const uint PRONTO_CLOCK = 4145146;
		/// <summary>
		/// Tenths of a microsecond in one second. Dividing it by a frequency in Hz gives one
		/// carrier period in tenths of a microsecond, for example 10000000 / 38000 = 263.
		/// </summary>
		public const uint TEN_MICROSECONDS = 10000000;

		/// <summary>
		/// Number of header words BuildRawData writes before the pairs: size, format, flags,
		/// frequency, period, duty, repeats, one reserved word, MAX_RESERVED_WORDS more reserved
		/// words and four segment counts.
		/// </summary>
		private const int HEADER_SIZE = 0x10;
		/// <summary>
		/// Dividend for the repeat count in BuildRawData: the count is this value divided by the
		/// repeat time in milliseconds.
		/// </summary>
		private const int MIN_REPEAT_TIME = 120;
		private const int MIN_REPEATS = 3;
		private const int MAX_RESERVED_WORDS = 4;

		private string m_strName;
		private int m_iKeyCode;
		private string m_strFormat;
		private int m_iFormat;
		private string m_strFormatFlags;
		private int m_iFormatFlags;
		private string m_strCarrieFrequency;
		private int m_iCarrieFrequency;
		private string m_strCarrieDutyCycle;
		private double m_dCarrieDutyCycle;
		private int m_iMinBlasts;
		private int m_iMaxBlasts;
		private string m_strOptions;
		private int m_iOptions;
		private IRCode m_Code;
		private IRCode m_RepeatCode;
		private IRCode m_CodeToggle;
		private IRCode m_RepeatCodeToggle;
		private string m_strIndex;

		private int m_iRepeatTime;
		private int m_iRepeats;
		private bool m_bToggle;

		/// <summary>
		/// Pixel layout of every pair, rebuilt by GetPulsesToPixels. RemoveSelectedPulses reads it,
		/// and its stored indices refer to the pairs as they were when it was built.
		/// </summary>
		public ArrayList m_PulseStreams = new ArrayList();

		public IRKey()
		{
			CreateNewIRKey();
		}

		/// <summary>
		/// Copies the scalar settings and makes new IRCode objects from each source segment.
		/// m_PulseStreams is not copied; the new key starts with an empty list.
		/// </summary>
		public IRKey(IRKey pObj)
		{
			m_strName = pObj.m_strName;
			m_iKeyCode = pObj.m_iKeyCode;
			m_strFormat = pObj.m_strFormat;
			m_iFormat = pObj.m_iFormat;
			m_strFormatFlags = pObj.m_strFormatFlags;
			m_iFormatFlags = pObj.m_iFormatFlags;
			m_strCarrieFrequency = pObj.m_strCarrieFrequency;
			m_iCarrieFrequency = pObj.m_iCarrieFrequency;
			m_strCarrieDutyCycle = pObj.m_strCarrieDutyCycle;
			m_dCarrieDutyCycle = pObj.m_dCarrieDutyCycle;
			m_iMinBlasts = pObj.m_iMinBlasts;
			m_iMaxBlasts = pObj.m_iMaxBlasts;
			m_strOptions = pObj.m_strOptions;
			m_iOptions = pObj.m_iOptions;
			m_Code = new IRCode(pObj.m_Code);
			m_RepeatCode = new IRCode(pObj.m_RepeatCode);
			m_CodeToggle = new IRCode(pObj.m_CodeToggle);
			m_RepeatCodeToggle = new IRCode(pObj.m_RepeatCodeToggle);
			m_strIndex = pObj.m_strIndex;
			m_iRepeatTime = pObj.m_iRepeatTime;
			m_iRepeats = pObj.m_iRepeats;
			m_bToggle = pObj.m_bToggle;
		}

		/// <summary>
		/// After this call the four code fields are null, so members that read them throw until
		/// CreateNewIRKey runs again, as the import methods do.
		/// </summary>
		public void Dispose()
		{
			FreeMemory();
		}

		public string Name
		{
			get
			{
				return m_strName;
			}
			set
			{
				m_strName = value;
			}
		}
		public int KeyCode
		{
			get
			{
				return m_iKeyCode;
			}
			set
			{
				m_iKeyCode = value;
			}
		}
		public string Format
		{
			get
			{
				return m_strFormat;
			}
			// Trims the text and rebuilds m_iFormat from it, so FormatNumber always reflects the
			// last string set.
			set
			{
				m_strFormat = value;
				m_strFormat = m_strFormat.Trim();

				ParseFormat();
			}
		}
		public int FormatNumber
		{
			get
			{
				return m_iFormat;
			}
			// Rebuilds m_strFormat from the number, so for some numbers the Format string changes
			// on the way back (see ParseFormatNumber).
			set
			{
				m_iFormat = value;
				ParseFormatNumber();
			}
		}
		/// <summary>
		/// Splits m_strFormat at commas and ORs the value of each name into m_iFormat. The last
		/// character is added to the token before matching so the final name is matched as well.
		/// Tokens are not trimmed, so a name preceded by a space, as after ", ", does not match and
		/// takes the default. Any unmatched token adds FT_PULSED. An empty string leaves m_iFormat
		/// at 0.
		/// </summary>
		private void ParseFormat()
		{
			int i;
			int n;
			string strTemp = "";

			m_iFormat = 0x00;
			n = m_strFormat.Length;
			for(i=0; i<n; i++)
			{
				if (m_strFormat[i] == ',' || i == n-1)
				{
					if (i == n-1)
					{
						strTemp += m_strFormat[i];
					}
					switch (strTemp)
					{
						case STR_HEX_CODE:
							m_iFormat |=  (int)EnFormatType.FT_HEX_CODE;
							break;
						case STR_ZALVAZO_LIN:
							m_iFormat |= (int)EnFormatType.FT_ZALVAZO_LIN;
							break;
						case STR_CONSTANT_PULSE:
							m_iFormat |=  (int)EnFormatType.FT_CONSTANT_PULSE;
							break;
						case STR_CONSTANT_GAP:
							m_iFormat |=  (int)EnFormatType.FT_CONSTANT_GAP;
							break;
						case STR_MULTI_GAP:
							m_iFormat |=  (int)EnFormatType.FT_MULTI_GAP;
							break;
                        case STR_PHILIPS:
							m_iFormat |=  (int)EnFormatType.FT_PHILIPS;
							break;
						case STR_PHILIPS_RC5:
							m_iFormat |=  (int)EnFormatType.FT_PHILIPS_RC5;
							break;
						case STR_PHILIPS_RC5X:
							m_iFormat |=  (int)EnFormatType.FT_PHILIPS_RC5X;
							break;
						case STR_PHILIPS_RC6:
							m_iFormat |=  (int)EnFormatType.FT_PHILIPS_RC6;
							break;
						case STR_PHILIPS_RC6X:
							m_iFormat |=  (int)EnFormatType.FT_PHILIPS_RC6X;
							break;

						default:
							m_iFormat |=  (int)EnFormatType.FT_PULSED;
							break;
					}
					strTemp = "";
				}
				else
				{
					strTemp += m_strFormat[i];
				}
			}
		}
		/// <summary>
		/// Only exact matches of six values map to their names: hex code, the LIN value, constant
		/// pulse, constant gap, multi gap and plain Philips. Any other value becomes "Pulsed",
		/// including the RC5/RC6 numbers and ORed combinations. For example, 0x5001 gives "Pulsed".
		/// </summary>
		private void ParseFormatNumber()
		{
			m_strFormat = "";

			if (m_iFormat == (int)EnFormatType.FT_HEX_CODE)
			{
				m_strFormat = STR_HEX_CODE;
				return;
			}
			else if (m_iFormat == (int)EnFormatType.FT_ZALVAZO_LIN)
			{
				m_strFormat = STR_ZALVAZO_LIN;
				return;
			}
			else if (m_iFormat == (int)EnFormatType.FT_CONSTANT_PULSE)
			{
				m_strFormat = STR_CONSTANT_PULSE;
				return;
			}
			else if (m_iFormat == (int)EnFormatType.FT_CONSTANT_GAP)
			{
				m_strFormat = STR_CONSTANT_GAP;
				return;
			}
			else if (m_iFormat == (int)EnFormatType.FT_MULTI_GAP)
			{
				m_strFormat = STR_MULTI_GAP;
				return;
			}
			else if (m_iFormat == (int)EnFormatType.FT_PHILIPS)
			{
				m_strFormat = STR_PHILIPS;
				return;
			}
			m_strFormat = STR_PULSED;
		}

		public string FormatFlags
		{
			get
			{
				return m_strFormatFlags;
			}
			set
			{
				m_strFormatFlags = value;
				m_strFormatFlags = m_strFormatFlags.Trim();

				ParseFormatFlags();
			}
		}
		public int FormatFlagsNumber
		{
			get
			{
				return m_iFormatFlags;
			}
			set
			{
				m_iFormatFlags = value;
				ParseFormatFlagsNumber();
			}
		}
		/// <summary>
		/// Works like ParseFormat, but each comma-separated token is trimmed before matching, and
		/// unknown names add no bit. For example, "Single, Alternate" gives 0x001 | 0x004 = 0x005.
		/// </summary>
		private void ParseFormatFlags()
		{
			int i;
			int n;
			string strTemp = "";

			m_iFormatFlags = 0x00;
			n = m_strFormatFlags.Length;
			for(i=0; i<n; i++)
			{
				if (m_strFormatFlags[i] == ',' || i == n-1)
				{
					if (i == n-1)
					{
						strTemp += m_strFormatFlags[i];
					}
					strTemp = strTemp.Trim();
					if (strTemp == STR_SINGLE)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_SINGLE;
					}
					else if (strTemp == STR_SINGLE_REPEAT)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_SINGLE_REPEAT;
					}
					else if (strTemp == STR_ALTERNATE)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_ALTERNATE;
					}
					else if (strTemp == STR_C1_EQ_C2)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_C1_EQ_C2;
					}
					else if (strTemp == STR_C2_EQ_C3)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_C2_EQ_C3;
					}
					else if (strTemp == STR_C3_EQ_C4)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_C3_EQ_C4;
					}
					else if (strTemp == STR_C1_EQ_C3)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_C1_EQ_C3;
					}
					else if (strTemp == STR_C2_EQ_C4)
					{
						m_iFormatFlags |= (int)EnFlagBits.FB_C2_EQ_C4;
					}
					strTemp = "";
				}
				else
				{
					strTemp += m_strFormatFlags[i];
				}
			}
		}
		private void ParseFormatFlagsNumber()
		{
			// Names are joined with ", ". ParseFormatFlags trims the space, so a string
			// from here parses back to the same bits.
			m_strFormatFlags = "";

			if ((m_iFormatFlags & (int)EnFlagBits.FB_SINGLE) == (int)EnFlagBits.FB_SINGLE)
			{
				m_strFormatFlags += STR_SINGLE;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_SINGLE_REPEAT) == (int)EnFlagBits.FB_SINGLE_REPEAT)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_SINGLE_REPEAT;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_ALTERNATE) == (int)EnFlagBits.FB_ALTERNATE)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_ALTERNATE;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_C1_EQ_C2) == (int)EnFlagBits.FB_C1_EQ_C2)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_C1_EQ_C2;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_C2_EQ_C3) == (int)EnFlagBits.FB_C2_EQ_C3)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_C2_EQ_C3;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_C3_EQ_C4) == (int)EnFlagBits.FB_C3_EQ_C4)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_C3_EQ_C4;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_C1_EQ_C3) == (int)EnFlagBits.FB_C1_EQ_C3)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_C1_EQ_C3;
			}
			if ((m_iFormatFlags & (int)EnFlagBits.FB_C2_EQ_C4) == (int)EnFlagBits.FB_C2_EQ_C4)
			{
				if (m_strFormatFlags != "")
				{
					m_strFormatFlags += ", ";
				}
				m_strFormatFlags += STR_C2_EQ_C4;
			}
		}
		public string CarrieFrequency
		{
			get
			{
				return m_strCarrieFrequency;
			}
			set
			{
				m_strCarrieFrequency = value;
				PaserCarrierFrequency();
			}
		}
		public int CarrieFrequencyNumber
		{
			get
			{
				return m_iCarrieFrequency;
			}
		}
		/// <summary>
		/// Upper-cases the text and removes the first "HZ" before converting, so "38000Hz" gives
		/// 38000. An empty string leaves the number unchanged. Text that is not an integer after
		/// that removal makes Convert.ToInt32 throw a FormatException.
		/// </summary>
		private void PaserCarrierFrequency()
		{
			string strTemp = m_strCarrieFrequency;
			int idx;

			strTemp = strTemp.ToUpper();
			if (strTemp.Length != 0)
			{
				if (strTemp.Contains("HZ"))
				{
					idx = strTemp.IndexOf("HZ");
					strTemp = strTemp.Remove(idx, 2);
				}
				m_iCarrieFrequency = Convert.ToInt32(strTemp);
			}
		}
		public string CarrieDutyCycle
		{
			get
			{
				return m_strCarrieDutyCycle;
			}
			set
			{
				m_strCarrieDutyCycle = value;
				PaserCarrieDutyCycle();
			}
		}
		public double CarrieDutyCycleNumber
		{
			get
			{
				return m_dCarrieDutyCycle;
			}
		}
		private void PaserCarrieDutyCycle()
		{
			string strTemp = m_strCarrieDutyCycle;
			int idx;

			strTemp = strTemp.ToUpper();
			if (strTemp.Length != 0)
			{
				if (strTemp.Contains("%"))
				{
					idx = strTemp.IndexOf("%");
					strTemp = strTemp.Remove(idx, 1);
				}
				m_dCarrieDutyCycle = Convert.ToDouble(strTemp);
			}
		}
		public int MinBlasts
		{
			get
			{
				return m_iMinBlasts;
			}
			set
			{
				m_iMinBlasts = value;
			}
		}
		public int MaxBlasts
		{
			get
			{
				return m_iMaxBlasts;
			}
			set
			{
				m_iMaxBlasts = value;
			}
		}
		/// <summary>
		/// Set only as a side effect of BuildRawData, so it reflects the last build.
		/// </summary>
		public int RepeatTime
		{
			get
			{
				return m_iRepeatTime;
			}
		}
		public int TimesToRepeat
		{
			get
			{
				return m_iRepeats;
			}
		}
		public string Options
		{
			get
			{
				return m_strOptions;
			}
			// Only the exact text STR_GIVEN_CARRIER sets the capture bit, ORed into the existing
			// bits. Any other text clears every option bit.
			set
			{
				m_strOptions = value;
				if (m_strOptions == STR_GIVEN_CARRIER)
				{
					m_iOptions |= (int)EnOptionBits.OB_CAPTURE_USING_GIVEN_CARRIER;
				}
				else
				{
					m_iOptions = 0x00;
				}
			}
		}
		public int OptionsNumber
		{
			get
			{
				return m_iOptions;
			}
			set
			{
				m_iOptions = value;
				if ((m_iOptions & (int)EnOptionBits.OB_CAPTURE_USING_GIVEN_CARRIER) == (int)EnOptionBits.OB_CAPTURE_USING_GIVEN_CARRIER)
				{
					m_strOptions = STR_GIVEN_CARRIER;
				}
				else
				{
					m_strOptions = "";
				}
			}
		}
		public IRCode Code
		{
			get
			{
				return m_Code;
			}
		}
		public IRCode RepeatCode
		{
			get
			{
				return m_RepeatCode;
			}
		}
		public IRCode CodeToggle
		{
			get
			{
				return m_CodeToggle;
			}
		}
		public IRCode RepeatCodeToggle
		{
			get
			{
				return m_RepeatCodeToggle;
			}
		}
		public string Index
		{
			get
			{
				return m_strIndex;
			}
			set
			{
				m_strIndex = value;
			}
		}

		/// <summary>
		/// -1 is the unset value written by CreateNewIRKey. 0 is also rejected.
		/// </summary>
		public bool ValidCarrierFrequency()
		{
			if (CarrieFrequencyNumber == -1)
			{
				return false;
			}
			if (CarrieFrequencyNumber == 0)
			{
				return false;
			}
			return true;
		}
		public bool ValidName()
		{
			if (Name == "")
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Name length rounded up to an even number, plus the usage each segment reports. For
		/// example, "Power" counts 6.
		/// </summary>
		public int TotalBytesUsage()
		{
			int size;

			size = m_strName.Length;
			if ((size % 2) != 0)
			{
				size ++;
			}
			
			size += m_Code.TotalBytesUsage();
			size += m_RepeatCode.TotalBytesUsage();
			size += m_CodeToggle.TotalBytesUsage();
			size += m_RepeatCodeToggle.TotalBytesUsage();

			return size;
		}

		public uint TotalTimeInMicroseconds()
		{
			uint totalTime;

			totalTime  = m_Code.TotalTimeInMicroseconds();
			totalTime += m_RepeatCode.TotalTimeInMicroseconds();
			totalTime += m_CodeToggle.TotalTimeInMicroseconds();
			totalTime += m_RepeatCodeToggle.TotalTimeInMicroseconds();

			return totalTime;
		}

		/// <summary>
		/// Goes through the property setters so every text field is reparsed into its number, then
		/// deep-copies the four segments. Repeat time, repeat count, toggle state and the pixel
		/// list are left as they were.
		/// </summary>
		public void ReplaceKey(IRKey newKey)
		{
			FreeMemory();

			Name				= newKey.Name;
			KeyCode				= newKey.KeyCode;
			Format				= newKey.Format;
			FormatFlags			= newKey.FormatFlags;
			CarrieFrequency		= newKey.CarrieFrequency;
			CarrieDutyCycle		= newKey.CarrieDutyCycle;
			MinBlasts			= newKey.MinBlasts;
			MaxBlasts			= newKey.MaxBlasts;
			Options				= newKey.Options;
			Index				= newKey.Index;

			m_Code				= new IRCode(newKey.Code);
			m_RepeatCode		= new IRCode(newKey.RepeatCode);
			m_CodeToggle		= new IRCode(newKey.CodeToggle);
			m_RepeatCodeToggle	= new IRCode(newKey.RepeatCodeToggle);
		}

		public bool Toggle
		{
			get
			{
				return m_bToggle;
			}
			set
			{
				m_bToggle = value;
			}
		}
		/// <summary>
		/// A code segment holding exactly one entry is treated as an RS232 byte stream by the RS232
		/// members below.
		/// </summary>
		public bool HaveRS232String
		{
			get
			{
				if (m_Code.Count == 1)
				{
					return true;
				}
				return false;
			}
		}
		/// <summary>
		/// With an empty code segment the data is parsed as a new stream wrapped in parentheses.
		/// With one entry it replaces that entry's stream, or clears the segment if data is empty.
		/// With more than one entry it does nothing.
		/// </summary>
		public void ChangeStream(String data, IRPulseStream.EnStringFormat fmt)
		{
			if (m_Code.Count == 0)
			{
				m_Code.ParseRS232Data("(" + data + ")", fmt);
			}
			else if (m_Code.Count == 1)
			{
				if (data != "")
				{
					m_Code[0].ChangeStream(fmt, data);
				}
				else
				{
					m_Code.PulseStream.Clear();
				}
			}
		}
		public String RS232String
		{
			get
			{
				if (m_Code.Count == 1)
				{
					return m_Code[0].StringStream;
				}
				return "";
			}
		}
		public void ChangeFormat(IRPulseStream.EnStringFormat newFmt)
		{
			if (m_Code.Count == 1)
			{
				IRPulseStream pulse;
				
				pulse = m_Code[0];
				
				pulse.ChangeFormat(newFmt);
			}
		}
		public byte[] RS232CmdStream
		{
			get
			{
				if (m_Code.Count == 1)
				{
					return m_Code[0].Stream;
				}
				return null;
			}
		}
		public int RS232CmdLength
		{
			get
			{
				if (m_Code.Count == 1)
				{
					return m_Code[0].Length;
				}
				return 0;
			}
		}
		//eg. (00 01 FE)
		public bool ImportRS232FromIRCaptureStation(String data, IRPulseStream.EnStringFormat enStringFormat)
		{
			bool bRslt = false;
			String strTemp = "";
			String strHex = "";
			int i;
			bool bFlag = true;

			//Remove the header and the left 
			for(i=0; i<data.Length; i++)
			{
				if (data[i] == ' ')
				{
					if (bFlag)
					{
						bFlag = false;
					}
					else
					{
						uint value;
						value = StringBaseHexToUInt(strTemp);
						strHex += (char)value;
					}
					strTemp = "";
				}
				else
				{
					strTemp += data[i];
				}
			}
			if (strTemp.Length > 0)
			{
				uint value;
				value = StringBaseHexToUInt(strTemp);
				strHex += (char)value;
			}
			m_Code.ParseRS232Data("(" + strHex + ")", enStringFormat);

			return bRslt;
		}
		/// <summary>
		/// The data is read as hex words whose last word is a checksum. If the checksum matches,
		/// the key is rebuilt with its name and key code kept, and the header and pairs are read by
		/// word position through datastate. On a mismatch the key is left unchanged apart from the
		/// segment comments, and the method returns false.
		/// </summary>
		public bool ImportIRFromIRCaptureStation(String data)
		{
			bool bRslt = false;
			int i;
			ArrayList aData = new ArrayList();
			uint calCheckSum = 0;
			String strName = Name;
			int iKeyCode = KeyCode;
			
			uint period = 0;
			uint pulse_width = 0;
			uint numberofCode = 0;
			uint numberofRepeatCode = 0;
			uint numberofCodeToggle = 0;
			uint numberofRepeatCodeToggle = 0;
			double period_period = 0;

			bool nextBlause = false;
			uint pulseCodeCount = 0;
			
			uint datacode0 = 0;
			uint datacode1 = 0;
			int  datastate;
			int  codeState = 0;

			bool highNext = false;

			// read the data buffer to array uint
			GetBufferInUintArray(ref aData, data);

			// check the checksum value.
			calCheckSum = GetChecksum(aData, 0, aData.Count-1);
			calCheckSum &= 0x00FFFFFF;
			if (calCheckSum == (uint)aData[aData.Count-1])
			{
				FreeMemory();

				CreateNewIRKey();
				Name = strName;
				KeyCode = iKeyCode;

				i = 0;
				datastate = 0;

				for(; i<aData.Count; i++)
				{
					switch (datastate)
					{
					case 0:
					{
						// datacode[0]
						datastate ++;
					} break;
					case 1:
					{
						// datacode[1]
						FormatNumber = (int)(uint)aData[i];
						datastate ++;
					} break;
					case 2:
					{
						// datacode[2]
						FormatFlagsNumber = (int)(uint)aData[i];
						datastate ++;
					} break;
					case 3:
					{
						// datacode[3]
						datastate ++;
					} break;
					case 4:
					{
						// datacode[4]
						period = (uint)aData[i];
						if (period>0)
						{
							// For example, a period of 263 gives 10000000 / 263 = 38022.8, which
							// is rounded up to "38023Hz".
							period_period = (double)TEN_MICROSECONDS / period;
						}
						else
						{
							period_period = 0;
						}
						CarrieFrequency = CarrieFrequency = System.Convert.ToString((int)(Math.Ceiling(period_period))) + "Hz";
						datastate ++;
					} break;
					case 5:
					{
						// datacode[5]
						pulse_width = (uint)aData[i];
						if (period>0)
						{
							// Duty is the pulse width as a percentage of the period. For example,
							// 88 of 263 gives about 33.46%.
							period_period = 100.0 * pulse_width / period;
						}
						else
						{
							period_period = 0;
						}
						CarrieDutyCycle = System.Convert.ToString(period_period) + "%";
						datastate ++;
					} break;
					case 6:
					{
						// datacode[6]
						MinBlasts = (int)(uint)aData[i];
						datastate ++;
					} break;
					case 7:
					{
						// datacode[7]
						MaxBlasts = (int)(uint)aData[i];
						datastate ++;
					} break;
					case 8:
					{
						//datacode[8]
						datastate ++;
					} break;
					case 9:
					{
						//datacode[9]
						datastate ++;
					} break;
					case 10:
					{
						//datacode[10]
						datastate ++;
					} break;
					case 11:
					{
						//datacode[11]
						datastate ++;
					} break;
					case 12:
					{
						//datacode[12]
						numberofCode = (uint)aData[i];
						datastate ++;
					} break;
					case 13:
					{
						//datacode[13]
						numberofRepeatCode = (uint)aData[i];
						datastate ++;
					} break;
					case 14:
					{
						//datacode[14]
						numberofCodeToggle = (uint)aData[i];
						datastate ++;
					} break;
					case 15:
					{
						//datacode[15]
						numberofRepeatCodeToggle = (uint)aData[i];
						// Sets up the pair reader. nextBlause means the next word is a High count,
						// and codeState selects the segment: 0 code, 1 repeat code, 2 code toggle,
						// 3 repeat code toggle.
						nextBlause = true;
						datacode0 = 0;
						datacode1 = 0;
						pulseCodeCount = 0;
						codeState = 0;
						highNext = false;
						datastate ++;
					} break;
					case 16:
					{
						// At the start of each segment, skip ahead past every following segment
						// whose declared pair count is 0. For example, counts 5, 0, 0, 3 move from
						// state 1 straight to 3 once the code pairs are read. If all four counts
						// are 0, codeState reaches 4 and no pairs are read.
						if (pulseCodeCount == 0)
						{
							// skip the segments that have no pulses
							if (nextBlause)
							{
								switch (codeState)
								{
									case 0:
										if (numberofCode == 0)
										{
											codeState ++;
											if (numberofRepeatCode == 0)
											{
												codeState ++;
												if (numberofCodeToggle == 0)
												{
													codeState ++;
													if (numberofRepeatCodeToggle == 0)
													{
														codeState ++;
													}
												}
											}
										}
										break;
									case 1:
										if (numberofRepeatCode == 0)
										{
											codeState ++;
											if (numberofCodeToggle == 0)
											{
												codeState ++;
												if (numberofRepeatCodeToggle == 0)
												{
													codeState ++;
												}
											}
										}
										break;
									case 2:
										if (numberofCodeToggle == 0)
										{
											codeState ++;
											if (numberofRepeatCodeToggle == 0)
											{
												codeState ++;
											}
										}
										break;
									case 3:
										if (numberofRepeatCodeToggle == 0)
										{
											codeState ++;
										}
										break;
								}
							}
						}

						// Once codeState passes 3, the remaining words, including the trailing
						// checksum, are ignored.
						if (0<=codeState && codeState<=3)
						{
							if (nextBlause)
							{
								//high pulse
								datacode0 = (uint)aData[i];
								nextBlause = false;
							}
							else
							{
								//low pulse
								datacode1 = (uint)aData[i];
								nextBlause = true;

								pulseCodeCount ++;
								switch (codeState)
								{
									case 0:
										// Counts are in carrier periods. Multiplying by the period
										// gives tenths of a microsecond; for example, 21 cycles at
										// period 263 give 5523.
										m_Code.AddPulseStream((int)(datacode0*period), (int)(datacode1*period));
										highNext = (pulseCodeCount < numberofCode);
										break;
									case 1:
										m_RepeatCode.AddPulseStream((int)(datacode0*period), (int)(datacode1*period));
										highNext = (pulseCodeCount < numberofRepeatCode);
										break;
									case 2:
										m_CodeToggle.AddPulseStream((int)(datacode0*period), (int)(datacode1*period));
										highNext = (pulseCodeCount < numberofCodeToggle);
										break;
									case 3:
										m_RepeatCodeToggle.AddPulseStream((int)(datacode0*period), (int)(datacode1*period));
										highNext = (pulseCodeCount < numberofRepeatCodeToggle);
										break;
								}
								// The segment holds its declared number of pairs, so reset the
								// pair state and move to the next segment.
								if (highNext == false)
								{
									nextBlause = true;
									datacode0 = 0;
									datacode1 = 0;
									pulseCodeCount = 0;
									codeState ++;
									highNext = false;
								}
							}
						}
					} break;
					}
				}
				// When the data carries no flags, the flag is chosen from whether any repeat pairs
				// were read.
				if (FormatFlagsNumber == 0)
				{
					if (m_RepeatCode.Count == 0)
					{
						FormatFlagsNumber = (int)EnFlagBits.FB_SINGLE;
					}
					else
					{
						FormatFlagsNumber = (int)EnFlagBits.FB_SINGLE_REPEAT;
					}
				}
				bRslt = true;
			}

			// don't need anymore
			aData.Clear();
			aData = null;
			GC.Collect();

			// add the comment to code.
			m_Code.Comment = " (High, Low) in 10ths of microseconds. ";
			m_RepeatCode.Comment = " (High, Low) in 10ths of microseconds. ";
			m_CodeToggle.Comment = " (High, Low) in 10ths of microseconds. ";
			m_RepeatCodeToggle.Comment = " (High, Low) in 10ths of microseconds. ";

			return bRslt;
		}
		/// <summary>
		/// Drops the four segment references. Callers such as ReplaceKey and the import methods
		/// create or assign new segments afterwards.
		/// </summary>
		public void FreeMemory()
		{
			if (m_Code != null)
			{
				m_Code = null;
			}
			if (m_RepeatCode != null)
			{
				m_RepeatCode = null;
			}
			if (m_CodeToggle != null)
			{
				m_CodeToggle = null;
			}
			if (m_RepeatCodeToggle != null)
			{
				m_RepeatCodeToggle = null;
			}
			GC.Collect();
		}
		/// <summary>
		/// Resets every setting to its unset value: -1 for numbers, "" for text, and empty
		/// segments. ValidCarrierFrequency treats -1 as invalid. m_iOptions is not reset here.
		/// </summary>
		private void CreateNewIRKey()
		{
			m_strName = "";
			m_iKeyCode = -1;
			m_strFormat = "";
			m_iFormat = 0;
			m_strFormatFlags = "";
			m_iFormatFlags = 0;
			m_strCarrieFrequency = "";
			m_iCarrieFrequency = -1;
			m_strCarrieDutyCycle = "";
			m_dCarrieDutyCycle = -1;
			m_iMinBlasts = -1;
			m_iMaxBlasts = -1;
			m_strOptions = "";
			m_Code = new IRCode();
			m_RepeatCode = new IRCode();
			m_CodeToggle = new IRCode();
			m_RepeatCodeToggle = new IRCode();
			m_strIndex = "";
			m_iRepeats = 0;
			m_iRepeatTime = 0;
			m_bToggle = false;
		}

		/// <summary>
		/// Reads a space-separated hex-code string. Word 0 is skipped, word 1 gives the carrier,
		/// words 2 and 3 are the once and repeat pair counts, and then the High/Low pairs follow.
		/// It returns true only when the counted pairs are complete. Otherwise the format strings
		/// are left unset, though pairs read so far stay in the segments.
		/// </summary>
		public bool ImportFromHexCode(String data)
		{
			int i;
			int n;
			String strTemp = "";

			uint value;
			uint flag = 0;
			bool nullPulse = false;

			uint hex_8000 = 0;

			bool nextBlause = false;

			uint datacode0 = 0;
			uint datacode1 = 0;
			int  datastate;

			uint pulse_width = 0;
			uint numberofCode = 0;
			uint numberofRepeatCode = 0;

			string strName = Name;
			int iKeyCode = KeyCode;

			FreeMemory();
			CreateNewIRKey();
			Name = strName;
			KeyCode = iKeyCode;

			data = data.Trim();
			i = 0;
			datastate = 0;
			n = data.Length;

			for(i=0; i<n && nullPulse == false; i++)
			{
				if (data[i] == ' ' || i == n-1)
				{
					if (i == n-1)
					{
						strTemp += data[i];
					}
					switch (datastate)
					{
					case 0:
					{
						// datacode[0]
						datastate ++;
					} break;
					case 1:
					{
						// datacode[1]
						value = StringBaseHexToUInt(strTemp);
						// For example, a frequency word of 109 gives 4145146 / 109 = 38028 Hz, and
						// pulse_width becomes 10000000 / 38028 = 262, one carrier cycle in tenths
						// of a microsecond.
						CarrieFrequency = System.Convert.ToString(PRONTO_CLOCK / value) + "Hz";
						pulse_width = TEN_MICROSECONDS / (uint)CarrieFrequencyNumber;
						datastate ++;
					} break;
					case 2:
					{
						// datacode[2]
						numberofCode = StringBaseHexToUInt(strTemp);
						datastate ++;
					} break;
					case 3:
					{
						// datacode[3]
						numberofRepeatCode = StringBaseHexToUInt(strTemp);
						hex_8000 = 0;
						flag = 0;
						nextBlause = true;
						datacode0 = 0;
						datacode1 = 0;
						// With no once pairs, state 4 is skipped, and hex_8000 makes state 5 copy
						// each repeat pair into the code segment too, so the code segment is not
						// left empty.
						if (numberofCode==0)
						{
							hex_8000 = 0x8000;
							datastate ++;
						}
						datastate ++;
					} break;
					case 4:
					{
						if (nextBlause)
						{
							//high pulse
							datacode0 = StringBaseHexToUInt(strTemp);
							nextBlause = false;
						}
						else
						{
							//low pulse
							datacode1 = StringBaseHexToUInt(strTemp);
							nextBlause = true;

							m_Code.AddPulseStream((int)(datacode0*pulse_width), (int)(datacode1*pulse_width));  
							flag ++;
							if (flag >= numberofCode)
							{
								flag = 0;
								nextBlause = true;
								datacode0 = 0;
								datacode1 = 0;
								datastate ++;

								// The once pairs ended on the last token, so with no repeat pairs
								// declared the string is complete.
								if (i == n-1) // have no repeat Code
								{
									if (numberofRepeatCode == 0)
									{
										nullPulse = true;
									}
								}
							}
						}
					} break;
					case 5:
					{
						if (nextBlause)
						{
							//high pulse
							datacode0 = StringBaseHexToUInt(strTemp);
							nextBlause = false;
						}
						else
						{
							//low pulse
							datacode1 = StringBaseHexToUInt(strTemp);
							nextBlause = true;
							if (hex_8000 == 0x8000)
							{
								m_Code.AddPulseStream((int)(datacode0*pulse_width), (int)(datacode1*pulse_width));
							}
							m_RepeatCode.AddPulseStream((int)(datacode0*pulse_width), (int)(datacode1*pulse_width));
							flag ++;
							// Setting nullPulse also ends the outer loop, so any tokens after the
							// counted repeat pairs are not read.
							if (flag >= numberofRepeatCode)
							{
								nullPulse = true;
								datastate ++;
							}
						}
					} break;
					}
					strTemp = "";
				}
				else
				{
					strTemp += data[i];
				}
			}
			if (nullPulse)
			{
				// This string differs from STR_HEX_CODE, so ParseFormat maps it to FT_PULSED.
				// The flag below is set from whether any repeat pairs were read.
				Format = "HexCode";
				if (m_RepeatCode.Count == 0)
				{
					FormatFlags = STR_SINGLE;
				}
				else
				{
					FormatFlags = STR_SINGLE_REPEAT;
				}
				CarrieDutyCycle = "50.0%";
			}
			m_Code.Comment = " (High, Low) in 10ths of microseconds. ";
			m_RepeatCode.Comment = " (High, Low) in 10ths of microseconds. ";
			m_CodeToggle.Comment = " (High, Low) in 10ths of microseconds. ";
			m_RepeatCodeToggle.Comment = " (High, Low) in 10ths of microseconds. ";

			return nullPulse;
		}
		/// <summary>
		/// Encodes the key as HEADER_SIZE header words, the pair counts converted to carrier
		/// periods, and a checksum, all written as four-digit hex words separated by spaces. It
		/// also updates m_iRepeatTime and m_iRepeats as a side effect.
		/// </summary>
		public String BuildRawData()
		{
			int i;
			String strRslt = "";

			uint size;
			uint period;
			uint pulse_width;
			uint dummy;
			uint repeatTime;

			uint calFrequency;
			uint checkSum;

			ArrayList aData = new ArrayList();

			//size word
			size = (uint)(HEADER_SIZE + (2 * m_Code.Count) + (2 * m_RepeatCode.Count) + (2 * m_CodeToggle.Count) + (2 * m_RepeatCodeToggle.Count));
			aData.Add(size);

			//format word
			aData.Add((uint)(m_iFormat));

			//flags word
			aData.Add((uint)m_iFormatFlags);

			//carrier frequency word - when no carrier is given it is derived from the shortest pulse
			calFrequency = (uint)m_iCarrieFrequency;
			// m_iCarrieFrequency is -1 when no carrier was parsed, and the cast to uint turns that
			// into a huge value. So the signed value is tested here.
			if (m_iCarrieFrequency <= 0)
			{
				// Starts at 1000000 so that any shorter non-zero High or Low replaces it. For
				// example, a shortest value of 130 gives 10000000 / 130 = 76923, doubled to
				// 153846. With an empty code segment it stays 1000000, giving 10 * 2 = 20.
				uint pattern = 1000000;
				for(int j=0; j<m_Code.Count; j++)
				{
					IRPulseStream pulse = m_Code[j];
					if (0 < pulse.High && pulse.High < pattern)
					{
						pattern = (uint)pulse.High;
					}
					if (0 < pulse.Low && pulse.Low < pattern)
					{
						pattern = (uint)pulse.Low;
					}
				}
				calFrequency = TEN_MICROSECONDS / pattern;
				calFrequency *= 2;
			}
			// The frequency is stored in hundreds of Hz, so 38000 is written as 380.
			aData.Add(calFrequency / 100);
				
			//carrier period word in 10ths of microseconds
			period = TEN_MICROSECONDS / calFrequency;
			// Half a period, rounded up. FillPatternItem adds it so that durations round to the
			// nearest whole cycle. For example, period 263 gives 132.
			pulse_width = (period + 1)/2;
			aData.Add(period);

			//duty cycle word
			dummy = (uint)Math.Ceiling((double)m_dCarrieDutyCycle*(double)period/100);
			aData.Add(dummy);

			//the repeat time in milliseconds, taken from the first segment that has pulses
			if (m_Code.Count != 0)
			{
				repeatTime = m_Code.TotalTimeInMicroseconds()/1000;
			}
			else if (m_RepeatCode.Count != 0)
			{
				repeatTime = m_RepeatCode.TotalTimeInMicroseconds()/1000;
			}
			else if (m_CodeToggle.Count != 0)
			{
				repeatTime = m_CodeToggle.TotalTimeInMicroseconds()/1000;
			}
			else if (m_RepeatCodeToggle.Count != 0)
			{
				repeatTime = m_RepeatCodeToggle.TotalTimeInMicroseconds()/1000;
			}
			else
			{
				repeatTime = 0;
			}
			if (repeatTime != 0)
			{
				// Repeat time in milliseconds, reduced by 10 and scaled by 7/8. For example, 67 ms
				// gives 57 * 7 / 8 = 49. A segment of exactly 10 ms gives 0, which is replaced
				// with 10.
				repeatTime = (repeatTime - 10) * 7 / 8;
				if (repeatTime <= 0)
				{
					repeatTime = 10;
				}
				m_iRepeatTime = (int)repeatTime;
			}
			// The repeat count is 120 divided by the repeat time, with a floor of MIN_REPEATS. For
			// example, 35 gives 120/35 = 3. When every segment is empty, repeatTime stays 0 and
			// MIN_REPEATS is used instead.
			m_iRepeats = (repeatTime != 0) ? MIN_REPEAT_TIME / (int)repeatTime : MIN_REPEATS;
			if (m_iRepeats < MIN_REPEATS)
			{
				m_iRepeats = MIN_REPEATS;
			}
			aData.Add((uint)m_iRepeats);

			//reserved word
			dummy = 0;
			aData.Add(dummy);

			//reserved words
			for(i=0; i<MAX_RESERVED_WORDS; i++)
			{
				aData.Add(dummy);
			}

			//number of burst pairs in the codeBlast segment
			aData.Add((uint)m_Code.Count);

			//number of burst pairs in the repeatcodeBlast segment
			aData.Add((uint)m_RepeatCode.Count);

			//number of burst pairs in the codeBlastToggle segment
			aData.Add((uint)m_CodeToggle.Count);

			//number of burst pairs in the repeatcodeBlastToggle segment
			aData.Add((uint)m_RepeatCodeToggle.Count);

			//build the patterns by converting each pair to their sample counterpart
			FillPatterns(ref strRslt, ref aData, period, pulse_width, m_Code);
			FillPatterns(ref strRslt, ref aData, period, pulse_width, m_RepeatCode);
			FillPatterns(ref strRslt, ref aData, period, pulse_width, m_CodeToggle);
			FillPatterns(ref strRslt, ref aData, period, pulse_width, m_RepeatCodeToggle);

			//build the checksum - add them all and make sure it doesn't exceed 24bits!
			checkSum = GetChecksum(aData, 0, aData.Count);
			checkSum &= 0x00FFFFFF;
			aData.Add(checkSum);

			//build content - format in four byte ascii hex strings followed by a blank
			i = 0;
			strRslt = "";
			for (; i<aData.Count; i++)
			{
				uint temp = 0;
				uint val;
				// Entries are boxed uint values. Anything else is written as 0.
				if (aData[i].GetType() == temp.GetType())
				{
					val = (uint)aData[i];
				}
				else
				{
					val = 0;
				}
				strRslt += UIntToStringBaseHex(val);
				if (i < aData.Count - 1)
				{
					strRslt += " ";
				}
			}
			aData.Clear();
			aData = null;
			GC.Collect();
			return strRslt;
		}

		private void FillPatterns(ref String strData, ref ArrayList aData, uint period, uint pulse_width, IRCode pObj)
		{
			int i;
			int n;

			n = pObj.Count;
			for(i=0; i<n; i++)
			{
				FillPatternItem(ref strData, ref aData, period, pulse_width, pObj[i].High);
				FillPatternItem(ref strData, ref aData, period, pulse_width, pObj[i].Low);
			}
		}
		/// <summary>
		/// Converts a duration in tenths of a microsecond into a count of carrier periods, rounded
		/// to the nearest cycle. For example, (5600 + 132) / 263 = 21. A result of 0 becomes 1, so
		/// every High and Low takes at least one cycle.
		/// </summary>
		private void FillPatternItem(ref String strData, ref ArrayList aData, uint period, uint pulse_width, int pattern)
		{
			uint pulseCou;

			pulseCou = (uint)((pattern+(int)pulse_width)/(int)period);
			if (pulseCou == 0)
			{
				pulseCou = 1;
			}
			aData.Add(pulseCou);
		}

		/// <summary>
		/// Writes the length of the first code entry's byte stream, then each byte as its own
		/// four-digit hex word, all separated by spaces.
		/// </summary>
		public String BuildRS232RawData()
		{
			String strRslt = "";

			IRPulseStream pulse;

			pulse = m_Code[0];
			if (pulse != null)
			{
				int i;
				uint size;
				uint j;
				ArrayList aData = new ArrayList();

				//size word
				size = (uint)pulse.Length;
				aData.Add(size);

				//data bytes
				for(j=0; j<size; j++)
				{
					aData.Add((uint)pulse.Stream[j]);
				}

				//build content - format in four byte ascii hex strings followed by a blank
				i = 0;
				strRslt = "";
				for (; i<aData.Count; i++)
				{
					uint temp = 0;
					uint val;
					if (aData[i].GetType() == temp.GetType())
					{
						val = (uint)aData[i];
					}
					else
					{
						val = 0;
					}
					strRslt += UIntToStringBaseHex(val);
					if (i < aData.Count - 1)
					{
						strRslt += " ";
					}
				}
				aData.Clear();
				aData = null;
				GC.Collect();
			}			
			return strRslt;
		}
		/// <summary>
		/// Sums the entries from start up to but not including end, with uint wrap-around. Entries
		/// that are not uint count as 0. Callers mask the result to 24 bits.
		/// </summary>
		private uint GetChecksum(ArrayList aList, int start, int end)
		{
			int i;
			uint rslt = 0;

			for(i=start; i<end; i++)
			{
				uint val;
				uint temp = 0;
				if (aList[i].GetType() == temp.GetType())
				{
					val = (uint)aList[i];
				}
				else
				{
					val = 0;
				}
				rslt += val;
			}
			return rslt;
		}

		// convert blank separated ascii hex values into an uint array, one value = one element
		private void GetBufferInUintArray(ref ArrayList aList, String strData)
		{
			int i;
			String strTemp = "";
			String strBuf = "";
			strBuf = RemoveAllCarriageReturnAndNewLine(strData);
			strBuf = strBuf.Trim();
			for (i=0; i<strBuf.Length; i++)
			{
				if (strBuf[i] == ' ' || i == strBuf.Length-1) //the end character of each value
				{
					if (i == strBuf.Length-1)
					{
						strTemp += strBuf[i];
					}
					aList.Add(StringBaseHexToUInt(strTemp));
					strTemp = "";
				}
				else
				{
					strTemp += strBuf[i];
				}
			}
		}

		// delete all carriage return and new line (/n /r)
		private String RemoveAllCarriageReturnAndNewLine(String strData)
		{
			int i;
			String strBuf = "";
			for (i=0; i<strData.Length; i++)
			{
				if (strData[i]!='\n' && strData[i]!='\r')
				{
					strBuf += strData[i];
				}
			}
			return strBuf;
		}

		// convert an ascii hex digit into its value
		private int ByteHexToInt(byte data)
		{
			int value = 0;

			if ((byte)'0'<=data && data<=(byte)'9')
			{
				value = (int)(data - '0');
			}
			else if ((byte)'A'<=data && data<=(byte)'F')
			{
				value = (int)(data - 'A' + 0xA);
			}
			else if ((byte)'a'<=data && data<=(byte)'f')
			{
				value = (int)(data - 'a' + 0xa);
			}
			return value;
		}
		/// <summary>
		/// Each digit is shifted into place by its distance from the end. For example, "1A" gives
		/// (1 &lt;&lt; 4) | 0xA = 26. An empty string gives 0.
		/// </summary>
		public int StringBaseHexToInt(String strData)
		{
		 	int i;
			int rslt =0;
			int count = strData.Length-1;
			int val;

			for(i=0; i<strData.Length; i++)
			{
				val = ByteHexToInt((byte)strData[i]);
				val <<= (4 * count);
				rslt |= val;
				count--;
			}
			return rslt;
		}
		private uint StringBaseHexToUInt(String strData)
		{
			return (uint)StringBaseHexToInt(strData);
		}
		/// <summary>
		/// Writes only the low 16 bits, as four uppercase hex digits with leading zeros. For
		/// example, 380 becomes "017C".
		/// </summary>
		private String UIntToStringBaseHex(uint data)
		{
			String strRslt = "";

			strRslt += (char)IntToASCII((int)((data & 0xF000)>>12));
			strRslt += (char)IntToASCII((int)((data & 0x0F00)>>8));
			strRslt += (char)IntToASCII((int)((data & 0x00F0)>>4));
			strRslt += (char)IntToASCII((int)((data & 0x000F)));

			return strRslt;
		}
		/// <summary>
		/// Values 0 to 9 map to '0'..'9' and 10 to 15 map to 'A'..'F'. Anything else maps to '0'.
		/// </summary>
		private byte IntToASCII(int data)
		{
			if (0 <= data && data <= 9)
			{
				return (byte)(data + 0x30);
			}
			else if (10 <= data && data <= 15)
			{
				return (byte)(data + 'A' - 0xA);
			}
			return (byte)'0';
		}

		public enum PulseType
		{
			CODE,
			CODE_TOGGLE,
			CODE_REPEAT,
			TOGGLE_REPEAT
		}
		/// <summary>
		/// One pair laid out on screen. PulseStart and PulseEnd span the High part only in pixels,
		/// index is the pair's position within its own segment, and include is cleared when the
		/// pair is selected for deletion.
		/// </summary>
		public struct PixelsToPulses
		{
			public int High;
			public int Low;
			public int PulseStart;
			public int PulseEnd;
			public PulseType Type;
			public bool include;
			public int index;
		}
		/// <summary>
		/// Removes the pair at index from the segment named by type and returns the byte count that
		/// segment's RemovePulseStream reports.
		/// </summary>
		public int DeletePulse(int index, PulseType type)
		{
			int delBytes = 0;

			switch (type)
			{
				case PulseType.CODE:
					delBytes = m_Code.RemovePulseStream(index);
					break;
				case PulseType.CODE_REPEAT:
					delBytes = m_RepeatCode.RemovePulseStream(index);
					break;
				case PulseType.CODE_TOGGLE:
					delBytes = m_CodeToggle.RemovePulseStream(index);
					break;
				case PulseType.TOGGLE_REPEAT:
					delBytes = m_RepeatCodeToggle.RemovePulseStream(index);
					break;
			}
			return delBytes;
		}
		/// <summary>
		/// Marks every pair whose High span lies fully inside the pixel range. The marked struct is
		/// written back because the list holds boxed copies. The list is then walked backwards, so
		/// higher indices within a segment are deleted before lower ones and the stored indices
		/// stay valid during the pass.
		/// </summary>
		public int RemoveSelectedPulses(int startPixel, int endPixel)
		{
			int delBytes = 0;
			PixelsToPulses pixel2pulse;
			for(int index=0; index<m_PulseStreams.Count; index++)
			{
				pixel2pulse = (PixelsToPulses)m_PulseStreams[index];
				if (startPixel <= pixel2pulse.PulseStart && pixel2pulse.PulseEnd <= endPixel)
				{
					pixel2pulse.include = false;
					m_PulseStreams.RemoveAt(index);
					m_PulseStreams.Insert(index, pixel2pulse);
				}
			}
			for(int index=m_PulseStreams.Count-1; index>=0; index--)
			{
				pixel2pulse = (PixelsToPulses)m_PulseStreams[index];
				if (pixel2pulse.include == false)
				{
					delBytes += DeletePulse(pixel2pulse.index, pixel2pulse.Type);
				}
			}
			return delBytes;
		}
		/// <summary>
		/// Applies the adjustment to the final Low of one segment, checked in this order: repeat
		/// code toggle, repeat code, code toggle, and otherwise the code segment.
		/// </summary>
		public void AdjustWaveform(int total)
		{
			if (m_RepeatCodeToggle.Count > 0)
			{
				m_RepeatCodeToggle.AdjustFinalLow(total);
			}
			else if (m_RepeatCode.Count > 0)
			{
				m_RepeatCode.AdjustFinalLow(total);
			}
			else if (m_CodeToggle.Count > 0)
			{
				m_CodeToggle.AdjustFinalLow(total);
			}
			else
			{
				m_Code.AdjustFinalLow(total);
			}
		}
		/// <summary>
		/// Maps every pair to pixels in the order code, repeat code, code toggle, repeat code
		/// toggle. width_buf runs on across segments while index restarts at 0 for each, matching
		/// the indices DeletePulse expects. Start and end are width * elapsed / total, computed in
		/// long to avoid overflow. For example, width 500, total 100000 and High 5600 at elapsed 0
		/// give pixels 0 to 28.
		/// </summary>
		public void GetPulsesToPixels(int width)
		{
			int total;
			uint totalTime;
			int width_buf;
			int index_buf;
			PixelsToPulses pixel2pulse;
			IRPulseStream pulse = new IRPulseStream();

			totalTime = TotalTimeInMicroseconds();
			// The total is in microseconds while the pairs are in tenths, so it is scaled by 10 to
			// use the same unit.
			totalTime *= 10;
			total = (int)totalTime;
			width_buf = 0;
			index_buf = 0;
			m_PulseStreams.Clear();
			if (m_Code.PulseStream.Count > 0)
			{
				foreach (object item in m_Code.PulseStream)
				{
					pulse = item as IRPulseStream;
					pixel2pulse.High		= pulse.High;
					pixel2pulse.Low			= pulse.Low;
					pixel2pulse.PulseStart	= (int)((long)width * width_buf / total);
					pixel2pulse.PulseEnd	= (int)((long)width * (width_buf + pulse.High) / total);
					pixel2pulse.Type		= PulseType.CODE;
					pixel2pulse.include		= true;
					width_buf				+= (pulse.High + pulse.Low);
					pixel2pulse.index		= index_buf ++;
					// The struct is boxed on Add, so reusing the local variable for the next pair
					// leaves this entry unchanged.
					m_PulseStreams.Add(pixel2pulse);
				}
			}
			if (m_RepeatCode.PulseStream.Count > 0)
			{
				index_buf = 0;
				foreach (object item in m_RepeatCode.PulseStream)
				{
					pulse = item as IRPulseStream;
					pixel2pulse.High		= pulse.High;
					pixel2pulse.Low			= pulse.Low;
					pixel2pulse.PulseStart	= (int)((long)width * width_buf / total);
					pixel2pulse.PulseEnd	= (int)((long)width * (width_buf + pulse.High) / total);
					pixel2pulse.Type		= PulseType.CODE_REPEAT;
					pixel2pulse.include		= true;
					pixel2pulse.index		= index_buf ++;
					width_buf				+= (pulse.High + pulse.Low);
					m_PulseStreams.Add(pixel2pulse);
				}
			}
			if (m_CodeToggle.PulseStream.Count > 0)
			{
				index_buf = 0;
				foreach (object item in m_CodeToggle.PulseStream)
				{
					pulse = item as IRPulseStream;
					pixel2pulse.High		= pulse.High;
					pixel2pulse.Low			= pulse.Low;
					pixel2pulse.PulseStart	= (int)((long)width * width_buf / total);
					pixel2pulse.PulseEnd	= (int)((long)width * (width_buf + pulse.High) / total);
					pixel2pulse.Type		= PulseType.CODE_TOGGLE;
					pixel2pulse.include		= true;
					pixel2pulse.index		= index_buf ++;
					width_buf				+= (pulse.High + pulse.Low);
					m_PulseStreams.Add(pixel2pulse);
				}
			}
			if (m_RepeatCodeToggle.PulseStream.Count > 0)
			{
				index_buf = 0;
				foreach (object item in m_RepeatCodeToggle.PulseStream)
				{
					pulse = item as IRPulseStream;
					pixel2pulse.High		= pulse.High;
					pixel2pulse.Low			= pulse.Low;
					pixel2pulse.PulseStart	= (int)((long)width * width_buf / total);
					pixel2pulse.PulseEnd	= (int)((long)width * (width_buf + pulse.High) / total);
					pixel2pulse.Type		= PulseType.TOGGLE_REPEAT;
					pixel2pulse.include		= true;
					pixel2pulse.index		= index_buf ++;
					width_buf				+= (pulse.High + pulse.Low);
					m_PulseStreams.Add(pixel2pulse);
				}
			}
			pulse.Dispose();
		}
	}
}
