/*
 * Maps integer keys to Reference entries. Each Reference pairs a registry key location with its
 * integer-keyed value names.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
    public class References : Dictionary<int, Reference>
    {
    }

    public class Reference
    {
        /// <summary>
        /// レジストリキー
        /// </summary>
        public String Location { get; set; }

        /// <summary>
        /// 参照先情報のリスト
        /// </summary>
        public Entries Entries { get; set; }
    }
}
