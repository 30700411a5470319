/*
 * Builds the slideshow's list of FileInformation from the sorted sample list or the sorted user
 * image list. A wrap-around window of that list is sent to the CacheImageLoadManager as the first
 * load, and the whole list goes to an ImageCacheManager for cache creation. Initialize must run
 * before ImageListCount, GetFirstLoadFileInformations, CreateCache or GetFileInformation, because
 * they read _TargetFileInformations, which is null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Xml.Showcase;
using Selnevel.QuickMenu.Showcase.Cache;
using Selnevel.QuickMenu.Showcase.Settings;

namespace Selnevel.QuickMenu.Showcase.FileList
{
    /// <summary>
    /// 自動回転モードにおいて、以下の処理を行うクラスです
    /// ・自動回転モードで表示する作品に対するファイル情報（FileInformation）の取得
    /// ・取得したファイル情報を元に、キャッシュイメージをロードするクラス（CacheImageLoadManagerは）を作成する
    /// ・作品に対するキャッシュ作成を行うクラスの作成
    ///   （内部で ImageCacheManager クラスを使用して、非同期キャッシュ作成が新規ファイルに対して動作する）
    /// </summary>
    internal class SlideshowListManager : FileListManager
    {
        #region フィールド

        /// <summary>
        /// Filled by Initialize; any entry whose FileInformation constructor throws is left out.
        /// </summary>
        private List<FileInformation> _TargetFileInformations;
        #endregion


        #region プロパティ

        /// <summary>
        /// 件数
        /// </summary>
        public int ImageListCount { get { return this._TargetFileInformations.Count; } }
        #endregion


        #region コンストラクタ

        public SlideshowListManager()
        {
            this._ImageLoadManager = new CacheImageLoadManager();
            this._CacheManager = new ImageCacheManager();
        }
        #endregion


        #region パブリックメンバ

        protected override void Dispose(bool disposing)
        {
            // The base Dispose already checks _Disposed, so this repeats that check.
            if (this._Disposed == false) { base.Dispose(disposing); }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="loadSamples">true : サンプルを含むフリー作品、false : サンプルを含まないフリー作品</param>
        public override void Initialize(bool loadSamples)
        {
            // This must come before base.Initialize, which calls GetFirstLoadFileInformations and
            // reads this list.
            this._TargetFileInformations = this.GetTargetFileInformations(loadSamples);
            base.Initialize(loadSamples);
        }

        protected override List<FileInformation> GetFirstLoadFileInformations()
        {
            List<FileInformation> fileInformations = new List<FileInformation>();
            if (this._TargetFileInformations.Count <= 0) return fileInformations;

            int from = 0;
            int to = 0;
            // Chooses a window around index 0. One item gives [0] and two give [0, 1]. With three
            // or more, the window starts at the last item and wraps; for example, Count 5 gives
            // from 4 to 1, which loads indices 4, 0 and 1.
            if (this._TargetFileInformations.Count == 1)
            {
                from = to = 0;
            }
            else if (this._TargetFileInformations.Count == 2)
            {
                from = 0;
                to = 1;
            }
            else
            {
                from = this._TargetFileInformations.Count  -1;
                to = 1;
            }


            fileInformations = this.GetFileInformations(from, to);
            return fileInformations;
        }

        /// <summary>
        /// キャッシュを作成する
        /// </summary>
        public override void CreateCache()
        {
            this.ThrowExceptionIfDisposed();
            // The whole target list is queued for cache creation, not just the first window, with
            // false as the second argument.
            this._CacheManager.Load(this._TargetFileInformations, false);
        }

        /// <summary>
        /// すべてのモードで使用しているキャッシュファイルイメージを削除する
        /// </summary>
        public static void ClearAllCashes()
        {
            Cache.CacheManager.ClearAllCaches();
        }
        #endregion


        #region プライベートメンバ

        /// <summary>
        /// 作品リストが指定している ファイル情報 のうち、from から to までを循環して返します
        /// </summary>
        private List<FileInformation> GetFileInformations(int from, int to)
        {
            // Walks forward from from, wrapping to 0 at the end of the list, until to has been
            // added. For example, from 0 to 0 yields one item. to must be below Count, or index
            // never equals it and the loop does not end.
            List<FileInformation> fileInformations = new List<FileInformation>();

            int index = from;
            while (true)
            {
                if (index == this._TargetFileInformations.Count)
                {
                    index = 0;
                }
                fileInformations.Add(this._TargetFileInformations[index]);
                if (index == to) break;
                index++;
            }
            return fileInformations;
        }

        /// <summary>
        /// 作品リストが指定している ファイル情報 を返します
        /// </summary>
        public FileInformation GetFileInformation(int index)
        {
            this.ThrowExceptionIfDisposed();
            // The List indexer throws ArgumentOutOfRangeException for an index outside the list.
            return this._TargetFileInformations[index];
        }

        private List<FileInformation> GetTargetFileInformations(bool loadSamples)
        {
            // サンプルと表示作品のみ取り出す
            List<FileInformation> fileInformations = new List<FileInformation>();

            Informations infos = loadSamples ? MyImageGarden.GetSortedSampleImageListInformations() : MyImageGarden.GetSortedImageListInformations();
            // A conversion that fails for one item is swallowed, so the remaining items are still
            // loaded.
            foreach (Information info in (List<Information>)infos)
            {
                try
                {
                    fileInformations.Add(new FileInformation(info));
                }
                catch
                {
                }
            }

            return fileInformations;
        }
        #endregion
    }
}
