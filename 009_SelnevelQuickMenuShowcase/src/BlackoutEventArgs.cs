using System;

namespace Selnevel.QuickMenu.Showcase
{
    /// <summary>
    /// Event data for a blackout; a handler sets Cancel to ask that the blackout be stopped.
    /// </summary>
    public class BlackoutEventArgs : EventArgs
    {
        /// <summary>
        /// ブラックアウトの中断を行うかどうかの値を取得または設定します。
        /// 中断する場合は true
        /// </summary>
        public bool Cancel { get; set; }
    }
}
