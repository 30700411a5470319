using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.RSS
{
    /// <summary>
    /// 表示条件情報クラス
    /// </summary>
    public class FilterCondition
    {
        /// <summary>
        /// 表示を含む条件リスト
        /// </summary>
        public List<String> Accepts;

        /// <summary>
        /// 表示を除外する条件リスト
        /// </summary>
        public List<String> Excludes;
    }

    /// <summary>
    /// フィルタクラス
    /// </summary>
    public class Filter
    {
        /// <summary>
        /// フィルタ条件のデバイスID
        /// </summary>
        public FilterCondition DeviceID { get; set; }

        /// <summary>
        /// フィルタ条件のデバイスカテゴリ
        /// </summary>
        public FilterCondition DeviceCategory { get; set; }

        /// <summary>
        /// フィルタ条件の利用地域
        /// </summary>
        public FilterCondition Region { get; set; }

        /// <summary>
        /// フィルタ条件の対応地域
        /// </summary>
        public FilterCondition Area { get; set; }

        /// <summary>
        /// フィルタ条件のOS種類
        /// </summary>
        public FilterCondition OS { get; set; }
    }
}
