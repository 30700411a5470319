namespace Selnevel.QuickMenu.Showcase
{
    /// <summary>
    /// 設定ダイアログから参照するデータ管理の情報
    /// </summary>
    internal interface IDataManager
    {
        /// <summary>
        /// 有効な作品一覧の数を取得します。
        /// </summary>
        int ValidWorkListCount { get; }
    }
}
