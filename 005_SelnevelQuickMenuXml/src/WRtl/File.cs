/*
 * Loads the retail-photo configuration from whichever file RetailPhotoFilePath selects. That is
 * the file named by the local-machine registry value SOFTWARE\Selnevel\WRtl\Path, unless a
 * strictly newer copy with the same file name exists in the user IJWSpt folder. GetResidences
 * reads the rtl_inf root into Residences: a version plus each residence id mapped to its
 * upper-cased area ids. Static helpers resolve that file name and path, and delete the copy under
 * the application-data Files folder.
 */
using System.Xml;
using Selnevel.QuickMenu.Utility;
using System.IO;

namespace Selnevel.QuickMenu.Xml.WRtl
{
	public class File : Parser
	{
        /// <summary>
        /// リテールフォト構成情報のデフォルトリージョン情報
        /// </summary>
        public const string Default = "DEFAULT";

        /// <summary>
		/// コンストラクタ
		/// </summary>
		public File()
		{
			// The file choice is worked out each time an instance is created, so a newer user copy
			// takes effect on the next construction.
			this.LoadXml(RetailPhotoFilePath);
		}

		/// <summary>
		/// リテールフォト構成情報ファイルからリテールフォト対象機種一覧を取得する
		/// </summary>
		/// <returns></returns>
		public Residences GetResidences()
		{
			Residences residences = new Residences();

			XmlElement dataElement = (XmlElement)this._Xml.SelectSingleNode("rtl_inf");
			// rtl_inf must be the root element, with a version child, or a NullReferenceException
			// follows.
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
		private Areas GetAreas(XmlElement ParentElement)
		{
			Areas areas = new Areas();
			foreach (XmlElement areaElement in ParentElement.SelectNodes("area_set/area"))
			{
				// Area ids are upper-cased, so "us" is stored as "US".
				string residenceData = areaElement.GetAttribute("id").ToUpper();
				areas.Add(residenceData);
			}
			return areas;
		}

		/// <summary>
		/// リテールフォト構成情報のバージョンを取得
		/// </summary>
		/// <returns></returns>
		public Version GetVersion()
		{
			Residences residences = new Residences();

			XmlElement dataElement = (XmlElement)this._Xml.SelectSingleNode("rtl_inf");
			// Reads only the version element of the already loaded file.
			return new Version(dataElement.SelectSingleNode("version").InnerText);
		}

        /// <summary>
        /// リテールフォト構成情報ファイルを削除する
        /// </summary>
        public static void DeleteTemporaryFile()
        {
            string tempPath = System.IO.Path.Combine(Utility.Application.ApplicationDataFolderPath, "Files");
			// Nothing is deleted when the Files folder does not exist. Inside it, the target is
			// the registry path's file name, and File.Delete does not throw when that file is
			// absent.
			if (Directory.Exists(tempPath))
			{
            	string fileNamePath = System.IO.Path.GetFileName(Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRtl", "Path", null) as string);
                string file = System.IO.Path.Combine(tempPath, fileNamePath);
                System.IO.File.Delete(file);
			}
        }

        /// <summary>
        /// リテールフォト構成情報ファイルの名前関連パス
        /// </summary>
        public static string RetailPhotoFileName
        {
            get
            {
            	// WRtlList is used when the registry value is empty or missing. Otherwise only the
            	// file-name part of the registry path is kept.
            	string FileName = @"WRtlList";
				string filePath = Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRtl", "Path", null) as string;
                if (!string.IsNullOrEmpty(filePath))
				{	
                    FileName = System.IO.Path.GetFileName(filePath);
				}
                return FileName;
            }
        }


		/// <summary>
		/// 適切なリテールフォト構成情報ファイルパスを取得する
		/// </summary>
        public static string RetailPhotoFilePath
        {
            get
            {
                string filepath = string.Empty;
                // The registry path is the default result, and the user copy replaces it only
                // after both version checks pass.
                string regPath = Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRtl", "Path", null).ToString();
                filepath = regPath;

                //ユーザーパス
                string targetFilePath = System.IO.Path.Combine(Utility.Application.ApplicationDataIJWSptFolderPath, RetailPhotoFileName);
                XmlDocument userDoc = readeXml(targetFilePath);

                string userversion = tryElementsByTagValue(userDoc, "version");

                // A missing or malformed user file, or one with no version element, keeps the
                // registry path.
                if (!string.IsNullOrEmpty(userversion))
                {
                    // System.Version needs two to four numeric parts, so a single part such as "3"
                    // throws ArgumentException.
                    System.Version verUser = new System.Version(userversion);

                    //レジストリパス
                    XmlDocument regDoc = readeXml(regPath);
                    string regversion = tryElementsByTagValue(regDoc, "version");

                    // When the registry file is missing or has no version, the registry path is
                    // still returned, even though the user copy has a version.
                    if (!string.IsNullOrEmpty(regversion))
                    {
                        System.Version verReg = new System.Version(regversion);
                        // Versions compare part by part as numbers: user 1.10.0 beats registry
                        // 1.2.0 because 10 > 2, while equal versions keep the registry path.
                        if (verUser.CompareTo(verReg) > 0)
                        {
                            filepath = targetFilePath;
                        }
                    }

                }

                return filepath;
            }
        }

        /// <summary>
        /// 指定したパスのXmlファイルを読み込む。
        /// </summary>
        /// <param name="xmlFilePath"></param>
        /// <returns></returns>
        private static XmlDocument readeXml(string xmlFilePath)
        {
            XmlDocument doc = null;
            // Returns null for a missing file or malformed XML; other IO errors propagate to the
            // caller.
            if (System.IO.File.Exists(xmlFilePath))
            {
                using (FileStream stream = new FileStream(xmlFilePath, FileMode.Open, FileAccess.Read))
                {
                    try
                    {
                        XmlTextReader reader = new XmlTextReader(stream);
                        // With the resolver cleared, external DTDs and entities referenced by the
                        // file are not fetched.
                        reader.XmlResolver = null;
                        doc = new XmlDocument();
                        doc.Load(reader);
                    }
                    catch (XmlException) { return null; }
                }
            }
            return doc;
        }

        /// <summary>
        /// 指定したXmlの指定したタグの内部文字列を取得する。
        /// </summary>
        /// <param name="document"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string tryElementsByTagValue(XmlDocument document, string name)
        {
            string ret = null;
            if (document != null)
            {
                // Searches the whole document, so the first version element in document order
                // wins, at any depth.
                XmlNodeList nodeList = document.GetElementsByTagName(name);
                if (nodeList != null && nodeList.Count > 0)
                {
                    ret = nodeList[0].InnerText;
                }
            }
            return ret;
        }
	}
}
