namespace Selnevel.QuickMenu.Xml.Cig
{
	/// <summary>
	/// 印刷方法の種類を指します。
	/// </summary>
	public enum SupportType
	{
		/// <summary>
		/// Unsupported
		/// </summary>
		Unsupported = -1,

		/// <summary>
		/// Manual
		/// </summary>
		Manual = 0,

		/// <summary>
		/// Auto
		/// </summary>
		Auto = 1,

		/// <summary>
		/// サポートあり（ログインリストの「1」）
		/// </summary>
		Support = Auto,

		/// <summary>
		/// サポートなし
		/// </summary>
		NotSupport = Unsupported,
	}
}
