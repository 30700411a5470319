/*
 * Window class names for the main process, updater, launcher and update launcher windows. A
 * process looking up one of these windows by class has to use the identical string.
 */
using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu
{
    public static class WindowClass
    {
        /// <summary>
        /// メインプロセスのウインドウクラス名
        /// </summary>
        public const string QuickMenu = "QuickMenuWndClass";

        /// <summary>
        /// アップデータのウインドウクラス名
        /// </summary>
        public const string Updater = "QuickMenuUpdaterWndClass";

        // ランチャーのウィンドウクラス名
        public const string Launcher = "QuickMenuLauncherWndClass";

        //アップデートランチャのウィンドウクラス名
        public const string UpdateLauncher = "QuickMenuUpdateLauncherWndClass";
    }
}
