/*
 * Finds the Windows Forms screen a WPF window is on and converts that screen's work area from
 * device pixels to WPF logical units. The primary work area is used before the window has a
 * handle.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// 表示環境に関するユーティリティクラスです。
    /// </summary>
    public static class Environments
    {
        /// <summary>
        /// ウィンドウが表示されているスクリーンを返します。ウィンドウハンドルが無い場合は null。
        /// </summary>
        public static Screen GetScreenFromWindow(Window window)
        {
            IntPtr handle = new WindowInteropHelper(window).Handle;
            // A zero handle means no native window exists for this WPF window yet.
            if (handle == IntPtr.Zero)
                return null;
            return Screen.FromHandle(handle);
        }

        /// <summary>
        /// ウィンドウが表示されているスクリーンの作業領域を論理単位で返します。
        /// </summary>
        public static Rect GetWorkAreaFromWindow(Window window)
        {
            Screen screen = GetScreenFromWindow(window);
            if (screen == null)
                return SystemParameters.WorkArea;

            System.Drawing.Rectangle area = screen.WorkingArea;
            // Both corners are converted separately with the same window, and the Rect is built
            // from the two converted points.
            Point topLeft = Graphics.DeviceToLogicalPoint(window, new Point(area.Left, area.Top));
            Point bottomRight = Graphics.DeviceToLogicalPoint(window, new Point(area.Right, area.Bottom));
            return new Rect(topLeft, bottomRight);
        }
    }
}
