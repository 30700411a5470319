using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    /// <summary>
    /// One updatable application. ManageUrl is keyed by language, and StopVersionList holds the
    /// versions whose service has ended.
    /// </summary>
    public class Application
    {
        /// <summary>
        /// アプリケーションID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// アプリケーション名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 対応バージョン
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        ///  アプリケーション管理ページURL
        /// </summary>
        public Dictionary<string, string> ManageUrl { get; set; }

        /// <summary>
        /// サービス停止対象バージョン情報
        /// </summary>
        public List<Version> StopVersionList { get; set; }
    }
}
