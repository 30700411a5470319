using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu
{
    /// <summary>
    /// WM_APP here is 0x8000, the same value as the system WM_APP. Messages start 100 above it, at
    /// 0x8064.
    /// </summary>
    public static class Common
    {
        /// <summary> [定義・メッセージ] WM_XXXXの基準となる値（WM_APPにするとタスクトレイからのメッセージと被る） </summary>
        public const int WM_APP = 0x8000;
        /// <summary> [定義・メッセージ] 機能停止するwParamの基準となる値 </summary>
        public const int WM_SMEX_MESSAGE_ORIGIN = WM_APP + 100;

        /// <summary> 資格情報名（プロキシ） </summary>
        public const string ProxyCredentialTargetName = "jp.co.selnevel.QuickMenu_Proxy";
    }

    /// <summary>
    /// These codes are declared as Int64. Their high bit would be set in a 32-bit value.
    /// </summary>
    public static class ErrorCode
    {
        /// <summary>
        /// アップデータ側でInk Jet ドライバの更新中にエラーが発生したため、更新に失敗した。
        /// </summary>
        public const Int64 E_UPADTE_ERROR_DURING_IJUPDATE = 0xA0000001;

        /// <summary>
        /// アップデータ側でRSSの更新中にエラーが発生したため、更新を中断した。
        /// </summary>
        public const Int64 E_UPADTE_ERROR_DURING_RSSUPDATE = 0xA0000002;
    }
}
