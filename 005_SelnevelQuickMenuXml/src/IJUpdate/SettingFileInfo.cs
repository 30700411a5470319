/*
 * Describes one settings file by revision and URL. IsValid reports true only when Url is neither
 * null nor empty.
 */
using System;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    public class SettingFileInfo
    {
        /// <summary>
        /// ドキュメントリビジョン
        /// </summary>
        public Version Revision { get; set; }

        /// <summary>
        /// 設定ファイル格納URL
        /// </summary>
        public String Url { get; set; }

        public bool IsValid
        {
            get { return (!String.IsNullOrEmpty( Url)); }
        }
    }
}
