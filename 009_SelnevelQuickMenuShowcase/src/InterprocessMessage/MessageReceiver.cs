/*
 * Listens on a named pipe on a background thread and turns each received 4-byte integer into its
 * decimal string. A callback then runs on the dispatcher of the thread that created the receiver.
 * CreateMessageReceiver builds the pipe name from Sid.GetLogOnUserSid and returns null when no
 * pipe server manager is obtained. StartWaiting then starts the thread, and Terminate or Dispose
 * signal cancelEvent to stop it.
 */
using System;
using System.Windows.Threading;
using System.Threading;
using System.Globalization;
using Selnevel.VeinApp.Common.Utilities;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Showcase.InterprocessMessage
{
    public sealed class MessageReceiver : IDisposable
    {
        private static class PipeName
        {
            public static readonly string Showcase = "jp.co.selnevel.MyImageGarden0001-{0}";
            public static readonly string VeinApp = "jp.co.selnevel.MyImageGarden0002-{0}";
        }

        public string ReceivedCommand { get; private set; }

        private ManualResetEvent cancelEvent = new ManualResetEvent(false);
        private NamedPipeServerStreamManager namedPipeServerStreamManager;
        private Thread receivingThread = null;
        private Dispatcher dispatcher = null;
        private Action<MessageReceiver> receivedCallback = null;
        private bool disposed = false;

        private MessageReceiver()
        {
        }

        /// <summary>
        /// The finalizer only marks the object disposed; the pipe manager and the event are
        /// released only through Dispose().
        /// </summary>
        ~MessageReceiver()
        {
            this.Dispose(false);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    this.cancelEvent.Set();

                    if (null != this.namedPipeServerStreamManager)
                    {
                        this.namedPipeServerStreamManager.Dispose();
                    }

                    this.cancelEvent.Dispose();
                }
                this.disposed = true;
            }
        }

        public static MessageReceiver CreateMessageReceiver()
        {
            MessageReceiver receiveManager = null;
            string sid = Sid.GetLogOnUserSid();
            string pipeName = string.Format(CultureInfo.InvariantCulture, PipeName.Showcase, sid);
            NamedPipeServerStreamManager namedPipeServerStreamManager = PipeUtilities.GetNamedPipeServerStreamManager(pipeName);
            if (null != namedPipeServerStreamManager)
            {
                receiveManager = new MessageReceiver();
                // Captured here, so CreateMessageReceiver must run on the thread whose dispatcher
                // should execute the callbacks.
                receiveManager.dispatcher = Dispatcher.CurrentDispatcher;
                receiveManager.namedPipeServerStreamManager = namedPipeServerStreamManager;
            }
            return receiveManager;
        }

        public void StartWaiting(Action<MessageReceiver> callback)
        {
            this.receivedCallback = callback;
            this.receivingThread = new Thread(this.AsyncReceiveMessage);
            this.receivingThread.Start();
        }

        /// <summary>
        /// Signals cancellation and blocks until the receiving thread returns; it does nothing if
        /// StartWaiting was never called.
        /// </summary>
        public void Terminate()
        {
            if (null != this.receivingThread)
            {
                this.cancelEvent.Set();
                this.receivingThread.Join();
            }
        }

        private void AsyncReceiveMessage(object obj)
        {
            bool? rv;

            while (true)
            {
                // null means cancelEvent was signalled and true means a client connected; on false
                // the failed connection is dropped and waiting starts again.
                rv = this.namedPipeServerStreamManager.WaitForConnect(this.cancelEvent);
                if (null == rv)
                {
                    return;
                }
                else if ((bool)rv)
                {
                    break;
                }
                this.namedPipeServerStreamManager.Disconnect();
            }

            while (true)
            {
                byte[] buffer;
                // The thread ends on cancellation or on a failed read and does not go back to
                // waiting for a new connection.
                rv = this.namedPipeServerStreamManager.ReadBytes(this.cancelEvent, out buffer);
                if (null == rv)
                {
                    return;
                }
                else if (!(bool)rv)
                {
                    return;
                }

                // Uses the first four bytes in machine byte order; for example, bytes 05 00 00 00
                // on a little-endian machine give "5". BeginInvoke queues the callback without
                // waiting, so reading resumes at once.
                this.ReceivedCommand = BitConverter.ToInt32(buffer, 0).ToString();
                if (this.receivedCallback != null)
                {
                    this.dispatcher.BeginInvoke(receivedCallback, this);
                }
            }
        }
    }
}
