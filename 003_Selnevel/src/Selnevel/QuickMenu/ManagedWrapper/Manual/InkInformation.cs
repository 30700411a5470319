/*
 * Supplies the URL template for the ink information page; of the three templates here, it is the
 * only one that carries an HRI field.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Manual
{
    public class InkInformation : WebManual
    {
        public InkInformation(Defines.WebManualFunction function)
            : base(function)
        {
        }


        protected override string LoadUrlFormat() 
        {
            var Params = Defines.ParameterNames;
            // With & as argument 0, this yields the base address followed by
            // FNC=QM_INK&DEV=…&LNG=…&HRI=…, where each … is a placeholder name that MakeUrl
            // replaces later.
            return string.Format(
                    "{1}{2}{0}{3}{0}{4}{0}{5}",
                    "&",
                    "http://redirect.example/rd2.cgi?",
                    "FNC=QM_INK",
                    "DEV=%s".Replace("%s", Params[Defines.UrlParameter.Device]),
                    "LNG=%s".Replace("%s", Params[Defines.UrlParameter.Language]),
                    "HRI=%s".Replace("%s", Params[Defines.UrlParameter.HRI]));
        }
    }
}
