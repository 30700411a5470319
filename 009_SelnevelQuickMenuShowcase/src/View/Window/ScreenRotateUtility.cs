/*
 * Keeps a WPF window at the same distance from the nearest edges of the screen's work area when
 * the display resolution or orientation changes. First, UpdateInfos, or SetScreenInfo and
 * SetTargetRect followed by UpdateTargetPosition, records the window rectangle and a work area,
 * and chooses the closer edge on each axis with its distance. After a display change,
 * OnSystemDisplaySettingsChanged reads the current work area and rebuilds the position from those
 * stored edges and distances. It then clamps the result into the area and stores it in TargetRect.
 * It returns false until some call to SetTargetPosition has set the stored edges and distances.
 */
using System;
using System.Windows;
using Selnevel.QuickMenu.Utility;
using Rectangle = System.Drawing.Rectangle;

namespace Selnevel.QuickMenu.Showcase.View.Window
{
	/// <summary>
	/// 画面の解像度や向きが変わったときに、ウィンドウを作業領域の同じ辺（または角）からの位置に保ちます。
	/// 水平・垂直それぞれ、近い方の辺を基準に、その辺からの距離を覚えておきます。
	/// </summary>
	public class ScreenRotateUtility
	{
		/// <summary>
		/// 配置の対象とする範囲
		/// </summary>
		public enum DisplayDialogType
		{
			/// <summary>ウィンドウ全体を作業領域に収める</summary>
			Full,
		}

		/// <summary>
		/// 水平方向の基準の辺
		/// </summary>
		public enum HorizontalDirection
		{
			/// <summary>
			/// With Left, the distance runs from the work area's left edge to the window's left
			/// edge; with Right, it runs from the window's right edge to the work area's right
			/// edge.
			/// </summary>
			Left,
			Right,
		}

		/// <summary>
		/// 垂直方向の基準の辺
		/// </summary>
		public enum VerticalDirection
		{
			Top,
			Bottom,
		}

		/// <summary>
		/// Each time, the current work area is looked up for this window through
		/// Environments.GetWorkAreaFromWindow.
		/// </summary>
		private readonly System.Windows.Window _Window;

		/// <summary>
		/// 基準が決まっているかどうか
		/// </summary>
		private bool _IsTargetPositionSet;

		/// <summary>
		/// 画面配置の初期化を行います。
		/// </summary>
		/// <param name="window">配置の対象となるウィンドウ</param>
		public ScreenRotateUtility(System.Windows.Window window)
		{
			_Window = window;
			// Both start as Empty, so UpdateTargetPosition does nothing until a rectangle and a
			// work area have both been supplied.
			WorkingAreaReg = Rect.Empty;
			TargetRect = Rect.Empty;
		}

		/// <summary>
		/// 基準を決めたときの作業領域。Empty の場合は、次に現在の画面の作業領域を読みます。
		/// </summary>
		public Rect WorkingAreaReg { get; set; }

		/// <summary>
		/// 対象の矩形（配置し直した後は、その位置）
		/// </summary>
		public Rect TargetRect { get; private set; }

		/// <summary>水平方向の基準の辺からの距離</summary>
		public double TargetHorizontalPosition { get; private set; }

		/// <summary>水平方向の基準の辺</summary>
		public HorizontalDirection TargetHorizontalDirection { get; private set; }

		/// <summary>垂直方向の基準の辺からの距離</summary>
		public double TargetVerticalPosition { get; private set; }

		/// <summary>垂直方向の基準の辺</summary>
		public VerticalDirection TargetVerticalDirection { get; private set; }

		/// <summary>
		/// 現在の画面の作業領域で基準を決め直します。
		/// </summary>
		/// <param name="targetRect">対象の矩形</param>
		/// <param name="type">配置の対象とする範囲</param>
		public void UpdateInfos(Rect targetRect, DisplayDialogType type)
		{
			// The rectangle is set first because UpdateTargetPosition returns early while
			// TargetRect is Empty.
			SetTargetRect(targetRect);
			WorkingAreaReg = Environments.GetWorkAreaFromWindow(_Window);
			UpdateTargetPosition(type);
		}

		/// <summary>
		/// 基準を決める画面の情報を設定します（現在の画面以外で基準を決める場合）。
		/// </summary>
		/// <param name="bounds">画面全体</param>
		/// <param name="workingArea">作業領域</param>
		public void SetScreenInfo(Rectangle bounds, Rectangle workingArea)
		{
			// An empty working area falls back to the full screen bounds; the integer
			// System.Drawing rectangle becomes a WPF Rect.
			WorkingAreaReg = workingArea.IsEmpty
				? new Rect(bounds.Left, bounds.Top, bounds.Width, bounds.Height)
				: new Rect(workingArea.Left, workingArea.Top, workingArea.Width, workingArea.Height);
		}

		/// <summary>
		/// 対象の矩形を設定します。
		/// </summary>
		public void SetTargetRect(Rect targetRect)
		{
			TargetRect = targetRect;
		}

		/// <summary>
		/// 対象の矩形と作業領域から、水平・垂直それぞれの近い方の辺と、その辺からの距離を求めます。
		/// </summary>
		/// <param name="type">配置の対象とする範囲</param>
		public void UpdateTargetPosition(DisplayDialogType type)
		{
			// Returning here leaves _IsTargetPositionSet and any earlier edges and distances
			// unchanged.
			if (WorkingAreaReg.IsEmpty || TargetRect.IsEmpty)
			{
				return;
			}

			// A distance is negative when the window sticks out past that edge.
			double left = TargetRect.Left - WorkingAreaReg.Left;
			double right = WorkingAreaReg.Right - TargetRect.Right;
			double top = TargetRect.Top - WorkingAreaReg.Top;
			double bottom = WorkingAreaReg.Bottom - TargetRect.Bottom;

			// Ties go to Left and Top. Example: work area 0 to 1920 and window from 1500 to 1800
			// give left 1500 and right 120, so Right is chosen with distance 120.
			SetTargetPosition(
				left <= right ? left : right, left <= right ? HorizontalDirection.Left : HorizontalDirection.Right,
				top <= bottom ? top : bottom, top <= bottom ? VerticalDirection.Top : VerticalDirection.Bottom);
		}

		/// <summary>
		/// 基準の辺と、その辺からの距離を設定します。
		/// </summary>
		public void SetTargetPosition(double horizontalPosition, HorizontalDirection horizontalDirection, double verticalPosition, VerticalDirection verticalDirection)
		{
			TargetHorizontalPosition = horizontalPosition;
			TargetHorizontalDirection = horizontalDirection;
			TargetVerticalPosition = verticalPosition;
			TargetVerticalDirection = verticalDirection;
			// Nothing in this class clears the flag again, so after one call later display changes
			// can always be handled.
			_IsTargetPositionSet = true;
		}

		/// <summary>
		/// 画面の設定が変わったときに、基準の辺からの距離を保ったまま、現在の作業領域での位置を求めます。
		/// 求めた位置は TargetRect に入ります。
		/// </summary>
		/// <param name="targetRect">現在の対象の矩形（大きさを使います）</param>
		/// <param name="type">配置の対象とする範囲</param>
		/// <returns>位置を求められた場合は true、基準が無いなどで求められない場合は false。</returns>
		public bool OnSystemDisplaySettingsChanged(Rect targetRect, DisplayDialogType type)
		{
			// The current work area is used here, not WorkingAreaReg, because this is the layout
			// after the change.
			Rect workArea = Environments.GetWorkAreaFromWindow(_Window);
			if (!_IsTargetPositionSet || workArea.IsEmpty || targetRect.IsEmpty)
			{
				return false;
			}

			double width = targetRect.Width;
			double height = targetRect.Height;
			// Example: Right edge at distance 120, window width 300, new work area right at 1080
			// gives left = 1080 - 120 - 300 = 660.
			double left = TargetHorizontalDirection == HorizontalDirection.Left
				? workArea.Left + TargetHorizontalPosition
				: workArea.Right - TargetHorizontalPosition - width;
			double top = TargetVerticalDirection == VerticalDirection.Top
				? workArea.Top + TargetVerticalPosition
				: workArea.Bottom - TargetVerticalPosition - height;

			// 作業領域が小さくなった場合も、ウィンドウ全体が収まるようにします
			left = System.Math.Max(workArea.Left, System.Math.Min(left, workArea.Right - width));
			// Max is applied after Min, so a window wider than the work area gets its left (or
			// top) edge on the area's edge: area 0 to 800 and width 1000 give Min(left, -200) =
			// -200 and then Max(0, -200) = 0.
			top = System.Math.Max(workArea.Top, System.Math.Min(top, workArea.Bottom - height));

			// The stored edges and distances are not recomputed, so clamping here does not change
			// the distances that later calls start from.
			TargetRect = new Rect(left, top, width, height);
			WorkingAreaReg = workArea;
			return true;
		}
	}
}
