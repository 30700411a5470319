using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Selnevel.QuickMenu.Xml.Cig
{
	/// <summary>
	/// Cig仕向地
	/// </summary>
	public class Residences : Dictionary<string, Areas>
	{
		/// <summary>
		/// バージョン
		/// </summary>
		public Utility.Version Version { get; set; }
	}

	/// <summary>
	/// Cig仕向地地域一覧
	/// </summary>
	public class Areas : Dictionary<string, Area>
	{
	}

	/// <summary>
	/// Cig仕向地地域
	/// </summary>
	public class Area
	{
		/// <summary>
		/// MFPの対応状況
		/// </summary>
		public SupportType SupportMFP { get; set; }

		/// <summary>
		/// SFPの対応状況
		/// </summary>
		public SupportType SupportSFP { get; set; }

		/// <summary>
		/// SFSの対応状況
		/// </summary>
		public SupportType SupportSFS { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		public Area()
		{
			// Every area starts out unsupported, and only explicit data changes that.
			SupportMFP = SupportType.Unsupported;
			SupportSFP = SupportType.Unsupported;
			SupportSFS = SupportType.Unsupported;
		}
	}
}
