/*
 * Specializes the cache manager for work images. Cache keys join the parent information and the
 * order. Clearing a directory is passed to CacheImageLoadManager with the Work cache type. Queued
 * entries and already-cached entries can be dropped for a whole parent group at once. The queue,
 * the saved-cache list, NextTargetIndex and _IsLoadDirectionForward all come from the base class,
 * and SetLoadDirection flips the direction when the next queued item belongs to a different parent
 * than the incoming one.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Showcase.Cache
{
    internal class WorkCacheManager : CacheManager
    {
        public WorkCacheManager()
        {

        }

        /// <summary>
        /// Example: parent "A" with order 3 gives "A_3"; a null or empty parent gives "3" with no
        /// underscore.
        /// </summary>
        protected override string GetOrderString(FileInformation information)
        {
            string workString = information.ParentInformation;
            if (!string.IsNullOrEmpty(workString)) workString += "_";
            workString += information.Order.ToString();
            return workString;
        }

        protected override void ClearCacheDirectory(IEnumerable<string> orders)
        {
            CacheImageLoadManager.ClearCacheDirectory(orders, CacheType.Work);
        }

        /// <summary>
        /// 指定された FileInformation と同じ親を持つファイル情報を、ロード待ちキューとキャッシュ作成済みリストから削除する
        /// </summary>
        public override void DeleteLoadQueue(Showcase.FileInformation information)
        {
            // Matches are collected first and removed afterwards, because removing from a list
            // while a foreach enumerates it throws InvalidOperationException. The parent test is a
            // string ==, so null parents match each other.
            List<Selnevel.QuickMenu.Showcase.FileInformation> deletionInformations = new List<FileInformation>();

            foreach (Selnevel.QuickMenu.Showcase.FileInformation fileInformation in _FileInformationQueue)
            {
                if (fileInformation.ParentInformation == information.ParentInformation)
                {
                    deletionInformations.Add(fileInformation);
                }
            }

            foreach (Selnevel.QuickMenu.Showcase.FileInformation deletionInformation in deletionInformations)
            {
                _FileInformationQueue.Remove(deletionInformation);
            }

            // 非同期キャッシュ作成済みリストの削除
            deletionInformations.Clear();
            foreach (FileInformation fileInformation in _SavedCacheFileInformations)
            {
                if (fileInformation.ParentInformation == information.ParentInformation)
                {
                    deletionInformations.Add(fileInformation);
                }
            }
            foreach (FileInformation deletionInformation in deletionInformations)
            {
                _SavedCacheFileInformations.Remove(deletionInformation);
            }
        }

        protected override void SetLoadDirection(FileInformation information)
        {
            // The Count check guards the indexer, so an empty queue leaves the direction
            // unchanged. Otherwise the direction toggles only when the next target has a different
            // parent.
            if (0 < _FileInformationQueue.Count && 
                !_FileInformationQueue[NextTargetIndex].IsSameParent(information))
            {
                _IsLoadDirectionForward = !_IsLoadDirectionForward;
            }
        }
    }
}
