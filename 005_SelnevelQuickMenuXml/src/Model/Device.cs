using System;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// Plain holder for one device's settings. ID and DisplayName can be set by any caller; the
    /// remaining values can only be set inside this assembly or by a subclass.
    /// </summary>
    public class Device
    {
        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 表示名称
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// モデル タイプ
        /// </summary>
        public string Type { get; protected internal set; }

        /// <summary>
        /// クリエイティブパークプレミアム対応状態
        /// </summary>
        public bool IsCreativeParkPremiumSupported { get; protected internal set; }

        /// <summary>
        /// TCPIP対応状態
        /// </summary>
        public bool IsTcpip { get; protected internal set; }

        /// <summary>
        /// ドライバ情報
        /// </summary>
        public Drivers Drivers { get; protected internal set; }
    }
}
