/*
 * Reads a feed list XML rooted at rss_inf into a FeedInfo with a revision and a provider type. For
 * each site element, it adds an entry keyed by the site's num attribute. Each entry maps language
 * codes to URLs: every url element's dst is paired with each lang listed under it.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.RSS
{
	internal class FeedList : Parser
	{
		#region Defined Methodes
		internal FeedList(string filepath)
		{
			LoadXml(filepath);
		}
		internal FeedInfo GetFeeds()
		{
			FeedInfo feeds = new FeedInfo();
			XmlElement element = _Xml.SelectSingleNode("rss_inf") as XmlElement;
			feeds.Revision = new Version(element.SelectSingleNode("revision").InnerText);
			feeds.ProviderType = element.SelectSingleNode("type").InnerText;
			var feedset = element.SelectNodes("site_set/site");
			foreach (XmlNode feed in feedset)
			{
				XmlElement feedElement = feed as XmlElement;
				// Add throws ArgumentException if two sites share the same num.
				feeds.Add(feedElement.GetAttribute("num"), GetLanguageAndUrl(feedElement));
			}

			return feeds;
		}
		private LanguageAndUrl GetLanguageAndUrl(XmlElement ParentElement)
		{
			LanguageAndUrl ret = new LanguageAndUrl();
			var urlSet = ParentElement.SelectNodes("url_set/url");
			foreach (XmlNode url in urlSet)
			{
				var urlElement = url as XmlElement;
				var dst = urlElement.SelectSingleNode("dst").InnerText;
				var langSet = urlElement.SelectNodes("lang_set/lang");
				foreach (XmlNode lang in langSet)
				{
					var langElement = lang as XmlElement;
					// A language repeated within one site throws ArgumentException, even across
					// different url elements.
					ret.Add(langElement.InnerText, dst);
				}
			}
			return ret;
		}
		#endregion Defined Methodes
	}
	public class FeedInfo : Dictionary<String, LanguageAndUrl>
	{
		public Version Revision;
		public String ProviderType;
	}
	public class LanguageAndUrl : Dictionary<String, String>
	{
	}
}
