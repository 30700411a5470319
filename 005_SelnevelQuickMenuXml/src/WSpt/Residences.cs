using System;
using System.Collections.Generic;
using Selnevel.QuickMenu.Xml;

namespace Selnevel.QuickMenu.Xml.WSpt
{
    /// <summary> 
    /// WSptマスタ情報
    /// </summary>
    public class Residences : Dictionary<string, string>
    {
        /// <summary>
        /// ライセンスに定義されているバージョン
        /// </summary>
        public Version Version { get; set; }
    }
}
