/*
 * Static wrapper around the survey controller that tracks whether that controller is initialized.
 * SetDataForStartup and SetDataForExit return false and record nothing until Initialize has run.
 * Write flushes the data, terminates the controller and clears the flag, so Initialize must run
 * again before more data is recorded. SetDataForExit records two on/off settings and, when user
 * photos are in use, counts non-sample works by age.
 */
using System;
using System.Collections.Generic;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Xml.Showcase;
using Selnevel.QuickMenu.Xml.Showcase.WorkList;
using System.IO;
using static Selnevel.QuickMenu.ManagedWrapper.Survey.Article;

namespace Selnevel.QuickMenu.Showcase
{
    public static class Survey
    {
        #region プロパティ

        /// <summary>
        /// アンケート初期化済みかどうかを取得します。
        /// </summary>
        public static bool IsSurveyInitialized { get; private set; }

        static Survey()
        {
            // The static constructor runs before first use; false is also bool's default value.
            Survey.IsSurveyInitialized = false;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// アンケート機能を初期化します。
        /// </summary>
        public static void Initialize()
        {
            // The flag is set only after the controller's Initialize returns, so if that call
            // throws, the flag stays false.
            ManagedWrapper.Survey.Controller.Initialize(false);
            Survey.IsSurveyInitialized = true;
        }

        /// <summary>
        /// 起動時のアンケート情報を登録します。
        /// アンケート機能が初期化されているかを確認し、その結果を返します。
        /// </summary>
        public static bool SetDataForStartup()
        {
            // アンケート機能が初期化されていない時は
            if (!Survey.IsSurveyInitialized) return false;

            // Only the flag is checked; this method registers no data.
            return true;
        }

        /// <summary>
        /// アンケートに保存する設定値を登録します。
        /// 初期化されているか確認し、初期化されているならば、
        /// ショーケース終了時のアンケート情報として登録します。
        /// </summary>
        public static bool SetDataForExit()
        {
            // アンケート機能が初期化されていない時は
            if (!Survey.IsSurveyInitialized) return false;

            //「QuickMenu 起動時にショーケースを起動する」の設定保存
            bool isStartWhenQuickMenuStarts = Showcase.Settings.User.StartWhenQuickMenuStarts;
            ManagedWrapper.Survey.Settings.State state = isStartWhenQuickMenuStarts ? ManagedWrapper.Survey.Settings.State.On : ManagedWrapper.Survey.Settings.State.Off;
            ManagedWrapper.Survey.Controller.MarkShowcaseSettings(ShowcaseSettings.StartWhenQuickMenuStarts, state);

            //「作品の投稿候補の提案をすることについて」の設定保存
            bool isEnableCreatingProposal = Showcase.Settings.User.EnableCreatingProposal;
            state = isEnableCreatingProposal ? ManagedWrapper.Survey.Settings.State.On : ManagedWrapper.Survey.Settings.State.Off;
            ManagedWrapper.Survey.Controller.MarkShowcaseSettings(ShowcaseSettings.ProposalForContributions, state);

            // 自分の作品を表示する場合の作品数保存
            if (Showcase.Settings.User.UseUserPhotos)
            {
                SetWorkListData();
            }

            return true;
        }

        private static void SetWorkListData()
        {
            // All six buckets start at zero, so every bucket is reported, including empty ones.
            Dictionary<ShowcaseWorkCount, ushort> workCounts = new Dictionary<ShowcaseWorkCount, ushort>() {
                {ShowcaseWorkCount.Month1, 0 },
                {ShowcaseWorkCount.Month6, 0 },
                {ShowcaseWorkCount.Year1, 0 },
                {ShowcaseWorkCount.Year3, 0 },
                {ShowcaseWorkCount.Year5, 0 },
                {ShowcaseWorkCount.Year5Above, 0 },
            };

            SortedList<int, List<Selnevel.QuickMenu.Xml.Showcase.WorkList.File>> workListFiles = MyImageGarden.GetWorkListRecord();
            DateTime todayUtc = DateTime.UtcNow;
            foreach (KeyValuePair<int, List<Selnevel.QuickMenu.Xml.Showcase.WorkList.File>> fileListKeyValue in workListFiles)
            {
                foreach (Selnevel.QuickMenu.Xml.Showcase.WorkList.File file in fileListKeyValue.Value)
                {
                    // Sample works are not counted.
                    if (file.GetInformations().Header.IsSample) continue;

                    // 作品製作日を更新日とする
                    DateTime updayteDateTime = file.GetInformations().Information.WorkMonth;
                    // The age thresholds are checked from youngest to oldest, and each work lands
                    // in the first one whose limit (WorkMonth plus N months) has not yet passed.
                    // Example: a WorkMonth four months ago fails the 1-month test, passes the
                    // 6-month test and counts in Month6. The current UTC time is compared whatever
                    // the DateTimeKind of WorkMonth.
                    if (todayUtc.CompareTo(updayteDateTime.AddMonths(1)) <= 0)
                    {
                        // Counts are ushort, so incrementing past 65535 wraps to 0 in an unchecked
                        // context.
                        workCounts[ShowcaseWorkCount.Month1]++;
                    }
                    else if (todayUtc.CompareTo(updayteDateTime.AddMonths(6)) <= 0)
                    {
                        workCounts[ShowcaseWorkCount.Month6]++;
                    }
                    else if (todayUtc.CompareTo(updayteDateTime.AddMonths(12)) <= 0)
                    {
                        workCounts[ShowcaseWorkCount.Year1]++;
                    }
                    else if (todayUtc.CompareTo(updayteDateTime.AddMonths(36)) <= 0)
                    {
                        workCounts[ShowcaseWorkCount.Year3]++;
                    }
                    else if (todayUtc.CompareTo(updayteDateTime.AddMonths(60)) <= 0)
                    {
                        workCounts[ShowcaseWorkCount.Year5]++;
                    }
                    else
                    {
                        workCounts[ShowcaseWorkCount.Year5Above]++;
                    }
                }
            }

            foreach (KeyValuePair<ShowcaseWorkCount, ushort> workCount in workCounts)
            {
                // One call is made per bucket, six in all.
                ManagedWrapper.Survey.Controller.MarkShowcaseWorkCount(workCount.Key, workCount.Value);
            }
        }

        public static void Write()
        {
            // アンケート機能が初期化されているならば
            if (Survey.IsSurveyInitialized)
            {
                // Write comes before Terminate. The flag is cleared afterwards, so a second Write
                // call does nothing.
                ManagedWrapper.Survey.Controller.Write();
                ManagedWrapper.Survey.Controller.Terminate();
                Survey.IsSurveyInitialized = false;
            }
        }

        #endregion
    }
}
