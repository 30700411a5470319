/*
 * Base for the update-XML parsers. Derived classes fill _FileNames per DeviceType before any path
 * is built. GetFilePath then returns {ApplicationDataFolderPath}\{folderName}\{optional
 * "_tmp_"}{file name}.
 */
using System.IO;
using System.Collections.Generic;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
	/// <summary>
	/// IJUpdateにより作成するXmlの基底パーサクラス
    /// IJUpdate生成物の場合、継承クラスでフィールドを初期化して使用する
	/// </summary>
	public class UpdateFileParser : Parser
	{
    	#region フィールド

		/// <summary>
		/// ファイル名
		/// </summary>
		protected Dictionary<DeviceType, string> _FileNames;

        /// <summary>
        /// テンポラリファイルの接頭辞
        /// </summary>
        protected const string TempolaryFilePrefix = "_tmp_";

        #endregion

		#region プロパティ

		/// <summary>
		/// ファイルパスの取得
        /// </summary>
        /// <param name="type">デバイスタイプ</param>
        /// <param name="isTemporaryFile">テンポラリファイルか</param>
        /// <param name="folderName">フォルダ名</param>
		/// <returns></returns>
		protected string GetFilePath(DeviceType type, bool isTemporaryFile, string folderName)
		{
			string filePath = Path.Combine(Utility.Application.ApplicationDataFolderPath, folderName);
			
			string fileName = string.Empty;
			if (isTemporaryFile) fileName = TempolaryFilePrefix;
			// A DeviceType missing from _FileNames throws KeyNotFoundException. For example,
			// Printer with the temporary flag and "Updatedate" gives
			// ...\Updatedate\_tmp_qm_updatedate_printer.xml.
			fileName += _FileNames[type];

			return Path.Combine(filePath, fileName);
		}

		#endregion
	}
}
