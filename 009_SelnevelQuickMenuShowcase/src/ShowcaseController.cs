/*
 * Drives the slideshow by joining a list manager, the static Transition.Manager and a
 * TransitionGrid through events. Stepping works only after both the image list and the work list
 * report their first load. Then each transition calls Manager_PreloadNextImages, which computes
 * the next position into _Pending and commits it to _Current only once that image is loaded and
 * drawn. If the image is still loading, the position stays pending, and DataManager_LoadComplated
 * resumes it on the UI thread. Hovering pauses playback and arranges a restart after the
 * mouse-leave blackout. Dispose detaches every handler it added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Showcase.Settings;
using Selnevel.QuickMenu.Showcase.Transition;
using Selnevel.QuickMenu.Showcase.View.Control;
using SurveyArticle = Selnevel.QuickMenu.ManagedWrapper.Survey.Article;
using SurveyController = Selnevel.QuickMenu.ManagedWrapper.Survey.Controller;
using WorkList = Selnevel.QuickMenu.Xml.Showcase.WorkList;

namespace Selnevel.QuickMenu.Showcase
{
	/// <summary>
	/// スライドショーの再生を管理します。
	/// 一覧・キャッシュ・再生順は DataManager、画像の切り替えは Transition.Manager、描画とマウス操作は TransitionGrid が受け持ち、
	/// このクラスがそれらをつなぎます。
	/// </summary>
	internal class ShowcaseController : IDisposable
	{
		#region イベント

		/// <summary>画像一覧と作品一覧の初回の読み込みが終わった時に発生します。</summary>
		public event Action Initialized;

		/// <summary>作品一覧の読み込みが終わった時に発生します。</summary>
		public event Action WorkListInitialized;

		/// <summary>次に表示する画像を用意した時に、その画像の種類を通知します。</summary>
		public event Action<PlayMode> PreloadNextImages;

		/// <summary>一覧に表示できる画像が無くなった時に発生します。</summary>
		public event Action ListErrorOccured;

		/// <summary>ユーザの写真を使用することに同意した時に発生します。</summary>
		public event Action AgreeUsingUserPhotos;

		#endregion

		#region フィールド

		/// <summary>マウスが乗ってからマウスオーバー表示を始めるまでの時間（秒）</summary>
		private const double _MouseOverAnimationDelay = 0.5;

		/// <summary>
		/// _DrawingArea is fixed for the controller's lifetime. _DataManager becomes null in
		/// Dispose, which is why many members check it for null.
		/// </summary>
		private readonly TransitionGrid _DrawingArea;
		private DataManager _DataManager;

		/// <summary>表示している画像の位置</summary>
		private Index _Current = new Index(-1, 0, -1, PlayMode.ImageList);
		/// <summary>
		/// Passed by ref to the list manager's index stepping and saved with each committed
		/// position. Play sets it to 5 so the next step leaves the image list.
		/// </summary>
		private int _SuccessionCount;

		/// <summary>用意している途中の（画像の読み込みを待っている）位置</summary>
		private Index _Pending;
		/// <summary>
		/// These two belong to _Pending and replace _SuccessionCount and the stepping direction
		/// only when the pending image is drawn.
		/// </summary>
		private int _PendingSuccessionCount;
		private Direction _PendingDirection;

		/// <summary>読み込みを待っている画像</summary>
		private FileInformation _WaitingInformation;

		/// <summary>再生が要求されているかどうか（画像の読み込みを待って再生を始める場合に使います）</summary>
		private bool _IsPlayRequested;

		/// <summary>
		/// Each flag is set once, when its list reports its first load; both must be true before
		/// any position check or Initialized event.
		/// </summary>
		private bool _IsImageListInitialized;
		private bool _IsWorkListInitialized;
		private bool _IsInitialized;
		/// <summary>
		/// Makes Dispose run once and makes late load callbacks return early.
		/// </summary>
		private bool _Disposed;

		/// <summary>
		/// Only one hover delay timer exists at a time; a new hover stops the old one before
		/// creating another.
		/// </summary>
		private DispatcherTimer _MouseOverTimer;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 描画先のグリッドを受け取り、切り替えと一覧の管理を初期化します。
		/// </summary>
		/// <param name="drawingArea">描画先のグリッド</param>
		public ShowcaseController(TransitionGrid drawingArea)
		{
			_DrawingArea = drawingArea;

			// Transition.Manager のイベントは null チェックなしで発生するので、初期化の前に登録します
			Manager.OnBeginTransition += Manager_OnBeginTransition;
			Manager.OnEffectInCompleted += Manager_OnEffectInCompleted;
			Manager.SettingsUpdated += Manager_SettingsUpdated;
			Manager.PreloadNextImages += Manager_PreloadNextImages;
			// The Manager gets both image holders and the blackout canvas. Its NextTargetElement
			// is later compared with the foreground and background rectangles.
			Manager.Initialize(_DrawingArea.ForegroundRect, _DrawingArea.BackgroundRect, _DrawingArea.CanvasForBlackout);

			_DrawingArea.MouseMoveJustBefore += DrawingArea_MouseMoveJustBefore;
			_DrawingArea.Click += DrawingArea_Click;
			_DrawingArea.BeginBlackoutAnimation += DrawingArea_BeginBlackoutAnimation;
			_DrawingArea.BlackoutAnimationCompleted += DrawingArea_BlackoutAnimationCompleted;
			// マウスオーバー用のキャンバスは、背景が無いとマウスに反応しません
			_DrawingArea.GridBackground = Brushes.Transparent;
			// Starts with no blackout on mouse leave; only a hover during playback turns it on.
			_DrawingArea.BlackOutAfterMouseLeave = false;

			// Completion for both list kinds goes to one handler, which matches the file path
			// against the image being awaited.
			_DataManager = new DataManager();
			_DataManager.ImageListLoadInitialized += DataManager_ImageListLoadInitialized;
			_DataManager.WorkListLoadInitialized += DataManager_WorkListLoadInitialized;
			_DataManager.ImageListLoadComplated += DataManager_LoadComplated;
			_DataManager.WorkListLoadComplated += DataManager_LoadComplated;
		}

		#endregion

		#region プロパティ

		/// <summary>表示できる画像が無いかどうか</summary>
		public bool IsListEmpty
		{
			// True after Dispose; otherwise true only when both the image list and the valid works
			// are empty.
			get { return _DataManager == null || (_DataManager.ImageListCount == 0 && _DataManager.ValidWorkListCount == 0); }
		}

		/// <summary>再生中かどうか</summary>
		public bool IsPlaying
		{
			get { return Manager.IsPlaying; }
		}

		/// <summary>マウスオーバーで一時停止していて、マウスが離れたら再生を再開するかどうか</summary>
		public bool IsRestartAnimationAfterMouseOver { get; private set; }

		/// <summary>表示している画像の種類</summary>
		public PlayMode CurrentPlayMode
		{
			get { return _Current.PlayMode; }
		}

		/// <summary>有効な作品一覧の数</summary>
		public int ValidWorkListCount
		{
			get { return _DataManager == null ? 0 : _DataManager.ValidWorkListCount; }
		}

		/// <summary>一覧の管理</summary>
		public IDataManager ImageDataManager
		{
			get { return _DataManager; }
		}

		#endregion

		#region 再生

		/// <summary>
		/// 再生を始めます（一時停止していた場合は再開します）。
		/// </summary>
		/// <param name="startAtSourceImage">true の場合、次の画像は作品の元画像から始めます</param>
		public void Play(bool startAtSourceImage)
		{
			// Returns early when disposed or when nothing can be shown, leaving _IsPlayRequested
			// unchanged.
			if (_DataManager == null || IsListEmpty)
			{
				return;
			}

			// Applies only while the image list is showing and at least one valid work exists.
			if (startAtSourceImage && _Current.PlayMode == PlayMode.ImageList && 0 < _DataManager.ValidWorkListCount)
			{
				// 画像一覧の連続表示を終えたことにして、次の画像を作品の元画像にします
				_SuccessionCount = 5;
			}

			// Recorded so that an image load finishing later can start the transition.
			_IsPlayRequested = true;
			// A user Play cancels any pending hover restart and any mouse-leave blackout.
			IsRestartAnimationAfterMouseOver = false;
			_DrawingArea.BlackOutAfterMouseLeave = false;
			Manager.Play();
		}

		/// <summary>
		/// 再生を止めます（ユーザの操作による停止で、マウスが離れても再開しません）。
		/// </summary>
		public void Stop()
		{
			// Unlike Pause, Stop also clears the hover restart, so moving the mouse away will not
			// resume playback.
			_IsPlayRequested = false;
			IsRestartAnimationAfterMouseOver = false;
			_DrawingArea.BlackOutAfterMouseLeave = false;
			Manager.Pause();
		}

		/// <summary>
		/// 一時停止します（ウィンドウを隠すときなど、後で Play で再開する場合）。
		/// </summary>
		public void Pause()
		{
			// Leaves the hover restart flag and the blackout flag as they are.
			_IsPlayRequested = false;
			Manager.Pause();
		}

		/// <summary>次の画像へ進みます。</summary>
		public void Next()
		{
			Manager.Next(true);
		}

		/// <summary>前の画像へ戻ります。</summary>
		public void Previous()
		{
			Manager.Previous();
		}

		/// <summary>表示している画像を黒く塗りつぶします。</summary>
		public void FillToBlack()
		{
			Manager.FillToBlack();
		}

		/// <summary>
		/// 表示している作品（元画像または作品画像）がまだ表示できるかどうかを調べます。
		/// </summary>
		/// <returns>表示できる場合は true。</returns>
		public bool CheckCurrentWorkValidation()
		{
			// A negative or out-of-range work index, such as -1 while the image list is showing,
			// means there is no current work.
			if (_DataManager == null || _Current.WorkListIndex < 0 || _DataManager.WorkListCount <= _Current.WorkListIndex)
			{
				return false;
			}
			var information = _DataManager.GetWorkListFileInformation(_Current.WorkListIndex);
			// Valid only if the entry exists, is marked valid and CheckAllWorkImages also passes.
			return information != null && information.IsValid && information.CheckAllWorkImages();
		}

		/// <summary>
		/// 変更された設定（トランジション、表示、速さ）を次の切り替えから使います。
		/// </summary>
		public void UpdateSettings()
		{
			DurationManager.Calculate();
			Manager.Update();
		}

		#endregion

		#region 一覧

		/// <summary>作品一覧を空にします。</summary>
		public void ClearWorkList()
		{
			if (_DataManager != null)
			{
				_DataManager.ClearWorkList();
			}
		}

		/// <summary>指定した作品を作品一覧から取り除きます。</summary>
		public void RemoveWorkList(IEnumerable<WorkList.File> files)
		{
			if (_DataManager != null)
			{
				_DataManager.RemoveWorkList(files);
			}
		}

		/// <summary>指定した画像のキャッシュ作成をやめます。</summary>
		public void DeleteCreatingWorkListCache(FileInformation information)
		{
			// Work-list cache requests are ignored until the work list has been initialized; the
			// slideshow ones below wait for the image list in the same way.
			if (_IsWorkListInitialized)
			{
				_DataManager.DeleteCreatingWorkListCache(information);
			}
		}

		public void PauseCreatingWorkListCache()
		{
			if (_IsWorkListInitialized)
			{
				_DataManager.PauseCreatingWorkListCache();
			}
		}

		public void ResumeCreatingWorkListCache()
		{
			if (_IsWorkListInitialized)
			{
				_DataManager.ResumeCreatingWorkListCache();
			}
		}

		public void PauseCreatingSlideshowListCache()
		{
			if (_IsImageListInitialized)
			{
				_DataManager.PauseCreatingSlideshowListCache();
			}
		}

		public void ResumeCreatingSlideshowListCache()
		{
			if (_IsImageListInitialized)
			{
				_DataManager.ResumeCreatingSlideshowListCache();
			}
		}

		/// <summary>
		/// 現在の画像一覧と作品一覧を読み込みます。ユーザの写真を使用しない場合はサンプルを読み込みます。
		/// </summary>
		public void LoadCache()
		{
			LoadSlideshow();
			LoadWorkList();
		}

		/// <summary>画像一覧を読み込み直します。</summary>
		public void LoadSlideshow()
		{
			// Passing !User.UseUserPhotos asks for the sample list while the user's photos are not
			// allowed.
			_DataManager.LoadNewSlideshowList(!User.UseUserPhotos);
		}

		/// <summary>作品一覧を読み込み直します。</summary>
		public void LoadWorkList()
		{
			_DataManager.LoadNewWorkList(!User.UseUserPhotos);
		}

		/// <summary>
		/// 写真アプリケーションに一覧の作成を要求します。
		/// </summary>
		/// <param name="waitListInitialize">true の場合、まだ一覧が無ければ画像一覧だけを読み込み、作品一覧は要求の結果で読み込まれるのを待って再生を始めます。false の場合は、まだ一覧が無ければ現在の一覧を読み込んで始めます。</param>
		/// <param name="clearWorkList">作品一覧を消去するかどうか</param>
		public void RequestCreatingLists(bool waitListInitialize, bool clearWorkList)
		{
			if (clearWorkList)
			{
				ClearWorkList();
			}
			// Before the first full initialization, the lists are loaded here. Later calls only
			// send the request.
			if (!_IsInitialized)
			{
				LoadSlideshow();
				if (!waitListInitialize)
				{
					LoadWorkList();
				}
			}
			// The request is sent whether or not the lists were loaded here.
			MyImageGarden.RequestCreatingLists();
		}

		private void DataManager_ImageListLoadInitialized()
		{
			// The slideshow list is refreshed before the flag is set, so OnListInitialized sees
			// the current counts.
			_DataManager.UpdateSlideshowList();
			_IsImageListInitialized = true;
			OnListInitialized();
		}

		private void DataManager_WorkListLoadInitialized()
		{
			_DataManager.UpdateWorkListManager();
			_IsWorkListInitialized = true;
			OnListInitialized();
			// Fires after the shared check, so handlers see positions already clamped once both
			// lists are in.
			if (WorkListInitialized != null)
			{
				WorkListInitialized();
			}
		}

		/// <summary>
		/// 一覧が読み込まれるたびに、位置を一覧の中に収め、表示できる画像が無くなっていないかを調べます。
		/// </summary>
		private void OnListInitialized()
		{
			// Waits until both lists have loaded at least once; the first of the two callbacks
			// returns here.
			if (!_IsImageListInitialized || !_IsWorkListInitialized)
			{
				return;
			}

			// An image index past the end goes back to -1, the same value used before anything was
			// shown.
			if (_DataManager.ImageListCount <= _Current.ImageListIndex)
			{
				_Current.ImageListIndex = -1;
			}
			// A work index past the end drops the whole position back to image-list mode with no
			// work selected.
			if (_DataManager.WorkListCount <= _Current.WorkListIndex)
			{
				_Current = new Index(_Current.ImageListIndex, 0, -1, PlayMode.ImageList);
			}

			// On the first pass Initialized fires even if the lists are empty. Later reloads raise
			// ListErrorOccured when nothing can be shown.
			if (!_IsInitialized)
			{
				_IsInitialized = true;
				if (Initialized != null)
				{
					Initialized();
				}
			}
			else if (IsListEmpty && ListErrorOccured != null)
			{
				ListErrorOccured();
			}
		}

		#endregion

		#region 画像の用意

		/// <summary>
		/// 切り替えの前に、次（または前）の画像を用意します。
		/// </summary>
		/// <returns>画像を用意できた場合は true。読み込み中の場合は false で、読み込み後に切り替えを始めます。</returns>
		private bool Manager_PreloadNextImages(Direction direction, bool skip)
		{
			// Returns false without computing a position until both lists are initialized and
			// something can be shown.
			if (_DataManager == null || !_IsInitialized || IsListEmpty)
			{
				return false;
			}

			// A pending position is reused when the same direction is asked again, for example
			// while its image loads. A change of direction recomputes from _Current.
			if (_Pending == null || _PendingDirection != direction)
			{
				// Works on a copy, so _Current stays as it is if stepping finds no position.
				var next = new Index(_Current.ImageListIndex, _Current.WorkListItemIndex, _Current.WorkListIndex, _Current.PlayMode);
				int successionCount = _SuccessionCount;
				PlayMode playMode = next.PlayMode;
				bool found = direction == Direction.Forward
					? _DataManager.IncrementIndexWithPlayMode(ref playMode, ref next.WorkListIndex, ref next.WorkListItemIndex, ref next.ImageListIndex, ref successionCount)
					: _DataManager.DecrementIndexWithPlayMode(ref playMode, ref next.WorkListIndex, ref next.WorkListItemIndex, ref next.ImageListIndex, ref successionCount);
				// If no next position is found, ListErrorOccured is raised and _Pending is left as
				// it was.
				if (!found)
				{
					if (ListErrorOccured != null)
					{
						ListErrorOccured();
					}
					return false;
				}
				next.PlayMode = playMode;
				_Pending = next;
				_PendingSuccessionCount = successionCount;
				_PendingDirection = direction;
			}

			// 次の画像とその前後を読み込み対象にします
			_DataManager.UpdateLoadWithPlayMode(_Pending.PlayMode, _Pending.WorkListIndex, _Pending.WorkListItemIndex, _Pending.ImageListIndex, _PendingSuccessionCount);

			// A missing entry, or one whose ImageData is not loaded yet, makes this position wait.
			// The entry is kept in _WaitingInformation for the load callback to match.
			var information = _DataManager.GetFileInformationAtPlayMode(_Pending.PlayMode, _Pending.WorkListIndex, _Pending.WorkListItemIndex, _Pending.ImageListIndex);
			if (information == null || information.ImageData == null)
			{
				_WaitingInformation = information;
				return false;
			}

			_DrawingArea.PreviewDrawingImage();
			DrawImage(information);
			// Only a work image carries the work's information; other modes clear it, so hover
			// uses the normal animation.
			if (_Pending.PlayMode == PlayMode.WorkImage)
			{
				// 作品画像はプロポーザルとして表示し、マウスオーバーとクリックで作品の情報を使います
				Manager.NextImageType = ImageType.Proposal;
				_DrawingArea.WorkListFileInformation = _DataManager.GetWorkListFileInformation(_Pending.WorkListIndex);
			}
			else
			{
				_DrawingArea.WorkListFileInformation = null;
			}

			// The pending position is committed only after its image is drawn, and then the
			// pending and waiting state is cleared.
			_Current = _Pending;
			_SuccessionCount = _PendingSuccessionCount;
			_Pending = null;
			_WaitingInformation = null;

			if (PreloadNextImages != null)
			{
				PreloadNextImages(_Current.PlayMode);
			}
			return true;
		}

		/// <summary>
		/// 画像を次に表示する側の矩形に描きます。
		/// </summary>
		private void DrawImage(FileInformation information)
		{
			// NextTargetElement is expected to be a Border holding a Rectangle, the same shape
			// Manager_SettingsUpdated reads.
			var border = Manager.NextTargetElement as Border;
			var rectangle = border.Child as System.Windows.Shapes.Rectangle;
			// A new brush is made for each image, so the brush on the other rectangle is left
			// untouched.
			var brush = new ImageBrush(information.ImageData);
			brush.Stretch = GetStretch();
			rectangle.Fill = brush;
		}

		/// <summary>
		/// ズームと移動、及び短辺に合わせる表示では矩形全体を覆い、それ以外は画像全体を表示します。
		/// </summary>
		private static Stretch GetStretch()
		{
			// For example, Circumscribe with any transition, or Zoom or Move with any display,
			// fills and crops the image. Every other combination shows the whole image.
			bool fill = User.Display == Display.Circumscribe || User.TransitionType == Transition.Type.Zoom || User.TransitionType == Transition.Type.Move;
			return fill ? Stretch.UniformToFill : Stretch.Uniform;
		}

		/// <summary>
		/// 待っていた画像が読み込まれたら、用意を続けて切り替えを始めます。
		/// </summary>
		private void DataManager_LoadComplated(FileInformation information)
		{
			// Completion can be reported off the UI thread; in that case the call is posted to the
			// grid's dispatcher and this call returns.
			if (!_DrawingArea.Dispatcher.CheckAccess())
			{
				_DrawingArea.Dispatcher.BeginInvoke(new Action<FileInformation>(DataManager_LoadComplated), information);
				return;
			}

			// Ignores completions after Dispose, when nothing is awaited, or for a different file,
			// matched by FilePath.
			if (_Disposed || _WaitingInformation == null || information == null || information.FilePath != _WaitingInformation.FilePath)
			{
				return;
			}

			bool gotoNext = !_IsPlayRequested;
			// The transition starts only if preparation succeeds and playback is still requested.
			// Otherwise the image is drawn but no transition is started.
			if (Manager_PreloadNextImages(_PendingDirection, gotoNext) && _IsPlayRequested)
			{
				Manager.ExecuteTransition();
			}
		}

		#endregion

		#region 切り替えのイベント

		/// <summary>
		/// 切り替えが始まる時に、次に表示する側の矩形を手前にします。
		/// </summary>
		private void Manager_OnBeginTransition(bool gotoNext)
		{
			// A blackout or a missing target needs no reordering.
			if (Manager.NextImageType == ImageType.BlackOut || Manager.NextTargetElement == null)
			{
				return;
			}
			// other is whichever of the two rectangles is not the next target.
			var other = Manager.NextTargetElement == _DrawingArea.ForegroundRect ? _DrawingArea.BackgroundRect : _DrawingArea.ForegroundRect;
			// Swaps only when the next target is behind the other, so repeated calls keep it in
			// front.
			if (Panel.GetZIndex(Manager.NextTargetElement) < Panel.GetZIndex(other))
			{
				_DrawingArea.SwapZIndex();
			}
		}

		private void Manager_OnEffectInCompleted()
		{
			// 新しい画像の表示が終わったら、マウスオーバー表示を受け付けます
			_DrawingArea.SetMouseOverImageVisibility(Visibility.Visible);
		}

		/// <summary>
		/// 設定が変わって切り替えが作り直された時に、表示中の画像にも新しい表示方法を使います。
		/// </summary>
		private void Manager_SettingsUpdated()
		{
			// Both rectangles are updated, since either one may hold the visible image.
			foreach (var border in new[] { _DrawingArea.ForegroundRect, _DrawingArea.BackgroundRect })
			{
				var brush = (border.Child as System.Windows.Shapes.Rectangle).Fill as ImageBrush;
				// Rectangles with no image brush are skipped, and frozen brushes cannot be
				// changed, so they keep their old stretch.
				if (brush != null && !brush.IsFrozen)
				{
					brush.Stretch = GetStretch();
				}
			}
		}

		#endregion

		#region マウス操作

		/// <summary>
		/// マウスが乗った時に、再生中なら一時停止し、少し後にマウスオーバー表示を始めます。
		/// </summary>
		private void DrawingArea_MouseMoveJustBefore(TransitionGrid grid)
		{
			// Only the first move of a hover does anything; later moves return while the grid's
			// _IsMouseOver flag is set.
			if (grid._IsMouseOver)
			{
				return;
			}
			grid._IsMouseOver = true;

			// Only a hover that interrupts playback arranges a restart and a blackout for when the
			// mouse leaves.
			if (Manager.IsPlaying)
			{
				Manager.Pause();
				IsRestartAnimationAfterMouseOver = true;
				grid.BlackOutAfterMouseLeave = true;
			}

			// A paused hover animation is resumed instead of starting a new delay timer.
			if (grid._IsMouseOverAnimationPausing)
			{
				grid.ResumeMouseOverWorkAnimation();
				return;
			}

			StopMouseOverTimer();
			_MouseOverTimer = new DispatcherTimer();
			_MouseOverTimer.Interval = TimeSpan.FromSeconds(_MouseOverAnimationDelay);
			// After the 0.5 s delay, the proposal animation runs for a work image with work
			// information; otherwise the normal one runs.
			if (_Current.PlayMode == PlayMode.WorkImage && grid.WorkListFileInformation != null)
			{
				_MouseOverTimer.Tick += grid.MouseOverProposalAnimationBeginTimer_Tick;
			}
			else
			{
				_MouseOverTimer.Tick += grid.MouseOverNormalAnimationBeginTimer_Tick;
			}
			_MouseOverTimer.Start();
		}

		private void StopMouseOverTimer()
		{
			if (_MouseOverTimer != null)
			{
				_MouseOverTimer.Stop();
				_MouseOverTimer = null;
			}
		}

		/// <summary>
		/// マウスが離れた後のブラックアウトは、マウスオーバーで一時停止していた場合だけ行います。
		/// </summary>
		private void DrawingArea_BeginBlackoutAnimation(BlackoutEventArgs e)
		{
			// The blackout is cancelled unless this hover paused playback, and cancelling also
			// clears the grid's blackout flag.
			e.Cancel = !IsRestartAnimationAfterMouseOver;
			if (e.Cancel)
			{
				_DrawingArea.BlackOutAfterMouseLeave = false;
			}
		}

		/// <summary>
		/// マウスが離れた後のブラックアウトが終わったら、再生を再開します。
		/// </summary>
		private void DrawingArea_BlackoutAnimationCompleted()
		{
			// The restart happens once: the flag is cleared before Play, so a later blackout does
			// not restart again.
			_DrawingArea.BlackOutAfterMouseLeave = false;
			if (IsRestartAnimationAfterMouseOver)
			{
				IsRestartAnimationAfterMouseOver = false;
				Manager.Play();
			}
		}

		/// <summary>
		/// 画像のクリック：サンプルの表示中はユーザの写真を使用するかを尋ね、それ以外は画像（作品）を写真アプリケーションで開きます。
		/// </summary>
		private void DrawingArea_Click(object sender)
		{
			// While samples are shown, a click only asks for consent, with No as the default, and
			// never opens an image.
			if (!User.UseUserPhotos)
			{
				var window = System.Windows.Window.GetWindow(_DrawingArea);
				var result = MessageBox.Show(window,
					LORRIVIO.Properties.Resources.RESX_USE_USER_PHOTOS_FOR_SLIDESHOW,
					LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE,
					MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
				if (result == MessageBoxResult.Yes)
				{
					User.UseUserPhotos = true;
					if (AgreeUsingUserPhotos != null)
					{
						AgreeUsingUserPhotos();
					}
				}
				return;
			}

			// The work comes from the Tag of the clicked element when that element is a
			// FrameworkElement; otherwise it is null.
			var work = (sender as FrameworkElement) != null ? (sender as FrameworkElement).Tag as WorkListFileInformation : null;
			try
			{
				// A work in the Tag is used only while a work image is showing; otherwise the file
				// at the current position opens.
				if (work != null && _Current.PlayMode == PlayMode.WorkImage)
				{
					MyImageGarden.Execute(work.WorkFileInformation.StartOption, Settings.QuickMenu.PrinterName, Settings.QuickMenu.ScannerName, work.OriginalPath);
					SurveyController.MarkShowcaseSlideshowClick(SurveyArticle.ShowcaseSlideshowClick.Work, GetWorkClick(work.WorkMonth));
				}
				else
				{
					var information = _DataManager.GetFileInformationAtPlayMode(_Current.PlayMode, _Current.WorkListIndex, _Current.WorkListItemIndex, _Current.ImageListIndex);
					if (information == null)
					{
						return;
					}
					MyImageGarden.Execute(information.StartOption, Settings.QuickMenu.PrinterName, Settings.QuickMenu.ScannerName, information.FilePath);
					SurveyController.MarkShowcaseSlideshowClick(_Current.PlayMode == PlayMode.ImageList
						? SurveyArticle.ShowcaseSlideshowClick.Image
						: SurveyArticle.ShowcaseSlideshowClick.SourceImage);
				}
			}
			catch (System.ComponentModel.Win32Exception)
			{
				// 写真アプリケーションが起動できない場合は何もしません
			}
		}

		/// <summary>
		/// 作品の制作月からの経過に当たる、作品クリックの区分を返します。
		/// </summary>
		private static SurveyArticle.ShowcaseWorkClick GetWorkClick(DateTime workMonth)
		{
			// Compares the current UTC time with workMonth. For example, a work month 10 days ago
			// gives LessOrEqual2W, and 40 days ago gives LessOrEqual6M. Anything past six months
			// maps to LessOrEqual12M.
			DateTime now = DateTime.UtcNow;
			if (now <= workMonth.AddDays(7)) return SurveyArticle.ShowcaseWorkClick.LessOrEqual1W;
			if (now <= workMonth.AddDays(14)) return SurveyArticle.ShowcaseWorkClick.LessOrEqual2W;
			if (now <= workMonth.AddDays(28)) return SurveyArticle.ShowcaseWorkClick.LessOrEqual4W;
			if (now <= workMonth.AddMonths(1)) return SurveyArticle.ShowcaseWorkClick.LessOrEqual1M;
			if (now <= workMonth.AddMonths(6)) return SurveyArticle.ShowcaseWorkClick.LessOrEqual6M;
			return SurveyArticle.ShowcaseWorkClick.LessOrEqual12M;
		}

		#endregion

		#region 破棄

		public void Dispose()
		{
			// Repeated calls return at once.
			if (_Disposed)
			{
				return;
			}
			_Disposed = true;

			StopMouseOverTimer();
			Manager.Stop();
			// Manager's events are static, so these handlers must be removed here, or the Manager
			// keeps calling into this disposed controller.
			Manager.OnBeginTransition -= Manager_OnBeginTransition;
			Manager.OnEffectInCompleted -= Manager_OnEffectInCompleted;
			Manager.SettingsUpdated -= Manager_SettingsUpdated;
			Manager.PreloadNextImages -= Manager_PreloadNextImages;

			_DrawingArea.MouseMoveJustBefore -= DrawingArea_MouseMoveJustBefore;
			_DrawingArea.Click -= DrawingArea_Click;
			_DrawingArea.BeginBlackoutAnimation -= DrawingArea_BeginBlackoutAnimation;
			_DrawingArea.BlackoutAnimationCompleted -= DrawingArea_BlackoutAnimationCompleted;

			if (_DataManager != null)
			{
				// _DataManager is set to null, which the null checks in other members treat as
				// disposed.
				_DataManager.Dispose();
				_DataManager = null;
			}
		}

		#endregion
	}
}
