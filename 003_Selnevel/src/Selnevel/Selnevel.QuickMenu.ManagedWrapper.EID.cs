using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Reflection;
using System.Resources;
using System.Runtime.Versioning;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class EID : System.IDisposable {
				/// <summary>
				/// It is an error code that it obtains normally from SDK or a method
				/// </summary>
				public enum Error
				{
				/// <summary>error that the version of SDK owned with the EID printer driver which you executed is different.</summary>
				SDKVersionMismatch = -2147483632,
				/// <summary>error that printer was disconnected because printing side power supply OFF. etc.</summary>
				SDKPrinterDisconnected = -2147483641,
				/// <summary>error that the state of the printer where the printer's power supply went on is offline etc.</summary>
				SDKQueueOffline = -2147483642,
				/// <summary>error that a printer does not correspond to bidirectional communication.</summary>
				SDKBidirectionalOff = -2147483643,
				SDKSMConfigfileUsed = -2147483644,
				/// <summary>error that connection port was not supported.</summary>
				SDKUnsupportPort = -2147483645,
				/// <summary>error that unauthorized value is passed as the argument of a functions.</summary>
				SDKInvalidParameter = -2147483646,
				/// <summary>method for which ANY error occurred</summary>
				SDKError = -2147483647,
				/// <summary>Success</summary>
				Success = 0,
			}
				/// <summary>
				/// A constructor
				/// </summary>
				public unsafe EID()
				{
					// Null handles and function pointers make IsOpened read false and let
					// Uninitialize skip every free.
					m_pszSDKModulePath = null;
					m_hSDK = null;
					m_hCIJSM = null;
					m_pfnCIJSM_Open = null;
					m_pfnCIJSM_Close = null;
					m_pfnCIJSM_QuerySupportEid = null;
					m_pfnCIJSM_ExecuteEid = null;
					// Starts as SDKError, not Success, until an operation records a result.
					m_lLastErr = (int)Error.SDKError;
				}

				/// <summary>
				/// It returns whether it is open
				/// </summary>
				public unsafe bool IsOpened
				{
					[return: MarshalAs(UnmanagedType.U1)]
					get
					{
						// Open requires both the loaded library and the session handle.
						return m_hSDK != null && m_hCIJSM != null;
					}
				}

				/// <summary>
				/// It returns printer name object that has already performed it open.
				/// </summary>
				/// <value>the name of the printer or an empty character string when it cannot acquire it</value>
				public string PrinterName
				{
					get
					{
						return m_strPrinterName;
					}
				}

				/// <summary>
				/// It returns the error code of the latest.
				/// </summary>
				/// <value>latest error code</value>
				public Error LastError
				{
					get
					{
						Error result;
						// TryParse alone accepts undefined numbers, so 5 would parse to (Error)5.
						// IsDefined sends those to SDKError.
						if (!System.Enum.TryParse<Error>(m_lLastErr.ToString(), out result) || !System.Enum.IsDefined(typeof(Error), result))
						{
							result = Error.SDKError;
						}
						return result;
					}
				}

				public unsafe void Uninitialize()
				{
					// Close runs first, while the library and its function pointers are still
					// loaded.
					Close();
					HINSTANCE__* sdk = m_hSDK;
					if (sdk != null)
					{
						NativeMethods.FreeLibrary(sdk);
						m_hSDK = null;
					}
					m_pfnCIJSM_Open = null;
					m_pfnCIJSM_Close = null;
					m_pfnCIJSM_QuerySupportEid = null;
					m_pfnCIJSM_ExecuteEid = null;
					// The module path is native memory and is released with free, then nulled so a
					// repeat call skips it.
					char* modulePath = m_pszSDKModulePath;
					if (modulePath != null)
					{
						NativeMethods.free(modulePath);
						m_pszSDKModulePath = null;
					}
					// Empty after uninitializing; before that the field may be null, since the
					// constructor does not set it.
					m_strPrinterName = string.Empty;
				}

				/// <summary>
				/// Numerical value conversion method of an error code
				/// </summary>
				public static Error ConvertInt32ToErrorCode( int ErrorCode )
				{
					Error result;
					// As in LastError: undefined values such as 1 become SDKError, and 0 stays
					// Success.
					if (!System.Enum.TryParse<Error>(ErrorCode.ToString(), out result) || !System.Enum.IsDefined(typeof(Error), result))
					{
						result = Error.SDKError;
					}
					return result;
				}

				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
					// Release runs only on explicit disposal.
					if (disposing)
					{
						Release();
					}
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				private unsafe char* m_pszSDKModulePath;

				private unsafe HINSTANCE__* m_hSDK;

				private unsafe void* m_hCIJSM;

				private string m_strPrinterName;

				private int m_lLastErr;
			}
		}
	}
}
