/*
 * Applies the usual dispose pattern. Dispose() runs Dispose(true) and suppresses the finalizer,
 * while the finalizer calls Dispose(false), which skips ReleaseManagedResources.
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper.Utilities
{
    public class Device : IDisposable
    {
        public Device()
        {

        }

        ~Device()
        {
            Dispose(false);
        }

        private void ReleaseManagedResources()
        {
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
