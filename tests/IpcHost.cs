using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;

namespace Selnevel.QuickMenu.Tests
{
    /// <summary>
    /// Serves an object over IPC as a running copy does; one channel is both ends here, the running
    /// copy's server and the new copy's client.
    /// </summary>
    internal sealed class IpcHost : IDisposable
    {
        private readonly string _PortName = "QuickMenuTests" + Guid.NewGuid().ToString("N");
        private readonly IpcChannel _Channel;
        private readonly MarshalByRefObject _Served;

        public IpcHost(MarshalByRefObject served, string uri)
        {
            _Channel = new IpcChannel(_PortName);
            ChannelServices.RegisterChannel(_Channel, false);
            _Served = served;
            RemotingServices.Marshal(served, uri, served.GetType());
        }

        public T Connect<T>(string uri)
        {
            return (T)Activator.GetObject(typeof(T), "ipc://" + _PortName + "/" + uri);
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(_Served);
            ChannelServices.UnregisterChannel(_Channel);
        }
    }
}
