/*
 * Builds reduced JPEG copies of images one file at a time. It keeps a queue of pending file
 * entries and a list of entries whose copy already exists or has been written. Load fills the
 * queue, and LoadNext skips entries whose images already fit within 640x480, then hands the next
 * one to an ImageLoadManager. Its Completed event reaches ImageLoad_Complated, which writes the
 * copy, moves the entry to the saved list, flips the load direction and starts a five-second timer
 * whose tick calls LoadNext again. Pause and Resume control that chain through IsCacheCreating and
 * the timer, and subclasses supply the order strings and the directory clearing used by Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.IO;
using System.Windows.Threading;

namespace Selnevel.QuickMenu.Showcase.Cache
{
    /// <summary>
    /// キャッシュファイルの作成、キャッシュファイル削除の管理をします。
    /// </summary>
    public abstract class CacheManager : IDisposable
    {
        #region フィールド

        /// <summary>
        /// One loader serves every load. Its Completed event is wired once in the constructor, and
        /// Dispose disposes it and sets it to null.
        /// </summary>
        private ImageLoadManager _ImageLoadManager = new ImageLoadManager();
        /// <summary>
        /// Bounding box for cache images: WriteCache scales into it, and NeedCreatingCache accepts
        /// only files larger than it in at least one dimension.
        /// </summary>
        private const int _ResizeWidth = 640;
        private const int _ResizeHeight = 480;
        protected bool _Disposed;
        /// <summary>
        /// Entries still waiting for a cache file; LoadNext takes from the front or the back
        /// depending on _IsLoadDirectionForward.
        /// </summary>
        protected List<FileInformation> _FileInformationQueue = new List<FileInformation>();
        /// <summary>
        /// Entries whose cache file Load found or that were written after a completed load;
        /// ImageLoad_Complated compares its count with the queue's.
        /// </summary>
        protected List<FileInformation> _SavedCacheFileInformations = new List<FileInformation>();
        /// <summary>
        /// SetLoadDirection flips this after each processed or skipped entry, so the picks
        /// alternate between the two ends of the queue.
        /// </summary>
        protected bool _IsLoadDirectionForward = true;
        /// <summary>
        /// One-shot delay between loads: each tick stops the timer before calling LoadNext, and
        /// only ImageLoad_Complated or Resume start it again.
        /// </summary>
        private DispatcherTimer _LoadNextTimer;

        #endregion
        #region コンストラクタ

        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public CacheManager()
        {
            this.IsCacheCreating = false;
            _ImageLoadManager.Completed += new Action<FileInformation>(ImageLoad_Complated);
            _LoadNextTimer = new DispatcherTimer();
            // Five seconds pass between one completed load and the start of the next.
            _LoadNextTimer.Interval = TimeSpan.FromSeconds(5);
            _LoadNextTimer.Tick += new EventHandler(_LoadNextTimer_Tick);
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// 現在キャッシュ生成を行っているか示す値を取得します。
        /// true：行っている、false：行っていない。
        /// </summary>
        public bool IsCacheCreating { get; private set; }
        /// <summary>
        /// 次にキャッシュ生成を行うファイルのインデックスを取得します。
        /// </summary>
        /// <see cref="MoveFileInformationToSavedList"/>
        protected int NextTargetIndex
        {
            get
            {
                // Example: with queue [A, B, C, D] and forward direction the target is A at index
                // 0. After A is processed the direction flips, so the next target is D at index 3,
                // then B, then C. On an empty queue the backward case yields -1, so callers check
                // Count first.
                return this._IsLoadDirectionForward ? 0 : _FileInformationQueue.Count - 1;
            }
        }

        #endregion
        #region イベントハンドラ

        /// <summary>
        /// 一定時間が経過したタイミングでキャッシュ生成を行います。
        /// </summary>
        private void _LoadNextTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timer fire once per start, so LoadNext issues at most one
            // new load per tick.
            _LoadNextTimer.Stop();
            LoadNext();
        }

        /// <summary>
        /// 非同期で画像の読み込みが終了したときの処理を行います。
        /// </summary>
        private void ImageLoad_Complated(FileInformation information)
        {
            // A completion that arrives after Dispose is ignored, since the loader and the timer
            // have been released.
            if (_Disposed) return;

            // WriteCache swallows its own exceptions, so the entry moves to the saved list even
            // when no cache file was written.
            WriteCache(information);
            MoveFileInformationToSavedList(information);
            SetLoadDirection(information);

            // While paused, completions still write their file but schedule no next load; Resume
            // restarts the timer.
            if (this.IsCacheCreating)
                _LoadNextTimer.Start();

            // Both lists counting the same is the test used here for "all done".
            if (_FileInformationQueue.Count == _SavedCacheFileInformations.Count)
                GC.Collect();
        }
        #endregion
        #region メソッド

        #region パブリック

        /// <summary>
        /// このクラスで使用している全てのリソースを解放します。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// このクラスで使用している全てのリソースを解放します。
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only a call with disposing true releases the loader and stops the timer. The flag is
            // set in either case, so later public calls throw ObjectDisposedException.
            if (!_Disposed)
            {
                if (disposing)
                {
                    _ImageLoadManager.Dispose();
                    _ImageLoadManager = null;
                    // The timer is stopped before it is dropped, so no further tick can call
                    // LoadNext.
                    _LoadNextTimer.Stop();
                    _LoadNextTimer = null;
                }
            }
            _Disposed = true;
        }

        /// <summary>
        /// 自分自身が破棄されている場合、例外をスローします。
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            if (_Disposed) throw new ObjectDisposedException(this.GetType().ToString());
        }

        /// <summary>
        /// キャッシュ生成を行っていない場合、開始します。
        /// </summary>
        /// <param name="informations">キャッシュ生成を行うファイル情報のリストを指定します。</param>
        /// <param name="clearCache">キャッシュファイルを削除するには、true。削除しないか、キャッシュファイルが存在しない場合、false。</param>
        public void Load(List<FileInformation> informations, bool clearCache)
        {
            ThrowExceptionIfDisposed();

            // Order strings are collected only when clearCache is false, so with clearCache true
            // ClearCacheDirectory receives an empty sequence.
            var orders = new List<string>();

            foreach (var information in informations)
            {
                if (clearCache)
                {
                    // With clearCache, every entry is queued whether or not a file exists, and the
                    // existence check is skipped.
                    _FileInformationQueue.Add(information.CastedClone());
                    continue;
                }

                orders.Add(GetOrderString(information));

                // An existing cache file sends the passed entry straight to the saved list;
                // List.Remove on the queue does nothing then, because the entry was never queued.
                // Otherwise a CastedClone of the entry is queued.
                if (IsExists(information))
                    MoveFileInformationToSavedList(information);
                else
                    _FileInformationQueue.Add(information.CastedClone());
            }

            ClearCacheDirectory(orders);

            // The first load is issued directly, without the timer delay. IsCacheCreating is set
            // afterwards, and ImageLoad_Complated chains the later loads.
            LoadNext();
            IsCacheCreating = true;
        }

        /// <summary>
        /// 読み込みキューから指定した情報を削除します。
        /// </summary>
        /// <param name="information">キューから削除する情報を指定します。</param>
        public virtual void DeleteLoadQueue(FileInformation information)
        {
            ThrowExceptionIfDisposed();

            // Entries are matched by ID, and only the first match in each list is removed. The
            // break is required because removing an item inside foreach would make the next
            // iteration throw InvalidOperationException.
            foreach (var source in _FileInformationQueue)
            {
                if (source.ID == information.ID)
                {
                    _FileInformationQueue.Remove(source);
                    break;
                }
            }

            foreach (var source in _SavedCacheFileInformations)
            {
                if (source.ID == information.ID)
                {
                    _SavedCacheFileInformations.Remove(source);
                    break;
                }
            }
        }

        /// <summary>
        /// すべてのキャッシュ ディレクトリにあるキャッシュ ファイルを削除します。
        /// </summary>
        public static void ClearAllCaches()
        {
            // Passes an empty order list together with CacheType.All.
            CacheImageLoadManager.ClearCacheDirectory(new List<string>(), CacheType.All);
        }

        /// <summary>
        /// キャッシュ生成を中止します。
        /// </summary>
        public void Pause()
        {
            ThrowExceptionIfDisposed();

            // The flag guards the body, so a second Pause does nothing.
            if (this.IsCacheCreating)
            {
                this.IsCacheCreating = false;
                _LoadNextTimer.Stop();
                var list = new List<FileInformation>();
                // The loader receives an empty target list here, whereas LoadNext passes the
                // single next entry and then calls Load.
                _ImageLoadManager.MaintenanceLoadTarget(list);
            }
        }

        /// <summary>
        /// キャッシュ生成を中止していた場合、再開します。
        /// </summary>
        public void Resume()
        {
            ThrowExceptionIfDisposed();

            if (!this.IsCacheCreating)
            {
                // Resuming is skipped when the queue is empty, since that means there is no work
                // left.
                if (0 < _FileInformationQueue.Count)
                {
                    this.IsCacheCreating = true;
                    // The next load starts after the five-second interval, not immediately.
                    _LoadNextTimer.Start();
                }
            }
        }
        #endregion

        #region プライベート

        /// <summary>
        /// 次にキャッシュ生成を行います。
        /// </summary>
        private void LoadNext()
        {
            // Drops entries that need no cache before picking one, so the index below points to a
            // file larger than 640x480, or the queue is empty.
            SeekToNextCacheTarget();

            //キューにファイル情報が格納されているか
            if (0 < _FileInformationQueue.Count)
            {
                var temp = new List<FileInformation>();
                // Only one entry is loaded at a time; the rest wait until its completion starts
                // the timer again.
                temp.Add(_FileInformationQueue[this.NextTargetIndex]);
                //ロードを行うファイル情報を取得
                _ImageLoadManager.MaintenanceLoadTarget(temp);
                //リソースの状態がOKならロード開始
                _ImageLoadManager.Load(temp);
            }
        }

        /// <summary>
        /// 指定したファイル情報に該当するキャッシュファイルが存在するか確認します。
        /// </summary>
        /// <param name="information">存在を確認するファイル情報を指定します。</param>
        public static bool IsExists(FileInformation information)
        {
            // The path comes from CacheImageLoadManager.CreateCacheFilePath, the same path
            // WriteCache moves its finished file to.
            return File.Exists(CacheImageLoadManager.CreateCacheFilePath(information));
        }

        /// <summary>
        /// 解像度変換したファイルをキャッシュとして保存します。
        /// </summary>
        private void WriteCache(FileInformation information)
        {
            //キャッシュファイル
            try
            {
                // The empty catch swallows any exception from reading, scaling, saving or moving,
                // leaving no cache file and no error for the caller.
                var path = CacheImageLoadManager.CreateCacheFilePath(information);
                // The image is saved under a name prefixed with an underscore and then moved, so
                // the final path that IsExists checks appears only after the JPEG is fully
                // written.
                var tempPath = Path.Combine(Path.GetDirectoryName(path), "_" + Path.GetFileName(path));
                var bmp = new System.Drawing.Bitmap(information.ImageData.StreamSource);

                // The larger of the two ratios is used as the divisor, so the result fits inside
                // 640x480 and keeps its aspect ratio. Example: 3200x1800 gives div_w 5 and div_h
                // 3.75, so both sides are divided by 5, giving 640x360. 800x300 gives div_w 1.25
                // and div_h 0.625, giving 640x240.
                double div_h = (double)bmp.Height / _ResizeHeight;
                double div_w = (double)bmp.Width / _ResizeWidth;
                double newH;
                double newW;
                if (div_h < div_w)
                {
                    newH = bmp.Height / div_w;
                    newW = bmp.Width / div_w;
                }
                else
                {
                    newH = bmp.Height / div_h;
                    newW = bmp.Width / div_h;
                }

                // Flooring keeps both sides within the bound.
                int croppedHeight = (int)Math.Floor(newH);
                int croppedWidth = (int)Math.Floor(newW);

                // The source bitmap joins the using chain here, so it is disposed together with
                // the scaled bitmap and the Graphics object.
                using (bmp)
                using (var croppedBmp = new System.Drawing.Bitmap(croppedWidth, croppedHeight))
                using (var g = System.Drawing.Graphics.FromImage(croppedBmp))
                {
                    //拡大縮小・回転時の補間モードを決定する
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bmp, 0, 0, croppedWidth, croppedHeight);

                    croppedBmp.Save(tempPath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    File.Move(tempPath, path);
                }
            }
            catch
            { }
        }

        /// <summary>
        /// 指定したファイルが、キャッシュ生成対象か確認します。
        /// </summary>
        /// <param name="filePath">確認するファイルのパスを指定します。</param>
        private bool NeedCreatingCache(string filePath)
        {
            try
            {
                // Dimensions are read with Utility.Image.GetJpegSize; any exception there makes
                // the file count as not needing a cache.
                var size = Utility.Image.GetJpegSize(filePath);

                // True when either side exceeds the bound: 800x300 qualifies because it is wider
                // than 640, while 640x480 itself does not.
                if (_ResizeHeight < size.Height || _ResizeWidth < size.Width)
                    return true;
            }
            catch
            { }

            return false;
        }

        /// <summary>
        /// キャッシュ生成が必要なファイル情報の　NextTargetIndex を選択状態にします。
        /// </summary>
        /// <see cref="NextTargetIndex"/>
        private void SeekToNextCacheTarget()
        {
            // Each entry that needs no cache is removed without being added to the saved list. The
            // direction flips just as for a processed entry, so the ends keep alternating.
            while (0 < _FileInformationQueue.Count)
            {
                var information = _FileInformationQueue[this.NextTargetIndex];

                if (NeedCreatingCache(information.FilePath))
                {
                    break;
                }

                _FileInformationQueue.Remove(information);
                SetLoadDirection(information);
            }
        }

        #region 内部処理

        /// <summary>
        /// 指定した情報をキャッシュ生成済みに変更します。
        /// </summary>
        /// <param name="information">該当する情報を指定します。</param>
        private void MoveFileInformationToSavedList(FileInformation information)
        {
            // The removal may find nothing, as when Load passes an entry that was never queued;
            // the entry is added to the saved list either way.
            _FileInformationQueue.Remove(information);
            _SavedCacheFileInformations.Add(information);
        }

        /// <summary> 
        /// 次にキャッシュ生成を行う書く方向を変えます。
        /// </summary>
        protected virtual void SetLoadDirection(FileInformation information)
        {
            // The entry is unused here; an override can use it to choose the direction.
            _IsLoadDirectionForward = !_IsLoadDirectionForward;
        }

        #endregion

        /// <summary>
        /// Produces the per-entry string that Load collects and passes to ClearCacheDirectory.
        /// </summary>
        protected abstract string GetOrderString(FileInformation information);
        /// <summary>
        /// Receives the order strings of the entries passed to Load when clearCache is false, or an
        /// empty sequence when it is true.
        /// </summary>
        protected abstract void ClearCacheDirectory(IEnumerable<string> orders);

        #endregion

        #endregion
    }

}
