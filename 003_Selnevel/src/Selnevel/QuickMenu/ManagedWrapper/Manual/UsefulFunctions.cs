/*
 * Supplies the URL template for the useful functions page; it differs from the detailed manual
 * template only in its FNC and CTN values.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Manual
{
    public class UsefulFunctions : WebManual
    {
        public UsefulFunctions(Defines.WebManualFunction function)
            : base(function)
        {
        }

        protected override string LoadUrlFormat() 
        {
            var Params = Defines.ParameterNames;
            // Yields the base address followed by
            // FNC=QM_LINK&OSV=…&DEV=…&LNG=…&CTN=UF%2Ffunctions.html. The %2F keeps the slash
            // encoded inside the query value, and each … is a placeholder name for MakeUrl.
            return string.Format(
                "{1}{2}{0}{3}{0}{4}{0}{5}{0}{6}",
                "&",
                "http://redirect.example/rd2.cgi?",
                "FNC=QM_LINK",
                "OSV=%s".Replace("%s", Params[Defines.UrlParameter.OSVersion]),
                "DEV=%s".Replace("%s", Params[Defines.UrlParameter.Device]),
                "LNG=%s".Replace("%s", Params[Defines.UrlParameter.Language]),
                "CTN=UF%2Ffunctions.html");
        }
    }
}
