using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.RSS
{
    /// <summary>
    /// One news channel and its items.
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// 文書バージョン
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// 配信事業者
        /// </summary>
        public String ProviderName { get; set; }

        /// <summary>
        /// チャンネル名称
        /// </summary>
        public String Title { get; set; }
        
        /// <summary>
        /// 配信元リンク(URL)
        /// </summary>
        public String Link { get; set; }

        /// <summary>
        /// チャンネル概要
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// 言語
        /// </summary>
        public String Language { get; set; }

        /// <summary>
        /// 最終配信情報
        /// </summary>
        public DateTime PubDate { get; set; }

        /// <summary>
        /// 各コンテンツのRSS情報リスト
        /// </summary>
        public List<Item> Items { get; set; }
    }
}
