namespace Selnevel.QuickMenu.Xml.WSpt
{
    /// <summary>
    /// Registry key and value names for WSpt.
    /// </summary>
    public class Registry
    {
        /// <summary>
        /// WSptPath (読みだしでは末尾に「\」)
        /// </summary>
        public const string Path = @"SOFTWARE\Selnevel\WSpt";

        /// <summary>
        /// WSpt path値名
        /// </summary>
        public const string FilePath = @"Path";

        /// <summary> 
        /// WSpt RESIDENCE値名
        /// </summary>
        public const string Residence = @"RESIDENCE";
    }
}
