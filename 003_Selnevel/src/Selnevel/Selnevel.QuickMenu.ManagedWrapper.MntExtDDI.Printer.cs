/*
 * Opens a printer through the spooler, records its name and port, and runs maintenance functions
 * as driver escapes on a printer DC. OpenPrinterW must succeed first, because IsSupported and
 * Execute build their DC from the stored printer name. Each of those two creates a fresh DC and
 * deletes it in a finally block, so no DC outlives a call.
 */
using System;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			/// <summary>
			/// The printer half of the maintenance extension: the printer is opened through the
			/// spooler, and each function is queried and run as a driver escape on its DC.
			/// </summary>
			public partial class MntExtDDI
			{
				/// <summary>
				/// GDI escape that asks the driver whether another escape, passed as the input
				/// value, is supported.
				/// </summary>
				private const int QUERYESCSUPPORT = 8;

				protected unsafe MntExtDDI.Error OpenPrinterW( System.String PrinterName )
				{
					void* handle = null;
					fixed (char* name = PrinterName)
					{
						// On failure it returns PrinterNotFound without touching m_hPrinter or the
						// stored name.
						if (NativeMethods.OpenPrinterW(name, &handle, null) == 0)
						{
							return Error.PrinterNotFound;
						}
					}
					m_hPrinter = handle;
					m_strPrinterName = PrinterName;

					// PRINTER_INFO_2 names the port as its fourth field.
					uint needed = 0u;
					// The first call passes a null buffer and only reports in needed the size
					// PRINTER_INFO_2 requires.
					NativeMethods.GetPrinterW(handle, 2u, null, 0u, &needed);
					if (needed != 0u)
					{
						byte[] buffer = new byte[needed];
						fixed (byte* info = buffer)
						{
							if (NativeMethods.GetPrinterW(handle, 2u, info, needed, &needed) != 0)
							{
								// If this second call fails, m_strPortName keeps its previous
								// value and the open still returns Success.
								m_strPortName = new string(((char**)info)[3]);
							}
						}
					}
					return Error.Success;
				}

				protected unsafe MntExtDDI.Error IsSupported( System.UInt32 fundID )
				{
					HDC__* hdc = CreatePrinterDC();
					if (hdc == null)
					{
						return Error.PrinterNotFound;
					}
					try
					{
						uint escape = fundID;
						// A positive result means the driver reports the escape as supported; zero
						// or negative maps to Notsupported.
						return NativeMethods.ExtEscape(hdc, QUERYESCSUPPORT, sizeof(uint), (sbyte*)&escape, 0, null) > 0 ? Error.Success : Error.Notsupported;
					}
					finally
					{
						NativeMethods.DeleteDC(hdc);
					}
				}

				protected unsafe MntExtDDI.Error Execute( System.UInt32 fundID )
				{
					HDC__* hdc = CreatePrinterDC();
					if (hdc == null)
					{
						return Error.PrinterNotFound;
					}
					try
					{
						uint status = 0u;
						// Runs the function with no input and reads back a 4-byte status. A result
						// of zero or less is reported as HBJMNTError and no status is converted.
						if (NativeMethods.ExtEscape(hdc, (int)fundID, 0, null, sizeof(uint), (sbyte*)&status) <= 0)
						{
							return Error.HBJMNTError;
						}
						m_BmntError = ConvertUInt32ToBmntError(status);
						// The converted status is stored in m_BmntError whether or not it is OK.
						return m_BmntError == BmntError.OK ? Error.Success : Error.BmntInternalError;
					}
					finally
					{
						NativeMethods.DeleteDC(hdc);
					}
				}

				private unsafe HDC__* CreatePrinterDC()
				{
					fixed (char* name = m_strPrinterName)
					{
						return NativeMethods.CreateDCW(null, name, null, null);
					}
				}
			}
		}
	}
}
