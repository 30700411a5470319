/*
 * Result codes of the download libraries: zero is success, and every failure is negative.
 */
namespace Selnevel.QuickMenu.ManagedWrapper.Downloader
{
    //! ダウンロード結果（負の値は失敗）
    public enum Error : int
    {
        Success = 0, //! 成功
        Unknown = unchecked((int)0x80000000), //! 不明なエラー
        Canceled = unchecked((int)0x80000001), //! キャンセルされた
        ProxyLogonFailure = unchecked((int)0x8000000D) //! プロキシの認証に失敗した
    }
}
