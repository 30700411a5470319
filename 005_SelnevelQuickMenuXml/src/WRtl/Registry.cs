namespace Selnevel.QuickMenu.Xml.WRtl
{
    /// <summary>
    /// Registry key and value names for WRtl.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// WRtlPath (読みだしでは末尾に「\」)
        /// </summary>
        public const string Path = @"SOFTWARE\Selnevel\WRtl";

        /// <summary>
        /// WRtl path値名
        /// </summary>
        public const string FilePath = @"Path";

        /// <summary> 
        /// WRtl AREA値名
        /// </summary>
        public const string Area = @"AREA";

        /// <summary>
        ///  WRtl RESIDENCE値名
        /// </summary>
        public const string Residence = @"RESIDENCE";
    }
}
