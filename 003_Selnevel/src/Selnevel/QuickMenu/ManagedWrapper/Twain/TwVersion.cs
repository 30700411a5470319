/*
 * Managed mirror of a TWAIN TW_VERSION record. SetData reads the native struct, the GetData pair
 * writes it back, and Clone makes a copy with its own Info string.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Twain
{
	public partial class TwVersion : ICloneable
	{
		// Member
		private ushort m_MajorNum;
		public ushort MajorNum
		{
			set { m_MajorNum = value; }
			get { return m_MajorNum; }
		}

		private ushort m_MinorNum;
		public ushort MinorNum
		{
			set { m_MinorNum = value; }
			get { return m_MinorNum; }
		}

		private ushort m_Language;
		public ushort Language
		{
			set { m_Language = value; }
			get { return m_Language; }
		}

		private ushort m_Country;
		public ushort Country
		{
			set { m_Country = value; }
			get { return m_Country; }
		}

		private string m_Info;
		public string Info
		{
			set { m_Info = value; }
			get { return m_Info; }
		}

		public TwVersion(TwVersion Source)
		{
			m_MajorNum = Source.m_MajorNum;
			m_MinorNum = Source.m_MinorNum;
			m_Language = Source.m_Language;
			m_Country = Source.m_Country;
			
			// string.Copy throws on null, so a default-constructed version needs SetData or Clear
			// before it can be copied.
			m_Info = string.Copy(Source.m_Info);
		}

		public TwVersion()
		{
		}

		public unsafe void GetData(TW_VERSION* Dest)
		{
			GetData(Dest, this);
		}

		public unsafe void SetData(TW_VERSION* Source)
		{
			m_MajorNum = Source->MajorNum;
			m_MinorNum = Source->MinorNum;
			m_Language = Source->Language;
			m_Country = Source->Country;

			// Info is read as a null-terminated 8-bit string in the system's default code page.
			m_Info = new string((sbyte*)Source->Info);
		}

		virtual public object Clone()
		{
			// Create a copy
			TwVersion Target = new TwVersion(this);

			//copy the object and return the copy
			return Target;
		}

		public TwVersion CastedClone()
		{
			return (Clone() as TwVersion);
		}

		public void Clear()
		{
			m_MajorNum = 0;
			m_MinorNum = 0;
			m_Language = 0;
			m_Country = 0;
			// Clear leaves Info empty rather than null, so copies made afterwards do not throw.
			m_Info = String.Empty;
		}
	}
}
