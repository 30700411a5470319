using System;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    /// <summary>
    /// Record of the last update: the device, the OS, the date, and the URLs of the related setting
    /// files.
    /// </summary>
    public class LastUpdate
    {
        /// <summary>
        /// デバイスモデルコード
        /// </summary>
        public String DeviceId { get; set; }

        /// <summary>
        /// デバイスモデルコード(シリアルNo.下2桁)
        /// </summary>
        public String DeviceCdType { get; set; }

        /// <summary>
        /// 対応OS
        /// </summary>
        public String Os { get; set; }

        /// <summary>
        /// 最終更新日時
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// 設定ファイル格納URL
        /// </summary>
        public String Url { get; set; }

        /// <summary>
        /// 専用TSAフィルター設定ファイル情報
        /// </summary>
        public SettingFileInfo Eid { get; set; }

        /// <summary>
        /// 最適プリンタ設定ファイル情報
        /// </summary>
        public SettingFileInfo Area { get; set; }

        /// <summary>
        /// リテールフォト検索ファイル情報
        /// </summary>
        public SettingFileInfo RetailPhoto { get; set; }
    }
}
