using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

using Selnevel.QuickMenu.Showcase.FileList;
using Selnevel.QuickMenu.Xml.Showcase.WorkList;

namespace Selnevel.QuickMenu.Showcase
{
	/// <summary>
	/// Manager Class about Image File List.
	/// </summary>
	internal class DataManager : IDisposable, IDataManager
	{
		#region Constant Fields

		/// <summary>
		/// File Count For Preload.
		/// (Count for Next and Prev)
		/// </summary>
		private const int _PreLoadCount = 1;

		#endregion

		#region Local Fields

		/// <summary>
		/// ImageList Manager.
		/// </summary>
		private SlideshowListManager _SlideshowListManager;
		/// <summary>
		/// WorkList Manager.
		/// </summary>
		private WorkListManager _WorkListManager;

		#endregion

		#region Disposing

		/// <summary>
		/// Whether an object has been disposed.
		/// </summary>
		protected bool _Disposed = false;

		/// <summary>
		/// Dispose of an object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Dispose of an object.
		/// </summary>
		/// <param name="disposing">Executed via Dispose to dispose of the object by calling the Dispose method, or executed via the destructor to dispose of the object.</param>
		protected virtual void Dispose(bool disposing)
		{
			if (!_Disposed)
			{
				if (disposing)
				{
					#region Clear Event Handler

					#region ImageListLoadInitialized

					// Handlers are cleared first so that late callbacks from the child managers
					// reach no subscriber while they are being disposed.
					ImageListLoadInitialized = null;

					#endregion

					#region ImageListLoadComplated

					ImageListLoadComplated = null;

					#endregion

					#region WorkListLoadInitialized

					WorkListLoadInitialized = null;

					#endregion

					#region WorkListLoadComplated

					WorkListLoadComplated = null;

					#endregion

					#endregion

					#region Dispose Child

					#region ImageList

					if (_SlideshowListManager != null)
					{
						_SlideshowListManager.Dispose();
						_SlideshowListManager = null;
					}

					if (_NewSlideshowListManager != null)
					{
						_NewSlideshowListManager.Dispose();
						_NewSlideshowListManager = null;
					}

					#endregion

					#region WorkList

					if (_WorkListManager != null)
					{
						_WorkListManager.Dispose();
						_WorkListManager = null;
					}

					if (_NewWorkListManager != null)
					{
						_NewWorkListManager.Dispose();
						_NewWorkListManager = null;
					}

					#endregion

					#endregion
				}

				// The flag is also set when the object is finalised without disposing, so the
				// completion callbacks that check it stop raising events.
				_Disposed = true;
			}
		}

		/// <summary>
		/// Throws a ObjectDisposedException exception if disposed.
		/// </summary>
		protected void ThrowExceptionIfDisposed()
		{
			if (_Disposed)
				throw new ObjectDisposedException(this.GetType().ToString());
		}

		#endregion

		#region ImageListLoadInitialized Event Handler

		/// <summary>
		/// Event handler: Executed when ImageListLoadInitialized is completed.
		/// </summary>
		public event Action ImageListLoadInitialized;

		#endregion

		#region ImageListLoadComplated Event Handler

		/// <summary>
		/// Event handler: Executed when loading an image of the ImageList is completed.
		/// </summary>
		public event Action<FileInformation> ImageListLoadComplated;

		#endregion

		#region WorkListLoadInitialized Event Handler

		/// <summary>
		/// Event handler: Executed when WorkListLoadInitialized is completed.
		/// </summary>
		public event Action WorkListLoadInitialized;

		#endregion

		#region WorkListLoadComplated Event Handler

		/// <summary>
		/// Event handler: Executed when loading an image of the WorkList is completed.
		/// </summary>
		public event Action<FileInformation> WorkListLoadComplated;

		#endregion

		#region Public Properties

		/// <summary>
		/// The count of the WorkList.
		/// </summary>
		public int WorkListCount
		{
			get
			{
				// The active manager wins, and the one still loading is used only before the first
				// swap.
				if (_WorkListManager != null)
				{
					return _WorkListManager.WorkListCount;
				}
				else if (_NewWorkListManager != null)
				{
					return _NewWorkListManager.WorkListCount;
				}

				return 0;
			}
		}

		/// <summary>
		/// The count of the valid WorkList.
		/// </summary>
		public int ValidWorkListCount
		{
			get
			{
				if (_WorkListManager != null)
				{
					return _WorkListManager.ValidWorkListCount;
				}
				else if (_NewWorkListManager != null)
				{
					return _NewWorkListManager.ValidWorkListCount;
				}

				return 0;
			}
		}

		/// <summary>
		/// The count of the image lists.
		/// </summary>
		public int ImageListCount
		{
			get
			{
				if (_SlideshowListManager != null)
				{
					return _SlideshowListManager.ImageListCount;
				}
				else if (_NewSlideshowListManager != null)
				{
					return _NewSlideshowListManager.ImageListCount;
				}

				return 0;
			}
		}

		/// <summary>
		/// Gets the total number of images that will be played.
		/// </summary>
		public int TotalImageCount
		{
			// This counts every source picture plus one work picture for each entry, invalid ones
			// included, and is used as the upper bound on steps when searching. For example, 10
			// slides and 2 works with 3 sources each give 10 + 4 + 4 = 18.
			get
			{
				int count = 0;

				if (_SlideshowListManager != null)
				{
					count = _SlideshowListManager.ImageListCount;
				}

				if (_WorkListManager != null)
				{
					for (int i = 0; i < _WorkListManager.WorkListCount; i++)
					{
						WorkListFileInformation information = _WorkListManager.GetWorkListFileInformation(i);

						count += information.SourceFileInformations.Count;
						count += 1; // WorkFile
					}
				}

				return count;
			}
		}

		#endregion

		#region Public Methods

		#region LoadImageList

		/// <summary>
		/// Completion of loading images of all Image List.
		/// </summary>
		private void NewSlideshowListManager_CompletedAll()
		{
			if (_Disposed) { return; }

			// The load-all notice may come from a worker thread, so it is sent again on the UI
			// dispatcher before the event is raised there.
			if (!Application.Current.Dispatcher.CheckAccess())
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(NewSlideshowListManager_CompletedAll));
				return;
			}

			if (ImageListLoadInitialized != null)
			{
				ImageListLoadInitialized();
			}
		}

		/// <summary>
		/// Completion of loading an image of the Image List.
		/// </summary>
		private void NewSlideshowListManager_Completed(FileInformation information)
		{
			if (_Disposed) { return; }

			if (ImageListLoadComplated != null)
			{
				ImageListLoadComplated(information);
			}
		}

		/// <summary>
		/// Loading after deleting the image list that you are loading.
		/// </summary>
		public void LoadNewSlideshowList(bool loadSamples = false)
		{
			ThrowExceptionIfDisposed();

			// The earlier pending manager is replaced without being disposed. Only the last one
			// loaded is swapped in by UpdateSlideshowList.
			_NewSlideshowListManager = new SlideshowListManager();
			_NewSlideshowListManager.CompletedAll += NewSlideshowListManager_CompletedAll;
			_NewSlideshowListManager.Completed += NewSlideshowListManager_Completed;
			_NewSlideshowListManager.Initialize(loadSamples);
		}

		#endregion

		#region LoadWorkList

		/// <summary>
		/// Completion of loading images of all Work List.
		/// </summary>
		private void NewWorkListManager_CompletedAll()
		{
			if (_Disposed) { return; }

			if (!Application.Current.Dispatcher.CheckAccess())
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(NewWorkListManager_CompletedAll));
				return;
			}

			if (WorkListLoadInitialized != null)
			{
				WorkListLoadInitialized();
			}
		}

		/// <summary>
		/// Completion of loading an image of the Work List.
		/// </summary>
		private void NewWorkListManager_Completed(FileInformation information)
		{
			if (_Disposed) { return; }

			if (WorkListLoadComplated != null)
			{
				WorkListLoadComplated(information);
			}
		}

		/// <summary>
		/// Loading after deleting the work list that you are loading.
		/// </summary>
		public void LoadNewWorkList(bool loadSamples = false)
		{
			ThrowExceptionIfDisposed();

			// As with the slideshow, this replaces the pending work list manager, which takes
			// effect only through UpdateWorkListManager.
			_NewWorkListManager = new WorkListManager();
			_NewWorkListManager.CompletedAll += NewWorkListManager_CompletedAll;
			_NewWorkListManager.Completed += NewWorkListManager_Completed;
			_NewWorkListManager.Initialize(loadSamples);
		}

		#endregion

		#region Update FileList

		/// <summary>
		/// Update the ImageListManager to NewImageListManager.
		/// </summary>
		public void UpdateSlideshowList()
		{
			ThrowExceptionIfDisposed();

			// The old manager is released only after the new one is in place and its cache is
			// started, so the current list is replaced with no gap.
			var oldSlideshowListManager = _SlideshowListManager;

			// Once a list becomes active, it sends single completion notices instead of the
			// load-all notice.
			_NewSlideshowListManager.CompletionNotification = NotificationType.Single;
			_SlideshowListManager = _NewSlideshowListManager;
			// The request to clear the cache is used up here: it runs once and the setting is then
			// reset so later swaps keep their caches.
			if (Settings.User.ClearCache)
			{
				SlideshowListManager.ClearAllCashes();
				Settings.User.ClearCache = false;
			}
			_SlideshowListManager.CreateCache();
			// This must be reset to null so Dispose and the count properties do not act on the
			// same manager twice.
			_NewSlideshowListManager = null;

			if (oldSlideshowListManager != null)
			{
				oldSlideshowListManager.Dispose();
			}
		}

		/// <summary>
		/// Update the WorkListManager to NewWorkListManager.
		/// </summary>
		public void UpdateWorkListManager()
		{
			ThrowExceptionIfDisposed();

			var oldWorkListManager = _WorkListManager;

			_NewWorkListManager.CompletionNotification = NotificationType.Single;
			_WorkListManager = _NewWorkListManager;
			// Work caches are built only when user photos are in use.
			if (Settings.User.UseUserPhotos)
			{
				_WorkListManager.CreateCache();
			}
			_NewWorkListManager = null;

			if (oldWorkListManager != null)
			{
				oldWorkListManager.Dispose();
			}
		}

		#endregion

		#region Thread For Creating Cache

		/// <summary>
		/// Pauses the thread to create cache about WorkList.
		/// </summary>
		public void PauseCreatingWorkListCache()
		{
			_WorkListManager.PauseCreatingCache();
		}

		/// <summary>
		/// Resumes the thread to create cache about WorkList.
		/// </summary>
		public void ResumeCreatingWorkListCache()
		{
			_WorkListManager.ResumeCreatingCache();
		}

		/// <summary>
		/// Pauses the thread to create cache about ImageList.
		/// </summary>
		public void PauseCreatingSlideshowListCache()
		{
			_SlideshowListManager.PauseCreatingCache();
		}

		/// <summary>
		/// Resumes the thread to create cache about ImageList.
		/// </summary>
		public void ResumeCreatingSlideshowListCache()
		{
			_SlideshowListManager.ResumeCreatingCache();
		}

		/// <summary>
		/// Delete the thread for creating cache which indicated.
		/// </summary>
		/// <param name="information">FileInformation</param>
		public void DeleteCreatingWorkListCache(FileInformation information)
		{
			_WorkListManager.DeleteCreateginCacheQueue(information);
		}

		#endregion

		#region Next/Prev

		/// <summary>
		/// Increment the index with play mode.
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		/// <returns>True: Found, False: Not Found</returns>
		public bool IncrementIndexWithPlayMode(ref PlayMode playMode, ref int workIndex, ref int sourceIndex, ref int slideIndex, ref int successionCount)
		{
			//
			// Max Image Count: workListCount + slideCount 
			//

			var totalCount = TotalImageCount;
			// The loop is capped at TotalImageCount so a list with no playable entry ends with
			// false instead of spinning forever. Each pass moves one position and then checks
			// whether that position can be shown.
			for (int i = 0; i < totalCount; i++)
			{
				IncrementIndexWithPlayModeInternal(ref playMode, ref workIndex, ref sourceIndex, ref slideIndex, ref successionCount);

				//
				// Skip Invaild WorkList
				//
				if (playMode == PlayMode.SourceImage || playMode == PlayMode.WorkImage)
				{
					WorkListFileInformation workListFileInformation = _WorkListManager.GetWorkListFileInformation(workIndex);
					// A work entry that is not valid is skipped as a whole, both its source
					// pictures and its work picture.
					if (workListFileInformation.IsValid == false)
						continue;
				}

				// Valid Check
				var info = GetFileInformationAtPlayMode(playMode, workIndex, sourceIndex, slideIndex);
				if (info != null)
				{
					if (System.IO.File.Exists(info.FilePath))
					{
						// A picture whose load has not been tried yet (no value) still counts as
						// playable. Only a load that was tried and failed is skipped.
						if (!info.ImageDataLoadResult.HasValue || info.ImageDataLoadResult.Value)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Increment the index with play mode(Internal Operation).
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		private void IncrementIndexWithPlayModeInternal(ref PlayMode playMode, ref int workIndex, ref int sourceIndex, ref int slideIndex, ref int successionCount)
		{
			//
			// Current ImageList
			//
			if (playMode == PlayMode.ImageList)
			{
				if (0 < _SlideshowListManager.ImageListCount)
				{
					successionCount++;
				}

				// The slideshow plays up to five pictures in a row before one work entry is shown.
				// For example, counts 1 to 4 keep the slideshow going, and the fifth call hands
				// over to the next work's sources.
				if (0 < _SlideshowListManager.ImageListCount && successionCount < 5)
				{
					slideIndex++;
					if (_SlideshowListManager != null && _SlideshowListManager.ImageListCount <= slideIndex)
					{
						slideIndex = 0;
					}
				}
				else
				{
					if (_WorkListManager != null && 0 < _WorkListManager.WorkListCount)
					{
						playMode = PlayMode.SourceImage;

						workIndex++;
						if (_WorkListManager != null && _WorkListManager.WorkListCount <= workIndex)
						{
							workIndex = 0;
						}
						// A new work entry always starts at its first source picture.
						sourceIndex = 0;
					}
					else
					{
						// With no work list, the count is pinned at 5 so every later call takes
						// this branch and simply steps through the slideshow.
						successionCount = 5;

						slideIndex++;
						if (_SlideshowListManager != null && _SlideshowListManager.ImageListCount <= slideIndex)
						{
							slideIndex = 0;
						}
					}
				}
			}
			//
			// Current Source
			//
			else if (playMode == PlayMode.SourceImage)
			{
				// If workIndex is past the end (for example after the work list shrank), control
				// goes back to the slideshow when it has pictures. Otherwise nothing changes on
				// this pass.
				if (workIndex < _WorkListManager.WorkListCount)
				{
					if (sourceIndex < _WorkListManager.GetWorkListFileInformation(workIndex).SourceFileInformations.Count - 1)
					{
						sourceIndex++;
					}
					else
					{
						// After the last source picture, the finished work of the same entry is
						// shown before anything else.
						playMode = PlayMode.WorkImage;
					}
				}
				else
				{
					if (_SlideshowListManager != null && 0 < _SlideshowListManager.ImageListCount)
					{
						playMode = PlayMode.ImageList;

						slideIndex++;
						if (_SlideshowListManager.ImageListCount <= slideIndex)
						{
							slideIndex = 0;
						}

						// Resetting the count gives the slideshow another full run of up to five
						// pictures after each work.
						successionCount = 0;
					}
				}
			}
			//
			// Current Work
			//
			else if (playMode == PlayMode.WorkImage)
			{
				if (_SlideshowListManager != null && 0 < _SlideshowListManager.ImageListCount)
				{
					playMode = PlayMode.ImageList;

					slideIndex++;
					if (_SlideshowListManager.ImageListCount <= slideIndex)
					{
						slideIndex = 0;
					}

					successionCount = 0;
				}
				else
				{
					// With an empty slideshow, works follow each other directly and wrap to the
					// first one.
					playMode = PlayMode.SourceImage;

					workIndex++;
					if (_WorkListManager != null && _WorkListManager.WorkListCount <= workIndex)
					{
						workIndex = 0;
					}

					sourceIndex = 0;
				}
			}
		}

		/// <summary>
		/// Decrement the Index With PlayMode.
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		/// <returns>True: Found, False: Not Found</returns>
		public bool DecrementIndexWithPlayMode(ref PlayMode playMode, ref int workIndex, ref int sourceIndex, ref int slideIndex, ref int successionCount)
		{
			var totalCount = TotalImageCount;
			for (int i = 0; i < totalCount; i++)
			{
				DecrementIndexWithPlayModeInternal(ref playMode, ref workIndex, ref sourceIndex, ref slideIndex, ref successionCount);

				//
				// Skip Invaild WorkList
				//
				if (playMode == PlayMode.SourceImage || playMode == PlayMode.WorkImage)
				{
					WorkListFileInformation workListFileInformation = _WorkListManager.GetWorkListFileInformation(workIndex);
					if (workListFileInformation.IsValid == false)
						continue;
				}

				// Valid Check
				var info = GetFileInformationAtPlayMode(playMode, workIndex, sourceIndex, slideIndex);
				if (info != null)
				{
					if (System.IO.File.Exists(info.FilePath))
					{
						if (!info.ImageDataLoadResult.HasValue || info.ImageDataLoadResult.Value)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Decrement the Index With PlayMode(Internal Process).
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		private void DecrementIndexWithPlayModeInternal(ref PlayMode playMode, ref int workIndex, ref int sourceIndex, ref int slideIndex, ref int successionCount)
		{
			//
			// Current ImageList
			//
			if (playMode == PlayMode.ImageList)
			{
				// Going backwards uses up the same count. When it drops below zero, the step
				// crosses back into the work entry that came before this slideshow run.
				successionCount--;
				if (successionCount < 0)
				{
					if (_WorkListManager != null && 0 < _WorkListManager.WorkListCount)
					{
						playMode = PlayMode.WorkImage;
						// The backward step lands on the work picture, and sourceIndex is put at
						// that entry's last source so the following step back walks the sources in
						// reverse. For example, 3 sources give index 2.
						sourceIndex = _WorkListManager.GetWorkListFileInformation(workIndex).SourceFileInformations.Count - 1;

						slideIndex--;
						if (slideIndex < 0)
						{
							slideIndex = _SlideshowListManager.ImageListCount - 1;
						}

						// Setting 5 here lets the earlier slideshow run be walked back in full
						// before the step crosses into the previous work.
						successionCount = 5;
					}
					else
					{
						slideIndex--;
						if (slideIndex < 0)
						{
							slideIndex = _SlideshowListManager.ImageListCount - 1;
						}

						successionCount = 0;
					}
				}
				else
				{
					slideIndex--;
					if (slideIndex < 0)
					{
						slideIndex = _SlideshowListManager.ImageListCount - 1;
					}
				}
			}
			//
			// Current Source
			//
			else if (playMode == PlayMode.SourceImage)
			{
				if (0 < sourceIndex)
				{
					sourceIndex--;
				}
				else
				{
					if (_SlideshowListManager != null && 0 < _SlideshowListManager.ImageListCount)
					{
						playMode = PlayMode.ImageList;

						workIndex--;
						if (workIndex < 0)
						{
							workIndex = _WorkListManager.WorkListCount - 1;
						}

						// Coming back from a work's first source into the slideshow sets the count
						// to 4, the value it had when the slideshow handed over in forward order.
						// The workIndex is moved back here so the next crossing picks the earlier
						// work.
						successionCount = 4;
					}
					else
					{
						playMode = PlayMode.WorkImage;

						workIndex--;
						if (workIndex < 0)
						{
							workIndex = _WorkListManager.WorkListCount - 1;
						}

						if (workIndex < _WorkListManager.WorkListCount)
						{
							sourceIndex = _WorkListManager.GetWorkListFileInformation(workIndex).SourceFileInformations.Count - 1;
						}
					}
				}
			}
			//
			// Current Work
			//
			else if (playMode == PlayMode.WorkImage)
			{
				// Backwards from a work picture always goes to the last source of the same entry.
				// sourceIndex was already set to that source when the work picture was entered.
				playMode = PlayMode.SourceImage;
			}
		}

		#endregion

		#region Target FileList

		/// <summary>
		/// Load With Play Mode.
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		public void UpdateLoadWithPlayMode(PlayMode playMode, int workIndex, int sourceIndex, int slideIndex, int successionCount)
		{
			ThrowExceptionIfDisposed();

			// Temp List
			var imageFiles = new List<FileInformation>();
			var workFiles = new List<FileInformation>();

			GetFileInformationsAtPlayMode(playMode, workIndex, sourceIndex, slideIndex, successionCount, imageFiles, workFiles);

			// Set Image
			if (_SlideshowListManager != null)
			{
				// The full target list is handed over each time, including an empty list, so a
				// manager with nothing near the current position is still told so.
				_SlideshowListManager.SetTargetInformations(imageFiles);
			}

			// Set Work
			if (_WorkListManager != null)
			{
				_WorkListManager.SetTargetInformations(workFiles);
			}
		}

		/// <summary>
		/// Add Play Mode Path.
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <param name="successionCount">Succession Count.</param>
		/// <param name="imageFiles">ImageList</param>
		/// <param name="workFiles">WorkList</param>
		private void GetFileInformationsAtPlayMode(PlayMode playMode, int workIndex, int sourceIndex, int slideIndex, int successionCount, List<FileInformation> imageFiles, List<FileInformation> workFiles)
		{
			#region Play Mode Parameter Init

			PlayMode nextPlayMode = playMode;
			int nextWorkIndex = workIndex;
			int nextSourceIndex = sourceIndex;
			int nextSlideIndex = slideIndex;
			int nextSuccessionCount = successionCount;

			PlayMode prevPlayMode = playMode;
			int prevWorkIndex = workIndex;
			int prevSourceIndex = sourceIndex;
			int prevSlideIndex = slideIndex;
			int prevSuccessionCount = successionCount;

			#endregion

			// The current picture goes first, ahead of its neighbours, in the list for its own
			// manager.
			var info = GetFileInformationAtPlayMode(playMode, workIndex, sourceIndex, slideIndex);
			if ((info != null) && (playMode == PlayMode.ImageList))
			{
				imageFiles.Add(info);
			}
			else if (info != null)
			{
				if (playMode == PlayMode.SourceImage || playMode == PlayMode.WorkImage)
				{
					workFiles.Add(info);
				}
			}

			// One neighbour is collected on each side (_PreLoadCount). The next and previous
			// positions are walked on their own copies so the caller's position is left as it was.
			for (int i = 0; i < _PreLoadCount; i++)
			{
				if (IncrementIndexWithPlayMode(ref nextPlayMode, ref nextWorkIndex, ref nextSourceIndex, ref nextSlideIndex, ref nextSuccessionCount))
				{
					var info1 = GetFileInformationAtPlayMode(nextPlayMode, nextWorkIndex, nextSourceIndex, nextSlideIndex);
					// The Contains checks stop a picture from being queued twice, as happens when
					// the list is so short that next and previous are the same picture.
					if ((info1 != null) && (!imageFiles.Contains(info1)) && (nextPlayMode == PlayMode.ImageList))
					{
						imageFiles.Add(info1);
					}
					else if ((info1 != null) && (!workFiles.Contains(info1)))
					{
						if ((info1 != null) && (nextPlayMode == PlayMode.SourceImage || nextPlayMode == PlayMode.WorkImage))
						{
							workFiles.Add(info1);
						}
					}
				}

				if (DecrementIndexWithPlayMode(ref prevPlayMode, ref prevWorkIndex, ref prevSourceIndex, ref prevSlideIndex, ref prevSuccessionCount))
				{
					var info2 = GetFileInformationAtPlayMode(prevPlayMode, prevWorkIndex, prevSourceIndex, prevSlideIndex);
					if ((info2 != null) && (!imageFiles.Contains(info2)) && (prevPlayMode == PlayMode.ImageList))
					{
						imageFiles.Add(info2);
					}
					else if ((info2 != null) && (!workFiles.Contains(info2)))
					{
						if ((info2 != null) && (prevPlayMode == PlayMode.SourceImage || prevPlayMode == PlayMode.WorkImage))
						{
							workFiles.Add(info2);
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets the FileInformation to the specified index.
		/// </summary>
		/// <param name="playMode">Play Mode.</param>
		/// <param name="workIndex">Index of WorkList.</param>
		/// <param name="sourceIndex">Index of FileList.</param>
		/// <param name="slideIndex">Index of ImageList.</param>
		/// <returns></returns>
		public FileInformation GetFileInformationAtPlayMode(PlayMode playMode, int workIndex, int sourceIndex, int slideIndex)
		{
			if (playMode == PlayMode.ImageList)
			{
				if (slideIndex < _SlideshowListManager.ImageListCount)
				{
					return _SlideshowListManager.GetFileInformation(slideIndex);
				}
			}
			else if (playMode == PlayMode.SourceImage)
			{
				// The indices are checked against the counts, so a position out of range gives
				// null instead of an exception. A negative workIndex or slideIndex is not checked.
				if (sourceIndex >= 0 && workIndex < _WorkListManager.WorkListCount)
				{
					if (sourceIndex < _WorkListManager.GetWorkListFileInformation(workIndex).SourceFileInformations.Count)
					{
						return _WorkListManager.GetWorkListFileInformation(workIndex).SourceFileInformations[sourceIndex];
					}
				}
			}
			else if (playMode == PlayMode.WorkImage)
			{
				if (workIndex < _WorkListManager.WorkListCount)
				{
					return _WorkListManager.GetWorkListFileInformation(workIndex).WorkFileInformation;
				}
			}

			return null;
		}

		#endregion

		#region WorkList Information

		/// <summary>
		/// Gets the WorkList Information.
		/// </summary>
		/// <param name="index">Index</param>
		/// <returns>WorkList Information</returns>
		public WorkListFileInformation GetWorkListFileInformation(int index)
		{
			return _WorkListManager.GetWorkListFileInformation(index);
		}

		/// <summary>
		/// WorkList Clear.
		/// </summary>
		public void ClearWorkList()
		{
			if (_WorkListManager != null)
			{
				_WorkListManager.ClearWorkList();
			}
		}

		/// <summary>
		/// Removes the specified entries from the WorkList.
		/// </summary>
		/// <param name="files">Work list entries to remove</param>
		public void RemoveWorkList(IEnumerable<Selnevel.QuickMenu.Xml.Showcase.WorkList.File> files)
		{
			if (_WorkListManager != null)
			{
				_WorkListManager.RemoveWorkList(files);
			}
		}

		#endregion

		#endregion

		#region Get FileInformation

		/// <summary>
		/// ImageList Manager.
		/// </summary>
		private SlideshowListManager _NewSlideshowListManager = new SlideshowListManager();

		/// <summary>
		/// WorkList Manager.
		/// </summary>
		private WorkListManager _NewWorkListManager = new WorkListManager();

		#endregion
	}
}
