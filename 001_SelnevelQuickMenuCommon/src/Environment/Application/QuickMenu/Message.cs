using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu
{
    /// <summary>
    /// Values are consecutive from WM_SMEX_MESSAGE_ORIGIN: WM_UNINSTALL is 0x8064 and
    /// WM_APP_TRAYICON is 0x8065. Inserting or reordering members shifts every later value for all
    /// processes that use them.
    /// </summary>
    public enum Message : uint
    {
        /// <summary> [定義・メッセージ] アンインストール開始メッセージ </summary>
        WM_UNINSTALL = Common.WM_SMEX_MESSAGE_ORIGIN,
        /// <summary> [定義・メッセージ] タスクトレイのメッセージ用 </summary>
        WM_APP_TRAYICON,				// lParamにマウスイベント	= uint
        /// <summary> [定義・メッセージ] 情報を取得するタイミング通知用 </summary>
        WM_DOWNLOADSTATE_ICON,			// wParamにアイコンIDの配列 = ref uint[]
        /// <summary> [定義・メッセージ] 情報を取得するタイミング通知用 </summary>
        WM_DOWNLOADSTATE_DRIVER,		// wParamにアプリIDの配列   = ref string[]
        /// <summary> [定義・メッセージ] 情報を取得するタイミング通知用 </summary>
        WM_DOWNLOADSTATE_APP,			// wParamにアプリIDの配列   = ref string[]
        /// <summary> [定義・メッセージ]  RSSメッセージにジャンプ? </summary>
        WM_REMAKEAPPLIST,
        /// <summary> [定義・メッセージ] PhotoLayoutPlus 表示</summary>
        WM_WINDOW_DISPLAYED,			// AlbumEditor用（PhotoLayoutPlusを表示中か否か）
        /// <summary> [定義・メッセージ] Selnevel Quick Menu 設定 所属変更完了にしたい </summary>
        WM_RESIDENCE_SETTING_FINISHED,	// AlbumEditor用

        /// <summary> [定義・メッセージ] 機能停止させたいメッセージ </summary>
        WM_FATAL_ERROR,

        /// <summary>
        /// Takes the next consecutive value after WM_FATAL_ERROR.
        /// </summary>
        WM_REDRAW_WINDOW,

        /// <summary> [定義・メッセージ] 状態変更通知用 </summary>
        WM_RSS_AUTO_UPADTED,	// wParam = UpdateFlag(ConstRssUpdateFlag)
        /// <summary> [定義・メッセージ] 状態変更通知用 </summary>
        WM_RSS_MANUAL_UPADTED,	// wParam は更新結果(Bool)
        /// <summary> [定義・メッセージ] Launcherが送ってくるメッセージ アップデート欠片 </summary>
        WM_REQUEST_RSS_UPDATE,	// lParam = ユーザ情報
        /// <summary> [定義・メッセージ] Launcherが送ってくるメッセージ アップデート欠片 </summary>
        WM_REQUEST_RSS_UPDATE_CANCEL,	// lParam = ユーザ情報

        /// <summary> [定義・メッセージ] 状態変更通知用 </summary>
        WM_IJUPDATE_UPADTED,	// wParamは処理結果(InkJetUpdateResult)

        /// <summary> [定義・メッセージ] Updaterから画像ビューワを開始しなくていいよという命令 </summary>
        WM_UPDATE_LAUNCHER_FINISHED,

        /// <summary> [定義・メッセージ] メインプロセスが送信→RSS、IJUpdateスレッドが受けて、メインプロセスの終了処理を開始 </summary>
        WM_TERMINATE_APP,

        /// <summary> [定義・メッセージ] メインプロセスが送信→OSシャットダウン時の制御 </summary>
        WM_OS_PREREBOOT,

        /// <summary> [定義・メッセージ] 未定義 </summary>
        WM_NOTIFYRSSDESCDLGEVENT
    };
}
