/*
 * Parses an RSS 2.0 file into a Channel and its Items. It reads the standard elements plus
 * extension elements in a namespace bound to the SMEX_ORIGINAL prefix. The constructor must
 * register that namespace before any prefixed XPath query can resolve. GetChannel rejects any
 * other RSS version, fills optional channel fields, then builds items. An item that fails with
 * FormatException or NullReferenceException is dropped, and the remaining items are still
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Selnevel.QuickMenu.Xml.RSS
{
	public class Feed : Parser
	{
		#region Define Variables
		/// <summary>
		/// Binds the SMEX_ORIGINAL prefix; every prefixed SelectNodes or SelectSingleNode call must
		/// pass it.
		/// </summary>
		internal XmlNamespaceManager _NamespaceManager;

		private static String _NameSpaceWithOutSeperator = "SMEX_ORIGINAL";
		/// <summary>
		/// Used to build prefixed paths, for example "SMEX_ORIGINAL:period".
		/// </summary>
		private static String _NameSpace = _NameSpaceWithOutSeperator + ":";
		private Version _SupportVersion = new Version("2.0");
		#endregion Define Variables

		#region Define Methods
		public Feed(string filepath)
		{
			LoadXml(filepath);
			_NamespaceManager = new XmlNamespaceManager(_Xml.NameTable);
			_NamespaceManager.AddNamespace(_NameSpaceWithOutSeperator, @"http://www.selnevel.com/ns/rss/2010/08/ijrss");
		}
		/// <summary>
		/// Replaces zone abbreviations with numeric offsets so DateTime.Parse can read them, then
		/// returns UTC. For example "10:00:00 PST" becomes "10:00:00 -0800" and parses to 18:00
		/// UTC.
		/// </summary>
		private DateTime GetDateTime(String time)
		{
			Dictionary<String, String> rep = new Dictionary<string, string>()
			{
			 { "UT"   , "-0000" },
			 { "GMT"  , "-0000" },
			 { "EST"  , "-0500" },
			 { "EDT"  , "-0400" },
			 { "CST"  , "-0600" },
			 { "CDT"  , "-0500" },
			 { "MST"  , "-0700" },
			 { "MDT"  , "-0600" },
			 { "PST"  , "-0800" },
			 { "PDT"  , "-0700" },
			};
			foreach (var x in rep)
			{
				// Each key is a regex pattern, replaced wherever it occurs in the string, not only
				// as a whole word.
				Regex reg = new Regex(x.Key);
				time = reg.Replace(time, x.Value);
			}

			// An unparseable string throws FormatException: GetItems swallows it per item, but in
			// GetChannel it propagates.
			return DateTime.Parse(time, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal);
		}

		public Channel GetChannel(string ProviderName)
		{
			Channel channel = new Channel();

			XmlElement element = _Xml.SelectSingleNode("rss") as XmlElement;
			channel.Version = new Version(element.GetAttribute("version"));
			// Any version that does not compare as SAME to 2.0 stops parsing before the channel is
			// read.
			if (channel.Version.Compare(_SupportVersion) != Xml.Version.Status.SAME)
			{
				throw new NotSupportedException("バージョンが違います");
			}
			// The channel element is assumed present; without it the next lookup throws
			// NullReferenceException.
			element = element.SelectSingleNode("channel") as XmlElement;

			channel.ProviderName = ProviderName;
			XmlNode node = element.SelectSingleNode("title");
			// The channel's title, link, description, language and pubDate are optional and stay
			// unset when missing.
			if (node != null)
			{
				channel.Title = node.InnerText;
			}
			node = element.SelectSingleNode("link");
			if (node != null)
			{
				channel.Link = node.InnerText;
			}
			node = element.SelectSingleNode("description");
			if (node != null)
			{
				channel.Description = node.InnerText;
			}
			node = element.SelectSingleNode("language");
			if (node != null)
			{
				channel.Language = node.InnerText;
			}
			node = element.SelectSingleNode("pubDate");
			if (node != null)
			{
				channel.PubDate = GetDateTime(node.InnerText);
			}

			channel.Items = GetItems(element);

			return channel;
		}
		private List<Item> GetItems(XmlElement ParentElement)
		{
			List<Item> items = new List<Item>();
			XmlNodeList itemNodeList = ParentElement.SelectNodes("item");
			foreach (XmlNode itemNode in itemNodeList)
			{
				// A bad item is skipped on its own, so one malformed entry does not lose the rest
				// of the feed.
				try
				{
					XmlElement element = itemNode as XmlElement;
					items.Add(GetItem(element));
				}
				catch (FormatException)
				{
				}
				catch (NullReferenceException)
				{
				}
			}
			return items;
		}
		private Item GetItem(XmlElement element)
		{
			// description, pubDate and title are required here; a missing one throws
			// NullReferenceException, which drops the item.
			Item item = new Item()
			{
				Description = element.SelectSingleNode("description").InnerText,
			};
			var node = element.SelectSingleNode("link");
			if (node != null)
			{
				item.Link = node.InnerText;
			}
			item.PubDate = GetDateTime(element.SelectSingleNode("pubDate").InnerText);
			// The title is prefixed with the publication date in local short-date form, so PubDate
			// must be set first.
			item.Title = item.PubDate.ToLocalTime().ToShortDateString() + " " + element.SelectSingleNode("title").InnerText;
			node = element.SelectSingleNode(_NameSpace + "period", _NamespaceManager);
			if (node != null)
			{
				item.Period = GetDateTime(node.InnerText);
			}

			item.Filters = GetFilters(element);
			item.LinkOption = GetLinkOption(element);
			node = element.SelectSingleNode(_NameSpace + "link", _NamespaceManager);
			if (node != null)
			{
				item.SmexLink = node.InnerText;
			}
			node = element.SelectSingleNode(_NameSpace + "description", _NamespaceManager);
			if (node != null)
			{
				item.SmexDescription = node.InnerText;
			}
			return item;
		}
		/// <summary>
		/// Each SMEX_ORIGINAL:filter inside SMEX_ORIGINAL:target becomes one Filter with accept and
		/// exclude lists per field.
		/// </summary>
		private List<Filter> GetFilters(XmlElement ParentElement)
		{
			var filters = new List<Filter>();
			var targets = ParentElement.SelectNodes(_NameSpace + "target/" + _NameSpace + "filter", _NamespaceManager);

			foreach (XmlElement target in targets)
			{
				var filter = new Filter();
				filter.DeviceID = GetFilterConditions(target, "device", "exc_device");
				filter.DeviceCategory = GetFilterConditions(target, "category", "exc_category");
				filter.Area = GetFilterConditions(target, "area", "exc_area");
				filter.Region = GetFilterConditions(target, "region", "exc_region");
				// OS has no exclude node, so its Excludes list is always empty.
				filter.OS = GetFilterConditions(target, "os", null);

				filters.Add(filter);
			}
			return filters;
		}
		private FilterCondition GetFilterConditions(XmlElement element, String acceptNode, String excludeNode)
		{
			return new FilterCondition()
			{
				Accepts = GetFilterParams(element, acceptNode),
				Excludes = GetFilterParams(element, excludeNode),
			};
		}
		private List<string> GetFilterParams(XmlElement element, String NodeName)
		{
			var ret = new List<string>();
			// A null node name yields an empty list instead of querying.
			if (NodeName == null)
			{
				return ret;
			}
			var nodes = element.SelectNodes(_NameSpace + NodeName, _NamespaceManager);
			foreach (XmlNode node in nodes)
			{
				ret.Add(node.InnerText);
			}
			return ret;
		}
		private LinkOption GetLinkOption(XmlElement element)
		{
			LinkOption option = new LinkOption();
			element = element.SelectSingleNode(_NameSpace + "linkoption" , _NamespaceManager) as XmlElement;
			// Without a linkoption element a default option is returned.
			if (element == null)
			{
				return option;
			}
			// If linkoption exists but has no param child, this throws NullReferenceException and
			// the whole item is dropped.
			option.Parameter = element.SelectSingleNode(_NameSpace + "param" , _NamespaceManager).InnerText;
			
			return option;
		}
		#endregion Defined Methodes
	}
}
