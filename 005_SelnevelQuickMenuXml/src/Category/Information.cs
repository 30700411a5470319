/*
 * Describes a category tree as plain data whose setters are limited to this assembly and
 * subclasses. Information holds a revision, an OS string and Views keyed by ViewType. Each View
 * holds its Displays and its Categories. Each Category holds its own Displays and its Functions.
 * Each Function points to an application and a function inside it by two string ids.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Category
{
	public class Information
	{

		public String Revision { get; protected internal set; }
		public String OS { get; protected internal set; }
		public Views Views { get; protected internal set; }
	}

	public class Views : Dictionary<ViewType, View>
	{
	}

	public class View
	{
		public String Name { get; protected internal set; }
		public Displays Displays { get; protected internal set; }
		public Categories Categories { get; protected internal set; }
	}

	public class Displays : Dictionary<String, Display>
	{
	}

	public class Display
	{
		public String Label { get; protected internal set; }
		public String Caption { get; protected internal set; }
	}

	/// <summary>
	/// Keyed by integer, so enumeration runs in ascending key order; duplicate keys cannot be
	/// added.
	/// </summary>
	public class Categories : SortedList<int, Category>
	{
	}

	public class Category
	{
		public String Name { get; protected internal set; }
		public Displays Displays { get; protected internal set; }
		public Functions Functions { get; protected internal set; }
	}

	/// <summary>
	/// Ascending integer keys fix the order in which MergedCategory walks the functions.
	/// </summary>
	public class Functions : SortedList<int, Function>
	{
	}

	public class Function
	{
		public String ApplicationID { get; protected internal set; }
		public String ID { get; protected internal set; }
	}
}
