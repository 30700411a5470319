/*
 * Startup parsing modes: Clear leaves Unknown, and parsing real arguments sets Common.
 */
namespace Selnevel.QuickMenu.Installer.CommandLine
{
    /// <summary>
    /// アプリケーション起動(分析・実行)モード
    /// </summary>
    public enum CmdLineType
    {
        Unknown = 0,
        Common,

        Max
    }
}
