namespace Selnevel.QuickMenu.Xml.Cig
{
    /// <summary>
    /// 対応地域情報
    /// </summary>
    public class Area
    {
        /// <summary>
        /// SFP(セキュア)対応状態
        /// </summary>
        public SupportType SupportSFP { get; internal protected set; }

        /// <summary>
        /// SFS(リモート)対応状態
        /// </summary>
        public SupportType SupportSFS { get; internal protected set; }

        /// <summary>
        /// MFP(MAKERS)対応状態
        /// </summary>
        public SupportType SupportMFP { get; internal protected set; }
    }
}
