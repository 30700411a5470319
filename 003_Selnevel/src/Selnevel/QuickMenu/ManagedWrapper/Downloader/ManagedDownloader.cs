/*
 * Declares a delegate that maps a WPF Window to a native handle, and an int enum of three download
 * progress stages.
 */
using System;
using System.Windows;
using System.Windows.Interop;

namespace Selnevel.QuickMenu.ManagedWrapper.Downloader
{
    //! 取得しうるウィンドウハンドル取得イベント
    internal delegate IntPtr GetWindowHandleEventHandler(Window window);

    //! ダウンロード進行情報
    public enum Message : int
    {
        DownloadStart = 0x8001, //! ダウンロードを開始した
        DownloadRunning = 0x8002, //! ダウンロード中
        DownloadEnd = 0x8003 //! ダウンロードが終了した
    }
}
