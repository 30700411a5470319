/*
 * Managed mirror of a TWAIN TW_IDENTITY record. SetData reads the native struct into the fields,
 * the GetData pair writes it back, and Clone makes a deep copy. The nested TwVersion goes through
 * its own SetData, Clear and Clone in the same way.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	public partial class TwIdentity : ICloneable
	{
		// Member
		private uint m_Id;

		public uint Id
		{
			get { return m_Id; }
			set { m_Id = value; }
		}

		private TwVersion m_Version;

		public TwVersion Version
		{
			get { return m_Version; }
			set { m_Version = value; }
		}

		private ushort m_ProtocolMajor;

		public ushort ProtocolMajor
		{
			get { return m_ProtocolMajor; }
			set { m_ProtocolMajor = value; }
		}

		private ushort m_ProtocolMinor;

		public ushort ProtocolMinor
		{
			get { return m_ProtocolMinor; }
			set { m_ProtocolMinor = value; }
		}

		private uint m_SupportedGroups;

		public uint SupportedGroups
		{
			get { return m_SupportedGroups; }
			set { m_SupportedGroups = value; }
		}

		private string m_Manufacturer;

		public string Manufacturer
		{
			set { m_Manufacturer = value; }
			get { return m_Manufacturer; }
		}

		private string m_ProductFamily;

		public string ProductFamily
		{
			set { m_ProductFamily = value; }
			get { return m_ProductFamily; }
		}

		private string m_ProductName;

		public string ProductName
		{
			set { m_ProductName = value; }
			get { return m_ProductName; }
		}

		/// <summary>
		/// Makes a deep copy: the version is cloned and the strings are copied. string.Copy throws
		/// on null, and the default constructor leaves the strings null, so the source must have
		/// been filled by SetData or Clear first.
		/// </summary>
		public TwIdentity(TwIdentity Source)
		{
			m_Id = Source.m_Id;
			m_Version = Source.m_Version.Clone() as TwVersion;
			m_ProtocolMajor = Source.m_ProtocolMajor;
			m_ProtocolMinor = Source.m_ProtocolMinor;
			m_SupportedGroups = Source.m_SupportedGroups;
			m_Manufacturer = string.Copy(Source.m_Manufacturer);
			m_ProductFamily = string.Copy(Source.m_ProductFamily);
			m_ProductName = string.Copy(Source.m_ProductName);
		}

		public TwIdentity()
		{
			// The version object is created here because SetData and Clear call into it without a
			// null check.
			m_Version = new TwVersion();
		}

		public unsafe void GetData(TW_IDENTITY* Dest)
		{
			GetData(Dest, this);
		}

		public unsafe void SetData(TW_IDENTITY* Dest)
		{
			m_Id = Dest->Id;
			m_Version.SetData(&Dest->Version);
			m_ProtocolMajor = Dest->ProtocolMajor;
			m_ProtocolMinor = Dest->ProtocolMinor;
			m_SupportedGroups = Dest->SupportedGroups;
			// Each name is read from the native buffer as a null-terminated 8-bit string and
			// converted using the system's default code page.
			m_Manufacturer = new string((sbyte*)Dest->Manufacturer);
			m_ProductFamily = new string((sbyte*)Dest->ProductFamily);
			m_ProductName = new string((sbyte*)Dest->ProductName);
		}

		virtual public object Clone()
		{
			// Create a copy
			TwIdentity Target = new TwIdentity(this);

			//copy the object and return the copy
			return Target;
		}

		public TwIdentity CastedClone()
		{
			// Returns the same copy that Clone makes, already typed as TwIdentity.
			return (Clone() as TwIdentity);
		}

		public void Clear()
		{
			m_Id = 0;
			// The version is cleared in place, so the same TwVersion object is kept.
			m_Version.Clear();
			m_ProtocolMajor = 0;
			m_ProtocolMinor = 0;
			m_SupportedGroups = 0;
			m_Manufacturer = String.Empty;
			m_ProductFamily = String.Empty;
			m_ProductName = String.Empty;
		}
	}
}
