namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// コマンドライン引数の値
    /// </summary>
    public static class Arg
    {
        /// <summary>
        /// /ApplicationType の値
        /// </summary>
        public static class ApplicationType
        {
            public const string MIG = "MIG";
            public const string EPPX = "EPPX";
        }
    }
}
