/*
 * Loads CIM.xml from the CatInfo\Xml folder under the application folder and builds an Information
 * tree from it. The tree holds views keyed by ViewType; each view has language-keyed displays and
 * order-keyed categories, and each category holds order-keyed functions. The constructor loads the
 * file through the Parser base, so callers can check IsFileExists first. At every level, an
 * element whose key is already present is skipped, so the first occurrence in document order wins.
 */
using System.IO;
using System.Xml;

namespace Selnevel.QuickMenu.Xml.Category
{
    using Application = Selnevel.QuickMenu.Utility.Application;

    internal class File : Parser
    {
        /// <summary>
        /// The path is rebuilt from Application.FolderPath on every access.
        /// </summary>
        private static string FilePath
        {
            get { return Path.Combine(Application.FolderPath, "CatInfo", "Xml", "CIM.xml"); }
        }

        public static bool IsFileExists
        {
            get { return System.IO.File.Exists(FilePath); }
        }

        /// <summary>
        /// Name of the top-level element that GetInformation selects from _Xml.
        /// </summary>
        private readonly string _RootNode = "qm_category_inf";

        #region internalメソッド

        internal File()
        {
            LoadXml(FilePath);
        }

        internal Information GetInformation()
        {
            // The document must have qm_category_inf at its top level. Otherwise the cast yields
            // null and the following lookups throw.
            XmlElement rootElement = _Xml.SelectSingleNode(_RootNode) as XmlElement;

            Information information = new Information();
            information.Revision = rootElement.SelectSingleNode("revision").InnerText;

            information.OS = rootElement.SelectSingleNode("os").InnerText;

            Information categoryInformation = GetCategoryInformation(rootElement);

            return categoryInformation;
        }
        #endregion internal メソッド

        private Information GetCategoryInformation(XmlElement parentElement)
        {
            return new Information()
            {
                Revision = parentElement.SelectSingleNode("revision").InnerText,
                OS = parentElement.SelectSingleNode("os").InnerText,
                Views = GetViews(parentElement)
            };
        }

        private Views GetViews(XmlElement parentElement)
        {
            Views Obj = new Views();

            // Each view's id attribute is mapped to a ViewType by _Node.GetViewType. A later view
            // with the same ViewType is ignored.
            foreach (XmlElement viewElement in parentElement.SelectNodes("view_set/view"))
            {
                ViewType viewType = _Node.GetViewType(viewElement.GetAttribute("id"));
                if (Obj.ContainsKey(viewType))
                {
                    continue;
                }

                View view = new View();
                // The name element is optional for a view; when it is absent, view.Name stays
                // unset.
                XmlElement nameElement = viewElement.SelectSingleNode("name") as XmlElement;
                if (nameElement != null)
                {
                    view.Name = nameElement.InnerText;
                }
                view.Displays = GetDisplays(viewElement);
                view.Categories = GetCategories(viewElement);

                Obj.Add(viewType, view);
            }
            return Obj;
        }

        private Displays GetDisplays(XmlElement parentElement)
        {
            Displays Obj = new Displays();

            foreach (XmlElement stringElement in parentElement.SelectNodes("string_set/string"))
            {
                string lang = stringElement.GetAttribute("lang");
                // Only the first string element for each lang attribute is kept. Its label and
                // caption children are required, because a missing one makes SelectSingleNode
                // return null and InnerText throw.
                if (Obj.ContainsKey(lang))
                {
                    continue;
                }

                Display display = new Display();
                display.Label = stringElement.SelectSingleNode("label").InnerText;
                display.Caption = stringElement.SelectSingleNode("caption").InnerText;

                Obj.Add(lang, display);
            }
            return Obj;
        }

        private Categories GetCategories(XmlElement parentElement)
        {
            Categories Obj = new Categories();

            foreach (XmlElement categoryElement in parentElement.SelectNodes("category_set/category"))
            {
                // The order attribute must be an integer string, or int.Parse throws
                // FormatException. Example: categories with orders 2, 1, 2 give keys 2 and 1, and
                // key 2 holds the first order-2 category.
                int order = int.Parse(categoryElement.GetAttribute("order"));
                if (Obj.ContainsKey(order))
                {
                    continue;
                }

                Category category = new Category();
                category.Name = categoryElement.SelectSingleNode("name").InnerText;
                category.Displays = GetDisplays(categoryElement);
                category.Functions = GetFunctions(categoryElement);

                Obj.Add(order, category);
            }
            return Obj;
        }

        private Functions GetFunctions(XmlElement parentElement)
        {
            Functions Obj = new Functions();

            // Each func element carries the owning application in its app attribute and the
            // function ID as its text. Functions are keyed and deduplicated by order, as
            // categories are.
            foreach (XmlElement funcElement in parentElement.SelectNodes("func_set/func"))
            {
                int order = int.Parse(funcElement.GetAttribute("order"));
                if (Obj.ContainsKey(order))
                {
                    continue;
                }

                Function function = new Function();
                function.ApplicationID = funcElement.GetAttribute("app");
                function.ID = funcElement.InnerText;

                Obj.Add(order, function);
            }
            return Obj;
        }
    }
}
