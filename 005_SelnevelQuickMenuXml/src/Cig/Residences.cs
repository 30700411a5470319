using System.Collections.Generic;

using Version = Selnevel.QuickMenu.Xml.Version;

namespace Selnevel.QuickMenu.Xml.Cig
{
    /// <summary>
    /// CIGマスタ情報
    /// </summary>
    public class Residences : Dictionary<string, Areas>
    {
        /// <summary>
        /// ライセンスに定義されているバージョン
        /// </summary>
        public Version Version { get; set; }
    }
}
