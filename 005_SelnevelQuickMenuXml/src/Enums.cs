using System;
using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml
{
	/// <summary>
	/// デバイスの種類を表す列挙型です。
	/// </summary>
	[Flags()]
	public enum DeviceType
	{
		/// <summary>
		/// None
		/// </summary>
		None		= 0,

		/// <summary>
		/// Printer
		/// </summary>
		Printer		= (1 << 0),

		/// <summary>
		/// Scanner
		/// </summary>
		Scanner		= (1 << 1),

	}

	/// <summary>
	/// 表示の種類を表す列挙型です。
	/// </summary>
	public enum ViewType
	{
		/// <summary>
		/// Large
		/// </summary>
		Large	,
		/// <summary>
		/// Small
		/// </summary>
		Small	,
	}

	/// <summary>
	/// 向きを表す列挙型です。
	/// </summary>
	[Flags()]
	public enum Direction : uint
	{
		/// <summary>
		/// 横方向
		/// </summary>
		Horizontal	= 0X00000001,

		/// <summary>
		/// 縦方向
		/// </summary>
		Vertical	= 0X00000002,

		/// <summary>
		/// 左（スモールメニューの先頭カテゴリ）
		/// </summary>
		Left		= Horizontal,

		/// <summary>
		/// 右（スモールメニューのその他のカテゴリ）
		/// </summary>
		Right		= Vertical,
	}
}
