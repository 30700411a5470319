/*
 * Acts as a RemoteUI whose IP lookup reports failure in every case, and releases its resources
 * through the usual two-path dispose order. Explicit disposal frees managed resources and then
 * unmanaged ones. The finalizer path frees only unmanaged ones, and both paths end in the base
 * Dispose.
 */
using System.Runtime.ExceptionServices;

namespace Selnevel.QuickMenu.ManagedWrapper
{    
    public partial class FDController : RemoteUI
    {
        private unsafe CFdWsdController* m_wsdController;

        public override REMOTEUI_RESULT GetIPAddress(ref string ipAddress)
        {
            // Returns UNEXPECTED without touching ipAddress, whatever it held.
            return REMOTEUI_RESULT.UNEXPECTED;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override unsafe void Dispose(bool disposing)
        {
            if(disposing)
            {
                 try
                 {
                    // Managed objects are touched only when disposing is true, because on the
                    // finalizer path they may already have been finalized.
                    DisposeManagedResources();
                    DisposeUnmanagedResources();
                 }
                 finally
                 {
                    base.Dispose(true);
                 }
             }
             else
             {
                 try
                 {
                    // Native resources are released on the finalizer path as well as on explicit Dispose.
                    DisposeUnmanagedResources();
                 }
                 finally
                 {
                    base.Dispose(false);
                 }
             }
        }
    }
}
