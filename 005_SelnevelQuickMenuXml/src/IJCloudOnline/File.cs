/*
 * Parses the IJCOList file in the application folder into Residences: a version and, for each
 * residence id, the list of its area ids in document order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Path = System.IO.Path;

namespace Selnevel.QuickMenu.Xml.IJCloudOnline
{
    using Application = Selnevel.QuickMenu.Utility.Application;

    public class File : Parser
    {
        public File()
        {
            LoadXml(Path.Combine(Application.FolderPath, "IJCOList"));
        }

        public Residences GetIJCloudOnlineResidences()
        {
            Residences Obj = new Residences();
            XmlElement RtlInf = (XmlElement)_Xml.SelectSingleNode("rtl_inf");

            // The version text is parsed into a Version, with parts separated by dots or commas.
            Obj.Version = new Version(RtlInf.SelectSingleNode("version").InnerText);

            foreach (XmlElement RtlRes in RtlInf.SelectNodes("residence_set/residence"))
            {
                // A repeated residence id makes Dictionary.Add throw ArgumentException.
                Obj.Add(RtlRes.GetAttribute("id"), GetAreas(RtlRes));
            }
            return Obj;
        }

        private List<string> GetAreas(XmlElement ParentElement)
        {
            List<string> Obj = new List<string>();

            foreach (XmlElement Area in ParentElement.SelectNodes("area_set/area"))
            {
                // Area ids come from the id attribute. Duplicate ids are kept, because the result
                // is a List.
                Obj.Add(Area.GetAttribute("id"));
            }
            return Obj;
        } 
    }
}
