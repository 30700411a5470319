/*
 * Parses one Showcase work-list XML into Informations: a header built from formRevision,
 * createTime and the presence of a sample element, plus one Information from the info element with
 * its source entries. Parsing happens on the first GetInformations call, and the result is kept in
 * _Informations for later calls. For sample lists, stored relative paths are joined to the sample
 * root path. The comparers order files by ScenarioPriority and then newest createTime, by newest
 * createTime alone, or by WorkMonth ascending. CompareCreateTime and CompareTo read _Informations
 * directly, so both files must have been through GetInformations first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.IO;

namespace Selnevel.QuickMenu.Xml.Showcase.WorkList
{
	/// <summary>
	/// Showcaseリストの情報一覧
	/// </summary>
	public class Informations : SortedList<int, Showcase.Information>
	{
		/// <summary>
		/// リストヘッダ
		/// </summary>
		public Header Header { get; set; }

		/// <summary>
		/// リスト要素
		/// </summary>
		public Information Information { get; set; }
	}

	/// <summary>
	/// Showcase要素情報
	/// </summary>
	public class Information
	{
		/// <summary>
		/// 制作物固有ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// サンプル
		/// </summary>
		public bool IsSample { get; set; }

		/// <summary>
		/// サンプル表示優先順(1～)
		/// </summary>
		public int ScenarioPriority { get; set; }

		/// <summary>
		/// 制作物種別
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// 制作者名
		/// </summary>
		public List<string> PersonNames { get; set; }

		/// <summary>
		/// 登録イベント名(任意入力)
		/// </summary>
		public string EventName { get; set; }

		/// <summary>
		/// 制作年月
		/// </summary>
		public DateTime WorkMonth { get; set; }

		/// <summary>
		/// サムネイルファイル
		/// </summary>
		public string ThumbnailPath { get; set; }

		/// <summary>
		/// 編集元ドキュメント
		/// </summary>
		public string OriginalPath { get; set; }

		/// <summary>
		/// [launchMainAppInfo]の値を保持
		/// </summary>
		public string LaunchMainAppInfo { get; set; }

		/// <summary>
		/// ソース情報一覧
		/// </summary>
		public List<Showcase.Information> SourceInformations { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Information()
		{
			// Lists start empty so parsing can add to them without null checks.
			this.PersonNames = new List<string>();
			this.SourceInformations = new List<Showcase.Information>();
			this.SourceInformations.Sort();
		}
	}

	/// <summary>
	/// ShowCaseワークリストを解析するクラス
	/// #継承クラスに対してのインスタンスも保持しないので、IDisposableは実装しない
	/// </summary>
	public class File : Xml.Parser, IComparable
	{
		/// <summary>
		/// Null until GetInformations parses the file; after that it is reused for every call.
		/// </summary>
		private Informations _Informations;

		/// <summary>
		/// サンプルファイル格納先ルートパス
		/// </summary>
		private string _SampleFileRootPath;

		/// <summary>
		/// 当ファイルパス
		/// </summary>
		public string FilePath { get; private set; }

		/// <summary>
		/// 制作物固有IDを返す
		/// </summary>
		public string ID { get; private set; }

		/// <summary>
		/// ワークリストの各リンクファイルの存在を確認する
		/// </summary>
		public bool IsWorkListImageFilesExist
		{
			get
			{
				try
				{
					// Forces a parse, and any parse or IO exception makes the property return
					// false.
					Informations informations = this.GetInformations();
					// OriginalPath must be an existing directory, and ThumbnailPath and each
					// source's OriginalPath must be existing files. An empty source list passes.
					if (!System.IO.Directory.Exists(informations.Information.OriginalPath) ||
						!System.IO.File.Exists(informations.Information.ThumbnailPath))
					{
						return false;
					}
					foreach (var sourceInfo in informations.Information.SourceInformations)
					{
						if (!System.IO.File.Exists(sourceInfo.OriginalPath))
						{
							return false;
						}
					}
					
					return true;
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filePath">ワークリストファイル</param>
		/// <param name="sampleFileRootPath"> サンプルファイル格納先ルートパス</param>
		/// <param name="id">制作物固有ID</param>
		public File(string filePath, string sampleFileRootPath, string id)
		{
			this._SampleFileRootPath = sampleFileRootPath;
			this.LoadXml(filePath);
			this.FilePath = filePath;
			this.ID = id;
		}

		/// <summary>
		/// 情報一覧
		/// </summary>
		/// <returns></returns>
		public Informations GetInformations()
		{
			// The file is parsed once per instance, and later calls return the same object.
			if (this._Informations == null)
			{
				XmlElement element = (XmlElement)_Xml.SelectSingleNode("workList");
				this._Informations = new Informations();

				var sampleNode = element.SelectSingleNode("sample");
				// The sample flag is true when any sample element exists, whatever its content.
				this._Informations.Header = new Header(
					element.SelectSingleNode("formRevision").InnerText,
					element.SelectSingleNode("createTime").InnerText,
					sampleNode != null);

				// Only the first info child is parsed, and the header's sample flag decides
				// whether paths get the sample root.
				this._Informations.Information = GetInformation(element.SelectSingleNode("info") as XmlElement, this._Informations.Header.IsSample);
			}
			return this._Informations;
		}

		/// <summary>
		/// ShowCase情報を取得する
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="isSample"></param>
		/// <returns></returns>
		private Information GetInformation(XmlElement parent, bool isSample)
		{
			Information information = new Information();
			information.ID = this.ID;
			information.IsSample = isSample;
			// scenarioPriority is optional and keeps the int default 0 when absent or empty; a
			// non-numeric value throws FormatException.
			string attValue = parent.GetAttribute("scenarioPriority");
			if (!string.IsNullOrEmpty(attValue))
			{
				information.ScenarioPriority = int.Parse(attValue);
			}
			// The type attribute is mandatory; absent or empty throws XPathException.
			information.Type = parent.GetAttribute("type");
			if (string.IsNullOrEmpty(information.Type))
			{
				// typeは属性値なので、存在しない場合はエラー
				throw new XPathException();
			}

			// Blank personName texts are ignored; only non-empty ones are collected.
			foreach (XmlElement element in parent.SelectNodes("personName"))
			{
				string value = element.InnerText;
				if (!string.IsNullOrEmpty(value))
				{
					information.PersonNames.Add(value);
				}
			}
			// Checked after every personName is read, so an empty one is fine while another has a
			// value. Having no personName element at all passes.
			if (parent["personName"] != null && information.PersonNames.Count == 0)
			{
				throw new XPathException("personName not found");
			}

			// eventName is optional, but when it is present it must have text.
			XmlNode node = parent.SelectSingleNode("eventName");
			if (node != null)
			{
				information.EventName = node.InnerText;
				if (string.IsNullOrEmpty(information.EventName))
				{
					throw new XPathException("eventName not found");
				}
			}

			node = parent.SelectSingleNode("workMonth");
			try
			{
				// A missing workMonth makes node null, and the NullReferenceException is caught
				// just like unparseable text. Both fall back to the 1970-01-01 default.
				information.WorkMonth = DateTime.Parse(node.InnerText, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
			}
			catch 
			{
				information.WorkMonth = _DefaultDate;
			}

			node = parent.SelectSingleNode("thumbnailPath");
			// A missing thumbnailPath element throws NullReferenceException, while an empty one
			// throws XPathException.
			information.ThumbnailPath = node.InnerText;
			if (string.IsNullOrEmpty(information.ThumbnailPath))
			{
				throw new XPathException();
			}

			// サンプルの場合は、サンプルファイルルートパスを付加
			if (isSample && !string.IsNullOrEmpty(this._SampleFileRootPath))
			{
				// Path.Combine returns the second path unchanged when it is already rooted, so
				// absolute paths in sample lists are not prefixed.
				information.ThumbnailPath = System.IO.Path.Combine(this._SampleFileRootPath, information.ThumbnailPath);
			}

			node = parent.SelectSingleNode("originalPath");
			// originalPath follows the same rules as thumbnailPath: the element is required, it
			// must have text, and sample lists join it to the sample root.
			information.OriginalPath = node.InnerText;
			if (string.IsNullOrEmpty(information.OriginalPath))
			{
				throw new XPathException();
			}
			// サンプルの場合は、サンプルファイルルートパスを付加
			if (isSample && !string.IsNullOrEmpty(this._SampleFileRootPath))
			{
				information.OriginalPath = System.IO.Path.Combine(this._SampleFileRootPath, information.OriginalPath);
			}

			node = parent.SelectSingleNode("launchMainAppInfo");
			// launchMainAppInfo is required and must have text.
			information.LaunchMainAppInfo = node.InnerText;
			if (string.IsNullOrEmpty(information.LaunchMainAppInfo))
			{
				throw new XPathException();
			}

			// A missing src element passes null, and the outer catch in GetSourceInformations then
			// yields an empty list.
			information.SourceInformations = this.GetSourceInformations(parent.SelectSingleNode("src") as XmlElement, isSample);
			return information;
		}

		/// <summary>
		/// Showcase情報のソース情報一覧を取得する
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="isSample"></param>
		/// <returns></returns>
		private List<Showcase.Information> GetSourceInformations(XmlElement parent, bool isSample)
		{
			List<Showcase.Information> informationList = new List<Showcase.Information>();
			try
			{
				foreach (XmlElement element in parent.SelectNodes("info"))
				{
					try
					{
						// Each source entry is parsed on its own, so a bad entry is skipped
						// without losing the others.
						Showcase.Information info = Showcase.Manager.GetInformation(element, isSample);
						// サンプルの場合は、サンプルファイルルートパスを付加
						if (isSample && !string.IsNullOrEmpty(this._SampleFileRootPath))
						{
							info.OriginalPath = System.IO.Path.Combine(this._SampleFileRootPath, info.OriginalPath);
						}
						informationList.Add(info);
					}
					catch
					{
					}
				}
			}
			catch 
			{
			}
			// Sorting uses Showcase.Information.CompareTo, ascending DisplayOrder, so entries left
			// at the default -1 come before ordered ones.
			informationList.Sort();
			return informationList;
		}

		/// <summary>
		/// サムネイル一覧ファイル群:ファイルのソート(サンプル表示優先順、ファイル作成日)
		/// </summary>
		/// <param name="file1"></param>
		/// <param name="file2"></param>
		/// <returns></returns>
		internal static int ComparePriority(File file1, File file2)
		{
			// 優先順についてソート
			if (file1.GetInformations().Information.ScenarioPriority < file2.GetInformations().Information.ScenarioPriority)
			{
				// A lower ScenarioPriority sorts first; for example, priority 1 against 2 returns
				// -1. On a tie, the newer CreateTime comes first.
				return -1;
			}
			if (file2.GetInformations().Information.ScenarioPriority < file1.GetInformations().Information.ScenarioPriority)
			{
				return 1;
			}
			// 更新日時について降順ソート
			return file2.GetInformations().Header.CreateTime.CompareTo(file1.GetInformations().Header.CreateTime);
		}

		/// <summary>
		/// ファイルのソート(制作時間降順)
		/// </summary>
		/// <param name="file1"></param>
		/// <param name="file2"></param>
		/// <returns></returns>
		internal static int CompareCreateTime(File file1, File file2)
		{
			// 更新日時について降順ソート
			return file2._Informations.Header.CreateTime.CompareTo(file1._Informations.Header.CreateTime);
		}
		
		/// <summary>
		/// ファイルのソート(制作期間)
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			// Ascending WorkMonth, so files that fell back to 1970-01-01 sort ahead of dated ones.
			return this._Informations.Information.WorkMonth.CompareTo(((File)obj)._Informations.Information.WorkMonth);
		}

		#region フィールド
		/// <summary>
		/// 制作年月が取得できなかったときのデフォルト制作日
		/// </summary>
		private static DateTime _DefaultDate = new DateTime(1970, 1, 1);
		#endregion
	}
}
