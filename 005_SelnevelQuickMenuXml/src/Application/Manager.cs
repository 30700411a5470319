/*
 * Turns an application ID into a parsed Info, reading AppInfo\Xml\{ID}.xml under the application
 * folder, or else AppInfo\Xml\default\{ID}.xml. Parsed results sit in a static Infos shared by
 * every Manager instance, and callers get clones so their edits do not reach the cache. Assigning
 * Cache empties the previous instance before replacing it, and assigning null makes the next read
 * start a fresh empty cache.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.Xml.Application
{
	/// <summary>
	/// アプリケーションフォルダ配下のXMLファイルに対して、操作を行うクラス
	/// </summary>
	/// <remarks>
	/// AppInfoフォルダ配下には、EXEファイル名をファイル名とした
	/// XMLファイルが格納されていて、QuickMenuはXMLファイルを解析して
	/// 各機能の情報を取得し、その情報を元にメニューを構成する。
	/// この１つのXMLファイルを表す機能である。
	/// また、ライトシートメニュー既存機能として正常動作するため
	/// ファイルが不足していた場合の補完機能も備えている。
	/// </remarks>
	internal class Manager
	{
		/// <summary>
		/// アプリケーション情報のディレクトリ
		/// </summary>
		private string _Directory = Path.Combine(Utility.Application.FolderPath, "AppInfo", "Xml");
		
		/// <summary>
		/// 保管領域
		/// </summary>
		private static Infos _Cache = null;

		/// <summary>
		/// 保管領域へのアクセサ
		/// </summary>
		internal Infos Cache
		{
			get
			{
				// The cache is created on first read, so it is never null for callers of the
				// getter.
				if (_Cache == null)
				{
					_Cache = new Infos();
				}
				return _Cache;
			}
			set
			{
				// The old cache is cleared in place, so any other holder of that same object also
				// sees it empty.
				if(_Cache != null)
				{
					_Cache.Clear();
				}
				_Cache = value;
			}
		}

		/// <summary>
		/// 拡張子
		/// </summary>
		private string _Extend = ".xml";

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <exception cref="DirectoryNotFoundException">アプリケーション情報格納先のフォルダが存在しない場合</exception>
		internal Manager()
		{
			// Every construction checks the folder, including constructions made only to reset
			// Cache.
			if (!Directory.Exists(_Directory))
			{
				throw new DirectoryNotFoundException();
			}
		}

		/// <summary>
		/// 起動元アプリケーション情報を取得し、
		/// 付加機能の情報を設定して返す
		/// </summary>
		/// <param name="function">アプリケーション情報の持つ機能情報</param>
		/// <returns></returns>
		/// <exception cref="KeyNotFoundException">起動元アプリケーションが存在しない場合</exception>
		internal Info GetInfo(Function function)
		{
			// If no file exists or parsing fails, CreateCache adds nothing, and the indexer lookup
			// on the missing key then fails.
			if (!Cache.ContainsKey(function.BaseAppName))
			{
				CreateCache(function.BaseAppName);
			}
            Info app = (Info)Cache[function.BaseAppName].Clone();
			return app;
		}
		
		/// <summary>
		/// アプリケーション情報を取得する
		/// </summary>
		/// <param name="applicationID">アプリケーションID</param>
		/// <returns></returns>
		internal Info GetFunction(string applicationID)
		{
			if (!Cache.ContainsKey(applicationID))
			{
				CreateCache(applicationID);
			}
			// This re-check separates a successful load from a load that added nothing, which is
			// reported as KeyNotFoundException.
			if (Cache.ContainsKey(applicationID))
			{
				return Cache[applicationID].Clone() as Info;
			}
			else
			{
				throw new KeyNotFoundException();
			}
		}

		/// <summary>
		/// キャッシュの作成
		/// </summary>
		/// <param name="AppName">アプリケーション名</param>
		/// <returns></returns>
		private void CreateCache(string AppName)
		{
			// Every exception is swallowed and nothing is stored, so a failing ID is re-read from
			// disk on each later request.
			try
			{
				string filePath = System.IO.Path.Combine(_Directory, AppName + _Extend);
				if (System.IO.File.Exists(filePath))
				{
					File file = new Xml.Application.File(filePath);
					Cache.Add(AppName, file.GetInfo());
				}
				else
				{
					// This fallback runs only when the primary file is absent, not when it exists
					// but fails to parse.
					filePath = System.IO.Path.Combine(_Directory, "default", AppName + _Extend);
					if (System.IO.File.Exists(filePath))
					{
						File file = new Xml.Application.File(filePath);
						Cache.Add(AppName, file.GetInfo());
					}
				}
			}
			catch (Exception)
			{
				// アプリケーション情報XMLファイルの読み込みに失敗した場合は無視する
			}
		}
	}
}
