namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	public partial class TwVersion
	{
		/// <summary>
		/// Copies Source into the native structure; Info is cut to the 33 bytes TW_STR32 holds.
		/// </summary>
		private static unsafe void GetData(TW_VERSION* Dest, TwVersion Source)
		{
			Dest->MajorNum = Source.m_MajorNum;
			Dest->MinorNum = Source.m_MinorNum;
			Dest->Language = Source.m_Language;
			Dest->Country = Source.m_Country;
			CopyString(Dest->Info, Source.m_Info);
		}

		/// <summary>
		/// Writes a TW_STR32 (34 bytes, null terminated) from a string.
		/// </summary>
		internal static unsafe void CopyString(byte* Dest, string Source)
		{
			byte[] bytes = System.Text.Encoding.Default.GetBytes(Source ?? string.Empty);
			int length = System.Math.Min(bytes.Length, 33);
			for (int i = 0; i < 34; i++)
			{
				Dest[i] = i < length ? bytes[i] : (byte)0;
			}
		}
	}
}
