/*
 * Declares two serializable delegate types: one hands over an Information instance with its
 * sender, the other notifies with no data.
 */
using System;
using System.Windows;
using System.Windows.Media.Effects;
using Selnevel.QuickMenu.Common.Environment.Registry.LocalMachine.Software.Selnevel;
using Selnevel.QuickMenu.Language.Cultures;

namespace Selnevel.QuickMenu.Common.ImageDisplay.CommandLine
{
    /// <summary>
    /// コマンドライン情報共有用のイベント
    /// </summary>
    [Serializable]
    public delegate void onRecieveCommandLineInformation(object sender, Information e);

    [Serializable]
    public delegate void OnNotifyMessage();
}
