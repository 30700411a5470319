/*
 * Abstract base that pairs an image load manager with a cache-creation manager, both set by
 * derived classes. It turns load-completion callbacks into either one CompletedAll event or
 * per-file Completed events, depending on CompletionNotification. Initialize asks the derived
 * class for the first batch, subscribes to the load manager and starts loading; an empty batch
 * instead raises CompletedAll asynchronously on the WPF dispatcher. Dispose clears both event
 * delegates and disposes both managers once, after which the guarded methods throw
 * ObjectDisposedException. Pause, resume and queue deletion pass straight to the cache manager
 * without that guard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Selnevel.QuickMenu.Showcase.FileList
{
    public abstract class FileListManager : IDisposable
    {
        #region フィールド

        /// <summary>
        /// Set once by Dispose(bool) and read by the completion handler and by
        /// ThrowExceptionIfDisposed.
        /// </summary>
        protected bool _Disposed = false;

        // イメージ読み込み管理クラス
        protected CacheImageLoadManager _ImageLoadManager = null;

        // キャッシュ作成管理クラス
        protected Cache.CacheManager _CacheManager = null;
        #endregion


        #region イベント

        // 全てのロードが終了したことを通知するために使用するイベント
        event Action _CompletedAll = null;

        // ファイル情報一件分のロードが終了したことを通知するために使用するイベント
        event Action<FileInformation> _Completed = null;
        #endregion


        #region プロパティ

        /// <summary>
        /// Complatedイベントを発行するタイミング
        /// </summary>
        /// <remarks>
        /// FileListManager を拡張したクラスで、このプロパティを使用して、Complatedイベントを発行するタイミングを指定する
        /// </remarks>
        public Showcase.NotificationType CompletionNotification { get; set; }
        #endregion


        #region イベントハンドラ

        /// <summary>
        /// CompletionNotification で指定されたタイミングで Complated イベントを発行
        /// </summary>
        protected void ImageLoadManager_Complated(FileInformation information)
        {
            // Callbacks can still arrive after Dispose; returning here keeps them away from the
            // nulled _ImageLoadManager.
            if (_Disposed) return;
            if (CompletionNotification == NotificationType.All)
            {
                // In All mode, CompletedAll fires only from the callback that finds the load queue
                // empty, not once per file.
                if (_ImageLoadManager.LoadingQueueCount == 0)
                {
                    if (_CompletedAll != null) _CompletedAll();
                }
            }
            else
            {
                // Any other NotificationType value raises Completed with the file that just
                // finished.
                if (_Completed != null) _Completed(information);
            }
        }
        #endregion


        #region IDisposable メンバ

        public void Dispose()
        {
            this.Dispose(true); // Managed resource を破棄する
            System.GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The guard turns repeated Dispose calls into no-ops.
            if (this._Disposed == false)
            {
                if (disposing == true)
                {
                    // ここで Managed resource を破棄する
                    _CompletedAll = null;
                    _Completed = null;

                    if (_ImageLoadManager != null)
                    {
                        _ImageLoadManager.Dispose();
                        _ImageLoadManager = null;
                    }
                    if (_CacheManager != null)
                    {
                        _CacheManager.Dispose();
                        _CacheManager = null;
                    }
                }

                // This is set even when disposing is false, so a later Dispose(true) will not
                // release the managed members.
                this._Disposed = true; // 破棄したことを記録する
            }
        }

        /// <summary>
        /// インスタンスが破棄されているかを調べて、ObjectDisposedExceptionをスローする
        /// </summary>
        protected void ThrowExceptionIfDisposed()
        {
            if (this._Disposed == true)
            {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }
        #endregion


        #region Publicメソッド

        // 全てのロードが終了したことを通知するイベント
        // このイベントのハンドラ登録・解除を行うアクセサメソッド
        public event Action CompletedAll
        {
            add
            {
                this._CompletedAll += value;
            }
            remove
            {
                this._CompletedAll -= value;
            }
        }

        // ファイル情報一件の読み込みが終了したことを通知するイベント
        // このイベントのハンドラ登録・解除を行うアクセサメソッド
        public event Action<FileInformation> Completed
        {
            add
            {
                this._Completed += value;
            }
            remove
            {
                this._Completed -= value;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="loadSample">true : サンプルを含むフリー作品、false : サンプルを含まないフリー作品</param>
        public virtual void Initialize(bool loadSample = false)
        {
            ThrowExceptionIfDisposed();

            // This overrides any earlier setting, so the first load reports only through
            // CompletedAll.
            this.CompletionNotification = NotificationType.All; // Initialize は現在 AllScreen でしか使用していないため
            List<FileInformation> informations = this.GetFirstLoadFileInformations();
            // The handler is subscribed before Load starts, so a completion raised during Load is
            // not missed. Each Initialize call adds another subscription.
            this._ImageLoadManager.Completed += ImageLoadManager_Complated;
            if (informations.Count > 0)
            {
                // The second argument is the inverse of Settings.User.ClearCache.
                this._ImageLoadManager.Load(informations, !Settings.User.ClearCache);
            }
            else
            {
                // With nothing to load, no completion callback will come, so CompletedAll is
                // posted to the dispatcher. It runs after Initialize returns and reads
                // _CompletedAll only then, so a handler added right after Initialize still
                // receives it.
                System.Windows.Threading.Dispatcher d = System.Windows.Application.Current.Dispatcher;
                d.BeginInvoke((Action)(() =>
                {
                    if (this._CompletedAll != null) this._CompletedAll();
                }));
            }
        }

        /// <summary>
        /// 此度使用するファイル情報を与える
        /// </summary>
        /// <param name="informations">使用するファイル情報</param>
        public void SetTargetInformations(List<FileInformation> informations)
        {
            ThrowExceptionIfDisposed();
            // The same list goes to MaintenanceLoadTarget and then to Load. Load gets true here,
            // whereas Initialize derives its argument from settings.
            _ImageLoadManager.MaintenanceLoadTarget(informations);
            _ImageLoadManager.Load(informations, true);
        }

        /// <summary>
        /// キャッシュ作成を一時停止する
        /// </summary>
        public void PauseCreatingCache()
        {
            _CacheManager.Pause();
        }

        /// <summary>
        /// キャッシュ作成を再開する
        /// </summary>
        public void ResumeCreatingCache()
        {
            _CacheManager.Resume();
        }

        /// <summary>
        /// キャッシュ作成を管理するManagerクラスが持つ、ロード待ちのキューから、指定されたFile情報に関連するFile情報をすべて削除する
        /// </summary>
        public void DeleteCreateginCacheQueue(FileInformation information)
        {
            _CacheManager.DeleteLoadQueue(information);
        }

        /// <summary>
        /// キャッシュを作成する
        /// </summary>
        public abstract void CreateCache();
        #endregion


        #region Protectedメンバ

        /// <summary>
        /// PublicメソッドのInitializeで、初回ロードを開始する FileInformation を取得するために使用する
        /// </summary>
        protected virtual List<FileInformation> GetFirstLoadFileInformations()
        {
            // Any derived class that relies on Initialize must override this; the base version
            // throws NotSupportedException.
            throw new NotSupportedException();
        }
        #endregion
    }
}
