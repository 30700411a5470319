/*
 * Starts the Showcase slideshow as a single instance and forwards the command lines of later
 * launches to the running instance over IPC. It shuts the process down on exit, session end,
 * parent exit or unhandled errors. OnStartup parses the command line and hands it to any instance
 * already running, then applies it through CommandLineInformationProcedure, opens the IPC endpoint
 * and only then creates the Slideshow window. Later command lines arrive on the Messenger's
 * Received event and are queued onto the dispatcher before the same procedure handles them. Static
 * fields hold the parsed command line, the IPC objects, the watched parent process and the
 * cancel-exit mutex.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Media.Animation;

using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Common.ImageDisplay;
using Selnevel.QuickMenu.Common.ImageDisplay.CommandLine;

namespace Selnevel.QuickMenu.Showcase
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Common.Application
    {
        /// <summary>
        /// Parsed once in OnStartup and exposed through CommandLineInformation; command lines
        /// arriving later over IPC go straight to CommandLineInformationProcedure and do not
        /// replace this object.
        /// </summary>
        protected static Information _CommandLineInformation = new Information();
        /// <summary>
        /// Stays null until RegisterCommandLineInformationEventHandler runs; that method checks
        /// this field and _ServerChannel, so the channel and the remoted object are created at most
        /// once per process.
        /// </summary>
        protected static Messenger _CommandLineMessenger = null;
        protected static System.Runtime.Remoting.Channels.Ipc.IpcServerChannel _ServerChannel = null;
        /// <summary>
        /// Only one parent is watched at a time; a new MainProcess id detaches the Exited handler
        /// from the previous process before replacing it.
        /// </summary>
        private static System.Diagnostics.Process _ParentProcess = null;
        /// <summary>
        /// Non-null while the cancel-exit mutex is held; set through CanQuickMenuExit and disposed
        /// in PrepareExit.
        /// </summary>
        private static SafeMutex _CancelExitMutex = null;

        /// <summary>
        /// Has the same signature as CommandLineInformationProcedure, so that method can be passed
        /// to Dispatcher.BeginInvoke with the information as its argument.
        /// </summary>
        private delegate void CommandLineInformationEventHandler(Information information);

        /// <summary>
        /// コマンドライン情報
        /// </summary>
        /// <remarks>
        /// コマンドライン情報を直接参照できるAPI。<para />
        /// 主に各unitで画面挙動の確認を行うために利用する。
        /// </remarks>
        public static Information CommandLineInformation { get { return _CommandLineInformation; } }

        /// <summary>
        /// OnStartupのオーバーライド
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            try
            {
                // Hooked first, so that failures after this point, including those on other
                // threads, end in FatalError.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

                //--- アプリケーションの状態変更
                ApplicationState.ChangeState(ApplicationState.State.Calibration);

                //--- 引数からコマンドラインのパースを行う
                _CommandLineInformation.ParseCommandLine(Environment.GetCommandLineArgs());

                //--- 二重起動チェック
                // Multiplex startup check
                Common.Application.MultiplexStartMutexName = "Selnevel Quick Menu Showcase";
                // A second launch sends its parsed arguments to the running instance instead of
                // opening a window; the exception thrown below is caught by the outer catch, which
                // calls Shutdown.
                if (IsDuplicateExecution()) 
                {
                    Common.ImageDisplay.Manager.SendCommandLineInformationEventToExistingProcess(_CommandLineInformation);

                    // Close mutex.
                    CloseMultiplexStartMutex();

                    throw new Exception("");
                }

                // My Galleryがインストール済であるかチェックする
                if (! MyImageGarden.IsInstalled)
                {
                    // When MyImageGarden.IsInstalled is false the app stops before any IPC
                    // endpoint or window exists.
                    Shutdown();
                    return;
                }

                //--- コマンドラインからの情報を取得
                try
                {
                    //--- コマンドラインの情報のプロシージャを起動
                    CommandLineInformationProcedure(_CommandLineInformation);

                    //--- コマンドラインツールからの通知用IPCイベントハンドラを登録
                    RegisterCommandLineInformationEventHandler();
                }
                catch
                {
                    // Any failure here ends startup without a window; for example, a MainProcess
                    // id with no running process makes Process.GetProcessById throw.
                    Shutdown();
                    return;
                }

                //--- テキストアンケートを初期化
                Survey.Initialize();

                //--- スライドショーの表示
                Showcase.View.Window.Slideshow window = new Showcase.View.Window.Slideshow();
                // Created last, so the Slideshow does not exist yet when the command line is first
                // applied above; showing it here is what displays the window at startup.
                window.Show();
            }
            catch
            {
                // Every exception during startup, including the one thrown for a duplicate launch,
                // ends in Shutdown.
                Shutdown();
            }
        }

        #region プロパティ
        /// <summary>
        /// View/QMWindows間で制御を受け渡すときのフラグ
        /// </summary>
        /// <remarks>
        /// CancelExitMutexのハンドル。実質的にはSemaphoreのRelease状態の情報
        /// </remarks>
        /// <value>
        /// True = Releaseの場合<br/>
        /// False = Signalling
        /// </value>
        public static bool CanQuickMenuExit
        {
            // Setting false creates and holds the named mutex, and a second false while it is held
            // does nothing; setting true disposes it, and true while none is held is a no-op.
            set
            {
                if (value)
                {
                    if (_CancelExitMutex != null)
                    {
                        _CancelExitMutex.Dispose();
                        _CancelExitMutex = null;
                    }
                }
                else
                {
                    if (_CancelExitMutex == null)
                    {
                        _CancelExitMutex = new SafeMutex(true, "Selnevel Quick Menu - Cancel Exit Mutex");
                    }
                }
            }
        }

        #endregion プロパティ

        /// <summary>
        /// OnExitのオーバーライド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnExit(ExitEventArgs e)
        {
            // OnExit and OnSessionEnding both call PrepareExit, so the cleanup can run twice in
            // one process.
            PrepareExit();
            base.OnExit(e);
        }

        /// <summary>
        /// OnSessionEndingのオーバーライド
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSessionEnding(SessionEndingCancelEventArgs e)
        {
            // Ending the Windows session gets the same cleanup as a normal exit.
            PrepareExit();
            base.OnSessionEnding(e);
        }

        /// <summary>
        /// 終了前の共通処理
        /// </summary>
        private void PrepareExit()
        {
            //アプリケーション状態変更
            ApplicationState.ChangeState(ApplicationState.State.Shutdown);

            //Mutexの解放
            if (_CancelExitMutex != null)
            {
                // Cleared after disposal, so a second PrepareExit or a later CanQuickMenuExit =
                // true finds null and skips it.
                _CancelExitMutex.Dispose();
                _CancelExitMutex = null;
            }

            // アンケートが初期化済みであれば、保存する
            if (Survey.IsSurveyInitialized)
            {
                // SetDataForExit runs before Write, so whatever it records is part of what gets
                // written.
                Survey.SetDataForExit();
                Survey.Write();
            }
        }

        /// <summary>
        /// コマンドライン通知イベントを受信した場合に呼ばれるメソッド
        /// </summary>
        /// <param name="information">コマンドライン情報</param>
        private void ReceivedCommandLineInformation(Information information)
        {
            // Received may fire off the UI thread; BeginInvoke queues the procedure on the
            // dispatcher without blocking the sender, since the procedure touches MainWindow.
            Dispatcher.BeginInvoke(new CommandLineInformationEventHandler(CommandLineInformationProcedure), information);
        }

        #region コマンドラインの情報に基づいて処理するメソッド
        /// <summary>
        /// コマンドラインの情報に基づいて処理するメソッド
        /// </summary>
        /// <param name="information">コマンドライン情報</param>
        public void CommandLineInformationProcedure(Information information)
        {
            //--- 終了時
            if (information.IsExitSpecified)
            {
                // Exit, hidden and restore are checked in this order and each returns at once, so
                // other options on the same command line, such as the printer, scanner, language
                // or parent process, are ignored for them. Exit also sets the Shutdown state
                // before closing the window.
                ApplicationState.ChangeState(ApplicationState.State.Shutdown);
                MainWindow.Close();
                return;
            }

            if(information.IsHiddenSpecified)
            {
                // Unlike exit, hidden closes the main window without changing the application
                // state.
                MainWindow.Close();
                return;
            }

            // 画面を復元する時
            if (information.IsRestoreVisibilitySpecified)
            {
                // Restore hands off to Slideshow.RestoreWindow and skips the rest of the
                // procedure.
                Showcase.View.Window.Slideshow window = MainWindow as Showcase.View.Window.Slideshow;
                window.RestoreWindow();
                return;
            }

            //--- プロセス操作時
            // 子プロセスを立ち上げる親プロセスを登録しておき、
            // 親プロセスが終了したら子プロセスである自身も終了する共通化の為のコード
            if (information.MainProcess != 0)
            {
                if (_ParentProcess != null)
                {
                    // Detaching first keeps a previously watched parent from still triggering
                    // ExitProcess once a new parent id has arrived.
                    _ParentProcess.Exited -= ParentProcess_Exited;
                }
                _ParentProcess = Process.GetProcessById(information.MainProcess);
                // Exited is raised only when EnableRaisingEvents is true, and it fires on a worker
                // thread, which is why ParentProcess_Exited goes through the dispatcher.
                _ParentProcess.EnableRaisingEvents = true;
                _ParentProcess.Exited += ParentProcess_Exited;
            }

            // level IntegrationでShowcaseにプリンター名を作るためにInformationにプリンター名を与える
            Settings.QuickMenu.PrinterName = information.IsPrinterNameSpecified ? information.PrinterName : string.Empty;

            //--- スキャナ名制御
            Settings.QuickMenu.ScannerName = information.IsScannerNameSpecified ? information.ScannerName : string.Empty;

            //--- 言語設定
            if (information.IsLanguageSpecified)
            {
                // Without a language option the current culture is kept.
                ChangeCulture(information.Language);
            }

            // 他にコマンドが渡された場合は、表示してWindowをActivateする
            if (MainWindow != null && MainWindow.IsLoaded && !information.IsUpdateSpecified)
            {
                // This block runs only for a loaded main window and a command line without the
                // update flag; an update just applies the settings above. While the slideshow's
                // ProposalList exists, it gets the focus instead and nothing below runs.
                if (Showcase.View.Window.Slideshow.IsProposalListExists)
                {
                    Showcase.View.Window.Slideshow.ProposalList.Activate();
                    return;
                }
                Showcase.View.Window.Slideshow window = MainWindow as Showcase.View.Window.Slideshow;
                // A hidden or faded-out window is moved into the work area and made fully visible;
                // a window that is already visible keeps its position.
                if (window.Visibility != Visibility.Visible || window.Opacity != 1.0)
                {
                    window.SetPositionInWorkArea();
                    window.Visibility = Visibility.Visible;
                    window.Opacity = 1.0;
                }
                // Before the application reaches the running state the loading animation plays;
                // once it is running the slideshow starts directly.
                if (!ApplicationState.IsRunning)
                {
                    window.BeginLoadingAnimation();
                }
                else
                {
                    window.StartSlideshow();
                }
                if (MainWindow != null && MainWindow.IsLoaded && window != null)
                {
                    window.Activate();
                }
            }
        }
        #endregion 

        #region イベントハンドラ、イベントに対して実行される関数
        /// <summary>
        /// CommandLineInformation用イベントハンドラを登録する時に利用する
        /// </summary>
        protected void RegisterCommandLineInformationEventHandler()
        {
            try
            {
                // Runs only on the first call; later calls find the fields set and do nothing.
                if (_ServerChannel == null && _CommandLineMessenger == null)
                {
                    //--- プロセス間通信用のChannel作成
                    // 接続は同一ユーザーのプロセスに限定し、受信データの型は基本型のみに制限する
                    System.Collections.IDictionary channelProperties = new System.Collections.Hashtable();
                    channelProperties["portName"] = Messenger.IpcPortName;
                    // The current user's SID is translated to an account name and set as the only
                    // authorized group, which limits connections to processes of the same account.
                    channelProperties["authorizedGroup"] = System.Security.Principal.WindowsIdentity.GetCurrent().User
                        .Translate(typeof(System.Security.Principal.NTAccount)).Value;
                    System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProvider =
                        new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
                    // Low keeps incoming calls at the binary formatter's low deserialization
                    // level.
                    serverProvider.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low;
                    _ServerChannel = new System.Runtime.Remoting.Channels.Ipc.IpcServerChannel(channelProperties, serverProvider);

                    //--- 注意）chanel及び、リモート用クラスの登録一度だけ行う
                    //チャンネルをRemoting Channel Serivcesに登録
                    System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(_ServerChannel, true);

                    // 上記チャンネルとの入口を作る(SendEvent処理と紐付ける)
                    _CommandLineMessenger = new Messenger();
                    // Subscribed before Marshal, so the handler is in place by the time the object
                    // can be reached.
                    _CommandLineMessenger.Received += new Messenger.ReceivedEventHandler(ReceivedCommandLineInformation);
                    // Published under the object URI ShowcaseMessage on the port named by
                    // Messenger.IpcPortName; a sender has to use the same port and URI to reach
                    // it.
                    System.Runtime.Remoting.RemotingServices.Marshal(_CommandLineMessenger, "ShowcaseMessage", typeof(Messenger));
                }
            }
            catch
            {
                // IPC初期化失敗時からの処理を材質なくしては保証できないので、黙殺する
            }
        }

        /// <summary>
        /// 親プロセスが終了した時に呼ばれるイベント)
        /// </summary>
        private void ParentProcess_Exited(object sender, EventArgs e)
        {
            // Invoke blocks the worker thread until ExitProcess has finished on the UI thread.
            Dispatcher.Invoke(new Action(ExitProcess), null);
        }

        /// <summary>
        /// 親プロセスの終了を受けて各クラスが終了するときに呼ばれるメソッド
        /// (親プロセスが終了時に子プロセスを終了させて制御するための
        /// イベントが、正スレッドで発火しないので、それに対応するコード)
        /// </summary>
        private void ExitProcess()
        {
            // Performs the same steps as the exit option in CommandLineInformationProcedure: the
            // state goes to Shutdown, then the main window closes.
            ApplicationState.ChangeState(ApplicationState.State.Shutdown);
            MainWindow.Close();
        }

        #endregion

        /// <summary>
        /// 例外エラー時イベントハンドラ
        /// </summary>
        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            //--- アプリケーションダウン回避
            e.Handled = true;

            // Setting Handled stops the dispatcher from rethrowing, and FatalError then ends the
            // process itself.
            FatalError();
        }

        /// <summary>
        /// AppDomainのイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // On a non-UI thread the handler re-enters itself through Dispatcher.Invoke and
            // returns, so FatalError and its message box run on the UI thread.
            if (!Dispatcher.CheckAccess())
            {
                //なんでか分からないけど、Invokから呼ばれたらえらーいべんとが
                //Dispatcher_UnhandledExceptionになってしまうので
                //FatalErrorを直接呼び出してる模様
                Dispatcher.Invoke(new Action<object, UnhandledExceptionEventArgs>(CurrentDomain_UnhandledException), sender, e);
                return;
            }

            FatalError();                
        }

        /// <summary>
        /// 致命的なエラーからアプリケーションを復旧する簡易ルーティン
        /// </summary>
        private void FatalError(bool shutdown = false)
        {
            App app = System.Windows.Application.Current as App;
            try
            {
                // Read before the state change, so the message box appears only for the first
                // fatal error and not while a shutdown is already in progress.
                bool isShuttingDown = ApplicationState.IsShuttingDown;
                if (!isShuttingDown)
                {
                    //アプリケーション状態変更
                    ApplicationState.ChangeState(ApplicationState.State.Shutdown);
                }

                if (app != null)
                {
                    if (!isShuttingDown)
                    {
                        //通知メッセージ
                        string message = LORRIVIO.Properties.Resources.RESX_DLGERROR_ERR_OCCURRED;
                        string caption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
                        MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Error);
                    }
                    // With the default shutdown = false, which both handlers here use, the path
                    // is: state to Shutdown, message box, then Environment.Exit(-1) below;
                    // app.Shutdown is used only when true is passed and Current is an App.
                    if (shutdown)
                    {
                        app.Shutdown();
                    }
                }
                if (!shutdown || app == null)
                {
                    // Ends the process directly with exit code -1 rather than through
                    // Application.Shutdown.
                    Environment.Exit(-1);
                }
            }
            catch
            {
                // If the state change or the message box throws, a last attempt ends the app, and
                // any error from that attempt is swallowed so the handler itself does not throw.
                try
                {
                    if (app != null)
                    {
                        app.Shutdown();
                    }
                    else
                    {
                        Environment.Exit(-1);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
