using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Reflection;
using System.Resources;
using System.Runtime.Versioning;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class LC : System.IDisposable
			{
			public struct PrinterRegion
			{
				public string Region;
			}
			public struct InkRegion
			{
				public string Region;
			}
			public struct InkInformation
			{
				public InkType Type;
			}
			/// <summary>
			/// the error code that it obtains normally from SDK or a method
			/// </summary>
			public enum Error
			{
			/// <summary>ExtendedError start value</summary>
			Base = 537329664,
			/// <summary>non-error state in print port communication</summary>
			AlreadyLocked = 537329665,
			/// <summary>non-error state in print port communication</summary>
			AlreadyUnlocked = 537329666,
			/// <summary>error code that function is not supported.</summary>
			Nonsupport = 537329667,
			/// <summary>fatal error that cannot be returned</summary>
			Critical = 537329668,
			/// <summary>error that there is not memory becoming insufficiency.</summary>
			NotEnoughMemory = 537329669,
			/// <summary>
			/// Codes count up from Base, and this one is Base + 6. Base + 12 and Base + 13 have no
			/// member.
			/// </summary>
			NotSupportOS = 537329670,
			NotSupportPort = 537329671,
			/// <summary>error that a printer does not correspond to bidirectional communication.</summary>
			NeedBIDI = 537329672,
			/// <summary>error that the state of the printer where the printer's power supply went on is offline etc.</summary>
			Offline = 537329673,
			/// <summary>error that unauthorized value is passed as the argument of a functions.</summary>
			InvalidParameter = 537329674,
			/// <summary>error that carried out HUNG etc. by some cause and could not finish normally in timeout time.</summary>
			WriteTimeout = 537329675,
			/// <summary>error that port has not been closed</summary>
			AndPortCleanup = 537329678,
			/// <summary>Port is not being accessible</summary>
			NotPortHandle = 537329679,
			/// <summary>method for which ANY error occurred</summary>
			Other = 537329680,
			/// <summary>Success</summary>
			Success = 0,
			}
			/// <summary>
			/// Unknown is also the fallback that ConvertUInt32ToInkType returns for undefined
			/// values.
			/// </summary>
			public enum InkType
			{
			Unknown = 2,
			LC = 1,
			NotLC = 0,
			}
			/// <summary>
			/// The setting type of the printing side
			/// </summary>
			[Flags]
    
			public enum DuplexPrintType : int
			{
			/// <summary>
			/// Bits overlap on purpose. DuplexPCPrint 0x31 is 0x30 | PCPrint, DuplexCopy 0x32 is
			/// 0x30 | Copy, and DuplexOther 0x3F is 0x30 | Other.
			/// </summary>
			DuplexOther = 63, // 0x3F
			DuplexCopy = 50, // 0x32
			DuplexPCPrint = 49, // 0x31
			Other = 15, // 0xF
			Copy = 2,
			PCPrint = 1,
			}
			/// <summary>
			/// A constructor
			/// </summary>
			public unsafe LC()
			{
				// All null, so IsInitialized and IsOpened read false and Uninitialize frees
				// nothing.
				m_hmodLcLib = null;
				m_lhHandle = null;
				m_pfnLCOpenPrinter = null;
				m_pfnLCClosePrinter = null;
				m_pfnLCGetInkInfo = null;
				m_pfnLCGetInkRegion = null;
				m_pfnLCGetPrinterRegion = null;
				m_pfnLCGetDuplexPrintCount = null;
				// Starts as Other, not Success.
				m_LastError = Error.Other;
			}

			/// <summary>
			/// Error code class class of self class object
			/// </summary>
			public Error LastError
			{
				get
				{
					return m_LastError;
				}
			}

			/// <summary>
			/// It is returned initialization state of self class object
			/// </summary>
			public unsafe bool IsInitialized
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// True once the library is loaded, even while no printer is open.
					return m_hmodLcLib != null;
				}
			}

			/// <summary>
			/// It returns whether it is open
			/// </summary>
			public unsafe bool IsOpened
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return m_lhHandle != null;
				}
			}

			/// <summary>
			/// Final processing of the DLL used by LC
			/// </summary>
			public unsafe void Uninitialize()
			{
				// The printer is closed before the library that supplies the close function is
				// freed.
				ClosePrinter();
				HINSTANCE__* library = m_hmodLcLib;
				if (library != null)
				{
					NativeMethods.FreeLibrary(library);
					m_hmodLcLib = null;
				}
				m_pfnLCOpenPrinter = null;
				m_pfnLCClosePrinter = null;
				m_pfnLCGetInkInfo = null;
				m_pfnLCGetInkRegion = null;
				m_pfnLCGetPrinterRegion = null;
				m_pfnLCGetDuplexPrintCount = null;
				// Back to Other, matching a freshly constructed instance.
				m_LastError = Error.Other;
			}

			/// <param name="ErrorCode">error code value of WIN32</param>
			/// <returns>command error code or unknown</returns>
			public static Error ConvertWin32ErrorToErrorCode( int ErrorCode )
			{
				Error result;
				// Undefined values, such as 537329676 between WriteTimeout and AndPortCleanup or a
				// plain Win32 code like 5, become Other. Only 0 maps to Success.
				if (!System.Enum.TryParse<Error>(ErrorCode.ToString(), out result) || !System.Enum.IsDefined(typeof(Error), result))
				{
					result = Error.Other;
				}
				return result;
			}

			/// <summary>
			/// Ink kind type conversion method corresponding to LP numerical value
			/// </summary>
			/// <returns>command ink kind type or unknown</returns>
			public static InkType ConvertUInt32ToInkType( uint NumericalInkType )
			{
				// 0 and 1 map to NotLC and LC, while 2 and any other value give Unknown. Values
				// above int.MaxValue turn negative in the cast, fail IsDefined and also give
				// Unknown.
				if (System.Enum.IsDefined(typeof(InkType), (int)NumericalInkType))
				{
					return (InkType)System.Enum.Parse(typeof(InkType), NumericalInkType.ToString());
				}
				return InkType.Unknown;
			}

			protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
			{
				if (disposing)
				{
					// Uninitialize runs only on explicit disposal.
					Uninitialize();
				}
			}

			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}

			private unsafe HINSTANCE__* m_hmodLcLib;

			private unsafe void* m_lhHandle;

			private Error m_LastError;
		}
	}
}}
