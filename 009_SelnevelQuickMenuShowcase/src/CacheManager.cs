/*
 * Builds shrunken cache images for a list of pictures, one at a time. Load splits the given items
 * into those whose cache file already exists (the saved list) and clones of the rest (the queue),
 * deletes every other file in the cache directory, and calls LoadNext. LoadNext drops queued items
 * that are small enough already, then hands the item at the front or back of the queue to
 * ImageLoadManager. When that load completes, the cache file is written, the item moves to the
 * saved list, the direction flips, and the 5-second timer calls LoadNext again. So the queue is
 * worked from both ends in turn.
 */
using System;
using System.Collections.Generic;
using System.Windows.Threading;
using Selnevel.QuickMenu.Utility;
using System.Windows;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;

namespace Selnevel.QuickMenu.Showcase {
    /// <summary>
    /// 画像リストをキャッシュするクラスです。
    /// キャッシュを作成する可能性のある画像を、右から左、左から右という
    /// </summary>
    class CacheManager : IDisposable {

        /// <summary>キャッシュの横幅</summary>
        private const int _ResizeWidth = 640;
        /// <summary>キャッシュの縦幅</summary>
        private const int _ResizeHeight = 480;

        /// <summary>ディスポーズ済みかどうか</summary>
        protected bool _Disposed = false;

        /// <summary>次の画像を読み込むタイマです。</summary>
        private DispatcherTimer _LoadNextTimer;

        /// <summary>キャッシュ作成中かどうか</summary>
        public bool IsCacheCreating { get; private set; }

        /// <summary>ディスポーズ済みかどうかを判定し、一致した場合は ObjectDisposedException をスローします</summary>
        protected void ThrowExceptionIfDisposed() {
            if(_Disposed) {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }

        /// <summary>次の画像の読み込みを開始するインデックス値</summary>
        private int NextTargetIndex {
            get {
                // With an empty queue this yields 0 or -1, so callers check the count before
                // indexing.
                return _IsLoadDirectionForward ? 0 : _FileInformationQueue.Count - 1;
            }
        }

        /// <summary>読み込み中のリスト</summary>
        private ImageLoadManager _ImageLoadManager = new ImageLoadManager();

        /// <summary>キャッシュを作っていない画像リスト</summary>
        private List<FileInformation> _FileInformationQueue = new List<FileInformation>();

        /// <summary>キャッシュを作った画像リスト</summary>
        private List<FileInformation> _SavedCacheFileInformations = new List<FileInformation>();

        /// <summary>読み込みを行う方向</summary>
        private bool _IsLoadDirectionForward = true;

        public CacheManager() {
            IsCacheCreating = false;
            _ImageLoadManager.Completed += ImageLoad_Complated;
            _LoadNextTimer = new DispatcherTimer();
            // This is the pause between finishing one cache file and starting the next.
            _LoadNextTimer.Interval = TimeSpan.FromSeconds(5); // 初期値は適当
            _LoadNextTimer.Tick += new EventHandler(_LoadNextTimer_Tick);
        }

        private void _LoadNextTimer_Tick(object sender, EventArgs e) {
            // Stopping makes each completion cause exactly one LoadNext; ImageLoad_Complated
            // starts the timer again.
            _LoadNextTimer.Stop();
            LoadNext();
        }

        /// <summary>
        /// 指定された画像の読み込みが完了した時の処理を行います。
        /// </summary>
        /// <param name="information"></param>
        private void ImageLoad_Complated(FileInformation information) {
            // After Dispose the loader and timer are null, so late completions are ignored.
            if(_Disposed) {
                return;
            }

            WriteCache(information);
            MoveFileInformationToSavedList(information);
            // Alternating the end gives this order for queue A B C D: A, then D, then B, then C.
            _IsLoadDirectionForward = !_IsLoadDirectionForward;
            // IsCacheCreating only becomes true at the end of Load, so the timer chain runs only
            // after Load.
            if(IsCacheCreating) { // 次の画像の作成中であれば
                _LoadNextTimer.Start();
            }

            // このクラスでは参照しているデータ量が大きいためGCしてみる
            if(_FileInformationQueue.Count == _SavedCacheFileInformations.Count) {
                GC.Collect();
            }
        }

        #region IDisposable メンバ

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            // _Disposed is set even on repeated calls, but cleanup runs only on the first call
            // with disposing true.
            if(!_Disposed) {
                if(disposing) {
                    _ImageLoadManager.Dispose();
                    _ImageLoadManager = null;
                    _LoadNextTimer.Stop();
                    _LoadNextTimer = null;
                }
            }
            _Disposed = true;
        }

        #endregion

        #region Method

        /// <summary>
        /// 環境キャッシュを読み込みます
        /// </summary>
        /// <param name="informations"></param>
        /// <param name="clearCache">キャッシュをクリアするかどうか</param>
        public void Load(List<FileInformation> informations, bool clearCache) {
            ThrowExceptionIfDisposed();

            // キャッシュディレクトリ内のファイルを、残しておくファイルのリスト
            var orders = new List<int>();

            // リストごとのループになっているのは、このループの後でキャッシュ作成中であるかを判断するからです
            foreach(var fileInformation in informations) {
                // With clearCache every item is queued and orders stays empty, so
                // ClearCacheDirectry deletes every cache file.
                if(clearCache) {
                    _FileInformationQueue.Add(fileInformation.CastedClone()); // 保護度数多そうなのでクローンしちゃう
                    continue;
                }
                orders.Add(fileInformation.Order);
                // The order is kept in both branches, so its existing file survives the cleanup.
                if(File.Exists(CacheImageLoadManager.CreateCacheFilePath(fileInformation))) { // キャッシュが存在していたら
                    MoveFileInformationToSavedList(fileInformation);
                } else {
                    _FileInformationQueue.Add(fileInformation.CastedClone()); // 保護度数多そうなのでクローンしちゃう
                }
            }

            // このリストに含まれない、キャッシュフォルダ内のゴミファイルを削除
            ClearCacheDirectry(orders);
            // LoadNext runs before IsCacheCreating is set, so the timer is restarted only by
            // completions handled after this point.
            LoadNext();
            IsCacheCreating = true;
        }

        /// <summary>
        /// 環境キャッシュディレクトリを空にします
        /// </summary>
        public void ClearAll() {
            // An empty keep list means every file in the cache directory is deleted.
            ClearCacheDirectry(new List<int>()); // 何も残さずにクリア
        }

        /// <summary>
        /// 次の読み込みの順番に従って、キャッシュ作成を行うかどうかを判断し、必要であれば作成を行います。
        /// </summary>
        private void LoadNext() {
            SeekToNextCacheTarget();
            // After the seek, the queue is either empty or its target item is large enough to need
            // a cache.
            if(0 < _FileInformationQueue.Count) {//まだキャッシュ作る対象があれば
                var targetInformations = new List<FileInformation>();
                targetInformations.Add(_FileInformationQueue[this.NextTargetIndex]);
                // 保持リストを更新
                _ImageLoadManager.MaintenanceLoadTarget(targetInformations);

                //読み込み開始
                _ImageLoadManager.Load(targetInformations);
            }
        }

        /// <summary>
        /// リサイズ済みかどうか
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public bool IsSaved(int order) {
            ThrowExceptionIfDisposed();
            // Linear scan; only items that got a cache file or already had one are found here.
            foreach(var savedFileInformation in _SavedCacheFileInformations) {
                if(savedFileInformation.Order == order) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// キャッシュが指定された順番のキャッシュが存在するかどうかを示す値を取得する
        /// </summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public static bool IsExists(int order) {
            // Only the plain name is checked, e.g. order 12 gives "12.jpg" in the cache directory.
            return File.Exists(Path.Combine(CacheImageLoadManager.CacheDirectryPath, order + ".jpg"));
        }

        /// <summary>
        /// 指定された順番のファイル以外をキャッシュファイルをクリアする
        /// </summary>
        /// <param name="orders"></param>
        private void ClearCacheDirectry(List<int> orders) {
            var files = Directory.GetFiles(CacheImageLoadManager.CacheDirectryPath);
            // Matches names such as "12.jpg" or "3_12.jpg"; a temp name like "_12.jpg" fails
            // because it does not start with a digit.
            var cacheFileRegex = new System.Text.RegularExpressions.Regex(@"^([0-9]+_)?[0-9]+.jpg"); // 自分で書いたけどイケテナイ正規表現
            foreach(var file in files) {
                var fileName = Path.GetFileName(file);
                if(cacheFileRegex.IsMatch(fileName)) {
                    var baseName = Path.GetFileNameWithoutExtension(file);
                    // The order is the number after the last underscore: "3_12" gives 12; "12" has
                    // none, so LastIndexOf gives -1 and the whole name is parsed.
                    var order = int.Parse(baseName.Substring(baseName.LastIndexOf('_') + 1));
                    if(orders.Contains(order)) {
                        continue;
                    }
                }
                // Reached for files that do not match the pattern or whose order is not kept;
                // delete errors are ignored.
                try {
                    File.Delete(file);
                } catch { 
                    // 削除できなければ知らない
                }
            }
        }

        /// <summary>
        /// 指定された画像情報をキャッシュありの方に移動します。
        /// </summary>
        /// <param name="information"></param>
        private void MoveFileInformationToSavedList(FileInformation information) {
            // Remove does nothing when the item was never queued, as for items Load finds already
            // cached.
            _FileInformationQueue.Remove(information);
            _SavedCacheFileInformations.Add(information);
        }

        private void WriteCache(FileInformation information) {
            try {
                var filePath = CacheImageLoadManager.CreateCacheFilePath(information);
                // 直接出力してしまうと作成途中のプレビュー表示に失敗するので、いったんファイルアピール
                var tmpPath = Path.Combine(Path.GetDirectoryName(filePath), "_" + Path.GetFileName(filePath));

                var target = new System.Drawing.Bitmap(information.ImageData.StreamSource);

                //指定したサイズを縦横比を崩さない様に縮小して読込ます
                double heightRatio = target.Height / (double)_ResizeHeight;
                double widthRatio = target.Width / (double)_ResizeWidth;
                double height;
                double width;
                if(heightRatio < widthRatio) {
                    height = target.Height / widthRatio;
                    width = target.Width / widthRatio;
                } else {
                    height = target.Height / heightRatio;
                    width = target.Width / heightRatio;
                }
                int destHeight = (int)Math.Floor(height);
                int destWidth = (int)Math.Floor(width);
                var image = new System.Drawing.Bitmap(destWidth, destHeight);

                Graphics graphics = Graphics.FromImage(image);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(target, 0, 0, destWidth, destHeight);
                graphics.Dispose();
                target.Dispose();

                image.Save(tmpPath);
                image.Dispose();
                // Any failure while loading, scaling, saving or renaming is swallowed, and
                // ImageLoad_Complated still moves the item to the saved list.
                File.Move(tmpPath, filePath);
            } catch { // 失敗したらごめんね
            }
        }

        /// <summary>キャッシュを作る必要があるかどうかを判定します</summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private bool NeedCreatingCache(string filePath) {
            try {
                // An unreadable file throws, which makes the result false, so that item is dropped
                // from the queue without a cache.
                var size = Selnevel.QuickMenu.Utility.Image.GetJpegSize(filePath);
                //指定したサイズより縦・横いずれかが大きい場合はキャッシュ作成
                if(_ResizeHeight < size.Height || _ResizeWidth < size.Width) { 
                    return true;
                }
            } catch { // 失敗したらファイル見たくないのかなぁ、スルー
            }
            return false;
        }

        /// <summary>
        /// キャッシュを作らないファイルは除いて、次のキャッシュを作るファイルを探します
        /// </summary>
        private void SeekToNextCacheTarget() {
            // Items that need no cache are removed at the current end, with the direction flipped
            // after each one. They never reach the saved list, so IsSaved returns false for them.
            while(0 < _FileInformationQueue.Count) {
                var tmpFileInformation = _FileInformationQueue[this.NextTargetIndex];
                if(NeedCreatingCache(tmpFileInformation.FilePath)) {
                    break;
                } else {
                    this._FileInformationQueue.Remove(tmpFileInformation);
                    _IsLoadDirectionForward = !_IsLoadDirectionForward;
                }
            }
        }

        #endregion // Method

    }
}
