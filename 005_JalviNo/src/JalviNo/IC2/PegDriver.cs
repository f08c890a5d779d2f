/*
 * Converts a .bmp, .jpg or .gif image into a generated source file through the native PegIconDLL
 * functions, then hands that file's bytes back to the caller. GetPEG must run first: it sets the
 * temporary output path beside the image, deletes any old copy and makes the native calls in a
 * fixed order (initialize, inputs, outputs, name, convert). GetOutputFile then reads the file
 * whole and deletes it. The private helpers turn a text array of hex bytes into a byte buffer.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;

namespace JalviNo.IC2
{
	class PegDriver : IDisposable
	{
		const int ASCII = 0;
		const int BINARY = 1;

		string m_strOutputFilename;
		string m_strFilename;

		[DllImport("PegIconDLL.dll")]
		static extern void InitializePeg();

		[DllImport("PegIconDLL.dll")]
		static extern void PegIconInputs(string InPath, int TypeImage, int Palette);

		[DllImport("PegIconDLL.dll")]
		static extern void PegIconOutputs(string OutPath);

		[DllImport("PegIconDLL.dll")]
		static extern void SetPegIconName(string IconName);

		[DllImport("PegIconDLL.dll")]
		static extern bool ConvertIcon(int outFormat);

		public PegDriver()
		{
		}

        public void Dispose()
        {
        }

        public bool GetPEG(string strPath)
        {
            return GetPEG(strPath, true);
        }

		/// <summary>
		/// Returns false without touching the native library when the extension, ignoring case, is
		/// not .bmp, .jpg or .gif; these map to image types 0, 1 and 2, and the palette is 0 for a
		/// splash screen, otherwise 1. Output always goes to tmp.cpp in the image's folder, so each
		/// conversion there overwrites the previous one.
		/// </summary>
		public bool GetPEG(string strPath, bool splash_screen)
		{
			//Get the filename path
			string dir_name = Path.GetDirectoryName(strPath);
			//Get the filename
			string file_name = Path.GetFileNameWithoutExtension(strPath);
			//Get the extension
			string ext_name = Path.GetExtension(strPath);
			int type_image, palette;
			//Select a type
			if(ext_name.ToLower() == ".bmp")
			{
				type_image = 0;
			}
			else if(ext_name.ToLower() == ".jpg")
			{
				type_image = 1;
			}
			else if(ext_name.ToLower() == ".gif")
			{
				type_image = 2;
			}
			else
			{
				//Exit procedure
				return false;
			}
            //Select a type
            if (splash_screen == true)
            {
                palette = 0;
            }
            else
            {
                palette = 1;
            }
			//Select and output filename
			m_strOutputFilename = dir_name + "\\tmp.cpp";
			//Get the filename
			m_strFilename = Path.GetFileName(strPath);
			//Delete the file if exists
			File.Delete(m_strOutputFilename);
			//Initilaize the component
			InitializePeg();
			//Select a file type
			PegIconInputs(strPath, type_image, palette);
			//Set the output filename
			PegIconOutputs(m_strOutputFilename);
			//Set the converted filename
			SetPegIconName(file_name);
			//Convert to C file
			return ConvertIcon(BINARY);
		}

		/// <summary>
		/// Deletes the file after reading it, so a second call returns null and 0. Before any
		/// GetPEG call the path is null, File.Exists returns false, and the same null and 0 come
		/// back.
		/// </summary>
		public void GetOutputFile(out byte[] buffer, out long size, bool bIcon)
		{
			//Check if the file exists
			if(File.Exists(m_strOutputFilename) == true)
			{
				//Open the file 
				using(FileStream Stream = File.OpenRead(m_strOutputFilename))
				{
					//Get the length of the file
					size = Stream.Length;
					//Allocate memory for data
					buffer = new byte[size];
					//Read the entire file
					Stream.Read(buffer, 0, (int)size);
					//Close the file
					Stream.Close();
				}

				//Delete the temporary file
				File.Delete(m_strOutputFilename);
			}
			else
			{
				//Set default values
				buffer = null;
				size = 0;
			}
		}

        public string GetFilename
        {
            get
            {
                return m_strFilename;
            }
        }

		/// <summary>
		/// Works as a two-step state machine: step 0 reads the decimal count between [ and ], and
		/// step 1 collects hex tokens between { and }, skipping spaces, CR and LF. A token is
		/// stored when its comma is reached. Returns true only if the stored count equals the
		/// bracketed count; for [2] = {0x1A,0x5,} the bytes are 0x1A and 0x05 and size is 2.
		/// </summary>
		private bool ParseIcon(out byte[] buffer, out long size, byte[] bf, long sz)
		{
			long i, index;
			bool bStarted;
			byte opt;
			long total_size = 0;
			string str = "";          

			bool bRet = false;
			opt = 0;
			
			buffer	= new byte[sz];

			for (i = 0, index = 0 ,bStarted = false ;i < sz;i++)
			{
				switch(opt)
				{
					case 0:
						if(bStarted == true)
						{
							if(bf[i] == ']')
							{
								total_size = Convert.ToInt64(str);
								bStarted = false;
								str = "";
								index = 0;
								opt++;   
							}
							else
							{
								str +=(char)bf[i];
							}
						}
						else
						{
							if(bf[i] == '[')
							{
								bStarted = true;
								total_size = 0;
								str = "";
							}
						}
						break;

					case 1:    
						if(bf[i] != ' ' && bf[i] != 0x0A && bf[i] != 0x0D)  //Skip spaces, line feeds and carriage returns
						{
							if(bStarted == true)
							{
								if(bf[i] == '}')
								{
									bStarted = false;
									str = "";
									opt++;
								}
								else if(bf[i] == ',')                            
								{ 
									AddHexadecimal(ref buffer, str, index);
									str= "";
									index++;
								}
								else
								{
									str += (char)bf[i];
								}
							}
							else
							{
								if(bf[i] == '{')
								{
									bStarted = true;
									index = 0;
									str = "";
								}  
							}  
						}
						break;

					default:
						break;
				}
            }

			if(index == total_size)
			{
				size = index;
                bRet = true;
			}
			else
			{
				size = 0;
			}

			return bRet;
		}

		/// <summary>
		/// Drops the first two characters of the token, the 0x prefix, and reads one or two hex
		/// digits, so 0x5 gives 0x05 and 0x1A gives 26.
		/// </summary>
		private void AddHexadecimal(ref byte[] buffer, string data, long index)
		{
			byte DeltaMSB,DeltaLSB;
			string str = data.Substring(2, data.Length-2);

			if(str.Length == 1)
			{
				DeltaMSB = (byte)0;
				DeltaLSB = Chr2Hex(str[0]);
			}
			else
			{
				DeltaMSB = Chr2Hex(str[0]);
				DeltaLSB = Chr2Hex(str[1]);
			}

			buffer[index] = (byte)((DeltaMSB << 4) | DeltaLSB);
		}

		/// <summary>
		/// Maps 0-9, A-F and a-f to 0-15; any other character yields 0.
		/// </summary>
		private byte Chr2Hex(char data)
		{
			byte ret = 0;

			if ((char)'0' <= data)
			{
				if (data <= (char)'9')
				{
					ret = (byte)(data - '0');
				}
				else if((char)'A' <= data)
				{
					if (data <= (char)'F')
					{
						ret = (byte)(data - 'A' + 0x0A);
					}
					else if ((char)'a' <= data)
					{
						if (data <= (char)'f')
						{
							ret = (byte)(data - 'a' + 0x0A);
						}
					}
				}
			}

			return (byte)(ret & 0x0F);
		}

		private bool ParseSplashScreen(out byte[] buffer, out long size, byte[] bf, long sz)
		{
			buffer = null;
			size = 0;
			return false;
		}
	}
}
