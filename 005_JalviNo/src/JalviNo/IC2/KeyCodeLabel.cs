/*
 * Serializable value pair of a one-byte key code (0 to 255) and its text label.
 */
using System;
namespace JalviNo.IC2
{
	[Serializable]
	public struct KeyCodeLabel
	{
		public byte KeyCode;
		public string Label;
	}
}
