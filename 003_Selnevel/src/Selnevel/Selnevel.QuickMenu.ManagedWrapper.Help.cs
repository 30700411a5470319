/*
 * Holds a help library handle and builds a help URL template. Close, Dispose() and the finalizer
 * all end in FreeLibrary, the finalizer going through Dispose(false).
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Runtime.ExceptionServices;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class Help : System.IDisposable
			{
			public unsafe Help()
			{
				m_hHelpLib = null;
				m_pHtmlHelp = null;
				m_dwCookie = 0u;
			}

			public void Close()
			{
				FreeLibrary();
			}

			public string LoadURLFormat()
			{
				object[] parts = new object[8];
				parts[0] = "&";
				parts[1] = "http://help-redirect.example/rd2.cgi?";
				parts[2] = "FNC=QM_HELP";
				parts[3] = "OSV=%s".Replace("%s", "%OSV%");
				parts[4] = "SFV=%s".Replace("%s", "%SFV%");
				parts[5] = "CTV=1.7".Replace("%s", "%CTV%");
				parts[6] = "LNG=%s".Replace("%s", "%LNG%");
				parts[7] = "CTN=QM%2FTop.html";
				// Index 0 is the separator, so parts 1 and 2 are joined directly and parts 3 to 7
				// each follow an ampersand. For example, parts[3] becomes OSV=%OSV%, so the result
				// keeps tokens such as %OSV% and %LNG%, matching values in Defines.ParameterNames.
				return string.Format("{1}{2}{0}{3}{0}{4}{0}{5}{0}{6}{0}{7}", parts);
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
			{
				FreeLibrary();
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			~Help()
			{
				Dispose(false);
			}

			private unsafe HINSTANCE__* m_hHelpLib;

			private uint m_dwCookie;
		}
	}
}}
