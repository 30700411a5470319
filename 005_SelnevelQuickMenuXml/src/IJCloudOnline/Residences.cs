using System;
using System.Collections.Generic;
using Selnevel.QuickMenu.Xml;

namespace Selnevel.QuickMenu.Xml.IJCloudOnline
{
    /// <summary> 
    /// IJCloudOnline マスタ情報
    /// </summary>
    public class Residences : Dictionary<string, List<string>>
    {
        /// <summary>
        /// ライセンスに定義されているバージョン
        /// </summary>
        public Version Version { get; set; }
    }
}
