/*
 * Collects work list files from a list of paths into a cache shared across all instances. Two
 * views are built from that cache. GetWorkListForSlideshow picks up to 120 files: the 20 newest
 * non-sample files from the last 20 days first, then the rest by priority. GetWorkListRecord
 * groups files by the local year of their work month. Files with missing images, or that throw
 * while loading, are skipped in both views.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using WorkListInformations = Selnevel.QuickMenu.Xml.Showcase.WorkList.File;

namespace Selnevel.QuickMenu.Xml.Showcase.WorkList
{
	public class Manager
	{
		#region Variable Declaration
		/// <summary>
		/// Serves both as the day window for "recent" and as the cap on recent files.
		/// </summary>
		private const int RecentFilesMax = 20;
		private const int WorkListForSlideshowMax = 120;

		/// <summary>
		/// Static, so every Manager instance shares it, and ClearCache on any instance empties it
		/// for all.
		/// </summary>
		private static Dictionary<string, File> _Cache;

		private List<string> _FilePaths;
		private string _SampleFileRootPath;
		#endregion Variable Declaration

		#region Public Constructor
		public Manager(List<string> filePaths, string sampleFileRootPath)
		{
			_FilePaths = filePaths;
			_SampleFileRootPath = sampleFileRootPath;
		}
		#endregion Public Constructor

		#region Properties
		internal Dictionary<string, File> Cache
		{
			get
			{
				if (_Cache == null)
				{
					_Cache = new Dictionary<string, File>();
				}
				return _Cache;
			}
		}
		#endregion Properties

		#region Public Methodes
		public void ClearCache()
		{
			Cache.Clear();
		}

		public List<File> GetWorkListForSlideshow()
		{
			List<File> resultWorkLists = new List<File>();

			List<File> recentFiles = new List<File>();

			List<File> projectedWorkLists = new List<File>();

			Dictionary<string, File> workLists = this.GetWorkLists();

			// Midnight today minus 20 days; files created at or after this count as recent.
			DateTime recentFilesBorderTime = DateTime.Today - new TimeSpan(RecentFilesMax, 0, 0, 0);

			foreach (KeyValuePair<string, File> item in workLists)
			{
				if (!item.Value.IsWorkListImageFilesExist)
				{
					continue;
				}

				try
				{
					// 最新20件用の判断基準は日付のみ（サンプルコンテンツで日付制限を掛けるため）
					Informations informations = item.Value.GetInformations();

					// Sample content always goes to the priority-ordered group, whatever its date.
					if (!informations.Header.IsSample && (recentFilesBorderTime <= informations.Header.CreateTime))
					{
						recentFiles.Add(item.Value);
					}
					else
					{
						projectedWorkLists.Add(item.Value);
					}
				}
				catch
				{
					continue;
				}
			}
			recentFiles.Sort(File.CompareCreateTime);

			// With 23 recent files, indices 20, 21 and 22 are moved to the projected group one by
			// one, leaving exactly 20.
			while (RecentFilesMax < recentFiles.Count)
			{
				projectedWorkLists.Add(recentFiles[RecentFilesMax]);
				recentFiles.RemoveAt(RecentFilesMax);
			}

			// Files moved out of the recent list are ranked by priority along with the others.
			projectedWorkLists.Sort(File.ComparePriority);

			resultWorkLists.AddRange(recentFiles);

			// With 20 recent files, up to 100 projected files follow, so the result never exceeds
			// 120.
			int projectedListCount = WorkListForSlideshowMax - recentFiles.Count;
			for (int i = 0; (i < projectedListCount) && (i < projectedWorkLists.Count); ++i)
			{
				resultWorkLists.Add(projectedWorkLists[i]);
			}

			return resultWorkLists;
		}


		public SortedList<int, List<File>> GetWorkListRecord()
		{
			SortedList<int, List<File>> workListRecord = new SortedList<int, List<File>>();

			Dictionary<string, File> workLists = this.GetWorkLists();
			foreach (KeyValuePair<string, File> item in workLists)
			{
				if (!item.Value.IsWorkListImageFilesExist)
				{
					continue;
				}
				try
				{
					DateTime workMonth = item.Value.GetInformations().Information.WorkMonth;

					// The year is taken in local time, so a UTC work month near a year boundary
					// can fall into the neighbouring year.
					int Year = workMonth.ToLocalTime().Year;

					if (!workListRecord.ContainsKey(Year))
					{
						workListRecord.Add(Year, new List<File>());
					}

					workListRecord[Year].Add(item.Value);
				}
				catch
				{
					continue;
				}
			}

			foreach (KeyValuePair<int, List<File>> item in workListRecord)
			{
				// Each year's list is sorted by File's default comparison.
				item.Value.Sort();
			}

			return workListRecord;
		}


		internal Dictionary<string, File> GetWorkLists()
		{
			// Only paths not already cached are loaded, so repeated calls reuse the File objects
			// already built.
			foreach (String filePath in _FilePaths)
			{
				int workCount = -1;
				String workString = null;
				try
				{
					workString = Path.GetFileNameWithoutExtension(filePath);
					// Takes 5 characters starting at index 6, for example "abcdef12345" gives
					// "12345". If Substring throws, workString keeps the whole name, which is
					// accepted only if it parses as an int.
					workString = workString.Substring(6, 5);
				}
				catch { }
				if (!String.IsNullOrEmpty(workString) && int.TryParse(workString, out workCount) && !Cache.ContainsKey(filePath))
				{
					try
					{
						// A File that fails to construct is not cached, so its path is tried again
						// on the next call.
						Cache.Add(filePath, new File(filePath, _SampleFileRootPath, workString));
					}
					catch { }
				}
			}
			// Returns the shared cache itself, which may also hold entries from earlier calls with
			// other path lists.
			return Cache;
		}
		#endregion Public Methodes
	}

}
