/*
 * Releases the loaded help library and forgets its HtmlHelpW entry point, so both fields are null
 * afterward.
 */
using System ;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class Help
			{
				// HtmlHelpW of the help library
				private unsafe delegate* unmanaged[Stdcall]<HWND__*, char*, uint, uint, HWND__*> m_pHtmlHelp;

				private unsafe void FreeLibrary()
				{
					// The pointer is cleared before the module is freed, because it points into
					// that module.
					m_pHtmlHelp = null;
					if (m_hHelpLib != null)
					{
						NativeMethods.FreeLibrary(m_hHelpLib);
						m_hHelpLib = null;
					}
				}
			}
		}
	}
}
