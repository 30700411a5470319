/*
 * Names of the named mutexes shared among the program's processes, and the wait timeouts used with
 * them. Every process that coordinates through one of these must use the identical string, because
 * the operating system matches mutexes by name.
 */
using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu.Mutex
{
    /// <summary>
    /// Names carrying the Global\ prefix are created in the machine-wide kernel namespace and are
    /// visible from every user session. The others live in the namespace of the creating session.
    /// </summary>
    public static class Name
    {
        public const string QuickMenu = @"Selnevel Quick Menu";
        public const string SettingsChange = @"Selnevel Quick Menu - Settings Change Mutex";
        public const string RssDisplaying = @"Selnevel Quick Menu - Rss Showing Term Mutex";
        public const string IJUpdateTerm = @"Selnevel Quick Menu - IJUpdate Term Mutex";
        public const string CancelShutdown = @"Selnevel Quick Menu - Cancel Shutdown Mutex";
        public const string CancelApplicationToExit = @"Selnevel Quick Menu - Cancel Exit Mutex";
        public const string UpdaterRss = @"Selnevel Quick Menu - Updater RSS Mutex";
        public const string UpdaterIJUpdate = @"Selnevel Quick Menu - Updater IJUpdate Mutex";

        /// <summary>
        /// ランチャー起動用Mutex（グローバル）
        /// </summary>
        public const string Launcher = @"Global\" + @"Selnevel Quick Menu - Launcher APP Mutex";

        /// <summary>
        /// アップデートランチャー起動用Mutex（グローバル）
        /// </summary>
        public const string UpdateLauncher = @"Global\" + @"Selnevel Quick Menu - UpdateLauncher APP Mutex";

        /// <summary>
        /// アップデートランチャー情報要求用Mutex
        /// </summary>
        public const string UpdateLauncherInformation = @"Global\" + @"Selnevel Quick Menu - UpdateLauncher Mutex";

        /// <summary>
        /// インストーラ多重起動防止用mutex
        /// </summary>
        public const string Installer = @"Global\" + @"Selnevel Quick Menu - Installer Mutex";

    }

    /// <summary>
    /// Timeouts are in milliseconds: 10 * 1000 gives 10,000 ms, ten seconds, and the short one is
    /// 100 ms.
    /// </summary>
    public static class WaitTime
    {
        /// <summary>
        /// IJUPDATE用スレッドのタイムアウト
        /// </summary>
        public const int IJUpdateWaitTime = 10 * 1000;

        /// <summary>
        /// IJUPDATE用スレッドInitで解放待ちで処理できなかったものの再取得を試みる場合を想定したタイムアウト
        /// </summary>
        public const int IJUpdateWaitTimeShort = 100;
    }
}
