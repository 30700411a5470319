using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Cig
{
    /// <summary>
    /// 対応地域コレクション
    /// </summary>
    public class Areas : Dictionary<string, Area>
    {
    }
}
