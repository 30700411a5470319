/*
 * Maps string keys to Caption entries and also carries a public StateKeys list of integers.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
	#region overwrite基本型

	public class Display : Dictionary<string, Caption> 
	{
		public List<int> StateKeys;

		public Display()
		{
		}
	}
	#endregion
}
