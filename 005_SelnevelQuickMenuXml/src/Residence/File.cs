/*
 * Loads the residence XML whose path is stored under the local machine key SOFTWARE\Selnevel\WRes,
 * value Path. GetResidences returns residences keyed by id, each with its areas and its names
 * built by GetIdAndName. GetVersion reads the version element under residence_inf.
 * DeleteTemporaryFile removes a file with the same name from the Files folder under the
 * application data folder.
 */
using System;
using System.IO;
using System.Xml;
using Reg = Selnevel.QuickMenu.Utility.Registry;
using App = Selnevel.QuickMenu.Utility.Application;

namespace Selnevel.QuickMenu.Xml.Residence
{
	public class File : Parser
	{
		public File()
		{
			String path = Reg.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRes", "Path") as String;
			LoadXml(path);
		}

		public Residences GetResidences()
		{
			Residences residences = new Residences();

			XmlElement parentElement;
			XmlNodeList areaInfos = _Xml.SelectNodes("/residence_inf/residence_set/residence");
			Residence residence;
			foreach (XmlNode areaInfo in areaInfos)
			{
				parentElement = areaInfo as XmlElement;
				residence = new Residence();
				residence.Areas = GetAreas(parentElement);
				residence.Name = GetIdAndName(parentElement, "name_set/name", "lang");
				// A repeated residence id makes Add throw ArgumentException.
				residences.Add(parentElement.GetAttribute("id"), residence);
			}
			return residences;
		}
		private Areas GetAreas(XmlElement ParentElement)
		{
			Areas areas = new Areas();
			XmlNodeList areaInfos = ParentElement.SelectNodes("area_set/area");
			foreach (XmlNode areaInfo in areaInfos)
			{
				XmlElement xmlElement = areaInfo as XmlElement;
				// A repeated area id within one residence makes Add throw ArgumentException.
				areas.Add(xmlElement.GetAttribute("id"), GetIdAndName(xmlElement, "name_set/name", "lang"));
			}
			return areas;
		}

		public Version GetVersion()
		{
			Residences residences = new Residences();
			XmlElement element = _Xml.SelectSingleNode("residence_inf") as System.Xml.XmlElement;
			return new Version(element.SelectSingleNode("version").InnerText);
		}
		public static void DeleteTemporaryFile()
		{
			string tempDir = Path.Combine(App.ApplicationDataFolderPath, "Files");
			if (Directory.Exists(tempDir))
			{
				// Only the file name from the registry path is used, so this deletes the copy in
				// the Files folder. File.Delete does nothing when that file does not exist.
				string filename = Path.GetFileName(Reg.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRes", "Path") as String);
				string filepath = Path.Combine(tempDir, filename);
				System.IO.File.Delete(filepath);
			}
		}
	}
}
