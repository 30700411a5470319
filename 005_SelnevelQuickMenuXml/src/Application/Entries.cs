/*
 * Integer-keyed strings; MergedFunction reads key 1 as a registry value name.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
    public class Entries : Dictionary<int, string>
    {
    }
}
