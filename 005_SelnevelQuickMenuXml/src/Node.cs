/*
 * Translates between enum values and the strings used in XML attributes. The indexer maps a
 * DeviceType to its string, while GetDeviceType and GetViewType scan the tables for a matching
 * string. A string with no match falls back to DeviceType.None or ViewType.Small. For example, "0"
 * gives Large, while "1" and "9" both give Small.
 */
using System;
using System.Collections.Generic;
using Selnevel.QuickMenu;

namespace Selnevel.QuickMenu.Xml
{
    public class Node
    {
        private Dictionary<DeviceType, String> _Table = new Dictionary<DeviceType, string>()
        {
			{ DeviceType.Printer, "printer" },
			{ DeviceType.Scanner, "scanner" },
			{ DeviceType.None, "default" },
        };

		private Dictionary<ViewType, String> _ViewTable = new Dictionary<ViewType, string>()
        {
			{ ViewType.Large, "0" },
			{ ViewType.Small, "1" },
        };

        /// <summary>
        /// Replacing the table changes the indexer and GetDeviceType alike; view strings are not
        /// affected.
        /// </summary>
        public Dictionary<DeviceType, String> Table
        {
            get { return _Table; }
            set { _Table = value; }
        }
		internal String this[DeviceType device]
		{
			get
			{
				// Throws KeyNotFoundException for a device type not in the table.
				return _Table[device];
			}
		}

		internal DeviceType GetDeviceType(String device)
		{
			foreach (var kv in _Table)
			{
				if (kv.Value == device)
				{
					return kv.Key;
				}
			}

			return DeviceType.None;
		}
		internal ViewType GetViewType(String view)
		{
			foreach (var kv in _ViewTable)
			{
				if (kv.Value == view)
				{
					return kv.Key;
				}
			}

			return ViewType.Small;
		}
    }
}
