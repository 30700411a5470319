using System ;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class EID
			{
				// The SDK's entry points, loaded from its module
				private unsafe delegate* unmanaged[Stdcall]<char*, void**, int> m_pfnCIJSM_Open;
				private unsafe delegate* unmanaged[Stdcall]<void*, int> m_pfnCIJSM_Close;
				private unsafe delegate* unmanaged[Stdcall]<void*, uint, int*, int> m_pfnCIJSM_QuerySupportEid;
				private unsafe delegate* unmanaged[Stdcall]<void*, uint, int> m_pfnCIJSM_ExecuteEid;

				/// <summary>
				/// It closes the printer opened through the SDK.
				/// </summary>
				public unsafe void Close()
				{
					if (m_hCIJSM != null && m_pfnCIJSM_Close != null)
					{
						m_lLastErr = m_pfnCIJSM_Close(m_hCIJSM);
					}
					m_hCIJSM = null;
					m_strPrinterName = string.Empty;
				}

				private void Release()
				{
					Uninitialize();
				}
			}
		}
	}
}
