using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// Onlyメニュー表示単位定義
    /// </summary>
    public class Views : Dictionary<ViewType, Applications>
    {
    }
}
