using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    ///  適用地域定義
    /// </summary>
    public class CoverAreas : List<string>
    {
    }
}
