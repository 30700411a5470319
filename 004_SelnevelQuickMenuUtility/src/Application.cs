/*
 * Static helpers for the application's folders, for file versions and for bringing WPF windows to
 * the front. The folder paths are computed again on each access and are not cached. SetWindowToTop
 * raises a window in the Z order and then calls Activate. Activate joins this thread's input to
 * the foreground window's thread only for the SetForegroundWindow call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// アプリケーションに関するユーティリティクラスです。
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// インストールフォルダ（本アセンブリのあるフォルダ）
        /// </summary>
        public static string FolderPath
        {
            // Uses the folder of the executing assembly's file, not the process's working
            // directory.
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }

        /// <summary>
        /// アプリケーションデータフォルダ（%APPDATA%\Selnevel\Quick Menu）
        /// </summary>
        public static string ApplicationDataFolderPath
        {
            // Built under the current user's roaming application data folder.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Selnevel", "Quick Menu"); }
        }

        /// <summary>
        /// IJWSpt のアプリケーションデータフォルダ（%APPDATA%\Selnevel\IJWSpt）
        /// </summary>
        public static string ApplicationDataIJWSptFolderPath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Selnevel", "IJWSpt"); }
        }

        /// <summary>
        /// ファイルのバージョンを取得します。ファイルが無い場合は 0.0.0.0 を返します。
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>バージョン情報</returns>
        public static Version.Information GetVersion(string path)
        {
            // An empty or missing path yields the parameterless Information instead of letting
            // GetVersionInfo throw.
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return new Version.Information();

            FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
            return new Version.Information(info.FileMajorPart, info.FileMinorPart, info.FileBuildPart, info.FilePrivatePart);
        }

        /// <summary>
        /// ウィンドウを前面に出してアクティブにします。
        /// </summary>
        /// <param name="window">対象ウィンドウ</param>
        /// <returns>成功:true/失敗:false</returns>
        public static bool Activate(Window window)
        {
            // The handle is IntPtr.Zero while no native window exists yet for this WPF window.
            IntPtr handle = new WindowInteropHelper(window).Handle;
            // Thread that owns the current foreground window; the process id is not requested.
            uint foregroundThread = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
            uint currentThread = Win32.GetCurrentThreadId();

            // 前面のスレッドに入力を接続しないと、タスクバーの点滅だけで終わることがある
            bool attached = foregroundThread != currentThread && Win32.AttachThreadInput(currentThread, foregroundThread, true);
            // attached is true only when the threads differ and the attach call succeeded, so only
            // a real attachment is undone.
            try
            {
                Win32.SetForegroundWindow(handle);
                // The result comes from WPF's Activate; the SetForegroundWindow return value is
                // not checked.
                return window.Activate();
            }
            finally
            {
                // The detach runs in finally, so the threads stay joined no longer than the
                // activation, even if Activate throws.
                if (attached)
                    Win32.AttachThreadInput(currentThread, foregroundThread, false);
            }
        }

        /// <summary>
        /// ウィンドウを他のウィンドウの一番上に移動します。
        /// </summary>
        /// <param name="window">対象ウィンドウ</param>
        /// <returns>成功:true/失敗:false</returns>
        public static bool SetWindowToTop(Window window)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            // Keeps the current position and size and shows the window.
            const uint flags = Win32.SWP_NOMOVE | Win32.SWP_NOSIZE | Win32.SWP_SHOWWINDOW;

            // 一度最前面にしてから解除し、Z オーダーの先頭に残す
            Win32.SetWindowPos(handle, Win32.HWND_TOPMOST, 0, 0, 0, 0, flags);
            Win32.SetWindowPos(handle, Win32.HWND_NOTOPMOST, 0, 0, 0, 0, flags);
            // The result reflects only Activate; both SetWindowPos results are ignored.
            return Activate(window);
        }
    }
}
