/*
 * Builds the menu's category list by merging Category.File information with the per-view
 * applications that Model.Manager returns for the given printer and scanner drivers. Large-view
 * categories become entries of this list. Small-view categories become DefaultShortcuts keyed by
 * side. A category whose merge throws is silently dropped. ClearCache resets the model and
 * application caches and empties the shortcut lists and this list, so the next construction reads
 * fresh data.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml
{
	/// <summary>
	/// 情報をマージしたカテゴリのリスト
	/// ※カテゴリリストの追加、カテゴリ情報・アプリケーション情報のマージ機能を持つことで、
	/// 　アプリケーション情報生成時にカテゴリ情報を持たないようにすることが目的
	/// </summary>
	public class MergedCategories : List<MergedCategory>
	{
		/// <summary>
		/// デフォルト機能情報
		/// スモールメニュー用
		/// </summary>
		public Dictionary<Direction, List<MergedFunction>> DefaultShortcuts { get; set; }

		/// <summary>
		/// カテゴリXMLファイル存在有無
		/// </summary>
		public static bool IsCategoryFileExists
		{
			get { return Xml.Category.File.IsFileExists; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="PrinterDriver">プリンタドライバ</param>
		/// <param name="ScannerDriver">スキャナドライバ</param>
		public MergedCategories(string PrinterDriver, string ScannerDriver)
            : this(new Dictionary<DeviceType, string>()
            {
                {DeviceType.Printer, PrinterDriver},
                {DeviceType.Scanner, ScannerDriver}
            })
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		private MergedCategories(Dictionary<DeviceType, string> driverNames)
		{
			// Category information is read from its file on each construction, while applications
			// come from Model.Manager.
			Xml.Category.Information information = new Xml.Category.File().GetInformation();
			Xml.Model.Manager manager = new Xml.Model.Manager();
			var applications = manager.GetApplications(driverNames);
			Initialize(information, applications);
		}

		/// <summary>
		/// 初期化
		/// </summary>
		/// <param name="information">カテゴリ情報</param>
		/// <param name="applications">アプリケーション情報</param>
		private void Initialize(Xml.Category.Information information, 
									Dictionary<ViewType, Xml.Model.Applications> applications)
		{
			// Each view is merged only when applications exist for it, so DefaultShortcuts stays
			// null when there is no Small view.
			if (applications.ContainsKey(ViewType.Large)) InitializeLargeMenuData(information, applications[ViewType.Large]);
			if (applications.ContainsKey(ViewType.Small)) InitializeSmallMenuData(information, applications[ViewType.Small]);
		}

		/// <summary>
		/// 初期化(ラージメニュー用)
		/// </summary>
		/// <param name="information">カテゴリ情報</param>
		/// <param name="applications">アプリケーション情報</param>
		private void InitializeLargeMenuData(Xml.Category.Information information, Xml.Model.Applications applications)
		{
			var categories = information.Views[ViewType.Large].Categories;
			foreach (var pair in categories)
			{
				try
				{
					// A failing MergedCategory is skipped, so the list can hold fewer entries than
					// there are categories.
					Add(new MergedCategory(pair.Value, applications));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// 初期化(スモールメニュー用)
		/// </summary>
		/// <param name="information">カテゴリ情報</param>
		/// <param name="applications">アプリケーション情報</param>
		private void InitializeSmallMenuData(Xml.Category.Information information, Xml.Model.Applications applications)
		{
			// DefaultShortcuts is recreated here, so it is replaced on each Small-view
			// initialisation.
			DefaultShortcuts = new Dictionary<Direction, List<MergedFunction>>();
			var categories = information.Views[ViewType.Small].Categories;
			foreach (var pair in categories)
			{
				try
				{
					// Key 0 maps to Left and any other key to Right. With keys 0, 1 and 2, both 1
					// and 2 map to Right, so the second Dictionary.Add throws, is swallowed, and
					// the first Right entry stays.
					Direction direction = pair.Key == 0 ? Direction.Left : Direction.Right;
					MergedCategory category = new MergedCategory(pair.Value, applications);
					DefaultShortcuts.Add(direction, category.Functions);
				}
				catch
				{
				}
			}
		}

        /// <summary>
        /// キャッシュ開放
        /// </summary>
        /// <remarks>
        /// メニュー表示毎にキャッシュをクリアすることで、
        /// 言語やモデル等の切替え時に、新しいキャッシュが取得される。
        /// </remarks>
        protected internal void ClearCache()
        {
            // モデル情報がキャッシュされているので、モデル情報用キャッシュを開放する
            Xml.Model.Manager manager = new Xml.Model.Manager();
            manager.Cache = null;

            // アプリケーション情報用キャッシュを開放する
            var appMan = new Xml.Application.Manager();
            // Application.Manager's constructor throws DirectoryNotFoundException when AppInfo\Xml
            // is missing, which stops ClearCache before the lists below are emptied.
            appMan.Cache = null;

            // マージカテゴリで保持している情報をキャッシュとして捉えてClearする。
            foreach (Direction dir in Enum.GetValues(typeof(Direction)))
            {
                // Skipped when DefaultShortcuts is null, or when a Direction had no entry
                // because that category failed to merge.
                List<MergedFunction> functions;
                if (this.DefaultShortcuts != null && this.DefaultShortcuts.TryGetValue(dir, out functions))
                {
                    // Clearing in place empties the list for every holder of this same object.
                    functions.Clear();
                }
            }
            // Removes every merged category from this list itself.
            this.Clear();
        }
	}
}
