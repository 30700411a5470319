/*
 * Holds the update-check URLs and the application entries that UpdateInfoFile reads from
 * current_inf/application.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.IJUpdate
{
    public class AppCategory
    {
        /// <summary>
        /// 更新確認サイトURLリスト
        /// </summary>
        public List<string> Url { get; set; }

        /// <summary>
        /// アプリケーション情報リスト
        /// </summary>
        public List<Application> Application { get; set; }
    }
}
