using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.RSS
{
    /// <summary>
    /// 情報内容クラス
    /// </summary>
    public class Item : IComparable
    {
        /// <summary>
        /// 配信情報名称
        /// </summary>
        public String Title { get; set; }

        /// <summary>
        /// リンク(URL)
        /// </summary>
        public String Link { get; set; }
        
        /// <summary>
        /// 概要
        /// </summary>
        public String Description { get; set; }
        
        /// <summary>
        /// 該当情報の配信情報
        /// </summary>
        public DateTime PubDate { get; set; }

        /// <summary>
        /// フィルタのリスト
        /// </summary>
        public List<Filter> Filters { get; set; }
        
        /// <summary>
        /// RSS情報期限
        /// </summary>
        public DateTime Period { get; set; }

        /// <summary>
        /// リンク可否状態
        /// </summary>
        public LinkOption LinkOption { get; set; }
        
        /// <summary>
        /// リンク先URL
        /// </summary>
        public String SmexLink { get; set; }

        /// <summary>
        /// リンク先URL説明文
        /// </summary>
        public String SmexDescription { get; set; }

        #region IComparable

        /// <summary>
        /// 配信情報による比較を行います
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // Arguments are in reverse order, so sorting puts the newest PubDate first. obj must
            // be an Item, or the cast throws.
            return ((Item)obj).PubDate.CompareTo(PubDate);
        }

        #endregion IComparable
    }
}
