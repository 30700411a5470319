/*
 * Loads a list of images through ImageLoadManager and reports either one event when nothing is
 * left loading or one event for each image. Initialize gets the first list from the overridable
 * GetFirstLoadFileInformations, which is empty in this class. It subscribes to the loader, then
 * either starts loading or, when the list is empty, posts CompletedAll through the dispatcher.
 * SetTargetInformations replaces the targets later. This class never creates the loader, so it
 * must be assigned before Initialize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Windows;

namespace Selnevel.QuickMenu.Showcase {
    /// <summary>
    /// 画像ファイルリストのマネージャです。
    /// リスト通知タイプに従って、読み込み完了通知内容が決定されます。
    /// </summary>
    public class FileListManager : IDisposable {
        /// <summary>ディスポーズ済みかどうか</summary>
        protected bool _Disposed = false;
        /// <summary>
        /// Initialize and SetTargetInformations use this without a null check.
        /// </summary>
        protected ImageLoadManager _ImageLoadManager;

        /// <summary>
        /// 画像読み込み完了時のデリゲートです。
        /// </summary>
        public event Action CompletedAll;

        /// <summary>
        /// 画像が読み込まれた時のデリゲートです。
        /// </summary>
        public event Action<FileInformation> Completed;

        /// <summary>
        /// 読み込み完了通知タイプを取得/設定します。
        /// </summary>
        public NotificationType CompletionNotification { get; set; }

        #region IDisposable メンバ

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing) {
            if(!_Disposed) {
                if(disposing) {
                    // Clearing the events drops all subscribers, so no notification is raised
                    // after disposal.
                    CompletedAll = null;
                    Completed = null;
                    if(_ImageLoadManager != null) {
                        _ImageLoadManager.Dispose();
                        _ImageLoadManager = null;
                    }
                }
            }
            _Disposed = true;
        }

        #endregion

        /// <summary>ディスポーズ済みかどうかを判定し、一致した場合は ObjectDisposedException をスローします</summary>
        protected void ThrowExceptionIfDisposed() {
            if(_Disposed) {
                throw new ObjectDisposedException(this.GetType().ToString());
            }
        }

        /// <summary>
        /// 初期化を行います
        /// </summary>
        /// <param name="loadSample"></param>
        public virtual void Initialize(bool loadSample = false) {
            ThrowExceptionIfDisposed();

            // Every Initialize call resets the mode to All, overriding any earlier setting.
            CompletionNotification = NotificationType.All;
            var fileInformations = GetFirstLoadFileInformations();
            // Each call adds another subscription, so calling Initialize twice gives two
            // notifications per completion.
            _ImageLoadManager.Completed += ImageLoadManager_Complated;
            if(fileInformations.Count == 0) {
                // Posting instead of raising directly lets handlers attached after Initialize
                // returns still receive the event; this needs a running WPF Application.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                    if(CompletedAll != null) {
                        CompletedAll();
                    }
                }));
            } else {
                _ImageLoadManager.Load(fileInformations);
            }
        }

        /// <summary>
        /// リスト映像を読み込みの開始に最初に設定された情報を取得します。
        /// </summary>
        /// <returns></returns>
        protected virtual List<FileInformation> GetFirstLoadFileInformations() {
            return new List<FileInformation>();
        }

        /// <summary>
        /// 画像が読み込まれた時の処理を行います。
        /// </summary>
        /// <param name="information"></param>
        protected void ImageLoadManager_Complated(FileInformation information) {
            if(_Disposed) { // 通知先が削除されている場合はなにもしない
                return;
            }

            if(CompletionNotification == NotificationType.All) { // 対象すべてのファイルの読み込み完了通知タイプの場合、
                // In All mode a completion that leaves other images loading raises nothing, and
                // the image itself is not passed on.
                if(_ImageLoadManager.LoadingQueueCount == 0) { //読み込み中の画像が無くなっていれば
                    if(CompletedAll != null) { //画像読み込み完了通知をします。
                        CompletedAll();
                    }
                }
            } else {
                // In any other mode each finished image is reported on its own.
                if(Completed != null) { //個別に画像読み込み完了通知をします。
                    Completed(information);
                }
            }
        }

        /// <summary>
        /// 対象の情報を設定します。
        /// </summary>
        /// <param name="informations"></param>
        /// <remarks>いまのキューに何もなくて、別スレッドからまとめてリストを設定する場合は、
        /// 新しく読み込む画像を読み込むための初期値をもとめるそのスレッドの中で行わないと、指定した現在位置を表示できません。</remarks>
        public void SetTargetInformations(List<FileInformation> informations) {
            ThrowExceptionIfDisposed();

            // 保持リストを更新
            _ImageLoadManager.MaintenanceLoadTarget(informations);

            // 読み込みを実行する
            _ImageLoadManager.Load(informations);
        }
    }
}
