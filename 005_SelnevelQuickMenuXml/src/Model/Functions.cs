using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// アプリケーション所有機能情報
    /// </summary>
    public class Functions : Dictionary<string, Function>
    {
    }
}
