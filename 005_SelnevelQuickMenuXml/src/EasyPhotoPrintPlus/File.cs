/*
 * Reads the EPPRNPLUSList file from the application folder at construction.
 * GetEasyPhotoPrintPlusResidences turns its rtl_inf root into Residences: a version plus each
 * residence id mapped to its list of area id strings. A missing rtl_inf or version element throws
 * NullReferenceException.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.EasyPhotoPrintPlus
{
	public class File : Parser
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public File()
		{
			this.LoadXml(System.IO.Path.Combine(Utility.Application.FolderPath, @"EPPRNPLUSList"));
		}

		/// <summary>
		/// EasyPhotoPrintPlus構成情報ファイルからEasyPhotoPrintPlus対象機種一覧を取得する
		/// </summary>
		/// <returns></returns>
		public Residences GetEasyPhotoPrintPlusResidences()
		{
			Residences residences = new Residences();
			
			// rtl_inf must be the document's root element, or dataElement is null.
			XmlElement dataElement = (XmlElement)this._Xml.SelectSingleNode("rtl_inf");
			residences.Version = new Version(dataElement.SelectSingleNode("version").InnerText);
			foreach (XmlElement residenceElement in dataElement.SelectNodes("residence_set/residence"))
			{
				residences.Add(residenceElement.GetAttribute("id"), GetAreas(residenceElement));
			}
			return residences;
		}

		/// <summary>
		/// 対象地域の取得
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private List<string> GetAreas(XmlElement ParentElement)
		{
			List<string> areas = new List<string>();
			// Area ids are kept exactly as written, with no case change, in the order they appear.
			foreach (XmlElement areaElement in ParentElement.SelectNodes("area_set/area"))
			{
				string area = areaElement.GetAttribute("id");
				areas.Add(area);
			}
			return areas;
		}
	}
}
