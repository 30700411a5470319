using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// デバイス種別ごとのドライバ情報
    /// </summary>
    public class Drivers : Dictionary<DeviceType, List<string>>
    {
    }
}
