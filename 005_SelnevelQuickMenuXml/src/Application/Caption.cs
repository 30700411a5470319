/*
 * Holds a label and tooltip text pair, the value type of the Application Display map.
 */
using System;

namespace Selnevel.QuickMenu.Xml.Application
{
	public class Caption
	{
		public String Label { get; set; }
		public String ToolTip { get; set; }
	}
}
