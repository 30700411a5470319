using System.Runtime.InteropServices;

namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	/// <summary>
	/// TWAIN's TW_VERSION, as the data source manager lays it out.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct TW_VERSION
	{
		public ushort MajorNum;
		public ushort MinorNum;
		public ushort Language;
		public ushort Country;
		public fixed byte Info[34];
	}

	/// <summary>
	/// TWAIN's TW_IDENTITY, as the data source manager lays it out.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 2)]
	public unsafe struct TW_IDENTITY
	{
		public uint Id;
		public TW_VERSION Version;
		public ushort ProtocolMajor;
		public ushort ProtocolMinor;
		public uint SupportedGroups;
		public fixed byte Manufacturer[34];
		public fixed byte ProductFamily[34];
		public fixed byte ProductName[34];
	}
}
