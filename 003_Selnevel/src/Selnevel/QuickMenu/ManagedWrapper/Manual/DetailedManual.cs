/*
 * Supplies the URL template for the detailed manual page: a query string of FNC, OSV, DEV, LNG and
 * CTN fields.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Manual
{
    public class DetailedManual : WebManual
    {
        public DetailedManual(Defines.WebManualFunction function)
            : base(function)
        {
        }

        protected override string LoadUrlFormat() 
        {
            var Params = Defines.ParameterNames;
            // Argument 0 is the & separator, so the result is the base address followed by
            // FNC=QM&OSV=…&DEV=…&LNG=…&CTN=…. Each … is a placeholder name from
            // Defines.ParameterNames, left for WebManual.MakeUrl to fill in.
            return string.Format(
                    "{1}{2}{0}{3}{0}{4}{0}{5}{0}{6}",
                    "&",
                    "http://redirect.example/rd2.cgi?",
                    "FNC=QM",
                    "OSV=%s".Replace("%s", Params[Defines.UrlParameter.OSVersion]),
                    "DEV=%s".Replace("%s", Params[Defines.UrlParameter.Device]),
                    "LNG=%s".Replace("%s", Params[Defines.UrlParameter.Language]),
                    "CTN=CNT%2FTop.html");
        }
    }
}
