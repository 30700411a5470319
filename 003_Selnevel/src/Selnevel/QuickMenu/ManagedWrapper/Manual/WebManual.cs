/*
 * Base class for the manual pages. Each subclass returns a URL template whose values are
 * placeholder names from Defines.ParameterNames, and this class caches that template and fills it
 * in. UrlFormat, HasInkRegionParameter and MakeUrl each load the template on first use, so
 * LoadUrlFormat runs once per instance unless it returns null.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.ManagedWrapper.Manual
{
    public abstract class WebManual
    {
        protected Defines.WebManualFunction m_Function;
        /// <summary>
        /// Filled by the accessors rather than by the constructor, so the subclass's LoadUrlFormat
        /// never runs during construction.
        /// </summary>
        protected string m_UrlFormat;

        public Defines.WebManualFunction Function 
        {
            get 
            {
                return this.m_Function;
            }
        }
        public string UrlFormat 
        {
            get 
            {
                if (this.m_UrlFormat == null)
                {
                    this.m_UrlFormat = LoadUrlFormat();
                }
                return this.m_UrlFormat;
            }
        }

        protected abstract string LoadUrlFormat();

        public WebManual(Defines.WebManualFunction function) 
        {
            this.m_Function = function;
            this.m_UrlFormat = null;
        }

        protected static bool HasInkRegionParameter(string urlFormat) 
        {
            // True when the template contains the HRI placeholder name anywhere; a null or empty
            // template gives false.
            return (!string.IsNullOrEmpty(urlFormat) && (urlFormat.IndexOf(Defines.ParameterNames[Defines.UrlParameter.HRI]) != -1));
        }

        public bool HasInkRegionParameter()
        {
            if (this.m_UrlFormat == null)
            {
                this.m_UrlFormat = LoadUrlFormat();
            }
            string urlFormat = this.m_UrlFormat;
            // InkInformation's template holds the HRI placeholder, so it reports true here.
            return (!string.IsNullOrEmpty(urlFormat) && (urlFormat.IndexOf(Defines.ParameterNames[Defines.UrlParameter.HRI]) != -1));
        }

        protected string MakeUrl(string urlFormat, IDictionary<Defines.UrlParameter, string> values)
        {
            if (urlFormat == null)
            {
                // A null template cannot be filled; this case is also reached when LoadUrlFormat
                // returned null.
                throw new ArgumentNullException();
            }

            string result = urlFormat;

            // Every known placeholder is replaced, not only those in values. A missing key, a null
            // value or a null dictionary replaces the placeholder with an empty string. For
            // example, values that hold only Device leave OSV= and LNG= with nothing after them.
            foreach (Defines.UrlParameter parameter in Defines.ParameterNames.Keys)
            {
                string valueString = string.Empty;

                if ((values != null) && values.ContainsKey(parameter))
                {
                    if (values[parameter] != null)
                    {
                        valueString = values[parameter];
                    }
                }
                result = result.Replace(Defines.ParameterNames[parameter], valueString);
            }
            return result;
        }

        public string MakeUrl(IDictionary<Defines.UrlParameter, string> values)
        {
            if (this.m_UrlFormat == null)
            {
                this.m_UrlFormat = LoadUrlFormat();
            }
            string urlFormat = this.m_UrlFormat;
            return MakeUrl(urlFormat, values);
        }
    }
}
