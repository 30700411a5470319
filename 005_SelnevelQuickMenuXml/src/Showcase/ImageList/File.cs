/*
 * Reads an imageList XML into an Informations collection. The header comes from formRevision and
 * createTime and is always marked non-sample. Each info element is turned into an Information by
 * Showcase.Manager.GetInformation. An entry is kept only when parsing succeeds and its
 * OriginalPath file exists on disk. The collection is sorted before it is returned.
 */
using System;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using ImageListFile = Selnevel.QuickMenu.Xml.Showcase.ImageList.File;
using ImageListInformations = Selnevel.QuickMenu.Xml.Showcase.Informations;

namespace Selnevel.QuickMenu.Xml.Showcase.ImageList
{
    public class File : Xml.Parser
	{
		#region Public Constructor
		public File(String filePath)
		{
			this.LoadXml(filePath);
		}
		#endregion Public Constructor

		#region Public Methodes
		public Showcase.Informations GetImageList()
		{
			Showcase.Informations showcase = new Showcase.Informations();
			var element = _Xml.SelectSingleNode("imageList") as XmlElement;
			showcase.Header = new Showcase.Header
			(
				element.SelectSingleNode("formRevision").InnerText,
				element.SelectSingleNode("createTime").InnerText,
				false
			);

			var list = element.SelectNodes("info");

			// Any exception for one entry skips only that entry.
			foreach (XmlElement node in list)
			{
				try
				{
					Showcase.Information information = Showcase.Manager.GetInformation(node, false);
					if (System.IO.File.Exists(information.OriginalPath))
					{
						showcase.Add(information);
					}
				}
				catch {}
			}
			showcase.Sort();
			return showcase;
		}
		#endregion Public Methodes
	}
}
