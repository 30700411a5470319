/*
 * String constants for the residence registry key, its path value name, and AREA and RESIDENCE
 * names.
 */
using System;
using System.IO;

namespace Selnevel.QuickMenu.Xml.Residence
{
	public class Registry
	{
		public const String Path = @"SOFTWARE\Selnevel\WRes";
		public const String FilePath = "Path";

		public const String Area = "AREA";
		public const String Residence = "RESIDENCE";
	}
}
