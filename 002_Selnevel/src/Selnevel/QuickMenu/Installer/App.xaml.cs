/*
 * Runs the installer as a single-instance WPF app. At startup it parses the command line and
 * checks a shared global mutex. When IsDuplicateExecution reports a duplicate, it forwards the
 * parsed command line over .NET Remoting IPC to the running process and shuts down. Otherwise it
 * applies the command line to itself, opens an IPC server so later launches can forward their
 * arguments here, and shows MainWindow. Forwarded information arrives off the UI thread and is
 * queued onto the dispatcher before CommandLineInformationProcedure handles it. ApplicationState
 * moves to Beginning at startup and to Terminating on exit, at session end, or when exit is
 * requested.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Security.Principal;
using System.Threading;
using System.Windows;

using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Installer.CommandLine;
using Selnevel.QuickMenu.Installer.View;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Installer
{
    public partial class App : Selnevel.QuickMenu.Common.Application
    {
        #region メンバ変数
        /// <summary>
        /// Parsed once in OnStartup. The same object is then either sent to the running process or
        /// applied locally, and it also supplies MainWindow's application type.
        /// </summary>
        protected static Information _CommandLineInformation = new Information();

        /// <summary>コマンドラインから受け取る引数のテーブル</summary>
        private enum CommandLineArgType
        {
            /// <summary>言語コード</summary>
            CultureName,
        }
        #endregion

        /// <summary>処理を開始します。</summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
        
            try
            {
                // The state is set first, so it is already Beginning if any later startup step
                // throws.
                ApplicationState.ChangeState(ApplicationState.State.Beginning);

                _CommandLineInformation.ParseCommandLine(Environment.GetCommandLineArgs());

                // The access rule grants the world SID Modify and Synchronize, so processes under
                // other accounts can open and wait on the same named mutex.
                var security = new MutexSecurity();
                var rule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    MutexRights.Modify | MutexRights.Synchronize,
                    AccessControlType.Allow);
                security.AddAccessRule(rule);

                // The Global\ prefix puts the name in the machine-wide kernel namespace, so
                // launches in different logon sessions see the same mutex.
                Selnevel.QuickMenu.Common.Application.MultiplexStartMutexName = "Global\\Selnevel Quick Menu - Installer Mutex";
                if (IsDuplicateExecution(security))
                {
                    //既存プロセスに現在のコマンドラインを伝えて終了
                    SendCommandLineInformationEventToExistingProcess(_CommandLineInformation);
                    CloseMultiplexStartMutex();
                    // The empty exception only exits through the outer catch, which calls
                    // Shutdown; the window is never created.
                    throw new Exception("");
                }

                // RegisterCommandLineInformationEventHandler swallows its own errors, so this
                // catch effectively handles failures from applying the command line.
                try
                {
                    CommandLineInformationProcedure(_CommandLineInformation);
                    RegisterCommandLineInformationEventHandler();
                }
                catch
                {
                    Shutdown();
                    return;
                }

                // The window gets the application type from the command line; it decides which
                // confirmation text is shown and what DownloadProgress fetches.
                MainWindow = new MainWindow(_CommandLineInformation.ApplicationType);
                MainWindow.Show();
            }
            catch // このプロセスの終了処理
            {
                // Any startup failure, including the deliberate throw for a duplicate launch, ends
                // the process without showing a window.
                Shutdown();
            }
        }

        /// <summary>終了時の処理を行います。</summary>
        /// <param name="e">パラメータ</param>
        protected override void OnExit(ExitEventArgs e)
        {
            ApplicationState.ChangeState(ApplicationState.State.Terminating);
            base.OnExit(e);
        }

        /// <summary>
        /// PCが終了される際の処理を行う。
        /// </summary>
        /// <param name="e">パラメータ</param>
        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            // Closing MainWindow makes its OnClosing close the consent dialog or cancel a running
            // download before the session ends.
            ApplicationState.ChangeState(ApplicationState.State.Terminating);

            MainWindow.Close();

            base.OnSessionEnding(e);
        }

        #region Remoting
        /// <summary>
        /// リモートから受信したRemoting情報を表示処理のディスパッチャ上で処理する
        /// </summary>
        private void ReceivedCommandLineInformation(Information information)
        {
            // Remoting calls run on a worker thread, and windows can only be touched on the
            // dispatcher thread. BeginInvoke queues the work and returns, so the sending process's
            // remote call does not wait for the UI.
            Dispatcher.BeginInvoke(new CommandLineInformationEventHandler(CommandLineInformationProcedure), information);
        }
        #endregion

        #region コマンドライン情報継承
        /// <summary>
        /// Delegate type needed to pass CommandLineInformationProcedure to Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void CommandLineInformationEventHandler(Information information);
        /// <summary>
        /// An exit request takes precedence and returns before the language is applied. Otherwise
        /// the culture is changed if one was given, and whichever window is currently on top is
        /// brought to the front.
        /// </summary>
        public void CommandLineInformationProcedure(Information information){
            if (information.IsExitSpecified == true)
            {
                ApplicationState.ChangeState(ApplicationState.State.Terminating);
                MainWindow.Close();
                return;
            }

            if (information.IsLanguageSpecified == true)
            {
                ChangeCulture(information.Language);
            }

            // CurrentWindow is null after the downloaded installer exits, and a window that is not
            // loaded yet cannot be activated.
            if (View.MainWindow.CurrentWindow != null && View.MainWindow.CurrentWindow.IsLoaded)
            {
                View.MainWindow.CurrentWindow.Activate();
            }
        }
        #endregion

        #region Remoting
        /// <summary> プロセス間で通信に使用するメッセンジャーインスタンス </summary>
        protected static Messenger _CommandLineMessenger = null;
        /// <summary> プロセス間通信サーバーチャンネル </summary>
        protected static IpcServerChannel _ServerChannel = null;  
        /// <summary>
        /// Remotingの初期化を行う。
        /// このプロセスがサーバーとして動作できるようにし、クライアントからの要求により、コマンドラインオプション情報を送信できるように準備する。
        /// </summary>
        protected void RegisterCommandLineInformationEventHandler()
        {
            try
            {
                // The guard makes repeated calls harmless: only the first call creates and
                // registers the channel and the published object.
                if (_ServerChannel == null && _CommandLineMessenger == null)
                {
                    var properties = new Hashtable();
                    // The port name must match the one inside Messenger.ObjectUrl, which client
                    // processes use to connect.
                    properties["portName"] = Messenger.IpcPortName;
                    var provider = new BinaryServerFormatterSinkProvider();
                    // Low filtering limits which types the server will deserialize from incoming
                    // calls, so Information must serialize within that level.
                    provider.TypeFilterLevel = TypeFilterLevel.Low;
                    // The pipe uses the descriptor from CreateChannelSecurityDescriptor, so only
                    // the current user can connect.
                    _ServerChannel = new IpcServerChannel(properties, provider, CreateChannelSecurityDescriptor());
                    ChannelServices.RegisterChannel(_ServerChannel, true);

                    _CommandLineMessenger = new Messenger();
                    _CommandLineMessenger.Received += new Messenger.ReceivedEventHandler(ReceivedCommandLineInformation);
                    RemotingServices.Marshal(_CommandLineMessenger, Messenger.IpcUri, typeof(Messenger));
                }
            }
            catch { }
        }
        /// <summary>
        /// Builds a DACL with one entry: the current user, access mask -1 (every bit set, full
        /// access). The same user is also the owner, so processes under other accounts are left
        /// out.
        /// </summary>
        private static CommonSecurityDescriptor CreateChannelSecurityDescriptor()
        {
            var user = WindowsIdentity.GetCurrent().User;
            var dacl = new DiscretionaryAcl(false, false, 1);
            dacl.AddAccess(AccessControlType.Allow, user, -1, InheritanceFlags.None, PropagationFlags.None);
            return new CommonSecurityDescriptor(false, false,
                ControlFlags.DiscretionaryAclPresent | ControlFlags.GroupDefaulted,
                user, null, null, dacl);
        }
        /// <summary>
        /// Client side. Activator.GetObject only creates a proxy; the connection is made when
        /// SendInformation is called. Errors, such as no server listening, are swallowed, so the
        /// duplicate process still exits.
        /// </summary>
        private void SendCommandLineInformationEventToExistingProcess(Information information)
        {
            try
            {
                var channel = new IpcClientChannel();
                ChannelServices.RegisterChannel(channel, true);

                var messenger = (Messenger)Activator.GetObject(typeof(Messenger), Messenger.ObjectUrl);
                messenger.SendInformation(information);
            }
            catch { }
        }
        #endregion
    }
}
