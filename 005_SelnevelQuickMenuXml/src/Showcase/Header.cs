/*
 * Header of a showcase list: form revision, creation time and a sample flag. The parsing
 * constructor stores the time as UTC and falls back to _DefaultDate when parsing fails. The copy
 * constructor duplicates the revision string.
 */
using System;
using System.Globalization;

namespace Selnevel.QuickMenu.Xml.Showcase
{
	public class Header
	{
		public string FormRevision { get; set; }
		public DateTime CreateTime { get; set; }
		public bool IsSample { get; set; }

		public Header()
		{
		}

		public Header(string revision, string createTime, bool isSample)
		{
			FormRevision = revision;

			try
			{
				// Any exception from parsing, including a null string, selects _DefaultDate.
				CreateTime = DateTime.Parse(createTime,
												  CultureInfo.InvariantCulture,
												  DateTimeStyles.AdjustToUniversal);
			}
			catch
			{
				CreateTime = _DefaultDate; // 不正な日付文字列
			}
			IsSample = isSample;
		}
		public Header(Showcase.Header header)
		{
			// String.Copy throws ArgumentNullException if the source revision is null.
			FormRevision = String.Copy(header.FormRevision);
			CreateTime = header.CreateTime;
			IsSample = header.IsSample;
		}

		static DateTime _DefaultDate = new DateTime(1970, 01, 01);
	}
}
