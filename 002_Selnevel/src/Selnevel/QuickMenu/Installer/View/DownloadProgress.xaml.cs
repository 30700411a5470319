/*
 * A dialog that downloads an installer on a worker thread and shows its progress. Once the window
 * handle exists, it hooks the window procedure and starts Downloading. That method fetches an
 * information XML file, downloads the installer it names, deletes the XML and raises
 * ThreadFinished. If either step returns 0x8000000D, the user is asked for proxy credentials and
 * the step is retried. Window messages 0x8001 to 0x8003 are turned into private events, and their
 * handlers move to the UI thread to update the text and bar. ThreadFinished releases the
 * controller and sets DialogResult.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.IO;

using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.ManagedWrapper;
using Selnevel.QuickMenu.ManagedWrapper.Downloader;
using ControllerDL = Selnevel.QuickMenu.ManagedWrapper.Downloader.Controller;
using Win32 = Selnevel.QuickMenu.Utility.Win32;
using Args = Selnevel.QuickMenu.Utility.Arg;

namespace Selnevel.QuickMenu.Installer.View
{
    /// <summary>
    /// Interaction logic for DownloadProgress.xaml
    /// </summary>
    public partial class DownloadProgress : Dialog
    {
        /// <summary>
        /// Stays null until the first credential prompt. The same instance is then reused and
        /// passed to both the information request and the download order.
        /// </summary>
        private Credentials _Credentials = null;
        /// <summary>
        /// Total installer size in bytes, read from the information file. It is the divisor for the
        /// progress percentage.
        /// </summary>
        private UInt64 _TotalDownloadSize = 0;
        /// <summary>
        /// Total size already formatted by ConvertByteToMegaByte, shown as the second number in the
        /// progress text.
        /// </summary>
        private string _TotalDownloadSizeMB = null;
        /// <summary>
        /// Created by Downloading and disposed and set to null by ThreadFinished. OnClosing treats
        /// a non-null value as a download still running.
        /// </summary>
        public ControllerDL _Controller = null;
        /// <summary>
        /// Set by CancelDownload on the UI thread and read by Downloading on the worker thread.
        /// Once set, the result counts as an error even if the controller returned success.
        /// </summary>
        private bool _IsCanceled = false;
        /// <summary>
        /// Compared with Args.ApplicationType.EPPX to choose the URL, the fetch method and the file
        /// name. Any other value, including empty, takes the MIG branch.
        /// </summary>
        private string _ApplicationType = System.String.Empty;

        // プロパティ
        public bool IsErrorOccured { get; private set; }
        /// <summary>
        /// Set only after the information file was fetched without error or cancel. Otherwise it
        /// stays null.
        /// </summary>
        public string DownloadFilePath { get; private set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DownloadProgress(string appType)
        {
            InitializeComponent();

            _ApplicationType = appType;

            // コールバックイベントハンドラ登録
            ThreadFinished += new Action(DownloadProgress_ThreadFinished);
            // All four handlers are attached here, so the events never have a null invocation list
            // when WndProc or Downloading raises them.
            DownloadStart += new Action(DownloadStatus_DownloadStart);
            DownloadRunning += new DownloadEventHandler(DownloadStatus_DownloadRunning);
            DownloadComplated += new Action(DownloadStatus_DownloadComplated);
        }

        /// <summary>
        /// インストーラーダウンロードスレッド実処理
        /// </summary>
        [STAThread]
        public void Downloading()
        {
            // Always overwritten by the first GetInstallerData call before it is read.
            Error error = unchecked((Error)0x80000000L);    // E_UNKOWN

            // 1. ローカルファイル作成
            ApplicationManageInformation pmnInformation = new ApplicationManageInformation();

            DownloadOrder order = new DownloadOrder();

            // ダウンロードファイルURL
            pmnInformation.Url = GetAppManageInfomationUrl();

            // ダウンロード保存先
            string downloadDirectoryPath = Path.Combine(System.IO.Path.Combine(Utility.Application.ApplicationDataFolderPath, "AppInfo"));
            // CreateDirectory does nothing if the folder already exists, so repeated runs reuse
            // it.
            Directory.CreateDirectory(downloadDirectoryPath);

            // xmlファイル保存先
            string saveFilePath = Path.Combine(downloadDirectoryPath, "CNQMINST.xml");
            pmnInformation.SaveFilePath = saveFilePath;

            // 2. 情報ファイルを入手する
            _Controller = new ControllerDL();
            try
            {
                // There is no retry limit. The loop repeats as long as the request returns
                // 0x8000000D and the user completes the credential prompt. Each pass sends the
                // credentials just entered.
                do
                {
                    error = GetInstallerData(pmnInformation);

                    if (error != unchecked((Error)0x8000000DL))      // ログオン失敗以外
                        break;

                    Win32.CredUIReturnCodes credResult = LoadCredentials();
                    if (credResult == Win32.CredUIReturnCodes.NO_ERROR)
                        continue;             // ユーザーが入力開始したら再実行

                    // A prompt that fails for a reason other than cancel becomes the generic
                    // 0x80000000 error. A cancel keeps 0x8000000D as the result.
                    if (credResult != Win32.CredUIReturnCodes.ERROR_CANCELLED)
                        error = unchecked((Error)0x80000000L);    // E_UNKOWN
                    break;                             // ユーザが認証ダイアログをキャンセルしたら、認証エラー

                } while (true);

                // A cancel during the information request counts as an error even if the request
                // itself succeeded.
                if (ControllerDL.Failed(error) || _IsCanceled)
                    IsErrorOccured = true;
                else
                {
                    //ダウンロード用データ作成
                    _TotalDownloadSize = pmnInformation.Main.DownloadSize;
                    _TotalDownloadSizeMB = ConvertByteToMegaByte(pmnInformation.Main.DownloadSize);
                    // Only the first URL is used. If the list is empty, the exception is caught
                    // below and the run is marked as an error.
                    order.TargetUrl = pmnInformation.Main.Urls[0];
                    order.Notify = this;

                    // ダウンロードファイル保存先の設定
                    string targetDirectoryPath = System.IO.Path.Combine(Selnevel.QuickMenu.Utility.Application.ApplicationDataFolderPath, "Updatework");
                    Directory.CreateDirectory(targetDirectoryPath);
                    // The file name depends only on the application type, so an earlier download
                    // to the same folder is overwritten.
                    DownloadFilePath = GetDownloadFilePath(targetDirectoryPath);
                    order.SaveFilePath = DownloadFilePath;

                    // ダウンロードの実行
                    do
                    {
                        // Assigned on every pass so that a retry carries the credentials from the
                        // latest prompt.
                        order.ProxyCredentials = _Credentials;
                        error = _Controller.Download(order);
                        if (error != unchecked((Error)0x8000000DL))      // ログオン失敗以外
                        {
                            IsErrorOccured = ControllerDL.Failed(error);
                            break;
                        }
                        else
                        {
                            Win32.CredUIReturnCodes credResult = LoadCredentials();
                            if (credResult == Win32.CredUIReturnCodes.NO_ERROR)
                                continue;             // ユーザーが入力開始したら再実行

                            // Same mapping as the first loop: only a cancelled prompt leaves the
                            // logon error code in place.
                            if (credResult != Win32.CredUIReturnCodes.ERROR_CANCELLED)
                                error = unchecked((Error)0x80000000L);    // E_UNKOWN
                            break;                             // ユーザが認証ダイアログをキャンセルしたら、認証エラー
                        }

                    } while (true);

                    // Checked after the loop, so a cancel overrides a successful download.
                    if (ControllerDL.Failed(error) || _IsCanceled)
                        IsErrorOccured = true;
                }
            }
            catch
            {
                // 例外で中断したダウンロードはエラーとする
                IsErrorOccured = true;
            }
            finally
            {
                // 3. 情報ファイルを削除する
                if (System.IO.File.Exists(saveFilePath))
                    System.IO.File.Delete(saveFilePath);

                // 4. ダウンロードスレッド終了通知
                ThreadFinished();
            }
        }

        /// <summary>
        /// AppManageInfomationのURL取得
        /// </summary>
        /// <returns></returns>
        private string GetAppManageInfomationUrl()
        {
            // Empty is never returned: one of the two WebLink calls always replaces it.
            string url = string.Empty;

            if (0 == string.Compare(this._ApplicationType, Args.ApplicationType.EPPX))
            {
                url = WebLink.GetEPPEXInstallInformation();
            }
            else
            {
                url = WebLink.GetMIGInstallInformation();
            }

            return url;
        }

        /// <summary>
        /// 情報ファイル取得
        /// </summary>
        /// <returns></returns>
        private Error GetInstallerData(ApplicationManageInformation info)
        {
            Error result = 0;

            if (0 == string.Compare(this._ApplicationType, Args.ApplicationType.EPPX))
            {
                result = _Controller.GetEPPEXInstallerData(info, null, _Credentials);
            }
            else
            {
                result = _Controller.GetMIGInstallerData(info, null, _Credentials);
            }

            return result;
        }

        /// <summary>
        /// ダウンロード先ファイル名の取得
        /// </summary>
        /// <param name="targetDirectoryPath"></param>
        /// <returns></returns>
        private string GetDownloadFilePath(string targetDirectoryPath)
        {
            string result = string.Empty;

            if (0 == string.Compare(this._ApplicationType, Args.ApplicationType.EPPX))
                result = System.IO.Path.Combine(targetDirectoryPath, "SelnevelEasyPhotoPrintEx.exe");
            else
                result = System.IO.Path.Combine(targetDirectoryPath, "SelnevelMyImageGarden.exe");

            return result;
        }

        /// <summary>
        /// 認証情報取得
        /// </summary>
        /// <returns></returns>
        private Win32.CredUIReturnCodes LoadCredentials()
        {
            // Called from the worker thread. The synchronous Invoke runs the prompt on the UI
            // thread and blocks the worker until the user answers, then returns the same code.
            if (!Dispatcher.CheckAccess())
                return (Win32.CredUIReturnCodes)Dispatcher.Invoke(new System.Func<Win32.CredUIReturnCodes>(LoadCredentials));

            // Key under which the credential prompt looks up and saves the proxy credentials.
            const string targetName = "jp.co.selnevel.QuickMenu_Proxy";

            string userName = string.Empty;
            string password = string.Empty;
            // Starts the save checkbox from whether credentials are already stored. It is passed
            // by ref, so the user's choice comes back in it.
            bool saveCheck = Win32.IsAuthCredentialsSaved(targetName);

            // The existing credentials are cleared before the prompt. After a cancel or failure,
            // they stay empty rather than holding the previous values.
            if (this._Credentials == null)
                this._Credentials = new Credentials();
            else
            {
                this._Credentials.UserName = string.Empty;
                this._Credentials.Password = string.Empty;
            }

            string caption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SELNEVEL;
            string message = LORRIVIO.Properties.Resources.IDS_PROXYAUTH_CREDDLG_DESC;
            // This window is passed as the owner of the prompt. User name and password are copied
            // into _Credentials only on NO_ERROR.
            Win32.CredUIReturnCodes result = Win32.GetCredentials(this, targetName, caption, message, ref userName, ref password, ref saveCheck, true);
            if (result == Win32.CredUIReturnCodes.NO_ERROR)
            {
                this._Credentials.UserName = userName;
                this._Credentials.Password = password;
            }

            return result;
        }

        //================================================================
        // 変換処理
        //================================================================
        /// <summary>
        /// バイトデータをメガバイトデータに変換
        /// </summary>
        /// <param name="value">バイトデータ</param>
        /// <returns>メガバイトデータ</returns>
        private static string ConvertByteToMegaByte(double value)
        {
            // 1024 squared, so the result is in binary megabytes.
            const double METER_MB = 1048576.0;               // 1024.0 * 1024.0;

            double inputValue = value / METER_MB;

            // Tiny sizes never show as zero. For example, 50,000 bytes gives about 0.048 and is
            // raised to 0.1.
            if (inputValue < 0.1)                    // 最小値は 0.1 とする
                inputValue = 0.1;

            // Below 10 the value is shown with one decimal in the application culture, so the
            // decimal separator follows that culture.
            if (inputValue < 10)
            {
                inputValue = Utility.Math.Ceil(inputValue, 2);                        // 小数点第２位切り上げ
                return inputValue.ToString("f1", Selnevel.QuickMenu.Common.Application.Culture);
            }
            else if (inputValue < 999)
            {
                inputValue = Utility.Math.Ceil(inputValue, 1);                        // 小数点第１位切り上げ
                // The cast to UInt64 drops the fraction, so sizes from 10 to under 999 show as
                // whole numbers.
                return ((UInt64)inputValue).ToString();                               // 小数点以下切り捨てて表示
            }
            else
                return "999";
        }

        //================================================================
        // コールバック処理
        //================================================================
        private void DownloadProgress_ThreadFinished()
        {
            // Raised from the finally block on the worker thread, so it re-enters itself on the UI
            // thread before touching the controller or the window.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(DownloadProgress_ThreadFinished));
                return;
            }

            // スレッドが使い終えたコントローラを解放する
            _Controller.Dispose();
            // Setting it to null lets the close that DialogResult triggers pass through OnClosing
            // without being cancelled again.
            _Controller = null;

            // Assigning DialogResult closes the dialog. The result is true only when there was no
            // cancel and no error.
            DialogResult = (!_IsCanceled && !IsErrorOccured);     // キャンセル・エラーでなければOK扱い

        } // private void DownloadProgress_ThreadFinished()

        private void DownloadStatus_DownloadStart()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(DownloadStatus_DownloadStart));
                return;
            }

            // Resets the display to 0 of the total before any progress arrives.
            ProgressText.Text = string.Format(LORRIVIO.Properties.Resources.IDS_IJUPDATE_DOWNLOADING_MB, 0, this._TotalDownloadSizeMB);
            ProgressBar_DL.Value = 0;

        } // private void DownloadStatus_DownloadStart()

        private void DownloadStatus_DownloadRunning(UInt64 size)
        {
            if (!Dispatcher.CheckAccess())
            {
                // The byte count is passed as the Invoke argument so it reaches the UI-thread call
                // unchanged.
                Dispatcher.Invoke(new DownloadEventHandler(DownloadStatus_DownloadRunning), size);
                return;
            }

            ProgressText.Text = string.Format(LORRIVIO.Properties.Resources.IDS_IJUPDATE_DOWNLOADING_MB, ConvertByteToMegaByte(size), this._TotalDownloadSizeMB);
            // Percentage of bytes received. For example, 52,428,800 of 104,857,600 gives 50.
            ProgressBar_DL.Value = (double)size / this._TotalDownloadSize * 100.0;

        } // private void DownloadStatus_DownloadRunning()

        private void DownloadStatus_DownloadComplated()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(DownloadStatus_DownloadComplated));
                return;
            }

            // The bar is forced to 100 and the text to total of total only when no error has been
            // recorded yet.
            if (!IsErrorOccured)
            {
                ProgressText.Text = string.Format(LORRIVIO.Properties.Resources.IDS_IJUPDATE_DOWNLOADING_MB, this._TotalDownloadSizeMB, this._TotalDownloadSizeMB);
                ProgressBar_DL.Value = 100;
            }

        }

        //================================================================
        // イベント処理
        //================================================================
        /// <summary>
        /// ダウンロードキャンセル
        /// </summary>
        public void CancelDownload()
        {
            // The controller is told to stop first, then the flag is set. Downloading checks the
            // flag after its calls return and reports the run as an error.
            _Controller.Cancel();
            _IsCanceled = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.CancelDownload();
        }

        private void Dialog_SourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized is the first point at which the window handle exists, so the hook
            // can be added here.
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            HwndSource _HwndSource = HwndSource.FromHwnd(hwnd);
            _HwndSource.AddHook(new HwndSourceHook(WndProc));

            // Started only after the hook is in place, so progress messages are handled from the
            // start. The thread is a foreground thread, so the process does not end until
            // Downloading returns.
            Thread _Thread = new Thread(Downloading);
            _Thread.SetApartmentState(ApartmentState.STA);
            _Thread.Start();

        } // private void Dialog_SourceInitialized()

        /// <summary>
        /// Messages are never marked as handled, so every message, including these three, still
        /// goes on to default processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            switch (msg)
            {
                case 0x8001:
                    DownloadStart();
                    break;

                case 0x8002:
                    // For 0x8002, wParam carries the byte count received so far.
                    DownloadRunning((UInt64)wParam.ToInt64());
                    break;

                case 0x8003:
                    DownloadComplated();
                    break;
            }

            return IntPtr.Zero;

        } // private IntPtr WndProc()

        //================================================================
        // コールバック処理
        //================================================================
        private event Action ThreadFinished;
        private event Action DownloadStart;
        /// <summary>
        /// Carries the number of bytes received to DownloadStatus_DownloadRunning.
        /// </summary>
        private delegate void DownloadEventHandler(UInt64 size);
        private event DownloadEventHandler DownloadRunning;
        private event Action DownloadComplated;

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            HwndSource _HwndSource = HwndSource.FromHwnd(hwnd);
            // A new delegate for the same method on the same instance compares equal, so this
            // removes the hook added in Dialog_SourceInitialized.
            _HwndSource.RemoveHook(new HwndSourceHook(WndProc));
            if (_Controller != null)
            {
                // ダウンロード中は中止し、スレッド終了の通知で閉じる（解放もそこで行う）
                CancelDownload();
                // The close is refused while the download runs. ThreadFinished later sets
                // DialogResult, which closes the window with _Controller already null.
                e.Cancel = true;
            }
            base.OnClosing(e);
        }


    }

} // namespace Selnevel.QuickMenu.Installer.View
