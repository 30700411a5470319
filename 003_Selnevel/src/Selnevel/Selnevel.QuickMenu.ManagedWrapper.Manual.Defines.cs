/*
 * Holds URL parameter flags, web manual function codes, and a static table mapping each single
 * parameter flag to its placeholder token. The static constructor fills the table once, and the
 * private constructor blocks instances.
 */
using System ;
using System.Runtime;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Collections;
using System.Collections.Generic;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			namespace Manual
			{
				public sealed class Defines
				{
				[Flags]
    
				public enum UrlParameter : short
				{
					OSVersion = 1, // 0x1
					Device = 2, // 0x2
					Language = 4, // 0x4
					HRI = 8,
					None = 0,
				}
				public enum WebManualFunction : short
				{
					DetailedManual = 0,
					InkInformation = 1,
					UsefulFunctions = 2,
				}
				/// <summary>
				/// Only the four single flags have entries, so indexing with None or a combined
				/// value such as OSVersion | Language (1 | 4 = 5) throws KeyNotFoundException; look
				/// up each set bit separately.
				/// </summary>
				internal static System.Collections.Generic.IDictionary<UrlParameter, string> ParameterNames
				{
					get
					{
						return m_ParameterNames;
					}
				}

				private Defines()
				{
				}

				static Defines()
				{
					m_ParameterNames = new System.Collections.Generic.Dictionary<UrlParameter, string>();
					m_ParameterNames.Add(UrlParameter.OSVersion, "%OSV%");
					m_ParameterNames.Add(UrlParameter.Device, "%DEV%");
					m_ParameterNames.Add(UrlParameter.Language, "%LNG%");
					m_ParameterNames.Add(UrlParameter.HRI, "%HRI%");
				}

				private static readonly System.Collections.Generic.Dictionary<UrlParameter, string> m_ParameterNames;
			}
		}
	}
}
}
