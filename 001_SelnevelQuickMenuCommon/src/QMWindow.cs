/*
 * Base window class that keeps windows out of the maximized state and inside the work area of
 * their monitor. It undoes any maximize, replaces Window.Activate with a version that first
 * restores the window, and passes activation, top-most placement and coordinate conversion to
 * Utility helpers.
 */
using System;
using System.Windows;
using Selnevel.QuickMenu.Utility;
using Application = Selnevel.QuickMenu.Utility.Application;

namespace Selnevel.QuickMenu.Common
{
    public class QMWindow : Window
    {
        public QMWindow()
        {

        }

        /// <summary>
        /// 座標をWorkArea内に移動させる。
        /// </summary>
        public virtual void SetPositionInWorkArea()
        {
            // Each axis is clamped against one edge only. Example: with a work area 0–1920 wide,
            // Left 1800 and Width 300, the right edge overflows, so Left becomes 1620. A window
            // wider than the area and starting left of it is aligned to the left edge and still
            // overflows on the right.
            Rect workarea = Environments.GetWorkAreaFromWindow(this);

            if (this.Left < workarea.Left)
            {
                this.Left = workarea.Left;
            }
            else if (this.Left + this.Width > workarea.Right)
            {
                this.Left = workarea.Right - this.Width;
            }

            if (this.Top < workarea.Top)
            {
                this.Top = workarea.Top;
            }
            else if (this.Top + this.Height > workarea.Bottom)
            {
                this.Top = workarea.Bottom - this.Height;
            }
        }

        protected override void OnStateChanged(EventArgs e)
        {
            base.OnStateChanged(e);

            // Any maximize, including a double-click on the title bar, is reverted at once.
            if (this.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Normal;
            }
        }

        /// <summary>
        /// QuickMenuのウィンドウを「他のウィンドウの上」に移動する。
        /// </summary>
        /// <remarks>
        /// ※参照
        /// [CT2PJ\12.再起動後、QuickMenu→ブラウザからのファイルオープンはタスクバーのみの表示・・・]
        /// </remarks>
        public new Boolean Activate()
        {
            // Declared with 'new', so only calls made through a QMWindow reference get this
            // version. A call through a Window reference runs the base Activate without restoring
            // the window first.
            this.WindowState = WindowState.Normal;
            return Utility.Application.Activate(this);
        }


        /// <summary>
        /// QuickMenuのウィンドウを「他のウィンドウの一番上」に移動する。
        /// </summary>
        /// <remarks>
        /// ※参照
        /// [CT2PJ\12.再起動後、QuickMenu→ブラウザからのファイルオープンはタスクバーのみの表示・・・]
        /// </remarks>
        public Boolean BringToTop()
        {
            // ウィンドウが最小化されているときは通常サイズに戻しておく
            this.WindowState = WindowState.Normal;
            return Utility.Application.SetWindowToTop(this);
        }

        // 仮想デバイス（1/96 inch）の座標を論理単位（デバイス非依存単位）に変換する。
        public Point DeviceToLogicalPoint(Point device)
        {
            return Graphics.DeviceToLogicalPoint(this, device);
        }
    }
}
