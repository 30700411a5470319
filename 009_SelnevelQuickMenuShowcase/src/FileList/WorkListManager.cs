namespace Selnevel.QuickMenu.Showcase.FileList
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Selnevel.QuickMenu.Common;
    using Selnevel.QuickMenu.Xml.Showcase;

    /// <summary>
    /// The work list manager.
    /// </summary>
    internal class WorkListManager : FileListManager
    {
        /// <summary>
        /// Gets the count of work list file information.
        /// </summary>
        /// <value>
        /// The count of work list file information.
        /// </value>
        public int WorkListCount
        {
            get
            {
                return _WorkListFileInformations.Count;
            }
        }

        /// <summary>
        /// Gets the count of valid work list file information.
        /// </summary>
        /// <value>
        /// The count of valid work list file information.
        /// </value>
        public int ValidWorkListCount
        {
            get
            {
                // Recomputed on every read, and each item's IsValid touches the file system, so
                // this costs a disk check per work.
                return _WorkListFileInformations.Where(i => i.IsValid).Count();
            }
        }

        #region 私有成员

        /// <summary>
        /// Never null after construction; Initialize replaces the whole list rather than filling
        /// it.
        /// </summary>
        private List<WorkListFileInformation> _WorkListFileInformations = new List<WorkListFileInformation>();

        #endregion 私有成员

        public WorkListManager()
        {
            // 设置属性。
            _ImageLoadManager = new CacheImageLoadManager();
            _CacheManager = new Cache.WorkCacheManager();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged
        /// resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (!_Disposed)
            {
                if (disposing)
                {
                    // Only the image loader is released here; the cache manager is left to the
                    // base class.
                    _ImageLoadManager.Dispose();
                    _ImageLoadManager = null;
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Prepare the file list.
        /// </summary>
        /// <param name="loadSamples">If true, sample works will be loaded.</param>
        /// <remarks>
        /// It initializes all datum relevant of the list of images.
        /// </remarks>
        public override void Initialize(bool loadSamples)
        {
            // 作品リスト情報取得。
            _WorkListFileInformations = GetTargetFileInformations(loadSamples);

            // The work list must be filled first, because the base initialization can call
            // GetFirstLoadFileInformations, which reads it.
            base.Initialize(loadSamples);
        }

        /// <summary>
        /// 顔情報取得処理の開始情報を取得する。
        /// </summary>
        /// <returns>起動時取得情報。</returns>
        protected override List<FileInformation> GetFirstLoadFileInformations()
        {
            var firstLoadFileInformations = new List<FileInformation>();
            if (_WorkListFileInformations.Count > 0)
            {
                // The last work goes in first, so it is always part of the first batch even when
                // earlier sources fill it.
                var index = _WorkListFileInformations.Count - 1;

                // 作品リスト情報の最後のリストの作品を追加。
                firstLoadFileInformations.Add(_WorkListFileInformations[index].WorkFileInformation);

                // Sources of each work come before the work itself; for example, a first work with
                // two sources gives last work, source, source, and stops at three.
                foreach (var workListInformation in _WorkListFileInformations)
                {
                    foreach (var fileInformation in workListInformation.SourceFileInformations)
                    {
                        // 画像情報追加。
                        firstLoadFileInformations.Add(fileInformation);

                        // １バッチ分貯めたら処理終了。
                        if (firstLoadFileInformations.Count == 3)
                        {
                            // A batch is three items; returning here skips the rest of the list.
                            return firstLoadFileInformations;
                        }
                    }

                    // Skips the work when it is already listed, which happens for the last work
                    // added up front.
                    if (!firstLoadFileInformations.Contains(workListInformation.WorkFileInformation))
                    {
                        // 作品追加。
                        firstLoadFileInformations.Add(workListInformation.WorkFileInformation);

                        // １バッチ分貯めたら処理終了。
                        if (firstLoadFileInformations.Count == 3)
                        {
                            return firstLoadFileInformations;
                        }
                    }
                }
            }

            // With no works the list is empty; with few sources it may hold fewer than three
            // items.
            return firstLoadFileInformations;
        }

        /// <summary>
        /// キャッシュ作成。
        /// </summary>
        /// <remarks>作品の加工前画像をキャッシュにロードする。</remarks>
        public override void CreateCache()
        {
            ThrowExceptionIfDisposed();

            var cacheFileInformations = new List<FileInformation>();
            foreach (var workListFileInformation in _WorkListFileInformations)
            {
                // Only source images are cached, not the finished works.
                cacheFileInformations.AddRange(workListFileInformation.SourceFileInformations);
            }

            // The second argument is passed as false for this source-image load.
            _CacheManager.Load(cacheFileInformations, false);
        }

        /// <summary>
        /// 指定したインデックスの位置にある、作品リスト情報を取得する。
        /// </summary>
        /// <param name="index">インデックス。</param>
        /// <returns>インデックスの位置にある作品リスト情報。</returns>
        public WorkListFileInformation GetWorkListFileInformation(int index)
        {
            ThrowExceptionIfDisposed();

            // An index outside the list throws ArgumentOutOfRangeException; callers must stay
            // below WorkListCount.
            return _WorkListFileInformations[index];
        }

        /// <summary>
        /// 登録対象となる作品リストの取得
        /// </summary>
        /// <param name="loadSamples">サンプル画像を読み込む場合はTrue,そうでない場合False</param>
        private List<WorkListFileInformation> GetTargetFileInformations(bool loadSamples = false)
        {
            var workListFileInformations = new List<WorkListFileInformation>();
            // Reloads before reading, so the slideshow sees the current lists rather than earlier
            // ones.
            MyImageGarden.ReloadWorkLists(loadSamples);
            var workFileInformations = MyImageGarden.GetWorkListForSlideshow(loadSamples);

            foreach (var workFileInformation in workFileInformations)
            {
                // A work whose information cannot be read is dropped, so the result may hold fewer
                // items than were read.
                try
                {
                    workListFileInformations.Add(new WorkListFileInformation(
                        workFileInformation.ID,
                        workFileInformation.GetInformations()));
                }
                catch
                {
                    // 不正なXMLファイルが検出された場合は、そのファイルの読み込みをスキップする。
                }
            }

            return workListFileInformations;
        }

        /// <summary>
        /// WorkListをクリアする
        /// </summary>
        public void ClearWorkList()
        {
            if (this._WorkListFileInformations != null && !_WorkListFileInformations.Count.Equals(0))
            {
                // TrimExcess also frees the list's backing storage, not just its items.
                _WorkListFileInformations.Clear();
                _WorkListFileInformations.TrimExcess();
            }
        }

        /// <summary>
        /// WorkListの格納データを一部削除する
        /// </summary>
        /// <param name="files"></param>
        public void RemoveWorkList(IEnumerable<Xml.Showcase.WorkList.File> files)
        {
            if (_WorkListFileInformations != null)
            {
                // Items are marked, not removed, so counts and indexes stay stable and IsValid
                // turns false for them.
                foreach (WorkListFileInformation workListFileInformation in _WorkListFileInformations.Where(i => files.Any(f => i.ID == f.ID)))
                {
                    workListFileInformation.IsDeleted = true;
                }
            }
        }
    }
}
