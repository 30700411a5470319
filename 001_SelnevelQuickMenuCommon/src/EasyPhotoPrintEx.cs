/*
 * Decides whether an external photo-printing application is installed by reading its path from a
 * machine-wide registry value and checking that the file exists. If it is missing, a downloader
 * program is started to install it. Install stores the requested follow-up function and command in
 * static fields. When the watched installer process exits, Installer_Exited raises InstallFinished
 * with those values so a subscriber can carry out the action, and then clears the tracking state.
 * A global named mutex signals that an installer is already running. ExitInstalling starts the
 * downloader with /Exit and waits for the tracked process to end.
 */
using System;
using System.IO;
using System.Globalization;
using System.Diagnostics;
using Selnevel.QuickMenu.Utility;
using String = System.String;
using System.Threading;
using System.Security.AccessControl;
using System.Threading.Tasks;

namespace Selnevel.QuickMenu.Common
{
    public static class EasyPhotoPrintEx
    {
        /// <summary>
        /// インストールが完了で利用する機能の列挙型です。
        /// </summary>
        public enum FunctionType
        {
            /// <summary>
            /// 不明です。
            /// </summary>
            Unknown,
            /// <summary>
            /// EasyPhotoPrintEXを起動します。
            /// </summary>
            LaunchEasyPhotoPrintEx
        }

        /// <summary>
        /// Receives the function type and command that were passed to the Install call whose
        /// installer has exited.
        /// </summary>
        public delegate void InstallFinishedEventHandler(FunctionType type, String command);

        /// <summary>
        /// EasyPhotoPrintEXのインストール完了時に発生します。
        /// </summary>
        public static event InstallFinishedEventHandler InstallFinished;

        /// <summary>
        /// EasyPhotoPrintEXをインストールしているか取得します。
        /// </summary>
        public static Boolean IsInstalled
        {
            // A null or empty registry value and a path to a missing file both count as not
            // installed.
            get
            {
                String installedApplicationPath = ApplicationPath;
                if (String.IsNullOrEmpty(installedApplicationPath))
                {
                    return false;
                }

                if (!System.IO.File.Exists(installedApplicationPath))
                {
                    return false;
                }

                return true;
            }
        }

        public static Boolean IsInstalling
        {
            get
            {
                try
                {
                    // Opening succeeds only if some process has already created this mutex, and
                    // that is taken to mean an install is in progress. Any exception, such as the
                    // mutex not existing or access being denied, yields false. The handle is
                    // disposed at once because only the mutex's existence matters.
                    Mutex mutex = Mutex.OpenExisting("Global\\Selnevel Quick Menu - Installer Mutex", MutexRights.Modify | MutexRights.Synchronize);
                    mutex.Dispose();

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// True only while Installer_Exited is running. During that time Install returns without
        /// starting anything.
        /// </summary>
        public static Boolean IsInstallFinishProcessing
        {
            get
            {
                return _IsInstallFinishProcessing;
            }
        }


        /// <summary>
        /// Does nothing when the application is already installed. It does not launch the
        /// application itself.
        /// </summary>
        public static void Execute()
        {
            if (!IsInstalled)
            {
                Install(FunctionType.LaunchEasyPhotoPrintEx, null);
            }
        }

        public static void Install(FunctionType type, String command = null)
        {
            if (IsInstallFinishProcessing)
            {
                return;
            }

            // These are stored before the process starts so Installer_Exited can pass them to
            // InstallFinished. A later Install call overwrites them even if an earlier installer
            // is still running.
            _BeforeInstallType = type;
            _BeforeInstallCommand = command;

            // インストール起動
            Process installerProcess = new Process();
            installerProcess.StartInfo.FileName = File.EasyPhotoPrintExDownloaderFilePath;

            // Passes the UI culture name (for example ja-JP) and a fixed application type to the
            // downloader.
            installerProcess.StartInfo.Arguments = String.Format("/Language {0} /ApplicationType {1}",
                CultureInfo.CurrentUICulture.Name,
                "EPPX");

            /* インストール開始 */
            if (!IsInstalling)
            {
                // Exited is hooked only when the installer mutex was absent at this point. A
                // process started while another install is running never raises InstallFinished.
                installerProcess.EnableRaisingEvents = true;
                installerProcess.Exited += Installer_Exited;
            }

            installerProcess.Start();

            // The new process is stored only when nothing is tracked or the tracked process is
            // still running.
            if ((_InstallerProcess != null) && _InstallerProcess.HasExited) return;

            _InstallerProcess = installerProcess;
        }


        public static void ExitInstalling()
        {
            // Acts only while a tracked installer is still alive.
            if ((_InstallerProcess != null) && !_InstallerProcess.HasExited)
            {
                // The /Exit request and the wait run in parallel, and Parallel.Invoke returns only
                // when both are done, so the caller blocks until the tracked installer ends. The
                // null-conditional covers Installer_Exited clearing the field in the meantime.
                Parallel.Invoke(
                    () => 
                    { 
                        Process.Start(File.EasyPhotoPrintExDownloaderFilePath, "/Exit");
                    },
                    () => 
                    {
                        _InstallerProcess?.WaitForExit();
                    });

            }
        }


        #region Private Methods

        private static String ApplicationPath
        {
            get
            {
                // The 'as' cast yields null for a non-string value, which IsInstalled treats as
                // not installed.
                return Utility.Registry.GetLocalMachineValue(Registry.LocalMachine.Path,
                    Registry.LocalMachine.ApplicationPath, null) as String;
            }
        }

        /// <summary>
        /// Process.Exited is raised on a thread-pool thread when no synchronizing object is set, so
        /// InstallFinished handlers run off the UI thread.
        /// </summary>
        private static void Installer_Exited(object sender, EventArgs e)
        {
            // Set first so that an Install call made from an InstallFinished handler returns
            // without starting another installer.
            _IsInstallFinishProcessing = true;

            // The saved type and command are cleared only when there is a subscriber. Without one
            // they stay until the next Install overwrites them.
            if (InstallFinished != null)
            {
                InstallFinished(_BeforeInstallType, _BeforeInstallCommand);

                _BeforeInstallType = FunctionType.Unknown;
                _BeforeInstallCommand = null;
            }

            _InstallerProcess = null;
            _IsInstallFinishProcessing = false;
        }

        #endregion Private Methods

        #region Private Fields

        private static FunctionType _BeforeInstallType;
        private static String _BeforeInstallCommand;
        private static Process _InstallerProcess = null;
        private static Boolean _IsInstallFinishProcessing = false;

        #endregion Private Fields

        private static class Registry
        {
            public static class LocalMachine
            {
                public const String Path = "SOFTWARE\\Selnevel\\Easy-PhotoPrint EX";
                public const String ApplicationPath = "AppPath";
            }
        }
    }
}
