/*
 * Residences keyed by id, with a reverse lookup from an area id to its residence.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Residence
{
	public class Residences : Dictionary<String, Residence>
	{
		/// <summary>
		/// Returns the first residence whose Areas contains the id, or null when none does.
		/// </summary>
		public Residence GetResidenceFromAreaID(String AreaID)
		{
			foreach(var kv in this)
			{
				if (kv.Value.Areas.ContainsKey(AreaID))
				{
					return kv.Value;
				}
			}
			return null;
		}
	}


	public class Residence
    {
        public Areas Areas { get; set; }
		public Dictionary<String, String> Name { get; set; }
    }
}
