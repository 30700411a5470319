/*
 * Passes parsed command-line Information to an already running process over .NET Remoting IPC. It
 * registers a client channel, obtains a proxy for Messenger at its ObjectUrl, and calls
 * SendInformation on it. Any failure is swallowed, so callers get no sign of whether delivery
 * happened.
 */
namespace Selnevel.QuickMenu.Common.ImageDisplay
{
    public static class Manager
    {
        public static void SendCommandLineInformationEventToExistingProcess(CommandLine.Information information)
        {
            try
            {
                System.Runtime.Remoting.Channels.Ipc.IpcClientChannel IpcClientChannel = new System.Runtime.Remoting.Channels.Ipc.IpcClientChannel();

                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(IpcClientChannel, true);

                CommandLine.Messenger Messenger = (CommandLine.Messenger)System.Activator.GetObject(typeof(CommandLine.Messenger), CommandLine.Messenger.ObjectUrl);

                Messenger.SendInformation(information);
            }
            catch
            {
            }
        }
    }
}
