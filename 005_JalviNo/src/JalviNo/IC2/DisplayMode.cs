namespace JalviNo.IC2
{
	/// <summary>
	/// Values for HandheldKey.DisplayMode. -1 is a key not set yet, 0 a hidden key and 1 a key
	/// shown with its text label.
	/// </summary>
	public class DisplayMode
	{
		public const int TEXT = 1;
	}
}
