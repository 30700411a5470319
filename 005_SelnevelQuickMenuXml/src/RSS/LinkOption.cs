/*
 * Wraps the link option parameter string of an RSS item.
 */
using System;

namespace Selnevel.QuickMenu.Xml.RSS
{
    public class LinkOption
    {
        /// <summary>
        /// リンク可否パラメータ
        /// </summary>
        public String Parameter { get; set; }
    }
}
