/*
 * Holds a printer name and a scanner name as static, in-memory values.
 */
namespace Selnevel.QuickMenu.Showcase.Settings
{
    internal static class QuickMenu
    {
        public static string PrinterName { get; set; }
        public static string ScannerName { get; set; }
    }
}
