/*
 * Builds the remote UI address from the printer's IP address, and deletes the WSD controller when
 * unmanaged resources are disposed.
 */
namespace Selnevel.QuickMenu.ManagedWrapper
{
    public partial class FDController
    {
        public override REMOTEUI_RESULT GetRuiAddress(ref string ruiAddress)
        {
            // Built on GetIPAddress, as the bidi controller's is.
            if (null == TrgKey)
            {
                return REMOTEUI_RESULT.UNEXPECTED;
            }

            string ipAddress = string.Empty;
            REMOTEUI_RESULT Ret = GetIPAddress(ref ipAddress);
            if (REMOTEUI_RESULT.SEARCH_SUCCESS == Ret)
            {
                ruiAddress = "http://" + ipAddress + "/";
            }
            return Ret;
        }

        private void DisposeManagedResources()
        {
        }

        private unsafe void DisposeUnmanagedResources()
        {
            if (m_wsdController != null)
            {
                NativeMethods.delete(m_wsdController);
                // Setting this to null keeps a second dispose from deleting the controller again.
                m_wsdController = null;
            }
        }
    }
}
