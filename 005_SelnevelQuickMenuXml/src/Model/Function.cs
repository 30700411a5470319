using System;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// Rules for one function: the lowest version it applies to, the regions it covers, and the
    /// devices it supports.
    /// </summary>
    public class Function
    {
        /// <summary>
        /// 機能ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 適用バージョン
        /// </summary>
        public Version LowVersion { get; set; }

        /// <summary>
        /// 適用地域
        /// </summary>
        public CoverAreas CoverAreas { get; set; }

        /// <summary>
        /// 適用デバイス
        /// </summary>
        public DeviceType SupportDevice { get; set; }
    }
}
