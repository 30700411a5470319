/*
 * Builds a showcase Information from one info element. displayOrder and scenarioPriority are
 * optional integers. type, originalPath and launchMainAppInfo are required; when one is empty,
 * XPathException is thrown so callers can skip the entry.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Security.Cryptography;
using WorkListInformations = Selnevel.QuickMenu.Xml.Showcase.WorkList.File;

namespace Selnevel.QuickMenu.Xml.Showcase
{
	class Manager
	{
		public static Information GetInformation(XmlElement parent, bool isSample)
		{
			Information info = new Information();

			info.IsSample = isSample;

			// displayOrder属性の読み込み
			string displayOrder = parent.GetAttribute("displayOrder");
			if (!string.IsNullOrEmpty(displayOrder))
			{
				// Non-numeric text such as "abc" throws FormatException; an absent attribute
				// leaves the default value.
				info.DisplayOrder = int.Parse(displayOrder);
			}

			// scenarioPriority属性の読み込み
			string priority = parent.GetAttribute("scenarioPriority");
			if (!string.IsNullOrEmpty(priority))
			{
				info.ScenarioPriority = int.Parse(priority);
			}

			// type属性の読み込み
			info.Type = parent.GetAttribute("type");

			// type属性無しは不正XML
			if (string.IsNullOrEmpty(info.Type))
			{
				throw new XPathException();
			}

			// originalPath要素の読み込み
			XmlElement element = parent.SelectSingleNode("originalPath") as XmlElement;
			// If the element is absent, this line throws NullReferenceException before the empty
			// check runs; that check only catches a present but empty element.
			info.OriginalPath = element.InnerText;

			// originalPath要素無しは不正XML
			if (string.IsNullOrEmpty(info.OriginalPath))
			{
				throw new XPathException("originalPath element not found");
			}

			// launchMainAppInfo要素の読み込み
			element = parent.SelectSingleNode("launchMainAppInfo") as XmlElement;
			info.LaunchMainAppInfo = element.InnerText;

			if (string.IsNullOrEmpty(info.LaunchMainAppInfo))
			{
				throw new XPathException("launchMainAppInfo element not found");
			}
			return info;
		}
	}
}
