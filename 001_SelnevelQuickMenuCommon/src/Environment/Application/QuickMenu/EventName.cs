/*
 * Holds the name of a named event object shared between the program's processes.
 */
using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu
{
    public static class EventName
    {
        /// <summary>
        /// アップデータが開かれたことを示すイベント名（グローバル）
        /// </summary>
        public const string UpdaterShared = "Selnevel Quick Menu - Updater Shared Event";
    }
}
