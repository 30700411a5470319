/*
 * Loads LanguageList.xml from the application folder. GetLanguages reads the qm_language_inf
 * root's format and version, then builds one Language per language element, keyed by its id
 * attribute. Each Language is filled with lang-to-text entries from name_set/name, then gets
 * language_val, ds_language_val and name. Any of these required elements missing throws
 * NullReferenceException.
 */
using System.Xml;
using System.IO;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.Language
{
	/// <summary>
	/// 言語設定情報XMLファイルクラス
	/// </summary>
	public class File : Parser
	{
		/// <summary>
		/// コンストラクタ	
		/// </summary>
		public File()
		{
			this.LoadXml(System.IO.Path.Combine(Utility.Application.FolderPath, @"LanguageList.xml"));
		}

		/// <summary>
		/// 言語設定情報ファイルから言語設定対象言語一覧を取得する
		/// </summary>
		/// <returns></returns>
		public Languages GetLanguages()
		{
			Languages languages = new Languages();
			XmlElement dataElement = (XmlElement)this._Xml.SelectSingleNode("qm_language_inf");
			languages.Format = new Version(dataElement.SelectSingleNode("format").InnerText);
			languages.Version = new Version(dataElement.SelectSingleNode("version").InnerText);

			foreach (XmlElement languageElement in dataElement.SelectNodes("language_set/language"))
			{
				languages.Add(languageElement.GetAttribute("id"), GetLanguage(languageElement));
			}
			return languages;
		}

		/// <summary>
		/// 言語情報を取得する
		/// </summary>
		/// <param name="ParentElement">取得元となるノードの親ノード</param>
		/// <returns></returns>
		private Selnevel.QuickMenu.Xml.Language.Language GetLanguage(XmlElement ParentElement)
		{
			// GetCollection creates the Language instance from its type through Engine and adds
			// one entry per name element, keyed by its lang attribute.
			Selnevel.QuickMenu.Xml.Language.Language language = (Selnevel.QuickMenu.Xml.Language.Language)GetCollection(typeof(Selnevel.QuickMenu.Xml.Language.Language), ParentElement, "name_set/name", "lang");
			language.LanguageValue = ParentElement.SelectSingleNode("language_val").InnerText;
			language.LanguageValueForDeviceStage = ParentElement.SelectSingleNode("ds_language_val").InnerText;
			// "name" matches only a direct child, not the name elements inside name_set, so it
			// must exist separately.
			language.Name = ParentElement.SelectSingleNode("name").InnerText;
			return language;
		}
	}
}
