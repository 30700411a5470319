/*
 * Extends the asynchronous image loader so that each FileInformation is read from a JPEG in a
 * cache folder under the roaming application data directory when such a file exists, and from its
 * source file otherwise. Cache names come from the item's Order, prefixed with ParentInformation
 * and an underscore for source images that have a parent. ClearCacheDirectory prunes that folder
 * by matching each file against two name patterns. Files in a CacheType category being cleared are
 * deleted when their name is missing from the given list, and so are files matching neither
 * pattern.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Selnevel.QuickMenu.Showcase
{
    /// <summary>
    /// Bit flags tested with HasFlag in ClearCacheDirectory; All (0x11) selects both categories.
    /// </summary>
    public enum CacheType : int
    {
        Image = 0x01,
        Work  = 0x10,
        All   = Image | Work,
    }

    public class CacheImageLoadManager : ImageLoadManager
    {
        public const string CacheFileExtension = ".jpg";

        /// <summary>
        /// CreateCacheFilePath reads this field directly and so never creates the folder; only the
        /// CacheDirectryPath getter creates it, on first access.
        /// </summary>
        private static readonly string _CacheDirectryPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Selnevel", "IJ Image Display", "caches");

        public static string CacheDirectryPath
        {
            get
            {
                if (!Directory.Exists(_CacheDirectryPath))
                {
                    Directory.CreateDirectory(_CacheDirectryPath);
                }
                return _CacheDirectryPath;
            }
        }

        private static readonly Regex _ImageCacheFileNameRegex = new Regex(@"^[0-9]+.jpg");
        private static readonly Regex _WorkCacheFileNameRegex = new Regex(@"^[0-9]{5}_[0-9]+.jpg");

        /// <summary>
        /// Pairs each CacheType flag with the file-name pattern that identifies that category of
        /// cache file in ClearCacheDirectory.
        /// </summary>
        private static readonly Dictionary<CacheType, Regex> _RegexDictionary = new Dictionary<CacheType, Regex>()
        {
            { CacheType.Image, _ImageCacheFileNameRegex },
            { CacheType.Work, _WorkCacheFileNameRegex }
        };

        // --- オブジェクト

        protected bool _UseCaches = true;

        #region オペレーション

        /// <summary>
        /// Picks the path to open. With caching on, it is the cache file if that file is on disk at
        /// queue time, else the item's own FilePath.
        /// </summary>
        protected override StreamData CreateStreamData(FileInformation information)
        {
            string filePath;
            if (!this._UseCaches)
            {
                filePath = information.FilePath;
            }
            else
            {
                filePath = CacheImageLoadManager.CreateCacheFilePath(information);
                if(!File.Exists(filePath))
                {
                    filePath = information.FilePath;
                }
            }
            return this.CreateStreamData(filePath);
        }

        public static string CreateCacheFilePath(FileInformation information)
        {
            // サムネイル画像対応
            if (information.FileType == FileInformation.Type.SourceImage
                && !string.IsNullOrEmpty(information.ParentInformation))
            {
                // Example: ParentInformation "00012" and Order 4 give "00012_4.jpg".
                string fileName_ = information.ParentInformation + "_" + information.Order.ToString() + CacheFileExtension;
                return Path.Combine(_CacheDirectryPath, fileName_);
            }

            // Every other item, including a source image with no parent, uses just its Order; for
            // example, Order 7 gives "7.jpg".
            return Path.Combine(_CacheDirectryPath, information.Order + CacheFileExtension);
        }
        
        /// <summary>
        /// キャッシュファイルパスを作成する
        /// </summary>
        /// <param name="order">キャッシュ番号。0 開始、要素の総数は不定</param>
        public static string CreateCacheFilePath(int order)
        {
            return Path.Combine(_CacheDirectryPath, order + CacheFileExtension);
        }

        /// <summary>
        /// キャッシュディレクトリをクリアする
        /// </summary>
        /// <param name="orders">有効なキャッシュ順序のリスト</param>
        /// <param name="type">消去対象のキャッシュ</param>
        public static void ClearCacheDirectory(IEnumerable<string> orders, CacheType type)
        {
            // Goes through the property so the folder exists before it is listed; a new, empty
            // folder makes the loop do nothing.
            foreach (string path in Directory.GetFiles(CacheDirectryPath))
            {
                string fileName = System.IO.Path.GetFileName(path);

                bool isKeep = false;

                // 既知のファイル名を有効か否かを精査
                foreach (KeyValuePair<CacheType, Regex> pair in _RegexDictionary)
                {
                    // A file is kept as soon as it matches a pattern whose category is not being
                    // cleared, or its name passes IsValidCache. Example with type Image and orders
                    // {"3"}: "3.jpg" stays, "5.jpg" is deleted, and a file matching only the Work
                    // pattern stays.
                    if (pair.Value.IsMatch(fileName))
                    {
                        // 指定が無い or 合致しているものは残す
                        if (!type.HasFlag(pair.Key) || IsValidCache(orders, path))
                        {
                            isKeep = true;
                            break;
                        }
                    }
                }

                // 未知のファイル名と無効なキャッシュを消去する
                if (!isKeep)
                {
                    try
                    {
                        File.Delete(path);
                    }
                    // ロックされた等はしょうがない
                    catch { }
                }
            }
        }

        /// <summary>
        /// キャッシュファイルが順序群と合致するものかを確認する
        /// </summary>
        private static bool IsValidCache(IEnumerable<string> orders, string filePath)
        {
            // パスから拡張子名を除くとファイル名が取得できる。
            string fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);

            // A null list means no restriction, so every pattern-matching file is kept. A non-null
            // list must contain the name without ".jpg", such as "3" or "00012_4".
            if (orders != null && !orders.Contains(fileName))
            {
                // 指定が有り、合致しないので消去対象
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets the cache switch and queues the batch under one lock, so another call to this
        /// method cannot change _UseCaches between the two steps. base.Load takes the same lock
        /// again, which Monitor allows because it is re-entrant. The setting stays in effect until
        /// the next call.
        /// </summary>
        public void Load(List<FileInformation> informations, bool useCache = true)
        {
            this.ThrowExceptionIfDisposed();

            lock(_Exclusive)
            {
                this._UseCaches = useCache;
                base.Load(informations);
            }
        }

        #endregion.
    }
}
