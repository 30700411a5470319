/*
 * Finds the device definition XML file in the application's CatInfo/Xml folder that matches a
 * driver name or device ID, and reads devices and application lists from it. The constructor
 * gathers the *.xml paths once. Each lookup walks those paths in order, parsing a file only the
 * first time it is reached and keeping it in a static cache shared by every Manager instance.
 * Files that are not device files are skipped, and a FileNotFoundException is thrown when nothing
 * matches. GetApplications falls back to CategoryInfo.xml when no driver name was given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selnevel.QuickMenu.Xml.Model
{
	/// <summary>
	/// データを管理する。
	/// </summary>
	public class Manager
	{
		/// <summary>
		/// 規定のパスを取得する。
		/// </summary>
		private static String DefaultFilePath
		{
			get
			{
				return System.IO.Path.Combine(Utility.Application.FolderPath,"CatInfo","Xml", "CategoryInfo.xml");
			}
		}


		/// <summary>
		/// ファイルのキャッシュ
		/// </summary>
		private static Dictionary<string, File> _Cache = null;

		/// <summary>
		/// 対象となるファイル一覧
		/// </summary>
		private String[] _FilePaths;

		/// <summary>
		/// デフォルトファイルが存在するかどうかを取得する。
		/// </summary>
		public static bool IsDefaultFileExists
		{
			get
			{
				return System.IO.File.Exists(DefaultFilePath);
			}
		}

		private Node _Node = new Node();

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Manager()
		{
			var path = System.IO.Path.Combine(Utility.Application.FolderPath, "CatInfo", "Xml");

			// Directory.GetFiles throws DirectoryNotFoundException if the folder is absent; an
			// existing but empty folder is rejected below instead.
			_FilePaths = System.IO.Directory.GetFiles(path, "*.xml");

			if(_FilePaths.Length == 0)
			{
				throw new System.IO.FileNotFoundException();
			}
		}
		
		/// <summary>
		/// ファイルのキャッシュ
		/// </summary>
		internal Dictionary<string, File> Cache
		{
			get
			{
				// The backing field is static, so this lazily created dictionary is shared by all
				// instances.
				if(_Cache == null)
				{
					_Cache = new Dictionary<string, File>();
				}
				return _Cache;
			}
			set
			{
				// 現在保持しているものがあれば解放する
				if(_Cache != null)
				{
					// The old dictionary is emptied, not just dropped, so any other holder of that
					// reference also sees it cleared.
					_Cache.Clear();
				}

				// 与えられたものを保持する
				_Cache = value;
			}
		}

		/// <summary>
		/// 対象ファイルを取得する。
		/// </summary>
		/// <returns>対象ファイル</returns>
		private File GetTargetFile(DeviceType deviceType, string driverName)
		{
			foreach(var path in _FilePaths)
			{
				if(!Cache.ContainsKey(path))
				{
					Cache.Add(path, new File(path));
				}

				var file = Cache[path];
				if(!file.IsDeviceFile)
				{
					continue;
				}

				var pair = new KeyValuePair<DeviceType,String>(deviceType, driverName);
				Information info=file.GetInformation(deviceType);

				foreach(var kvp in info.Device.Drivers)
				{
					if(kvp.Key == deviceType)
					{
						foreach(string name in kvp.Value)
						{
							// Match is a case-insensitive prefix test, e.g. driver "ABC 100
							// Series" matches a listed name "ABC 1"; the first matching file in
							// GetFiles order wins.
							if(driverName.StartsWith(name, StringComparison.OrdinalIgnoreCase))
							{
								return file;
							}
						}
					}
				}
			}

			throw new System.IO.FileNotFoundException();
		}

		/// <summary>
		/// 対象ファイルを取得する。
		/// </summary>
		/// <returns>対象ファイル</returns>
		private File GetTargetFile(string deviceID)
		{
			foreach(var path in _FilePaths)
			{
				if(!Cache.ContainsKey(path))
				{
					Cache.Add(path, new File(path));
				}

				var file = Cache[path];
				if(!file.IsDeviceFile)
				{
					continue;
				}
                var info = file.GetInformation(DeviceType.None);

				// IDs are compared ignoring case.
				if(String.Compare(info.Device.ID, deviceID, true) == 0)
				{
					return file;
				}
			}

			throw new System.IO.FileNotFoundException();
		}

		/// <summary>
		/// 対象ファイルを取得する。
		/// </summary>
		/// <param name="pair">検索キー</param>
		/// <returns>対象ファイル</returns>
		private File GetTargetFile(KeyValuePair<DeviceType, string> pair)
		{
			return GetTargetFile(pair.Key, pair.Value);
		}

		/// <summary>
		/// デバイスを取得する。
		/// </summary>
		/// <param name="DeviceType">デバイスの種類</param>
		/// <param name="DriverName">ドライバ名</param>
		/// <returns>対象</returns>
		public Device GetDevice(DeviceType DeviceType,string DriverName)
		{
            var file = GetTargetFile(DeviceType, DriverName);
			// The device is read from the DeviceType.None information, whatever type was used for
			// the search.
			return file.GetInformation(DeviceType.None).Device;
		}

		/// <summary>
		/// デバイスを取得する。
		/// </summary>
		/// <param name="deviceID">デバイスID</param>
		/// <returns>対象</returns>
		public Device GetDevice(string deviceID)
		{
			var file = GetTargetFile(deviceID);
            return file.GetInformation(DeviceType.None).Device;
        }

		/// <summary>
		/// アプリケーションを取得する。
		/// </summary>
		/// <param name="driverNames">検索キー一覧</param>
		/// <returns>対象</returns>
		internal Dictionary<ViewType, Applications> GetApplications(
			Dictionary<DeviceType, string> driverNames)
		{
			var defaultDriverName = new Dictionary<ViewType, Applications>();
			foreach(var pair in driverNames)
			{
				// Null driver names are skipped; if all are null or none are given, the default
				// file is used below.
				if(pair.Value != null)
				{
					var file = GetTargetFile(pair);

					foreach(var i in Enum.GetValues(typeof(ViewType)))
					{
						var viewType = (ViewType)i;
						var applications = file.GetInformation(pair.Key).DeviceFunctions[pair.Key][viewType];
						if(!defaultDriverName.ContainsKey(viewType))
						{
							defaultDriverName.Add(viewType, new Applications());
						}
						// Results accumulate across device types, so a printer and a scanner both
						// contribute to the same ViewType entry.
						defaultDriverName[viewType].Merge(applications);
					}
				}
			}

			// Fallback case: every ViewType is filled from the DeviceType.None functions of
			// CategoryInfo.xml.
			if(defaultDriverName.Count <= 0)
			{
				foreach(var i in Enum.GetValues(typeof(ViewType)))
				{
					var viewType = (ViewType)i;
					var applications = GetDefaultFile().GetInformation(DeviceType.None).DeviceFunctions[DeviceType.None][viewType];
					if(!defaultDriverName.ContainsKey(viewType))
					{
						defaultDriverName.Add(viewType, new Applications());
					}
					defaultDriverName[viewType].Merge(applications);
				}
			}

			return defaultDriverName;
		}

		/// <summary>
		/// デフォルトのファイルを取得する。
		/// </summary>
		/// <returns>デフォルトのファイル</returns>
		private File GetDefaultFile()
		{
			var path = DefaultFilePath;
			// The default file is cached under its path like any other file, so repeated calls
			// parse it only once.
			if(!Cache.ContainsKey(path))
			{
				Cache.Add(path, new File(path));
			}

			return Cache[path];
		}
	}
}
