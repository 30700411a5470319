/*
 * Copies a TwIdentity into the native TW_IDENTITY the manager reads, field by field. Each of the
 * three names goes through TwVersion.CopyString, which cuts it to 33 bytes plus a terminator.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	public partial class TwIdentity
	{
		private static unsafe void GetData(TW_IDENTITY* Dest, TwIdentity Source)
		{
			Dest->Id = Source.m_Id;
			Source.m_Version.GetData(&Dest->Version);
			Dest->ProtocolMajor = Source.m_ProtocolMajor;
			Dest->ProtocolMinor = Source.m_ProtocolMinor;
			Dest->SupportedGroups = Source.m_SupportedGroups;
			TwVersion.CopyString(Dest->Manufacturer, Source.m_Manufacturer);
			TwVersion.CopyString(Dest->ProductFamily, Source.m_ProductFamily);
			TwVersion.CopyString(Dest->ProductName, Source.m_ProductName);
		}
	}
}
