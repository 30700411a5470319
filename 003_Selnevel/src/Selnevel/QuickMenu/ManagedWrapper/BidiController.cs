/*
 * Builds a device's remote UI address from its IP address, and passes the disposal flag on to the
 * RemoteUI base. GetRuiAddress needs TrgKey to be set first. It then asks GetIPAddress for the
 * address and turns a successful result into an http root URL.
 */
using System.Runtime.ExceptionServices;

namespace Selnevel.QuickMenu.ManagedWrapper
{
    public partial class BidiController : RemoteUI
    {        
        public override REMOTEUI_RESULT GetRuiAddress(ref string ruiAddress)
        {
            string ipAddress = string.Empty;

            // Without a target key there is nothing to look up, so the call fails early and
            // ruiAddress keeps its old value.
            if (null == TrgKey)
            {
                return REMOTEUI_RESULT.UNEXPECTED;
            }

            REMOTEUI_RESULT Ret = GetIPAddress(ref ipAddress);

            // On any result other than SEARCH_SUCCESS, ruiAddress stays unchanged and the lookup's
            // result is returned as it is.
            if (REMOTEUI_RESULT.SEARCH_SUCCESS == Ret)
            {
                if (IsValidateAddressV4(ipAddress))
                {
                    ruiAddress = "http://" + ipAddress + "/";
                }
                else
                {
                    ruiAddress = "http://" + "[" + ipAddress + "]" + "/";
                }
            }

            return Ret;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    // The base cleanup sits in finally so that it still runs if the steps before
                    // it throw.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
