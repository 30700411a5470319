using System;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    /// <summary>
    /// Current update state read from the update file.
    /// </summary>
    public class CurrentInfo
    {
        /// <summary>
        /// 最新更新日時
        /// </summary>
        public DateTime LastUpdate { get; set; }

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
        /// アプリケーション カテゴリ
        /// </summary>
        public AppCategory AppCategory { get; set; }
    }
}
