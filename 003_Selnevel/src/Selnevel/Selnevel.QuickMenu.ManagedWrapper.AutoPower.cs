/*
 * Specializes MntExtDDI for one printer function ID, 107, which both methods pass to base helpers
 * that open the named printer, act on it and close it again.
 */
using System ;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using System.CodeDom;
using System.Resources;
using System.Runtime.Versioning;
using System.Windows;

namespace Selnevel
{
	namespace QuickMenu
	{
		namespace ManagedWrapper
		{
			public class AutoPower 
        :  MntExtDDI
			{
				public AutoPower( System.Windows.Window ParentWindow )
					: base(ParentWindow)
				{
				}

				public MntExtDDI.Error SetAutoPowerMode( System.String PrinterName )
				{
					return SetMode(107u, PrinterName);
				}

				[return: MarshalAs(UnmanagedType.U1)]
				public bool IsAutoPowerSupported( System.String PrinterName )
				{
					// Only Error.Success counts as supported; a failed open or any other code
					// gives false.
					return IsSupported(107u, PrinterName) == MntExtDDI.Error.Success;
				}
			}
		}
	}
}
