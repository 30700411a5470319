/*
 * Base class for remote UI controllers: it holds the target key and sets the dispose pattern that
 * subclasses extend through Dispose(bool).
 */
using System;

namespace Selnevel.QuickMenu.ManagedWrapper
{
    public abstract class RemoteUI : IDisposable
    {
        private string m_TrgKey;

        public string TrgKey
        {
            set { m_TrgKey = value; }
            get { return m_TrgKey; }
        }

        protected RemoteUI()
        {

        }
        
        ~RemoteUI()
        {
            // The finalizer passes false, so overrides leave managed objects alone.
            Dispose(false);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer is suppressed, so cleanup does not run a
            // second time.
            GC.SuppressFinalize(this);
        }

        public abstract REMOTEUI_RESULT GetIPAddress(ref string ipAddress);

        public abstract REMOTEUI_RESULT GetRuiAddress(ref string ruiAddress);
    }
}
