using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.WRtl
{
    /// <summary>
    /// WRTLマスタ
    /// </summary>
    public class Residences : Dictionary<string, Areas>
    {
        /// <summary>
        /// ライセンスに定義されているバージョン
        /// </summary>
        public Version Version { get; set; }
    }

    /// <summary>
    /// WRtl 対応地域リスト
    /// </summary>
    public class Areas : List<string>
    {
    }
}
