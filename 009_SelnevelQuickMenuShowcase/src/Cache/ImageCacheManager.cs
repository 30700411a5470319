/*
 * Specializes the cache builder for images. Each entry's Order value, as text, becomes its order
 * string, and cache clearing is passed on to CacheImageLoadManager with CacheType.Image.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace Selnevel.QuickMenu.Showcase.Cache
{
    /// <summary>
    /// そのフォルダに含まれているファイルで作成したキャッシュを管理します。
    /// </summary>
    class ImageCacheManager : CacheManager
    {
        #region コンストラクタ

        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        public ImageCacheManager() : base() { }

        #endregion

        #region オーバーライドメソッド

        protected override string GetOrderString(FileInformation information)
        {
            // Order is converted with ToString, and Load passes these strings to
            // ClearCacheDirectory.
            return information.Order.ToString();
        }

        protected override void ClearCacheDirectory(IEnumerable<string> orders)
        {
            CacheImageLoadManager.ClearCacheDirectory(orders, CacheType.Image);
        }

        #endregion

    }

}
