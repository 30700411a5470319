/*
 * Maps area id strings to string-keyed string maps, filled by Residence.File.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Residence
{
	public class Areas : Dictionary< String, Dictionary<String, String>>
	{

	}
}
