/*
 * Hosts the slideshow window. On load it creates a ShowcaseController, wires the play, pause, next
 * and previous buttons to it, and enables those buttons from the controller's list state and
 * events. It schedules proposal-list creation requests through a System.Timers.Timer whose
 * interval can come from the registry. When the current view must not be interrupted, it holds a
 * request in a flag until the next preloaded image. Results arrive as string codes through a
 * MessageReceiveManager and drive list reloads. The static proposal-list window, the preferences
 * dialog and session lock events pause and resume playback and cache creation, sharing flags such
 * as _PlaySlideshowWhenWindowClosed; display changes re-anchor the window through
 * ScreenRotateUtility, and a normal close only hides the window and records its state for
 * RestoreWindow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Language.Cultures;
using Selnevel.QuickMenu.Showcase.InterprocessMessage;
using Selnevel.QuickMenu.Showcase.Settings;
using Selnevel.QuickMenu.Showcase.View.Dialog;
using Selnevel.QuickMenu.Showcase.View.Window;
using Selnevel.QuickMenu.Utility;
using Selnevel.QuickMenu.Xml.Showcase;
using Microsoft.Win32;
using Point = System.Windows.Point;
using Rectangle = System.Drawing.Rectangle;
using Registry = Selnevel.QuickMenu.Utility.Registry;
using Screen = System.Windows.Forms.Screen;
using WorkList = Selnevel.QuickMenu.Xml.Showcase.WorkList;

namespace Selnevel.QuickMenu.Showcase.View.Window
{
	/// <summary>
	/// Showcase のスライドショーウィンドウです。
	/// </summary>
	public partial class Slideshow
	{
		/// <summary>
		/// プロポーザルリスト作成要求の間隔（ミリ秒）
		/// </summary>
		private readonly int _IntervalTime = 24 * 60 * 60 * 1000;

		/// <summary>
		/// 管理用インターフェイスを受け取るためのオブジェクト
		/// </summary>
		private MessageReceiveManager _MessageReceiveManager;

		/// <summary>
		/// マイガーデンの更新タイマー
		/// </summary>
		private Timer _RequestCreatingListsTimer;

		/// <summary>
		/// プロポーザルリストウィンドウ
		/// </summary>
		private static ProposalRecord _ProposalRecordWindow = null;

		/// <summary>
		/// ウィンドウが閉じられるときに true にするフラグ
		/// </summary>
		private bool _IsClosing = false;

		/// <summary>
		/// プレゼンテーション管理を行うオブジェクト
		/// </summary>
		private ShowcaseController _ShowcaseController;

		/// <summary>
		/// ShowcaseControllerが初期化完了したときに表示するフラグ
		/// </summary>
		private bool _ShowWindowWhenControllerInitialized;

		/// <summary>
		/// プロポーザルリストウィンドウが閉じられた後に、再生を再開するかどうか
		/// </summary>
		private static bool _PlaySlideshowWhenWindowClosed = false;

		/// <summary>
		/// 次の画像の読み込み時にプロポーザルリスト作成要求を発行するか否か
		/// </summary>
		private bool _RequestCreatingListWhenNextImage;

		/// <summary>
		/// モチーフのリストを再度読み込む場合に、現在表示しているコンテンツの終了時に読み込みを開始するか否か
		/// </summary>
		private bool _ReloadWorkListWhenNextImage;

		/// <summary>
		/// モチーフのリストを再度読み込む場合に、現在表示しているコンテンツの終了時に読み込みを開始する場合、一度消去するか否か
		/// </summary>
		private bool _ClearWorkListWhenNextImage;

		/// <summary>
		/// 画像がなくエラーメッセージを表示している最中かどうか
		/// </summary>
		private bool _IsListEmptyErrorMessageDisplaying;

		/// <summary>
		/// リマインド表示を行うかどうかの判定結果
		/// </summary>
		private bool? _ShouldRemind;

		/// <summary>
		/// このウィンドウの状態
		/// </summary>
		private struct State
		{
			/// <summary>
			/// プレゼンテーションが再生中かどうか
			/// </summary>
			public bool IsPlaying;

			/// <summary>
			/// プロポーザルリストが表示されているかどうか
			/// </summary>
			public bool IsProposalRecordExists;

			/// <summary>
			/// プレゼンテーションウィンドウが表示されているかどうか
			/// </summary>
			public bool IsSlideshowExists;
		}

		/// <summary>
		/// このウィンドウの状態
		/// </summary>
		private State _State;
		
		/// <summary>
		/// 画面配置行列の変化,及び再配置を行うためのクラスです。
		/// </summary>
		private ScreenRotateUtility _ScreenRotateUtility;
		
		/// <summary>
		/// ウィンドウの左上の位置
		/// </summary>
		private Point _LastWindowPosition;

		/// <summary>
		/// Set when a session lock paused a playing slideshow or paused cache creation;
		/// SystemEvents_SessionSwitch reads and clears both on the next console connect, so each
		/// lock is resumed at most once.
		/// </summary>
		public bool _IsNeedReplay;
		public bool _IsNeedResumeCreatingCache;

		#region プロパティ

		/// <summary>プロポーザルリストウィンドウが開かれているか否かを取得します。</summary>
		/// <value>開かれていて true、開かれていない場合は false。</value>
		public static bool IsProposalListExists
		{
			get
			{
				// Both checks are needed: the static field stays set until
				// ProposalRecordWindow_Closed clears it, and IsLoaded is false before the window
				// has finished loading.
				return _ProposalRecordWindow != null && _ProposalRecordWindow.IsLoaded;
			}
		}

		/// <summary>
		/// 環境設定ダイアログが表示されているかどうか
		/// </summary>
		public static bool IsPreferencesDialogDisplaying { get; private set; }

		/// <summary>プロポーザルリストウィンドウのインスタンスを取得します。</summary>
		/// <value>プロポーザルリストウィンドウのインスタンス。</value>
		public static ProposalRecord ProposalList
		{
			get 
			{
				// Returns the shared static instance, which is null before any proposal window is
				// created and again after ProposalRecordWindow_Closed clears it.
				return _ProposalRecordWindow;
			}
		}

		/// <summary>プロポーザルリストの新規作成リマインド表示を行う条件が整っているかを判定する</summary>
		/// <value>リマインド表示を行う場合は True、行わない場合は false。</value>
		private bool ShouldRemind 
		{ 
			get
			{
				// The decision is computed once per window instance and cached in _ShouldRemind,
				// so later reads return the same answer even if the settings change.
				if (_ShouldRemind == null)
				{
					// Setting false before the checks means that every early return, and a
					// reminder time that was never set, leave a cached false.
					_ShouldRemind = false;
					if (!User.EnableCreatingProposal || User.StartWhenQuickMenuStarts || !User.UseUserPhotos)
					{
						// 無効、または自動起動で起動した場合、ユーザ写真を選択していない場合はリマインダを表示しない
						return false;
					}

					// UTC is used both for the comparison and for the stored reminder time.
					var now = DateTime.UtcNow;
					if (User.ReminderDateTime != null)
					{
                        // Example: a reminder last shown ten days ago plus seven days is before
                        // now, so this yields true and the stored time moves to now; one shown
                        // three days ago yields false.
                        if (User.ReminderDateTime.Value.AddDays(7) <= now)
                        {
                            // 前回リマインダを表示した時刻から７日以上経過していた場合のみ、リマインダを表示する。
                            // 表示する直前にリマインダの表示時刻を更新する。
                            User.ReminderDateTime = now;
                            _ShouldRemind = true;
                        }
					}
				}
				// The cast cannot fail here, because the first read assigned false before any
				// branch.
				return (bool)_ShouldRemind;
			}
		}
		
		/// <summary>
		/// 画像リストが空かどうか
		/// </summary>
		public bool IsListEmpty
		{
			get
			{
				// A missing controller counts as empty, so before Window_Loaded creates it, every
				// caller treats the list as empty.
				return this._ShowcaseController == null || this._ShowcaseController.IsListEmpty;
			}
		}

		/// <summary>
		/// 再生や一時停止などのボタンをアクティブにするかどうか (WPFのButtonのIsEnabledは Transition が行われていないときだけFalseになるので使えない)
		/// </summary>
		public bool IsControlButtonEnabled
		{
			get
			{
				// This is a dependency property, so XAML bindings on the control bar follow
				// changes; the value is set explicitly by the constructor, list events and
				// StartSlideshow rather than derived.
				return (bool)this.GetValue(IsControlButtonEnabledProperty);
			}
			set
			{
				this.SetValue(IsControlButtonEnabledProperty, value);
			}
		}
		/// <summary>
		/// Registered without metadata, so its default is false and no change callback runs; only
		/// bindings observe updates.
		/// </summary>
		public static readonly DependencyProperty IsControlButtonEnabledProperty =
			DependencyProperty.Register("IsControlButtonEnabled", typeof(bool), typeof(Slideshow));

		/// <summary>
		/// プロポーザルリストボタンをアクティブにするかどうか (WPFのButtonのIsEnabledは Transition が行われていないときだけFalseになるので使えない)
		/// </summary>
		public bool IsShowProposalListButtonEnabled
		{
			get
			{
				// Set to false while a proposal-list request is in flight; otherwise it is
				// recomputed from UseUserPhotos, the pending-reload flag and the valid work-list
				// count.
				return (bool)this.GetValue(IsShowProposalListButtonEnabledProperty);
			}
			set
			{
				this.SetValue(IsShowProposalListButtonEnabledProperty, value);
			}
		}
		public static readonly DependencyProperty IsShowProposalListButtonEnabledProperty =
			DependencyProperty.Register("IsShowProposalListButtonEnabled", typeof(bool), typeof(Slideshow));

		#endregion プロパティ

		#region ウィンドウ状態関連

		/// <summary>
		/// スライドショーウィンドウを初期化します。
		/// </summary>
		public Slideshow()
		{
			// Must run first, because the "Resources" lookup, DrawingArea and PlayButton used
			// later are defined in the XAML.
			this.InitializeComponent();

			CultureResources.AddResourceProvider(this.FindResource("Resources") as ObjectDataProvider);

			// Replaces the one-day default (24 × 60 × 60 × 1000 = 86,400,000 ms) with the per-user
			// registry value RequestInterval, passing the current default as the fallback; the
			// result is cast to int.
			_IntervalTime = (int)Registry.GetCurrentUserValue("SOFTWARE\\Selnevel\\IJ Image Display", "RequestInterval", _IntervalTime);
			// The buttons stay disabled until the controller reports its lists in
			// _ShowcaseController_Initialized or StartSlideshow.
			this.IsControlButtonEnabled = false;
			this.IsShowProposalListButtonEnabled = false;

			// These static system events hold references to this window until OnClosed removes the
			// handlers, so subscribing and unsubscribing must stay paired.
			SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
			SystemEvents.UserPreferenceChanged += SystemEvents_UserPreferenceChanged;
			SystemEvents.SessionSwitch += SystemEvents_SessionSwitch;

            _IsNeedReplay = false;
            _IsNeedResumeCreatingCache = false;
            // Created after the event subscriptions; UpdateWindowPosition checks it for null in
            // case a system event arrives before this line.
            _ScreenRotateUtility = new ScreenRotateUtility(this);
		}

		/// <summary>
		/// Resolution or monitor-layout changes re-run the full reposition and save the result.
		/// </summary>
		private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
		{
			this.UpdateWindowPosition();
		}

		/// <summary>
		/// ウィンドウの位置を更新する
		/// </summary>
		private void UpdateWindowPosition()
		{
			if (this._ScreenRotateUtility == null)
			{
				return;
			}

			// Drops the working area that InitializeWindowPosition may have stored from the
			// previous session, so it does not carry into this recalculation.
			this._ScreenRotateUtility.WorkingAreaReg = Rect.Empty;

			// 位置の更新
			OnSystemDisplaySettingsChanged();
			// Runs after the re-anchoring, so the moved window is placed in the work area and both
			// _LastWindowPosition and the utility's target rectangle describe the new spot.
			SetPositionInWorkArea();

			// 位置の書き込み
			User.WindowPosition = new Point(this.Left, this.Top);
			// The position is saved to the user settings, which InitializeWindowPosition reads on
			// the next start, and to _LastWindowPosition, the fallback used when the utility
			// declines to reposition.
			_LastWindowPosition = new Point(this.Left, this.Top);

			// 画面サイズ、及び作業領域の更新
			Screen s = Environments.GetScreenFromWindow( this );
			// When the window is on no detected screen, empty rectangles are stored;
			// InitializeWindowPosition skips its screen-change correction when the saved working
			// area is empty.
			if (s != null)
			{
				User.ScreenBounds = s.Bounds;
				User.ScreenWorkingArea = s.WorkingArea;
			}
			else
			{
				User.ScreenBounds = System.Drawing.Rectangle.Empty;
				User.ScreenWorkingArea = System.Drawing.Rectangle.Empty;
			}
		}


		/// <summary>
		/// ディスプレイの設定要求が送られてきた時
		/// </summary>
		private void OnSystemDisplaySettingsChanged()
		{
			// 現在の状態を登録
			Rect targetRect = new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight);
			// A true result means the utility computed a new placement for the window's current
			// rectangle; only the left and top of its TargetRect are applied, and the window size
			// is left unchanged.
			if ((_ScreenRotateUtility != null) && _ScreenRotateUtility.OnSystemDisplaySettingsChanged(
				targetRect, ScreenRotateUtility.DisplayDialogType.Full ))
			{
				// 変更後の情報を取得(変形後のサイズが返ってくる)
				Rect size = _ScreenRotateUtility.TargetRect;

				this.Left = size.Left;
				this.Top = size.Top;
			}
			else
			{
				// 行列の変化する以前の情報を復元
				this.Left = _LastWindowPosition.X;
				// Without a new placement, the window goes back to the last position recorded by
				// SetPositionInWorkArea, a drag or UpdateWindowPosition.
				this.Top = _LastWindowPosition.Y;
			}
		}

		/// <summary>
		/// Lock and unlock pause and resume both playback and background list-cache creation; the
		/// two public flags ensure only what this handler paused gets resumed.
		/// </summary>
		private void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
		{
			// セッションアンロック時に再生する
			if (e.Reason == SessionSwitchReason.ConsoleConnect)
			{
				if (_IsNeedReplay)
				{
					// Playback restarts with Play(false), and only if the lock paused it.
					_ShowcaseController.Play(false);
					_IsNeedReplay = false;
				}
				if (_IsNeedResumeCreatingCache)
				{
				    // Both caches are resumed together, because the lock branch paused both
				    // together.
				    _ShowcaseController.ResumeCreatingWorkListCache();
				    _ShowcaseController.ResumeCreatingSlideshowListCache();
				    _IsNeedResumeCreatingCache = false;
				}
			}
			// セッションロック(席を空けた時)画像を一時停止する
			else if (e.Reason == SessionSwitchReason.ConsoleDisconnect)
			{
				// Only a window that is shown and fully opaque is paused. A hidden window, such as
				// one hidden by OnClosing or while the proposal list is open, keeps its state, and
				// the resume flags stay false.
				if (Visibility == Visibility.Visible && Opacity == 1)
				{
					// _IsNeedReplay records that playback was running, so a slideshow the user had
					// already paused is not started on unlock.
					if (_ShowcaseController.IsPlaying)
					{
						_ShowcaseController.Pause();
						_IsNeedReplay = true;
					}
					_ShowcaseController.PauseCreatingWorkListCache();
				    _ShowcaseController.PauseCreatingSlideshowListCache();
				    _IsNeedResumeCreatingCache = true;
				}
			}
		}

		/// <summary>
		/// Preference changes can alter the work area, so the same repositioning as for a display
		/// change is applied.
		/// </summary>
		private void SystemEvents_UserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			this.UpdateWindowPosition();
		}

		/// <summary>ウィンドウの作業領域での位置を設定します。</summary>
		public override void SetPositionInWorkArea()
		{
			// After the base placement, the result is recorded as the fallback for
			// OnSystemDisplaySettingsChanged and handed to the utility as its new anchor
			// rectangle.
			base.SetPositionInWorkArea();
			this._LastWindowPosition.X = this.Left;
			this._LastWindowPosition.Y = this.Top;

			// 初期位置でターゲット矩形を生成
			_ScreenRotateUtility.UpdateInfos(new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight), ScreenRotateUtility.DisplayDialogType.Full );
		}

		#endregion ウィンドウ状態関連

		/// <summary>
		/// 設定ボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void SettingsButton_Click(object sender, RoutedEventArgs e)
		{
			// The static flag is set for the dialog's lifetime and reset in finally even if
			// something throws; CanRequestWorkList defers proposal requests while it is set.
			IsPreferencesDialogDisplaying = true;
			// Captured before the dialog, so a change of the proposal-creation setting can be
			// detected afterwards.
			bool originalEnabled = User.EnableCreatingProposal;
			bool? result = null;
			try
			{
				// 設定ダイアログ
				var w = new Preferences();
                // The dialog's view model gets the controller's image data manager, and its two
                // deletion events pause and resume playback around deleting all proposals.
                var vm = new Selnevel.QuickMenu.Showcase.ViewModel.Dialog.Preferences(_ShowcaseController.ImageDataManager);
				vm.BeginDeletingAllProposals += BeginDeletingAllProposals;
				vm.DeleteAllProposalsFinished += DeleteAllProposalsFinished;
                w.Owner = this;
				w.DataContext = vm;
				// ShowDialog blocks until the dialog closes. If anything in this block throws,
				// result stays null and the settings are not reapplied below.
				result = w.ShowDialog();
				// Proposals deleted in the dialog may leave no valid work lists, so the button is
				// disabled here even when the dialog was cancelled.
				if (_ShowcaseController.ValidWorkListCount == 0)
				{
					// プロポーザルが無くなった場合は、プロポーザルリスト表示のボタンを無効にする
					IsShowProposalListButtonEnabled = false;
				}
			}
			catch
			{
				// 例外の為、何もしない
			}
			finally
			{
				IsPreferencesDialogDisplaying = false;
			}

			// Runs whatever the dialog result, because deletions happen inside the dialog before
			// OK or Cancel is pressed.
			if (FillToBlackIfCurrentImageIsInvalid())
			{
                GotoNextImage();
			}

			if (result == true)
			{
				// Applied only when the dialog returned true; a cancelled or failed dialog leaves
				// the controller settings untouched.
				_ShowcaseController.UpdateSettings();
				bool enabledChanged = User.EnableCreatingProposal;
				// Scheduling changes only when user photos are in use and the proposal-creation
				// setting actually flipped.
				if (User.UseUserPhotos && originalEnabled != enabledChanged)
				{
					if (enabledChanged)
					{
						// While a request is already outstanding, nothing is scheduled; its result
						// sets the last request date and starts the next timer through
						// SetLastRequestDate.
						if (!MyImageGarden.IsRequesting) 
						{
							if (MyImageGarden.IsInstalled)
							{
								DateTime? lastRequestDate = User.LastRequestDate;
								if (lastRequestDate == null)
								{
									// 1回も送ったことない場合はすぐに送る
									RequestCreatingListsProcedure();
									return;
								}
								// Example with the one-day interval: a request 30 hours ago is
								// overdue, so one is sent now; a request 6 hours ago reaches the
								// timer below with 18 hours, 64,800,000 ms.
								if (lastRequestDate.Value.AddMilliseconds(this._IntervalTime) <= DateTime.UtcNow)
								{
									// 前に送信してから要求間隔以上経っている場合もすぐに送る
									RequestCreatingListsProcedure();
									return;
								}
								// The remaining time is truncated to whole milliseconds, and a
								// non-positive result starts no timer.
								var interval = (int)lastRequestDate.Value.AddMilliseconds(this._IntervalTime).Subtract(DateTime.UtcNow).TotalMilliseconds;
								if (0 < interval)
								{
									StartRequestCreatingListsTimer(interval);
								}
							}
							else
							{
								// Even when not installed, a timer is started so
								// RequestCreatingListsTimer_Elapsed checks again later. An overdue
								// date falls back to a full interval: a request 30 hours ago gives
								// −6 hours, which is replaced by 24 hours.
								var interval = _IntervalTime;
								var lastRequestDate = User.LastRequestDate;
								if (lastRequestDate != null)
								{
									interval = (int)(lastRequestDate.Value.AddMilliseconds(this._IntervalTime))
										.Subtract(DateTime.UtcNow).TotalMilliseconds;
									if (interval < 0)
									{
										interval = _IntervalTime;
									}
								}
								StartRequestCreatingListsTimer(interval);
							}
						}
					}
					else
					{
						// Disabling proposals disposes any pending timer, so a later
						// StartRequestCreatingListsTimer can create a fresh one.
						StopRequestCreatingListsTimer();
					}
				}
			}
		}

		/// <summary>
		/// 現在のコンテンツが閲覧できない画像の場合は、コンテンツを黒塗りして、次の画像へ切り替える処理を行う。
		/// 追加プロポーザルにより現在の画像が消えたり、損傷してファイルが無くなった場合に呼び出す。
		/// </summary>
		/// <returns>黒塗りにした場合は true、それ以外は false。</returns>
		private bool FillToBlackIfCurrentImageIsInvalid()
		{
			// The check applies only while a source or work image is showing; slideshow images are
			// not validated here.
			if (_ShowcaseController.CurrentPlayMode == PlayMode.SourceImage || _ShowcaseController.CurrentPlayMode == PlayMode.WorkImage)
			{
				// すぐに画像が切り替わるとブラックアウトが正しく行われず、乱れたような画像が一瞬表示されるので黒塗りする
				if (_ShowcaseController.ValidWorkListCount == 0 || !_ShowcaseController.CheckCurrentWorkValidation())
				{
					// 何かの原因でコンテンツが閲覧できなければ、現在のコンテンツを黒塗りする
					_ShowcaseController.FillToBlack();
					// Callers react to true by calling GotoNextImage, which advances only if the
					// drawing area allows a state change and the list is not empty.
					return true;
				}
			}
			
			return false;
		}

		/// <summary>
		/// 閉じるボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void CloseButton_Click(object sender, RoutedEventArgs e)
		{
			// Close goes through OnClosing, which, outside OS shutdown, cancels the close and
			// hides the window.
			this.Close();
		}

		#region コントロールバー

		/// <summary>
		/// 再生、一時停止ボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void PlayButton_Click(object sender, RoutedEventArgs e)
		{
			this.PlaySlideshow();
		}

        /// <summary>
        /// スライドショーを再生状態に変更して自動的に進行させます。
        /// スライドショーの初回起動時に自動再生する場合は、この処理を呼び出してください。
        /// </summary>
        public void StartSlideshow()
        {
            // Does nothing while already playing, so repeated calls do not restart playback.
            if (!this._ShowcaseController.IsPlaying)
            {
                // An empty list shows the error message (at most one at a time) and leaves both
                // button groups disabled.
                if (this.IsListEmpty)
                {
                    this.ShowListEmptyErrorMessage();
                    this.IsControlButtonEnabled = false;
                    this.IsShowProposalListButtonEnabled = false;
                    return;
                }

                this.IsControlButtonEnabled = true;
                // The proposal button needs user photos, no pending work-list reload and at least
                // one valid work list; the WorkListInitialized and WorkListDeleted handlers
                // recompute the same expression.
                this.IsShowProposalListButtonEnabled = User.UseUserPhotos && (!this._ReloadWorkListWhenNextImage && 0 < this._ShowcaseController.ValidWorkListCount);

                this._ShowcaseController.Play(false);
                // The pause icon is shown only if Play actually started playback; otherwise the
                // previous icon remains.
                if (_ShowcaseController.IsPlaying)
                {
                    this.SetPlayButtonImage(false);
                }
                // Resumes cache creation that OnClosing, a session lock or the proposal window may
                // have paused.
                this._ShowcaseController.ResumeCreatingSlideshowListCache();
                this._ShowcaseController.ResumeCreatingWorkListCache();
            }
        }

		#region プレゼンテーション再生／停止

		/// <summary>
		/// プロポーザルリストウィンドウ等が閉じられた際に、スライドショーを復帰する
		/// </summary>
		public void RestoreWindow()
		{
			// プレゼンテーションウィンドウ、及びプロポーザルリストを復元する
			if (_State.IsSlideshowExists)
			{
				// Restores what OnClosing recorded in _State: the window becomes visible and
				// opaque only if it was shown before.
				Visibility = Visibility.Visible;
                Opacity = 1;

				// Playback resumes only if it was running at close time; a paused slideshow stays
				// paused.
				if (_State.IsPlaying)
				{
					// プロポーザルリストと同時にプレゼンテーションを開始した場合、描画が行われない模様なのでここで開始する
					_ShowcaseController.Play(false); 
				}
			}

			//	プロポーザルリストを復元
			if (_State.IsProposalRecordExists)
			{
				// Reopens the proposal window if one was open when OnClosing hid this window and
				// closed it.
				ShowProposalRecord();
			}
		}

		/// <summary>
		/// プレゼンテーションの再生／一時停止処理を行います。
		/// </summary>
		private void PlaySlideshow(bool startAtSourceImage = false)
		{
			// UIスレッド以外から呼ばれた場合は、UIスレッドで実行する
			if ( ! this.Dispatcher.CheckAccess() )
			{
				// Invoke is synchronous, so the caller waits until the toggle has run on the UI
				// thread. The argument is passed explicitly because the Action delegate carries no
				// default value.
				this.Dispatcher.Invoke( DispatcherPriority.Normal, new Action<bool>( this.PlaySlideshow ), startAtSourceImage );
				return;
			}

			// While the drawing area cannot change state, or a blackout is in progress, the
			// request is ignored and the button image is left unchanged.
			if (!this.DrawingArea.CanChangePlayingState)
			{
				return;
			}

			if (Selnevel.QuickMenu.Showcase.Transition.Manager.IsBlackOut)
			{
				return;
			}

			// Works as a toggle: a running slideshow is stopped and shows the play icon; a stopped
			// one starts, at the source image if requested, and shows the pause icon.
			if ( this._ShowcaseController.IsPlaying )
			{
				this.SetPlayButtonImage(true);
				this._ShowcaseController.Stop();
			}
			else
			{
				// With an empty list, nothing starts and the icon stays as it is.
				if (!this.IsListEmpty)
				{
					this.SetPlayButtonImage(false);
					this._ShowcaseController.Play(startAtSourceImage);
				}
			}
		}

		/// <summary>
		/// 再生／一時停止ボタンのイメージを切り替えます。
		/// </summary>
		/// <param name="isPlaying">再生ボタンのイメージにするかどうか</param>
		private void SetPlayButtonImage( bool isPlaying )
		{
			// True loads the four Play images, used while stopped; false loads the four Pause
			// images, used while playing.
			if ( isPlaying )
			{
				// An entry that is not a BitmapImage becomes null through the as-cast for that
				// button state.
				this.PlayButton.NormalStateImageSource = this.FindResource( "PlayNormal" ) as BitmapImage;
				this.PlayButton.MouseOverStateImageSource = this.FindResource( "PlayMouseOver" ) as BitmapImage;
				this.PlayButton.ClickStateImageSource = this.FindResource( "PlayClick" ) as BitmapImage;
                this.PlayButton.DisableStateImageSource = this.FindResource("PlayDisable") as BitmapImage;
			}
			else
			{
				this.PlayButton.NormalStateImageSource = this.FindResource( "PauseNormal" ) as BitmapImage;
				this.PlayButton.MouseOverStateImageSource = this.FindResource( "PauseMouseOver" ) as BitmapImage;
				this.PlayButton.ClickStateImageSource = this.FindResource( "PauseClick" ) as BitmapImage;
                this.PlayButton.DisableStateImageSource = this.FindResource("PauseDisable") as BitmapImage;
			}
		}

		#endregion 再生／停止

		#region 次へボタン

		/// <summary>
		/// Used by the next button and by the recovery paths for an invalid image; it does nothing
		/// when the drawing area is busy or the list is empty.
		/// </summary>
		private void GotoNextImage()
		{
			if (this.DrawingArea.CanChangePlayingState && !this.IsListEmpty)
			{
				this._ShowcaseController.Next();
			}
		}

		/// <summary>
		/// 次へボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void NextButton_Click(object sender, RoutedEventArgs e)
		{
			this.GotoNextImage();
		}

		#endregion 次へ

		#region 前へボタン

		/// <summary>
		/// Mirrors GotoNextImage with the same guards, stepping backwards.
		/// </summary>
		private void GotoPreviousImage()
		{
			if (this.DrawingArea.CanChangePlayingState && !this.IsListEmpty)
			{
				this._ShowcaseController.Previous();
			}
		}

		/// <summary>
		/// 前へボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void PrevButton_Click(object sender, RoutedEventArgs e)
		{
			this.GotoPreviousImage();
		}

		#endregion

		#endregion コントロールバー

		#region プレゼンテーションウィンドウをドラッグによる移動

		/// <summary>
		/// プレゼンテーションウィンドウ上のマウス左ボタンドラッグによる移動のイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// DragMove returns once the mouse button is released, so the coordinates read below
			// are the final position after the drag.
			this.DragMove();

            // The dragged position is saved, becomes the fallback for display changes, and
            // re-anchors the utility to the new rectangle.
            User.WindowPosition = new Point(this.Left, this.Top);
			this._LastWindowPosition = new Point(this.Left, this.Top);

			// 初期位置でターゲット矩形を生成
			_ScreenRotateUtility.UpdateInfos(new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight), ScreenRotateUtility.DisplayDialogType.Full );
		}

		#endregion 移動

		#region 初期化とプロポーザルリスト作成要求

		/// <summary>
		/// ウィンドウが読み込まれた時のイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// The saved or default position is applied first, so SetPositionInWorkArea can pull it
			// into the work area and record it.
			this.InitializeWindowPosition();
			this.SetPositionInWorkArea();

			// The controller needs the loaded DrawingArea, and its events are attached before any
			// loading or request starts.
			this._ShowcaseController = new ShowcaseController(this.DrawingArea);
			this._ShowcaseController.Initialized += this._ShowcaseController_Initialized;
			this._ShowcaseController.WorkListInitialized += this._ShowcaseController_WorkListInitialized;
			this._ShowcaseController.PreloadNextImages += this._ShowcaseController_PreloadNextImages;
			this._ShowcaseController.ListErrorOccured += this._ShowcaseController_ListErrorOccured;
			this._ShowcaseController.AgreeUsingUserPhotos += this._ShowcaseController_AgreeUsingUserPhotos;

			bool requestNow = false;
			// Request timing at load: if no request was ever made, request now; if one is due or
			// due within a minute, start a five-minute (300,000 ms) timer; otherwise start a timer
			// for the remaining time.
			if (User.EnableCreatingProposal && User.UseUserPhotos)
			{
				DateTime? lastRequestDate = User.LastRequestDate;
				if (lastRequestDate == null)
				{
					// 1回も送ったことない場合はすぐに送る
					requestNow = true;
				}
				else if (lastRequestDate.Value.AddMilliseconds(this._IntervalTime - 60 * 1000) <= DateTime.UtcNow)
				{
					// 要求間隔が経過している（または1分以内に経過する）場合は、5分後に送る
					StartRequestCreatingListsTimer(5 * 60 * 1000);
				}
				else
				{
					// Example with the one-day interval: a request 23 h 59 min 30 s ago falls
					// within the minute and gets the five-minute timer; a request 6 hours ago
					// gives 64,800,000 ms here.
					var interval = (int)lastRequestDate.Value.AddMilliseconds(this._IntervalTime).Subtract(DateTime.UtcNow).TotalMilliseconds;
					if (0 < interval)
					{
						StartRequestCreatingListsTimer(interval);
					}
				}
			}

			// Without user photos, the stored request date is cleared, so enabling photos later
			// counts as never having requested.
			if (!User.UseUserPhotos)
			{
				User.LastRequestDate = null;
			}

			// A startup launch shows the window only if the setting asks for it; this path sets
			// neither opacity nor the loading animation, leaving opacity to
			// _ShowcaseController_Initialized.
			if (App.CommandLineInformation.IsStartupSpecified)
			{
				// 自動起動の場合は、設定により表示する
				if (User.StartWhenQuickMenuStarts)
				{
					this._ShowWindowWhenControllerInitialized = true;
				}
			}
			else
			{
				// A manual launch makes the window opaque at once and starts the loading
				// animation, which also sets the show flag.
				this._ShowWindowWhenControllerInitialized = true;
				this.Opacity = 1;
				this.BeginLoadingAnimation();
			}

			// An immediate request passes the reminder decision as waitListInitialize; otherwise
			// the cached lists are loaded.
			if (requestNow)
			{
				RequestCreatingLists(this.ShouldRemind);
			}
			else
			{
				LoadCache();
			}
		}

		/// <summary>
		/// ユーザ写真の使用に同意した時のイベントハンドラです。
		/// </summary>
		private void _ShowcaseController_AgreeUsingUserPhotos()
		{
			// Agreeing restarts the reminder clock (unless proposals are disabled or the app
			// started automatically). It marks the work list to be cleared and reloaded at the
			// next slideshow image, and requests new lists right away.
			if (User.EnableCreatingProposal && !User.StartWhenQuickMenuStarts)
			{
				User.ReminderDateTime = DateTime.UtcNow;
			}
			this._ReloadWorkListWhenNextImage = true;
			this._ClearWorkListWhenNextImage = true;
			RequestCreatingLists();
		}

		/// <summary>
		/// ShowcaseController の初期化が完了した時のイベントハンドラです。
		/// </summary>
		private void _ShowcaseController_Initialized()
		{
			// The application state changes only during startup; later Initialized events only
			// refresh the control-button state.
			StopLoadingAnimation();
			if (ApplicationState.IsStartingUp)
			{
				ApplicationState.ChangeState(ApplicationState.State.Initialized);
				// The window is shown when requested or when a reminder is due; reading
				// ShouldRemind here can also record the reminder time.
				if (this._ShowWindowWhenControllerInitialized || this.ShouldRemind)
				{
					if (this.IsListEmpty)
					{
						// The empty-list message appears only on a visible, opaque window, so a
						// hidden startup launch raises no dialog.
						if (this.Visibility == Visibility.Visible && this.Opacity == 1)
						{
							this.ShowListEmptyErrorMessage();
						}
					}
					else
					{
						this.Opacity = 1;
						if (!this._ShowcaseController.IsPlaying)
						{
							// When a reminder is due, playback starts at the source image.
							this.PlaySlideshow(this.ShouldRemind);
						}
					}
				}
			}
			// Cleared in every case, so a later Initialized event does not show or start anything
			// on its own.
			this._ShowWindowWhenControllerInitialized = false;
			this.IsControlButtonEnabled = !this.IsListEmpty;
		}

		/// <summary>
		/// ワークリストの初期化が完了した時のイベントハンドラです。
		/// </summary>
		private void _ShowcaseController_WorkListInitialized()
		{
			// Recomputed whenever the work list is ready; a pending reload keeps the button
			// disabled.
			this.IsShowProposalListButtonEnabled = User.UseUserPhotos && (!this._ReloadWorkListWhenNextImage && 0 < this._ShowcaseController.ValidWorkListCount);
		}

		/// <summary>
		/// 次の画像を先読みする時のイベントハンドラです。
		/// 保留していたプロポーザルリスト作成要求、及びワークリストの再読み込みを行います。
		/// </summary>
		/// <param name="mode">次に表示する画像の種類</param>
		private void _ShowcaseController_PreloadNextImages(PlayMode mode)
		{
			// Only the pending-request branch switches to the UI thread, and it re-enters this
			// whole method there; otherwise the method runs on the thread that raised the event.
			if (this._RequestCreatingListWhenNextImage)
			{
				if (!this.Dispatcher.CheckAccess())
				{
					this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<PlayMode>(this._ShowcaseController_PreloadNextImages), mode);
					return;
				}

				// If installed but a request is not allowed now, the flag stays set and the check
				// repeats at the next preload. If not installed, the pending request is dropped
				// and a full-interval timer retries later.
				if (MyImageGarden.IsInstalled)
				{
					if (CanRequestWorkList())
					{
						// A fresh request supersedes any pending reload, so both reload flags are
						// cleared together with the request flag.
						this._ReloadWorkListWhenNextImage = false;
						this._ClearWorkListWhenNextImage = false;
						this._RequestCreatingListWhenNextImage = false;
						RequestCreatingLists();
					}
				}
				else
				{
					this._RequestCreatingListWhenNextImage = false;
					StartRequestCreatingListsTimer(this._IntervalTime);
				}
			}

			// A pending reload waits for a slideshow image, not a proposal. The work list is
			// cleared once, and the reload waits further while a request is still outstanding.
			if (this._ReloadWorkListWhenNextImage)
			{
				if (this._ClearWorkListWhenNextImage && mode == PlayMode.Slideshow)
				{
					this._ClearWorkListWhenNextImage = false;
					this._ShowcaseController.ClearWorkList();
				}
				if (!MyImageGarden.IsRequesting && mode == PlayMode.Slideshow)
				{
					this._ReloadWorkListWhenNextImage = false;
					ReloadWorkList();
				}
			}
		}

		/// <summary>
		/// リストの読み込みでエラーが発生した時のイベントハンドラです。
		/// </summary>
		private void _ShowcaseController_ListErrorOccured()
		{
			// A list error disables both button groups and stops playback, leaving the play icon.
			this.IsControlButtonEnabled = false;
			this.IsShowProposalListButtonEnabled = false;
			if (this._ShowcaseController.IsPlaying)
			{
				this._ShowcaseController.Stop();
			}
			this.SetPlayButtonImage(true);

			// A request that was waiting for the next image is sent now rather than left pending.
			if (this._RequestCreatingListWhenNextImage)
			{
				this._ReloadWorkListWhenNextImage = false;
				this._ClearWorkListWhenNextImage = false;
				this._RequestCreatingListWhenNextImage = false;
				RequestCreatingLists();
			}
		}

		/// <summary>
		/// ウィンドウの初期位置を設定します。
		/// </summary>
		private void InitializeWindowPosition()
		{
			// Records whether the screen-change correction already gave the utility a target
			// rectangle and anchor, so the general update at the end does not overwrite them.
			bool positionAdjusted = false;
			if (User.IsWindowPositionExists)
			{
				// 前回の位置を復元する
				Point position = User.WindowPosition;
				this.Left = position.X;
				this.Top = position.Y;

				Rectangle screenBounds = User.ScreenBounds;
				Rectangle workingArea = User.ScreenWorkingArea;
				Screen screen = Environments.GetScreenFromWindow(this);
				if (screen != null)
				{
					// The correction runs only when a previous working area was saved and the
					// current screen's bounds differ from the saved ones; on the same screen, the
					// restored coordinates are kept.
					if (!workingArea.IsEmpty && !screen.Bounds.Equals(screenBounds))
					{
						// 前回終了時から画面が変わっている場合は、前回の画面での配置を基に位置を補正する
						var targetRect = new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight);
						// A temporary utility is loaded with the previous screen's bounds and
						// working area, to work out which edges the window was anchored to there.
						var previousScreen = new ScreenRotateUtility(this);
						previousScreen.SetScreenInfo(screenBounds, workingArea);
						previousScreen.SetTargetRect(targetRect);
						previousScreen.UpdateTargetPosition(ScreenRotateUtility.DisplayDialogType.Full);

						_ScreenRotateUtility.UpdateInfos(targetRect, ScreenRotateUtility.DisplayDialogType.Full);
						// The old anchor and the old working area are copied into the live
						// utility; OnSystemDisplaySettingsChanged then maps the window onto the
						// current screen or falls back to _LastWindowPosition.
						_ScreenRotateUtility.SetTargetPosition(previousScreen.TargetHorizontalPosition, previousScreen.TargetHorizontalDirection, previousScreen.TargetVerticalPosition, previousScreen.TargetVerticalDirection);
						_ScreenRotateUtility.WorkingAreaReg = new Rect(workingArea.Left, workingArea.Top, workingArea.Width, workingArea.Height);
						OnSystemDisplaySettingsChanged();
						positionAdjusted = true;
						// The screen is looked up again because the window may now be on a
						// different monitor; its bounds become the new saved reference.
						screen = Environments.GetScreenFromWindow(this);
					}
					User.ScreenBounds = screen.Bounds;
					User.ScreenWorkingArea = screen.WorkingArea;
				}
			}
			else
			{
				// 初回起動時は作業領域の右上に表示する
				Rect workArea = Environments.GetWorkAreaFromWindow(this);
				// First run places the window against the right of the work area. Example: a work
				// area 1920 wide and a window 400 wide give Left 1520, with Top equal to the work
				// area's top.
				this.Left = workArea.Width - this.Width;
				this.Top = workArea.Top;

				Screen screen = Environments.GetScreenFromWindow(this);
				if (screen != null)
				{
					User.ScreenBounds = screen.Bounds;
					User.ScreenWorkingArea = screen.WorkingArea;
				}
				else
				{
					User.ScreenBounds = System.Drawing.Rectangle.Empty;
					User.ScreenWorkingArea = System.Drawing.Rectangle.Empty;
				}
			}

			if (!positionAdjusted)
			{
				_ScreenRotateUtility.UpdateInfos(new Rect(this.Left, this.Top, this.ActualWidth, this.ActualHeight), ScreenRotateUtility.DisplayDialogType.Full);
			}
		}

		/// <summary>
		/// プロポーザルリスト作成要求のタイマーを開始します。既に開始している場合は何もしません。
		/// </summary>
		/// <param name="interval">タイマー間隔（ミリ秒）</param>
		private void StartRequestCreatingListsTimer(double interval)
		{
			// Only the first call creates a timer; while one exists, later calls keep the old
			// interval, so a new interval needs StopRequestCreatingListsTimer first.
			if (this._RequestCreatingListsTimer == null)
			{
				this._RequestCreatingListsTimer = new Timer();
				this._RequestCreatingListsTimer.Elapsed += this.RequestCreatingListsTimer_Elapsed;
				// With no synchronizing object, System.Timers.Timer raises Elapsed on a
				// thread-pool thread, which is why the request path marshals to the dispatcher.
				this._RequestCreatingListsTimer.Interval = interval;
				this._RequestCreatingListsTimer.Enabled = true;
			}
		}

		/// <summary>
		/// プロポーザルリスト作成要求のタイマーを停止します。
		/// </summary>
		private void StopRequestCreatingListsTimer()
		{
			if (this._RequestCreatingListsTimer != null)
			{
				// Disposing stops the timer; nulling the field lets the next
				// StartRequestCreatingListsTimer create a fresh one.
				this._RequestCreatingListsTimer.Dispose();
				this._RequestCreatingListsTimer = null;
			}
		}

		/// <summary>
		/// プロポーザルリスト作成要求のタイマーが経過した時のイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void RequestCreatingListsTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			// The timer is discarded first, so each timer fires one request attempt and a new
			// interval can be started below.
			StopRequestCreatingListsTimer();
			// If proposals were disabled in the meantime, no request is made and no timer is
			// restarted.
			if (User.EnableCreatingProposal)
			{
				if (MyImageGarden.IsInstalled)
				{
					RequestCreatingListsProcedure();
				}
				else
				{
					// インストールされていない場合は、次の間隔で再度確認する
					StartRequestCreatingListsTimer(this._IntervalTime);
				}
			}
		}

		/// <summary>
		/// 要求可能であればプロポーザルリストの作成要求を行い、そうでなければ次の画像の時点まで保留します。
		/// </summary>
		private void RequestCreatingListsProcedure()
		{
			// Reached from the timer thread as well as the UI thread; Invoke runs it synchronously
			// on the UI thread.
			if (!this.Dispatcher.CheckAccess())
			{
				this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(this.RequestCreatingListsProcedure));
				return;
			}

			// When the current view must not be interrupted, the request is held in a flag that
			// _ShowcaseController_PreloadNextImages checks at the next image.
			if (!CanRequestWorkList())
			{
				this._RequestCreatingListWhenNextImage = true;
				return;
			}
			RequestCreatingLists();
		}

		/// <summary>
		/// 現在プロポーザルリストの作成要求を行えるかどうかを判定します。
		/// </summary>
		/// <returns>要求できる場合は true、できない場合は false。</returns>
		public bool CanRequestWorkList()
		{
			// The checks apply only when user photos are used and the controls are enabled;
			// otherwise the method returns true.
			if (User.UseUserPhotos && this.IsControlButtonEnabled)
			{
				if (this._ShowcaseController.CurrentPlayMode == PlayMode.SourceImage || this._ShowcaseController.CurrentPlayMode == PlayMode.WorkImage)
				{
					// プロポーザルを表示中
					return false;
				}
				// An open proposal window blocks requests only while valid work lists exist.
				if (IsProposalListExists && 0 < this._ShowcaseController.ValidWorkListCount)
				{
					// プロポーザルリストを表示中
					return false;
				}
				if (IsPreferencesDialogDisplaying)
				{
					// 環境設定ダイアログを表示中
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// 要求の結果に応じて、最後に要求した時刻を記録し、次の要求のタイマーを開始します。
		/// </summary>
		/// <param name="result">要求の結果コード</param>
		private void SetLastRequestDate(int result)
		{
			bool isFinished = false;
			// Only a select-update response, a user cancel or a failure count as the end of a
			// request; the other codes leave the stored date unchanged.
			switch (result)
			{
				case (int)MyImageGarden.RequestType.EsSelectUpdateRequest:
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTUSERCANCEL:
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTFAILED:
					isFinished = true;
					break;
			}

			if (isFinished)
			{
				// The end of a request, in UTC, becomes the base for the next interval; the timer
				// restarts only while proposals stay enabled, and not at all if one is already
				// running.
				User.LastRequestDate = DateTime.UtcNow;
				if (User.EnableCreatingProposal)
				{
					StartRequestCreatingListsTimer(this._IntervalTime);
				}
			}
		}

		/// <summary>
		/// ウィンドウが閉じられた時のイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void Window_Closed(object sender, EventArgs e)
		{
			// Disposes the message receiver through the static helper and drops this window's
			// reference to it.
			MessageReceiveManager.DisposeMessageReceiveManager(null);
			this._MessageReceiveManager = null;
		}

		#endregion 初期化とプロポーザルリスト作成要求

		#region プロポーザルリストの表示

		/// <summary>
		/// プロポーザルリストボタンのイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ShowProposalRocordButton_Click(object sender, RoutedEventArgs e)
		{
			this.ShowProposalRecord();

			// Records the click with the survey controller after the proposal window is shown or
			// activated.
			Selnevel.QuickMenu.ManagedWrapper.Survey.Controller.MarkShowcaseButtonClick(
				Selnevel.QuickMenu.ManagedWrapper.Survey.Article.ShowcaseButtonClick.ProposalRecordDisplay);
		}

		/// <summary>
		/// プロポーザルリストを作成し、表示します。
		/// </summary>
		private void ShowProposalRecord()
		{
			// Only one proposal window exists at a time; a second click activates the existing
			// one.
			if (IsProposalListExists)
			{
				// プロポーザルリストがすでに表示されているなら、アクティブにして前面に出す
				_ProposalRecordWindow.Activate();
			}
			else
			{
				// プレゼンテーションウィンドウは非表示にして再生を止める
				this.Visibility = Visibility.Hidden;
				// Playback counts as active if it is playing or set to restart after a mouse-over.
				// This static flag is shared with BeginDeletingAllProposals, so the last writer
				// decides whether playback resumes.
				_PlaySlideshowWhenWindowClosed = this._ShowcaseController.IsPlaying || this._ShowcaseController.IsRestartAnimationAfterMouseOver;
				if (_PlaySlideshowWhenWindowClosed)
				{
					this._ShowcaseController.Pause();
				}

				// モチーフリスト生成不可にする
				this._ShowcaseController.PauseCreatingWorkListCache();

				// プロポーザルリストウィンドウを作成して表示する
				_ProposalRecordWindow = new ProposalRecord();
				// Handlers are attached before Show and removed in ProposalRecordWindow_Closed.
				_ProposalRecordWindow.Closed += this.ProposalRecordWindow_Closed;
				_ProposalRecordWindow.WorkListDeleted += this.ProposalRecordWindow_WorkListDeleted;

				_ProposalRecordWindow.Show();
			}
		}

		/// <summary>
		/// プロポーザルリストウィンドウが閉じられた時のイベントハンドラです。
		/// </summary>
		/// <param name="sender">sender</param>
		/// <param name="e">e</param>
		private void ProposalRecordWindow_Closed(object sender, EventArgs e)
		{
			// Unsubscribes before nulling the static field, which is this handler's only reference
			// to the window.
			_ProposalRecordWindow.Closed -= this.ProposalRecordWindow_Closed;
			_ProposalRecordWindow.WorkListDeleted -= this.ProposalRecordWindow_WorkListDeleted;
			_ProposalRecordWindow = null;

			// During shutdown, nothing is resumed or shown again.
			if (!ApplicationState.IsShuttingDown)
			{
				// モチーフリスト生成可能にする
				if (this._ShowcaseController.ValidWorkListCount == 0)
				{
					// 一つも追加されていなかったら、プロポーザルリスト表示のボタンを無効にする
					this.IsShowProposalListButtonEnabled = false;
				}
				else
				{
					// Work-list cache creation resumes only when valid work lists remain; with
					// none, it stays paused and the button is disabled.
					this._ShowcaseController.ResumeCreatingWorkListCache();
				}

				// 再生中だったなら、再生を再開する
				if (_PlaySlideshowWhenWindowClosed)
				{
					// Resumes playback only if it was active when the proposal window opened.
					this._ShowcaseController.Play(false);
				}
                
				// Deletions in the list window may include the proposal on screen, so it is
				// checked and skipped once playback resumes.
				if (FillToBlackIfCurrentImageIsInvalid())
				{
					// 破損などで何かの原因でコンテンツが閲覧できない場合は、次へ進む
					GotoNextImage();
				}

				// このウィンドウを閉じている途中でなければ、表示を復元
				if (!this._IsClosing)
				{
					// When OnClosing closes the proposal window, _IsClosing is true and this
					// window stays hidden.
					this.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// プロポーザルリストウィンドウでワークリストが削除された時のイベントハンドラです。
		/// </summary>
		/// <param name="files">削除されたワークリスト</param>
		private void ProposalRecordWindow_WorkListDeleted(IEnumerable<WorkList.File> files)
		{
			// Each deleted file's cache entry is removed first; then the files are removed from
			// the controller's list and the button state is recomputed.
			foreach (var workListFile in files)
			{
				var info = new FileInformation(workListFile.GetInformations().Information);
				_ShowcaseController.DeleteCreatingWorkListCache(info);
			}
			this._ShowcaseController.RemoveWorkList(files);
			this.IsShowProposalListButtonEnabled = User.UseUserPhotos && (!this._ReloadWorkListWhenNextImage && 0 < this._ShowcaseController.ValidWorkListCount);
		}

		#endregion プロポーザルリストの表示

		#region ウィンドウをClose

		/// <summary>ウィンドウが閉じられる時のイベントハンドラです。 </summary>
		/// <param name="e">イベント データを格納する System.ComponentModel.CancelEventArgs。 </param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// True only for the duration of this method; ProposalRecordWindow_Closed checks it if
			// the proposal window closes during this call.
			this._IsClosing = true;

			// 画面サイズ、及び作業領域の更新
			Screen s = Environments.GetScreenFromWindow(this);
			if (s != null)
			{
				User.ScreenBounds = s.Bounds;
				User.ScreenWorkingArea = s.WorkingArea;
			}
			else
			{
				User.ScreenBounds = System.Drawing.Rectangle.Empty;
				User.ScreenWorkingArea = System.Drawing.Rectangle.Empty;
			}

			// 位置の書き込み
			User.WindowPosition = new Point(this.Left, this.Top);
			// Screen geometry and position are saved on every close attempt, including cancelled
			// ones.
			User.SaveWindowState();

			// During OS shutdown the base handler runs and the close proceeds; otherwise the close
			// is cancelled and the window is only hidden.
			if (ApplicationState.IsShuttingDown)
			{
				// OSシャットダウン時は閉じる
				base.OnClosing(e);

			}
			else
			{
				// OSシャットダウン時以外

				// プレゼンテーションウィンドウ（タスクバーなどを含む）、及び子ウィンドウのプロポーザルリストを閉じる
                this._State.IsSlideshowExists = this.Visibility == Visibility.Visible && this.Opacity == 1;
				// RestoreWindow uses this recorded state to bring back the window, playback and
				// proposal window.
				this._State.IsProposalRecordExists = IsProposalListExists;
				this._State.IsPlaying = _ShowcaseController.IsPlaying;
				this.Visibility = Visibility.Hidden;
				this._ShowcaseController.Pause();

				// 作成したキャッシュのファイル化（シリアライズ）が終わっていないかもしれないので、ここで止める
				this._ShowcaseController.PauseCreatingWorkListCache();
				this._ShowcaseController.PauseCreatingSlideshowListCache();

				// クローズ操作を中断し、また別の場所で ShowcaseController の終了処理をしてもらう
				if (IsProposalListExists)
				{
					_ProposalRecordWindow.Close();
				}
				// Cancelling keeps this window alive, so OnClosed, the SystemEvents unsubscription
				// and the controller disposal do not run on this path.
				e.Cancel = true;
				// Clearing the flag stops a later Initialized event from showing the hidden
				// window.
				_ShowWindowWhenControllerInitialized = false; // ゴミが表示されるのを防ぐ
			}

			this._IsClosing = false;
		}

		/// <summary>ウィンドウが閉じた後の処理関数です。</summary>
		/// <param name="e">イベント データを格納する EventArgs。</param>
		protected override void OnClosed(EventArgs e)
		{
			// Static SystemEvents would otherwise keep calling into this closed window, so the
			// handlers are removed before the controller is disposed.
			SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
			SystemEvents.UserPreferenceChanged -= SystemEvents_UserPreferenceChanged;
			SystemEvents.SessionSwitch -= SystemEvents_SessionSwitch;

			if (this._ShowcaseController != null)
			{
				// The controller is disposed and the field nulled, so IsListEmpty reports empty
				// from then on.
				this._ShowcaseController.Dispose();
				this._ShowcaseController = null;
			}
			base.OnClosed(e);
		}

		#endregion ウィンドウをClose

		#region マイガーデン更新

		/// <summary>
		/// パイプで受信した通知を解析する
		/// </summary>
		/// <param name="Command">処理データ（結果コード）</param>
		private void PipeCommandReceived( string Command )
		{
			// A message that is not a number is ignored before any state changes.
			int nCount;
			if ( !int.TryParse( Command, out nCount ) ) return;

			// 最後に要求した時刻を記録
			SetLastRequestDate(nCount);

			// Codes that break reach the disposal check below; the updated, no-mode, processing
			// and unknown codes return early and keep the receiver.
			switch (nCount)
			{
				case (int)MyImageGarden.RequestType.EsSlideshowUpdateRequest:
					// スライドショーリストの更新(1)。
					User.ClearCache = true;
					// Each partial result clears its bit in RequestingType; the receiver is
					// disposed once no bits remain.
					MyImageGarden.RequestingType &= ~MyImageGarden.RequestType.EsSlideshowUpdateRequest;
					ReloadSlideshowList();
					break;
				case (int)MyImageGarden.RequestType.EsSelectUpdateRequest:
					// プロポーザルリストの更新(2)。
					MyImageGarden.RequestingType &= ~MyImageGarden.RequestType.EsSelectUpdateRequest;
					// If a reload is already waiting for the next slideshow image, the immediate
					// reload is skipped so the list is not loaded twice.
					if (!this._ReloadWorkListWhenNextImage)
					{
						ReloadWorkList();
					}
					break;
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTUSERCANCEL:
					// ユーザーキャンセル(-1)
					User.ClearCache = true;
					// A cancel clears every pending bit, so the receiver is always disposed after
					// this case.
					MyImageGarden.RequestingType = 0;

					// A reload that was waiting for the next image is done now for both lists, and
					// the wait flags are cleared.
					if (this._ReloadWorkListWhenNextImage)
					{
						this._ReloadWorkListWhenNextImage = false;
						this._ClearWorkListWhenNextImage = false;
						ReloadSlideshowList();
						ReloadWorkList();
					}
					else
					{
						// Otherwise startup finishes here: the loading animation stops, the
						// application leaves the starting-up state, and the empty-list message
						// appears if the window is meant to be visible.
						StopLoadingAnimation();
						if (ApplicationState.IsStartingUp)
						{
							ApplicationState.ChangeState(ApplicationState.State.Initialized);
							if (this._ShowWindowWhenControllerInitialized && this.IsListEmpty && this.Visibility == Visibility.Visible && this.Opacity == 1)
							{
								this.ShowListEmptyErrorMessage();
							}
						}
					}
					break;
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTFAILED:
					// 要求に失敗した(-2)
					MyImageGarden.RequestingType &= ~MyImageGarden.RequestType.EsSelectUpdateRequest;
					if (!this._ReloadWorkListWhenNextImage)
					{
						ReloadWorkList();
					}
					break;
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTUPDATED:
				case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTNOMODE:
					// プロポーザルリスト作成指示が来た場合は、改めて作成要求を行う
					if (ApplicationState.IsStartingUp && ShouldRemind)
					{
						// During startup with a reminder due, the new request waits for list
						// initialization.
						RequestCreatingLists(true);
					}
					else
					{
						RequestCreatingLists();
					}
					// Returns before the disposal check, because RequestCreatingLists has just
					// created a new receiver when the component is installed.
					return;
                case (int)MyImageGarden.ResultCode.ESREQUESTIMAGELISTRESULTPROCESSING:			            // マイガーデンの処理中(0)
					return;
				default:
					return;
			}

			if (MyImageGarden.RequestingType == 0)
			{
				// 完全データ受取後は廃棄
				MessageReceiveManager.DisposeMessageReceiveManager(this);
				// Both the static helper and the field are cleared, so the next request creates a
				// new receiver.
				this._MessageReceiveManager = null;
			}

		}
		#endregion マイガーデン更新

		#region 環境設定時のマイガーデン

		/// <summary>
		/// 環境設定で全てのプロポーザルを削除している間に呼び出されます。
		/// </summary>
		private void BeginDeletingAllProposals()
		{
			// 再読み込みの待機をブロック
			//	待機が終わった瞬間に削除が終わっていない可能性があるのでここでブロックしておく
			_ShowcaseController.PauseCreatingWorkListCache();
			// Work-list caching is paused first so it does not run against proposals being
			// deleted; the play state is recorded so DeleteAllProposalsFinished can resume it.
			_PlaySlideshowWhenWindowClosed = _ShowcaseController.IsPlaying || _ShowcaseController.IsRestartAnimationAfterMouseOver;

			// 削除のため、表示を一時停止する
			if (_PlaySlideshowWhenWindowClosed)
			{
				_ShowcaseController.Pause();
			}
		}

		/// <summary>
		/// 環境設定で全てのプロポーザルリストの削除が終了した際に呼び出されます。
		/// </summary>
		/// <param name="result">DialogResultの削除処理終了状態</param>
		private void DeleteAllProposalsFinished(bool? result)
		{
			// Any non-null dialog result clears the work list, while null leaves it; playback
			// resumes if it was active when deletion began.
			if (result != null)
			{
				_ShowcaseController.ClearWorkList();
			}
			if (_PlaySlideshowWhenWindowClosed)
			{
				_ShowcaseController.Play(false);
			}
		}
		#endregion 環境設定時のマイガーデン

		#region Loadingイメージ制御

		/// <summary>
		/// ロード中イメージのアニメーション再生
		/// </summary>
		public void BeginLoadingAnimation()
		{
			DrawingArea.BeginLoadingAnimation();
			// Also marks the window to be shown when the controller finishes initializing.
			_ShowWindowWhenControllerInitialized = true;
		}

		/// <summary>
		/// ロード中イメージのアニメーション停止
		/// </summary>
		public void StopLoadingAnimation()
		{
			DrawingArea.StopLoadingAnimation();
		}

		#endregion Loadingイメージ制御

		#region 一覧の再読込み

		private void LoadCache()
		{
			try
			{
				// Exceptions are swallowed, so a damaged cache does not stop the window from
				// loading.
				this._ShowcaseController.LoadCache();
			}
			catch
			{
				// ファイル破損などが考えられるが、再作成されるのでキャッチして何もしない
			}
		}

		private void ReloadSlideshowList()
		{
			try
			{
				// Called for slideshow-list updates from the pipe; exceptions are swallowed the
				// same way.
				this._ShowcaseController.LoadSlideshow();
			}
			catch
			{
				// ファイル破損などが考えられるが、再作成されるのでキャッチして何もしない
			}
		}
        private void ReloadWorkList()
		{
			try
			{
				// Called from pipe results and from the next-image preload; exceptions are
				// swallowed.
				this._ShowcaseController.LoadWorkList();
			}
			catch
			{
				// ファイル破損などが考えられるが、再作成されるのでキャッチして何もしない
			}
		}


        /// <summary>画像情報リストから、ファイルパスのリストを作成して返す。</summary>
        /// <param name="informations">画像情報の入ったリスト</param>
        /// <returns>画像のファイルパス リスト</returns>
		private List<string> CreateImageListFromInfoDataList( List<Information> informations )
		{
			// Keeps the input order; an empty input gives an empty list.
			var list = new List<string>();
			foreach ( var info in informations )
			{
				list.Add( info.OriginalPath );
			}
			return list;
		}

		#endregion 一覧の再読込み

        /// <summary>
        /// マイガーデンに対し、プロポーザルリストの作成リクエストを行う。
        /// </summary>
        /// <param name="waitListInitialize">true の場合、リストの初期化が終わってから順序対応付けを行う。false の場合は現在のリストで行う。</param>
        /// <param name="clearWorkList">ワークリストを消去するかどうかを指定する</param>
        private void RequestCreatingLists(bool waitListInitialize = false, bool clearWorkList = false)
		{
			// UIスレッド以外から呼ばれた場合は、UIスレッドで実行する
			if (!this.Dispatcher.CheckAccess())
			{
				// Both arguments are passed explicitly because the delegate carries no defaults;
				// Invoke waits for completion.
				this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action<bool, bool>(this.RequestCreatingLists), waitListInitialize, clearWorkList);
				return;
			}
			
			// When not installed, nothing happens: no receiver is created, the button is unchanged
			// and no request is sent.
			if ( MyImageGarden.IsInstalled )
			{
				// データ受信ツール Pipe を立ち上げる
				try
				{
					// The receiver is created and starts waiting before the controller sends the
					// request.
					this._MessageReceiveManager = MessageReceiveManager.CreateMessageReceiveManager(this);
				}
				catch
				{
					// If the receiver cannot be created, an error box is shown and no request is
					// sent.
					System.String caption = LORRIVIO.Properties.Resources.RESX_DLGERROR_ERR_OCCURRED;
					System.String messageBoxText = LORRIVIO.Properties.Resources.RESX_SHOWCASE_ERROR_MSG;
					MessageBox.Show(this, messageBoxText, caption, MessageBoxButton.OK);
					return;
				}
				this._MessageReceiveManager.StartWaiting(PipeCommandReceived);

				// プロポーザルリストの作成を要求する。要求中はプロポーザルリストボタンを使えなくする
				IsShowProposalListButtonEnabled = false;
				// The proposal button stays disabled until WorkListInitialized or a deletion
				// recomputes it.
				_ShowcaseController.RequestCreatingLists(waitListInitialize, clearWorkList);
			}
		}

        /// <summary>
        /// 取得できる画像がないことを通知します。
        /// 重複して表示しないようにします。
        /// </summary>
        private void ShowListEmptyErrorMessage()
        {
            // MessageBox.Show runs a modal loop that still dispatches events, so this flag makes a
            // nested call during display return without stacking a second box.
            if (!this._IsListEmptyErrorMessageDisplaying)
            {
                this._IsListEmptyErrorMessageDisplaying = true;
                string caption = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
                string messageBoxText = LORRIVIO.Properties.Resources.RESX_SHOWCASE_ERROR_MSG;
                MessageBox.Show(this, messageBoxText, caption, MessageBoxButton.OK);
                this._IsListEmptyErrorMessageDisplaying = false;
            }
        }
	}
}
