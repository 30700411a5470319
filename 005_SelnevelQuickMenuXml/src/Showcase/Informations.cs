using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Showcase
{
	/// <summary>
	/// Showcase情報一覧
	/// </summary>
	public class Informations : List<Information>
	{
		/// <summary>
		/// リストヘッダ
		/// </summary>
		public Header Header { get; set; }
	}

	/// <summary>
	/// Showcase情報
	/// </summary>
	public class Information : IComparable
	{
		/// <summary>
		/// サンプル
		/// </summary>
		public bool IsSample { get; set; }

		/// <summary>
		/// [Optional]表示順。足りなければデフォルト値でソート
		/// </summary>
		public int DisplayOrder { get; set; }

		/// <summary>
		/// [Optional]サンプル表示優先順
		/// </summary>
		public int ScenarioPriority { get; set; }

		/// <summary>
		/// 制作物種別
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// 編集元ドキュメント
		/// </summary>
		public string OriginalPath { get; set; }

		/// <summary>
		/// 起動するmainイベント情報
		/// </summary>
		public string LaunchMainAppInfo { get; set; }

		/// <summary>
		/// 初期化
		/// </summary>
		public Information()
		{
			this.IsSample = false;
			// -1 marks an order that was never set, so such entries sort ahead of any explicit
			// order of 0 or more.
			this.DisplayOrder = -1;
			this.ScenarioPriority = -1;
			this.Type = null;
			this.OriginalPath = null;
			this.LaunchMainAppInfo = null;
		}

		/// <summary>
		/// 情報の比較
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int CompareTo(object obj)
		{
			return this.DisplayOrder.CompareTo(((Information)obj).DisplayOrder);
		}
	}
}
