/*
 * Parses the LoginList file in the application folder into Residences. The result holds a version
 * and, for each residence id, its areas keyed by area id. Each area records whether each of the
 * MFP, SFP and SFS categories is supported.
 */
using System.IO;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.Cig
{
    using Application = Selnevel.QuickMenu.Utility.Application;

    public class File : Parser
    {
        public File()
        {
            LoadXml(Path.Combine(Application.FolderPath, "LoginList"));
        }

        public Residences GetCigResidences()
        {
            Residences residences = new Residences();
            XmlElement LoginInf = (XmlElement)_Xml.SelectSingleNode("login_inf");

            // The version text may be dot- or comma-separated and is parsed by Version's string
            // constructor.
            residences.Version = new Version(LoginInf.SelectSingleNode("version").InnerText);

            foreach (XmlElement Residence in LoginInf.SelectNodes("residence_set/residence"))
            {
                // A repeated residence id makes Dictionary.Add throw ArgumentException, whereas
                // the category parser skips duplicates.
                residences.Add(Residence.GetAttribute("id"), GetAreas(Residence));
            }
            return residences;
        }

        private Areas GetAreas(XmlElement ParentElement)
        {
            Areas Obj = new Areas();

            foreach (XmlElement Area in ParentElement.SelectNodes("area_set/area"))
            {
                Obj.Add(Area.GetAttribute("id"), GetArea(Area));
            }
            return Obj;
        }

        private Area GetArea(XmlElement ParentElement)
        {
            Area Obj = new Area();

            foreach (XmlElement Type in ParentElement.SelectNodes("type_set/type"))
            {
                // Only text exactly equal to "1" counts as Support; any other text, such as "01"
                // or " 1", becomes NotSupport.
                SupportType value = Type.InnerText == "1" ? SupportType.Support : SupportType.NotSupport;

                // A category missing from type_set keeps the default SupportType value. An unknown
                // CAT value is ignored, and a repeated CAT overwrites the earlier value.
                switch (Type.GetAttribute("CAT"))
                {
                    case "MFP":
                        Obj.SupportMFP = value;
                        break;

                    case "SFP":
                        Obj.SupportSFP = value;
                        break;

                    case "SFS":
                        Obj.SupportSFS = value;
                        break;

                    default:
                        break;
                }
            }
            return Obj;
        }
    }
}
