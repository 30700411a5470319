/*
 * Loads the web support XML whose path is stored under the local machine key
 * SOFTWARE\Selnevel\WSpt, value Path. GetResidences reads the version under websupport_inf, then
 * maps each residence id to its serverregion text. GetVersion reads only the version.
 * DeleteTemporaryFile removes a file with the same name from the Files folder under the
 * application data folder.
 */
using System;
using System.IO;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.WSpt
{
	public class File : Parser
	{
		public File()
		{
			String path = Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WSpt", "Path") as String;
			LoadXml(path);
		}

		public Residences GetResidences()
		{
			var ret = new Residences();

			XmlElement element = _Xml.SelectSingleNode("websupport_inf") as XmlElement;

			ret.Version = new Version(element.SelectSingleNode("version").InnerText);
			
			var areaInfos = element.SelectNodes("residence_set/residence");

			foreach (XmlNode area in areaInfos)
			{
				var areaInfo = area as XmlElement;
				// serverregion is required; if it is absent, NullReferenceException stops the
				// whole read.
				ret.Add(areaInfo.GetAttribute("id"), areaInfo.SelectSingleNode("serverregion").InnerText);
			}
			return ret;
		}

		public Version GetVersion()
		{
			Residences residences = new Residences();
			XmlElement element = _Xml.SelectSingleNode("websupport_inf") as System.Xml.XmlElement;
			return new Version(element.SelectSingleNode("version").InnerText);
		}

		public static void DeleteTemporaryFile()
		{
			string tempDir = Path.Combine(Utility.Application.ApplicationDataFolderPath, "Files");
			if (Directory.Exists(tempDir))
			{
				// Only the file name from the registry path is used; File.Delete does nothing if
				// the file is absent.
				string filename = Path.GetFileName(Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WSpt", "Path") as String);
				string filepath = Path.Combine(tempDir, filename);
				System.IO.File.Delete(filepath);
			}
		}
	}
}
