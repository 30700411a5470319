/*
 * Wraps two MntExtDDI calls that use the same mode code: one sets the mode on a named printer and
 * the other tests whether it is supported.
 */
using System.Windows;
using System.Windows.Controls;

using Selnevel.QuickMenu.ManagedWrapper.Utilities;

namespace Selnevel.QuickMenu.ManagedWrapper
{
    public class Silent : MntExtDDI
    {
        public Silent(Window ParentWindow)
            : base(ParentWindow)
        {
        }

        public MntExtDDI.Error SetSilentMode(string PrinterName)
        {
            return SetMode(114u, PrinterName);
        }

        public bool IsSilentModeSupported(string PrinterName) 
        {
            // Any error value other than Success counts as unsupported.
            return IsSupported(114u, PrinterName) == Error.Success ? true : false;
        }
    }
}
