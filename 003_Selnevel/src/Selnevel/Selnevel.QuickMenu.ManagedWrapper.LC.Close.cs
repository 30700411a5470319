/*
 * Holds the LC library's entry points and closes the printer handle opened through them. The close
 * result is converted and stored as the last error.
 */
using System ;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class LC
			{
				// The LC library's entry points
				private unsafe delegate* unmanaged[Stdcall]<char*, void**, int> m_pfnLCOpenPrinter;
				private unsafe delegate* unmanaged[Stdcall]<void*, int> m_pfnLCClosePrinter;
				private unsafe delegate* unmanaged[Stdcall]<void*, uint*, int> m_pfnLCGetInkInfo;
				private unsafe delegate* unmanaged[Stdcall]<void*, char*, uint, int> m_pfnLCGetInkRegion;
				private unsafe delegate* unmanaged[Stdcall]<void*, char*, uint, int> m_pfnLCGetPrinterRegion;
				private unsafe delegate* unmanaged[Stdcall]<void*, uint, uint*, int> m_pfnLCGetDuplexPrintCount;

				/// <summary>
				/// It closes the printer opened through the LC library.
				/// </summary>
				public unsafe void ClosePrinter()
				{
					// Calls close only when both a handle and the close entry point exist.
					// Otherwise m_LastError keeps its earlier value.
					if (m_lhHandle != null && m_pfnLCClosePrinter != null)
					{
						m_LastError = ConvertWin32ErrorToErrorCode(m_pfnLCClosePrinter(m_lhHandle));
					}
					// The handle is cleared even when no close call was made, so a second
					// ClosePrinter makes no native call.
					m_lhHandle = null;
				}
			}
		}
	}
}
