/*
 * Drives the install flow once the main window has loaded. The user first confirms. If consent to
 * sending information has not been given before, a consent dialog follows. Then DownloadProgress
 * runs as a modal dialog, and on success the downloaded file is started as a process. When that
 * process exits, the file is deleted and the window closes. CurrentWindow tracks whichever window
 * is on top, so App can activate it when another launch forwards its command line. Closing this
 * window closes the consent dialog or cancels the download.
 */
using System.Windows;
using Selnevel.QuickMenu.Common;
using LORRIVIO.Properties;
using Application=Selnevel.QuickMenu.Common.Application;
using System;
using System.ComponentModel;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting;
using System.Diagnostics;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Installer.View
{
	/// <summary>
	/// MainWindow.xaml の相互作用ロジック
	/// </summary>
    public partial class MainWindow : QMWindow
	{
        #region "private(field)
        /// <summary>
        /// These references are cleared in their Closed handlers, so OnClosing only acts on dialogs
        /// that are still open.
        /// </summary>
        Confirmation _Confirmation;
        DownloadProgress _DownloadProgress;
        /// <summary>
        /// Static and never reset, so once set it stays true for the rest of the process.
        /// </summary>
        private static bool _IsCanceled;
        /// <summary>
        /// Kept so InstallerExited can read the downloaded file's path and delete it.
        /// </summary>
        private static Process _InstallerProcess;
        #endregion

        public static QMWindow CurrentWindow { get; private set; }

        private string _ApplicationType = string.Empty;

		public MainWindow(string appType)
		{
			this.InitializeComponent();
			_ApplicationType = appType;

            // The flow starts on Loaded rather than in the constructor, so the window is shown and
            // can own the message boxes.
            Loaded += new RoutedEventHandler(DownloadManager_Loaded);
		}

        private void DownloadManager_Loaded(object sender, RoutedEventArgs e)
		{
            try
            {
                ApplicationState.ChangeState(ApplicationState.State.Executing);

                CurrentWindow = this;
                
                var ConfirmationText = GetConfirmationMessage();

                if (MessageBox.Show(this, ConfirmationText, LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SELNEVEL, MessageBoxButton.OKCancel, MessageBoxImage.Asterisk) == MessageBoxResult.OK)
                {
                    // Using "!= true" covers both null (never asked) and false (declined earlier),
                    // so the consent dialog is skipped only after a stored agreement.
                    if ((WebLink.WasSendingInformationAgreed != true))
                    {
                        var window = new Confirmation();
                        _Confirmation = window;
                        _Confirmation.Closed += new EventHandler(_Confirmation_Closed);

                        CurrentWindow = window;

                        var windowResult = window.ShowDialog();
                        if (windowResult != true)
                        {
                            _IsCanceled = true;
                        }

                        // Any result other than OK is stored as 0, so a cancel is remembered as
                        // not agreed.
                        WebLink.WasSendingInformationAgreed = (windowResult == true);

                        CurrentWindow = this;
                    }

                    if (!_IsCanceled)
                    {
                        var dlProcess = new DownloadProgress(_ApplicationType);
                        _DownloadProgress = dlProcess;
                        _DownloadProgress.Closed += new EventHandler(_DownloadProgress_Closed);

                        CurrentWindow = dlProcess;

                        var processResult = dlProcess.ShowDialog();
                        if (processResult == true)
                        {
                            _InstallerProcess = new Process();
                            _InstallerProcess.StartInfo.FileName = dlProcess.DownloadFilePath;
                            // Without EnableRaisingEvents the Exited event never fires, and the
                            // downloaded file would not be deleted.
                            _InstallerProcess.EnableRaisingEvents = true;
                            _InstallerProcess.Exited += new EventHandler(InstallerExited);

                            _InstallerProcess.Start();
                        }
                        else
                        {
                            _IsCanceled = true;
                        }

                        CurrentWindow = this;
                    }
                    else
                    {
                        _IsCanceled = true;
                    }
                }
                else
                {
                    Close();
                    return;
                }

                // A cancel at any step and a failed download lead to the same warning. It is
                // suppressed while the app is shutting down, for example at session end.
                if (_IsCanceled || _InstallerProcess == null)
                {
                    if (ApplicationState.IsShuttingDown == false)
                    {
                        MessageBox.Show(this, LORRIVIO.Properties.Resources.RESX_DOWNLOAD_ERROR, LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SELNEVEL, MessageBoxButton.OK, MessageBoxImage.Warning);    
                    }

                    Close();
                }
            }
            catch (Exception)
            {
                // Any exception in the flow closes the window without a message.
                Close();
            }
        }

        /// <summary>
        /// The comparison is case-sensitive, so only exactly "EPPX" gets the single EPPEX message.
        /// Any other type, including "eppx" or an empty string, gets the main-app description and
        /// message joined by a newline.
        /// </summary>
        private string GetConfirmationMessage()
        {
            var message = string.Empty;

            if (string.Compare(_ApplicationType, "EPPX") == 0)
            {
                message = string.Format("{0}", LORRIVIO.Properties.Resources.RESX_INST_EPPEX_ERRMSG);
            }
            else
            {
                message = string.Format("{0}{1}{2}",
                    LORRIVIO.Properties.Resources.RESX_INST_MAINAPP_DESCRIPTION,
                    Environment.NewLine,
                    LORRIVIO.Properties.Resources.RESX_INST_MAINAPP_ERRMSG);
            }

            return message;
        }

        private void _Confirmation_Closed(object sender, EventArgs e)
        {
            _Confirmation = null;
        }

        private void _DownloadProgress_Closed(object sender, EventArgs e)
        {
            _DownloadProgress = null;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // A dialog that is not loaded yet cannot be closed. The download is cancelled rather
            // than closed here, and DownloadProgress handles its own shutdown.
            if (_Confirmation != null && _Confirmation.IsLoaded)
            {
                _Confirmation.Close();
            }

            if (_DownloadProgress != null && _DownloadProgress.IsLoaded)
            {
                _DownloadProgress.CancelDownload();
            }

            base.OnClosing(e);
        }

        private void InstallerExited(Object sender, EventArgs e)
        {
            // Process.Exited is raised on a worker thread. The handler re-enters itself on the
            // dispatcher, and Invoke is synchronous, so the cleanup finishes before the event
            // returns.
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new EventHandler(InstallerExited), sender, e);
                return;
            }

            var isInstalled = MyImageGarden.IsInstalled;
            // Setting CurrentWindow to null makes App skip activation while the window closes.
            CurrentWindow = null;

            // The path comes from the process's StartInfo, which is the downloaded file the
            // process was started with.
            System.IO.File.Delete(_InstallerProcess.StartInfo.FileName);
            _InstallerProcess = null;

            Close();
        }
	}
}
