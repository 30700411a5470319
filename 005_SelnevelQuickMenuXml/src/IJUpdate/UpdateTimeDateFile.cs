/*
 * Reads the last-update record for the printer or the scanner from the Updatedate folder, using
 * either the local file or its "_tmp_" copy. GetLastUpdateInfo maps the lastupdate_inf root to a
 * LastUpdate holding device id, cd_type, os, url, date and three SettingFileInfo blocks (eid,
 * area, rtl). The private constructor only fills the file-name table, which lets the static
 * DeleteFiles reuse GetFilePath without loading any XML.
 */
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
	/// <summary>
	/// 更新日(ネットワーク上)のXmlを操作するクラス
	/// </summary>
	public class UpdateTimeDateFile : UpdateFileParser
	{
		#region メソッド
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private UpdateTimeDateFile()
		{
			//継承クラスの初期化
			_FileNames = new Dictionary<DeviceType, string>()
			{
				{ DeviceType.Printer, "qm_updatedate_printer.xml" },
				{ DeviceType.Scanner, "qm_updatedate_scanner.xml" },
			};
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="deviceType">デバイスタイプ</param>
		/// <param name="TempolaryFile">ローカルファイルかダウンロードファイルか</param>
		public UpdateTimeDateFile(DeviceType deviceType, bool TempolaryFile) : this()
		{
			// The private constructor runs first via this(), so _FileNames is ready before
			// GetFilePath looks up the device.
			string filePath = GetFilePath(deviceType, TempolaryFile, "Updatedate");
			this.LoadXml(filePath);
		}

		/// <summary>
		/// 最終更新状況を取得する
		/// </summary>
		/// <returns></returns>
		public LastUpdate GetLastUpdateInfo()
		{
			LastUpdate info = new LastUpdate();
			// Every element read here is required; a missing one makes SelectSingleNode return
			// null, and the next member access throws.
			XmlElement DataElement = (XmlElement)this._Xml.SelectSingleNode("lastupdate_inf");
			XmlElement DevicesElement = (XmlElement)DataElement.SelectSingleNode("device");
			info.DeviceId = DevicesElement.GetAttribute("id").ToString();
			info.DeviceCdType = DevicesElement.SelectSingleNode("cd_type").InnerText;
			info.Os = DataElement.SelectSingleNode("os").InnerText;
			info.Url = DataElement.SelectSingleNode("url").InnerText;
			// DateTime.Parse follows the current culture, and text it cannot read throws
			// FormatException.
			info.Date = System.DateTime.Parse(DataElement.SelectSingleNode("date").InnerText);
			info.Eid = GetSettingFileInfo(DataElement.SelectSingleNode("eid_inf"));
			info.Area = GetSettingFileInfo(DataElement.SelectSingleNode("area_inf"));
			info.RetailPhoto = GetSettingFileInfo(DataElement.SelectSingleNode("rtl_inf"));
			return info;
		}

		/// <summary>
		/// Each settings block needs both revision and url children.
		/// </summary>
		private SettingFileInfo GetSettingFileInfo(XmlNode node)
		{
			return new SettingFileInfo()
			{
				Revision = new Version(node.SelectSingleNode("revision").InnerText),
				Url = node.SelectSingleNode("url").InnerText
			};

		}

		/// <summary>
		/// ダウンロードするファイルを削除する
		/// </summary>
		public static void DeleteFiles()
		{
			// Built only for its table of file names; no file is loaded.
			UpdateTimeDateFile file = new UpdateTimeDateFile();
			// Both devices times both flags covers all four files: plain and "_tmp_" for printer
			// and scanner, and only files that exist are deleted.
			bool[] boolPattern = new bool[] { true, false };
			foreach (var pattern in file._FileNames)
			{
				foreach (bool temporaryFlag in boolPattern)
				{
					string filePath = file.GetFilePath(pattern.Key, temporaryFlag, "Updatedate");
					if (System.IO.File.Exists(filePath))
					{
						System.IO.File.Delete(filePath);
					}
				}
			}
		}
        #endregion
	}
}
