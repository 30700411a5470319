/*
 * Maps each DeviceType to the Views available for that device type.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    public class DeviceFunctions : Dictionary<DeviceType, Views>
    {
    }
}
