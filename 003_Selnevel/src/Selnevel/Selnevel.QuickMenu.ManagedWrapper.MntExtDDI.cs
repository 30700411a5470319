/*
 * Base class for printer function calls keyed by an unsigned function ID. Each protected helper
 * opens the named printer into m_hPrinter with OpenPrinterW, checks support through the
 * one-argument IsSupported, and closes the handle, so no handle stays open between calls. SetMode
 * adds Execute after a successful support check. Results use the Error enum, while a separate
 * BmntError value starts as OK and is read through LastBmntError.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public partial class MntExtDDI : System.IDisposable
			{
				protected System.Windows.Window m_ParentWindow;

				protected unsafe void* m_hPrinter;

				protected string m_strPrinterName;

				protected string m_strPortName;

				protected MntExtDDI.BmntError m_BmntError;

				public unsafe MntExtDDI( System.Windows.Window ParentWindow )
				{
					m_ParentWindow = ParentWindow;
					m_hPrinter = null;
					m_BmntError = BmntError.OK;
				}

				private unsafe void ReleasePrinter()
				{
					NativeMethods.ClosePrinter(m_hPrinter);
					m_hPrinter = null;
				}

				public BmntError LastBmntError
				{
					get
					{
						return m_BmntError;
					}
				}

				public static BmntError ConvertUInt32ToBmntError( System.UInt32 ErrorCode )
				{
					BmntError result;
					// IsDefined rejects numbers that parse but name no member. So 3 gives
					// Supported, while 7, or a value too large for int, gives BadParameter.
					if (!System.Enum.TryParse<BmntError>(ErrorCode.ToString(), out result) || !System.Enum.IsDefined(typeof(BmntError), result))
					{
						result = BmntError.BadParameter;
					}
					return result;
				}

				protected unsafe MntExtDDI.Error IsSupported( System.UInt32 fundID, System.String PrinterName )
				{
					MntExtDDI.Error result = OpenPrinterW(PrinterName);
					// When the open fails, its error is returned and the close step is skipped.
					if (result == Error.Success)
					{
						result = IsSupported(fundID);
						NativeMethods.ClosePrinter(m_hPrinter);
						m_hPrinter = null;
					}
					return result;
				}

				protected unsafe MntExtDDI.Error SetMode( System.UInt32 fundID, System.String PrinterName )
				{
					MntExtDDI.Error result = OpenPrinterW(PrinterName);
					if (result == Error.Success)
					{
						result = IsSupported(fundID);
						if (result == Error.Success)
						{
							result = Execute(fundID);
						}
					}
					// Runs after every outcome, including a failed open, so m_hPrinter is null on
					// return.
					NativeMethods.ClosePrinter(m_hPrinter);
					m_hPrinter = null;
					return result;
				}

				protected unsafe void ClosePrinter()
				{
					NativeMethods.ClosePrinter(m_hPrinter);
					m_hPrinter = null;
				}

				protected virtual void Dispose( [MarshalAs(UnmanagedType.U1)] bool disposing )
				{
					if (disposing)
					{
						ReleasePrinter();
					}
				}

				public void Dispose()
				{
					Dispose(true);
					System.GC.SuppressFinalize(this);
				}

				public enum BmntError
				{
					BadParameter = 5,
					NotAvailable = 4,
					Supported = 3,
					NotSupported = 2,
					InsufficientMemory = 1,
					OK = 0
				}

				public enum Error
				{
					BmntInternalError = 4,
					HBJMNTError = 3,
					Notsupported = 2,
					PrinterNotFound = 1,
					Success = 0
				}
			}
		}
	}
}
