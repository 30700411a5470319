/*
 * Shows a window of year panels (the ProposalList children of ProposalRecordList) holding the work
 * files of consecutive years, lets the user scroll to earlier or later years and, in Delete mode,
 * delete single works. ReloadWorkList fills _WorkListRecord from Common.MyImageGarden and lays the
 * years onto the panels. GotoPreviousYear and GotoNextYear shift panel contents by one year, while
 * ScrollUp and ScrollDown run a DispatcherTimer that repeats those steps toward a year that has
 * files. A delete request from a panel goes through RequestDeleteWork's modal dialog, then updates
 * the record, the panel, WorkListDeleted subscribers and the survey. _ListBottomYear, _MinYear and
 * _MaxYear are shared by all of these and drive the scroll buttons.
 */
namespace Selnevel.QuickMenu.Showcase.View.Window {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using System.Xml.Linq;

    using Selnevel.QuickMenu.Language.Cultures;
    using Selnevel.QuickMenu.ManagedWrapper.Survey;
    using static Selnevel.QuickMenu.ManagedWrapper.Survey.Article;
    using Selnevel.QuickMenu.Showcase.Settings;
    using Selnevel.QuickMenu.Showcase.View.Control;
    using Selnevel.QuickMenu.Showcase.View.Dialog;
    using Selnevel.QuickMenu.Utility;
    using Selnevel.QuickMenu.Xml.Showcase.WorkList;

    public partial class ProposalRecord : Common.QMWindow {
        /// <summary>
        /// Year assigned to the last panel; in the scrolling layout the visible range runs from
        /// this year minus (panel count - 1) up to this year.
        /// </summary>
        private int _ListBottomYear;
        /// <summary>
        /// Largest and smallest year keys found by ReloadWorkList; their span compared with the
        /// panel count decides whether scrolling is offered.
        /// </summary>
        private int _MaxYear;
        private int _MinYear;

        /// <summary>
        /// At most one scroll animation runs: ScrollUp and ScrollDown stop and drop any previous
        /// timer first, and the tick handlers null this field once the target is reached.
        /// </summary>
        private DispatcherTimer _ScrollTimer;

        /// <summary>
        /// Keyed by year; each entry keeps its files and the item index its year's panel last
        /// showed, so scrolling away and back restores the position.
        /// </summary>
        private SortedList<int, WorkList> _WorkListRecord = new SortedList<int, WorkList>();

        /// <summary>
        /// Raised after a successful deletion with a one-element list holding the removed file,
        /// before that file is removed from the record.
        /// </summary>
        public event Action<List<File>> WorkListDeleted;

        public Mode WindowMode {
            get;
            private set;
        }

        private class WorkList {
            public int CurrentIndex {
                get;
                set;
            }

            public List<File> Files {
                get;
                set;
            }

            public WorkList(List<File> files) {
                Files = files;
                CurrentIndex = 0;
            }
        }

        public ProposalRecord() {
            InitializeComponent();

            CultureResources.AddResourceProvider(FindResource("Resources") as ObjectDataProvider);

            WindowMode = Mode.Normal;
        }

        #region イベントハンドラ

        #region Window

        private void Window_Loaded(object sender, RoutedEventArgs e) {
            InitializeWindowPosition();
            SetPositionInWorkArea();

            UpdateDeleteModeButtonState();

            // Panel hookup and the first load are queued at Loaded priority, so they run after
            // this handler returns rather than inside it.
            Dispatcher.BeginInvoke(
                new Action(() => {
                    foreach(ProposalList p in ProposalRecordList.Children) {
                        p.RequestDeletingWork += new Action<object, File>(ProposalListRequestDeletingWork);
                    }

                    ReloadWorkList();
                }),
                System.Windows.Threading.DispatcherPriority.Loaded
            );
        }

        /// <summary>
        /// Only years present in the record are handled, and the sending panel's Year string must
        /// parse as an int or int.Parse throws.
        /// </summary>
        private void ProposalListRequestDeletingWork(object sender, File file) {
            ProposalList p = sender as ProposalList;

            int year = int.Parse(p.Year);

            if(_WorkListRecord.ContainsKey(year)) {
                WorkList list = _WorkListRecord[year];

                List<string> filePaths = new List<string>();
                filePaths.Add(file.FilePath);

                // Nothing changes unless RequestDeleteWork returns true, which happens when the
                // dialog reports that a request was made, even if it then reports an error.
                if(RequestDeleteWork(filePaths )) {
                    if(WorkListDeleted != null) {
                        List<File> files = new List<File>();
                        files.Add(file);
                        WorkListDeleted(files);
                    }

                    list.Files.Remove(file);
                    // When files remain, the panel keeps its current item index. An emptied year
                    // turns blank but its key stays in the record, so the scroll and shift code
                    // skips it through the Files.Count checks.
                    if(0 < list.Files.Count) {
                        p.SetList(year, list.Files, p.CurrentIndex);
                    } else {
                        p.SetBlankYear(year);
                    }
                    UpdateYearScrollButtonVisibility();

                    //サーベイ取得情報登録
                    Controller.MarkShowcaseDeleteWorkClick(GetElapsedMonthParam(file.GetInformations().Information));
                }
            }
        }

        // ショーケースにおける記事削除後の選択肢番号の取得処理
        private ShowcaseDeleteClick GetElapsedMonthParam(Information information)
        {
            // Picks a bucket by testing the work month plus 12, 24, 36 and then 60 months against
            // the current UTC time, taking the first limit not yet passed. For example, a work
            // month 18 months back exceeds 12 but not 24 and yields LessThanTwoYears; anything
            // past 60 months yields MoreThanFourYears.
            ShowcaseDeleteClick showcaseDeleteClick;
            DateTime dateTimeNow = DateTime.UtcNow;
            DateTime dateTimeFile = information.WorkMonth;

            if (dateTimeNow <= dateTimeFile.AddMonths(12))
            {
                showcaseDeleteClick = ShowcaseDeleteClick.LessThanOneYear;
            }
            else if (dateTimeNow <= dateTimeFile.AddMonths(24))
            {
                showcaseDeleteClick = ShowcaseDeleteClick.LessThanTwoYears;
            }
            else if (dateTimeNow <= dateTimeFile.AddMonths(36))
            {
                showcaseDeleteClick = ShowcaseDeleteClick.LessThanThreeYears;
            }
            else if (dateTimeNow <= information.WorkMonth.AddMonths(60))
            {
                showcaseDeleteClick = ShowcaseDeleteClick.LessThanFourYears;
            }
            else
            {
                showcaseDeleteClick = ShowcaseDeleteClick.MoreThanFourYears;
            }
            return showcaseDeleteClick;
        }

        /// <summary>
        /// ウィンドウを閉じる前の処理。ウィンドウの位置と状態を保持する。
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // In Delete mode closing is cancelled, so the window can only close after leaving that
            // mode; in Normal mode the top-left position is saved first.
            if(WindowMode == Mode.Normal) {
                User.ProposalRecordWindowPosition = new Point(Left, Top);
				User.SaveProposalRecordWindowState();
            } else {
                e.Cancel = true;
            }
            base.OnClosing(e);
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
            if(WindowMode == Mode.Delete) {
                // The list's rectangle comes from its Canvas offsets and rendered size; in Delete
                // mode a click outside it only switches back to Normal mode and skips dragging.
                Rect rect = new Rect(Canvas.GetLeft(ProposalRecordList), Canvas.GetTop(ProposalRecordList), ProposalRecordList.ActualWidth, ProposalRecordList.ActualHeight);

                if(!rect.Contains(e.GetPosition(this))) {
                    ChangeWindowMode();
                    return;
                }
            }

            DragMove();
        }

        #endregion

        #region Back ボタン

        private void BackButton_Click(object sender, RoutedEventArgs e) {
            Close();
        }

        #endregion

        #region Delete Mode ボタン

        private void DeleteModeButton_Click(object sender, RoutedEventArgs e) {
            ChangeWindowMode();

            Controller.MarkShowcaseButtonClick(ShowcaseButtonClick.DeleteMode);
        }

        #endregion

        #region 年スクロールボタン

        /// <summary>
        /// 『上へ』ボタン
        /// </summary>
        private void PrevYearButton_Click(object sender, RoutedEventArgs e) {
            ScrollUp();
        }

        private void NextYearButton_Click(object sender, RoutedEventArgs e) {
            ScrollDown();
        }

        #endregion

        #endregion

        /// <summary>
        /// Toggles between the two modes. Back is disabled while deleting, and leaving Delete mode
        /// unchecks the toggle and re-applies whether deletion is supported. Every panel then
        /// receives the new mode through SetItemsMode.
        /// </summary>
        private void ChangeWindowMode() {
            switch(WindowMode) {
                case Mode.Normal:
                    WindowMode = Mode.Delete;
                    BackButton.IsEnabled = false;
                    break;

                case Mode.Delete:
                    WindowMode = Mode.Normal;
                    BackButton.IsEnabled = true;
                    DeleteModeButton.IsChecked = false;
                    UpdateDeleteModeButtonState();
                    break;
            }

            foreach(ProposalList p in ProposalRecordList.Children) {
                p.SetItemsMode(WindowMode);
            }
        }

        /// <summary>
        /// A saved position wins; otherwise the window is centred on the mouse pointer, after
        /// converting the cursor's device-pixel position to logical units. For example, a logical
        /// cursor at (800, 600) with a 400 by 300 window gives Left 600 and Top 450. If the cursor
        /// cannot be read, the screen centre is used.
        /// </summary>
        private void InitializeWindowPosition() {
            if(User.IsProposalRecordWindowPositionExists) {
                Point point = User.ProposalRecordWindowPosition;

                Left = point.X;
                Top = point.Y;
            } else {
                WindowStartupLocation = System.Windows.WindowStartupLocation.Manual;

                Point p = new Point();
                if(Utility.Win32.GetCursorPos(ref p)) {
                    p = Utility.Graphics.DeviceToLogicalPoint(this, p);
                    p.X = p.X - Width / 2;
                    p.Y = p.Y - Height / 2;
                    Left = p.X;
                    Top = p.Y;
                } else {
                    WindowStartupLocation = System.Windows.WindowStartupLocation.CenterScreen;
                }
            }
        }

        /// <summary>
        /// Moves one year earlier only if the year just above the top panel, _ListBottomYear minus
        /// the panel count, is not below _MinYear. With three panels and bottom year 2020 showing
        /// 2018 to 2020, it needs 2017 &gt;= _MinYear and ends showing 2017 to 2019 with bottom
        /// year 2019.
        /// </summary>
        private void GotoPreviousYear() {
            if(_ListBottomYear - ProposalRecordList.Children.Count >= _MinYear) {
                // Walks from the bottom panel upward so each panel copies its upper neighbour
                // before that neighbour is overwritten; each panel's current index is first saved
                // to the record so its year keeps its position.
                for(int i = ProposalRecordList.Children.Count - 1; 0 < i; i--) {
                    ProposalList cur = ProposalRecordList.Children[i] as ProposalList;

                    int year = int.Parse(cur.Year);
                    if(_WorkListRecord.ContainsKey(year)) {
                        _WorkListRecord[year].CurrentIndex = cur.CurrentIndex;
                    }

                    cur.CopyData(ProposalRecordList.Children[i - 1] as ProposalList);
                }

                ProposalList top = ProposalRecordList.Children[0] as ProposalList;

                int topYear = _ListBottomYear - ProposalRecordList.Children.Count;
                // Years missing from the record, or emptied by deletion, are shown blank.
                if(_WorkListRecord.Keys.Contains(topYear) && 0 < _WorkListRecord[topYear].Files.Count) {
                    top.SetList(topYear, _WorkListRecord[topYear].Files, _WorkListRecord[topYear].CurrentIndex);
                } else {
                    top.SetBlankYear(topYear);
                }
                _ListBottomYear--;

                UpdateYearScrollButtonVisibility();
            }
        }

        /// <summary>
        /// Mirrors GotoPreviousYear: it runs while the bottom year is below _MaxYear, walks from
        /// the top panel down so each panel copies its lower neighbour, then loads the new bottom
        /// year.
        /// </summary>
        private void GotoNextYear() {
            if(_ListBottomYear < _MaxYear) {
                for(int i = 0; i < ProposalRecordList.Children.Count - 1; i++) {
                    ProposalList cur = ProposalRecordList.Children[i] as ProposalList;

                    int year = int.Parse(cur.Year);
                    if(_WorkListRecord.ContainsKey(year)) {
                        _WorkListRecord[year].CurrentIndex = cur.CurrentIndex;
                    }

                    cur.CopyData(ProposalRecordList.Children[i + 1] as ProposalList);
                }

                ProposalList bottom = ProposalRecordList.Children[ProposalRecordList.Children.Count - 1] as ProposalList;

                _ListBottomYear++;
                if(_WorkListRecord.Keys.Contains(_ListBottomYear) && 0 < _WorkListRecord[_ListBottomYear].Files.Count) {
                    bottom.SetList(_ListBottomYear, _WorkListRecord[_ListBottomYear].Files, _WorkListRecord[_ListBottomYear].CurrentIndex);
                } else {
                    bottom.SetBlankYear(_ListBottomYear);
                }

                UpdateYearScrollButtonVisibility();
            }
        }

        /// <summary>
        /// Rebuilds the record from Common.MyImageGarden and loads panels starting at item 0;
        /// returns false if anything throws and true otherwise, never null.
        /// </summary>
        private bool? ReloadWorkList() {
            bool result = true;
            try {
                _WorkListRecord.Clear();

                SortedList<int, List<File>> list = Common.MyImageGarden.GetWorkListRecord();
                foreach(KeyValuePair<int, List<File>> l in list) {
                    _WorkListRecord.Add(l.Key, new WorkList(l.Value));
                }

                if(0 < _WorkListRecord.Count) {

                    _ListBottomYear = 0;
                    // Scans every key for the extremes; the bottom year then starts at the newest
                    // year.
                    _MaxYear = _WorkListRecord.Keys[0];
                    _MinYear = _MaxYear;
                    foreach(int year in _WorkListRecord.Keys) {
                        if(_MaxYear < year) {
                            _MaxYear = year;
                        }
                        if(year < _MinYear) {
                            _MinYear = year;
                        }
                    }
                    _ListBottomYear = _MaxYear;

                    // With at least as many years as panels, or a year span at least as wide as
                    // the panel count, panels are filled backward from _MaxYear so the newest year
                    // sits at the bottom. For example, three panels and max 2020 give 2018, 2019
                    // and 2020, with a blank panel for any year that has no entry.
                    if(_WorkListRecord.Count >= ProposalRecordList.Children.Count || _MaxYear - _MinYear >= ProposalRecordList.Children.Count) {
                        for(int i = 0; i < ProposalRecordList.Children.Count; i++) {
                            ProposalList cur = ProposalRecordList.Children[ProposalRecordList.Children.Count - 1 - i] as ProposalList;
                            if(_WorkListRecord.ContainsKey(_ListBottomYear - i)) {
                                cur.SetList(_ListBottomYear - i, _WorkListRecord[_ListBottomYear - i].Files, 0);
                            } else {
                                cur.SetBlankYear(_ListBottomYear - i);
                            }
                        }
                    } else {
                        // Otherwise panels are filled forward from _MinYear and the loop stops
                        // after _MaxYear. With three panels and the years 2019 and 2020, only the
                        // first two panels are set and the third is left as it was. Both scroll
                        // buttons stay hidden here because the span is smaller than the panel
                        // count.
                        for(int i = 0; i < ProposalRecordList.Children.Count; i++) {
                            int year = _MinYear + i;
                            ProposalList cur = ProposalRecordList.Children[i] as ProposalList;
                            if(_WorkListRecord.ContainsKey(year)) {
                                cur.SetList(year, _WorkListRecord[year].Files, 0);
                            } else {
                                cur.SetBlankYear(year);
                            }

                            if(_MaxYear <= year ) {
                                break;
                            }
                        }
                    }
                }
                UpdateYearScrollButtonVisibility();
            } catch {
                result = false;
            }

            return result;
        }

        private SortedList<int, string> CreateImageListFromInfoDataList(SortedList<int, Xml.Showcase.Information> informations) {
            SortedList<int, string> list = new SortedList<int, string>();

            foreach(KeyValuePair<int, Xml.Showcase.Information> info in informations) {
                list.Add(info.Key, info.Value.OriginalPath);
            }

            return list;
        }

        /// <summary>
        /// Buttons appear only when the year span reaches the panel count. Example: three panels,
        /// years 2015 to 2020 and bottom year 2020 give span 5 &gt;= 3; 2017 &gt;= 2015 shows
        /// Previous, and Next hides because 2020 is already _MaxYear.
        /// </summary>
        private void UpdateYearScrollButtonVisibility() {
            if(_MaxYear - _MinYear >= ProposalRecordList.Children.Count) {
                if(_ListBottomYear - ProposalRecordList.Children.Count >= _MinYear) {
                    PrevYearButton.Visibility = System.Windows.Visibility.Visible;
                } else {
                    PrevYearButton.Visibility = System.Windows.Visibility.Hidden;
                }

                if(_ListBottomYear < _MaxYear) {
                    NextYearButton.Visibility = System.Windows.Visibility.Visible;
                } else {
                    NextYearButton.Visibility = System.Windows.Visibility.Hidden;
                }
            } else {
                NextYearButton.Visibility = System.Windows.Visibility.Hidden;
                PrevYearButton.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Finds the first later year with files, searching up to _MaxYear; if no later year has
        /// files, the search ends at _MaxYear + 1. A timer then advances one year per 0.1-second
        /// tick toward that year.
        /// </summary>
        private void ScrollDown() {
            if(_ScrollTimer != null) {
                _ScrollTimer.Stop();
                _ScrollTimer = null;
            }

            int destinationYear;

            for(destinationYear = _ListBottomYear + 1; destinationYear <= _MaxYear; destinationYear++) {
                if(_WorkListRecord.ContainsKey(destinationYear) && 0 < _WorkListRecord[destinationYear].Files.Count) {
                    break;
                }
            }

            if(destinationYear < _ListBottomYear) {
                NextYearButton.IsEnabled = false;
                PrevYearButton.IsEnabled = false;
                GotoNextYear();
                NextYearButton.IsEnabled = true;
                PrevYearButton.IsEnabled = true;
            }

            if(System.Math.Abs(_ListBottomYear - destinationYear) > 0) {
                _ScrollTimer = new System.Windows.Threading.DispatcherTimer();
                _ScrollTimer.Interval = TimeSpan.FromSeconds(0.1);
                _ScrollTimer.Tag = destinationYear;
                _ScrollTimer.Tick += new EventHandler(ScrollDownTimer_Tick);
                _ScrollTimer.Start();
            }
        }

        /// <summary>
        /// Searches downward from the year just above the top panel for a year with files, stopping
        /// at _MinYear without testing it, so _MinYear becomes the target when nothing later in the
        /// search has files. For three panels and bottom year 2020 (top 2018), a first non-empty
        /// year of 2015 gives one immediate step to top 2017, then timer ticks until the top panel
        /// shows 2015.
        /// </summary>
        private void ScrollUp() {
            if(_ScrollTimer != null) {
                _ScrollTimer.Stop();
                _ScrollTimer = null;
            }

            int destinationYear;

            for(destinationYear = _ListBottomYear - ProposalRecordList.Children.Count; destinationYear > _MinYear; destinationYear--) {
                if(_WorkListRecord.ContainsKey(destinationYear) && 0 < _WorkListRecord[destinationYear].Files.Count) {
                    break;
                }

            }

            // The target is compared with the top panel's year, _ListBottomYear minus (panel count
            // - 1).
            if(destinationYear < _ListBottomYear - (ProposalRecordList.Children.Count - 1)) {
                NextYearButton.IsEnabled = false;
                PrevYearButton.IsEnabled = false;
                GotoPreviousYear();
                NextYearButton.IsEnabled = true;
                PrevYearButton.IsEnabled = true;
            }

            if(System.Math.Abs(_ListBottomYear - (ProposalRecordList.Children.Count - 1) - destinationYear) > 0) {
                _ScrollTimer = new System.Windows.Threading.DispatcherTimer();
                _ScrollTimer.Interval = TimeSpan.FromSeconds(0.1);
                _ScrollTimer.Tag = destinationYear;
                _ScrollTimer.Tick += new EventHandler(ScrollUpTimer_Tick);
                _ScrollTimer.Start();
            }
        }

        /// <summary>
        /// Each tick stops the timer, takes one step if the target is still above the top panel,
        /// and restarts the timer, so steps never overlap; the buttons are disabled during the
        /// step. Reaching the target drops the shared timer reference.
        /// </summary>
        private void ScrollUpTimer_Tick(object sender, EventArgs e) {
            DispatcherTimer timer = sender as DispatcherTimer;
            int destinationYear = (int)timer.Tag;
            timer.Stop();
            if(destinationYear < _ListBottomYear - (ProposalRecordList.Children.Count - 1)) {
                NextYearButton.IsEnabled = false;
                PrevYearButton.IsEnabled = false;
                GotoPreviousYear();
                NextYearButton.IsEnabled = true;
                PrevYearButton.IsEnabled = true;
                timer.Start();
            } else {
                _ScrollTimer = null;
            }
        }

        /// <summary>
        /// Same pattern as ScrollUpTimer_Tick, stepping one year later while the target year is
        /// beyond the bottom panel.
        /// </summary>
        private void ScrollDownTimer_Tick(object sender, EventArgs e) {
            DispatcherTimer timer = sender as DispatcherTimer;
            int destinationYear = (int)timer.Tag;
            timer.Stop();
            if(destinationYear > _ListBottomYear) {
                NextYearButton.IsEnabled = false;
                PrevYearButton.IsEnabled = false;
                GotoNextYear();
                NextYearButton.IsEnabled = true;
                PrevYearButton.IsEnabled = true;
                timer.Start();
            } else {
                _ScrollTimer = null;
            }
        }

        private void UpdateDeleteModeButtonState() {
            DeleteModeButton.IsEnabled = Common.MyImageGarden.IsDeleteWorksSupported;
        }

        /// <summary>
        /// 作品削除モードの起動要求
        /// </summary>
        /// <param name="filePaths">削除する作品ファイルのパスのコレクション</param>
        /// <returns>起動要求の結果。trueで起動要求を発行した。</returns>
        private bool RequestDeleteWork(IEnumerable<string> filePaths) {
            // Every failure lands in the catch and shows a generic error box, including the
            // deliberate throws for an empty path list or unsupported deletion; the exit flag is
            // restored in finally either way.
            bool result = false;

            try {
                if(filePaths == null || filePaths.Count() == 0) {
                    throw new ArgumentNullException();
                }

                if(!Common.MyImageGarden.IsDeleteWorksSupported) {
                    throw new NotSupportedException();
                }

                // App.CanQuickMenuExit stays false while the request file exists and the modal
                // dialog runs.
                App.CanQuickMenuExit = false;

                // The request file is written before the dialog opens and removed once ShowDialog
                // returns.
                DeletionFile.WorkInformation workInfo = new DeletionFile.WorkInformation(false, filePaths);
                workInfo.CreateRequestFile();

                WorkDeleting workDeleting = new WorkDeleting(workInfo);
                workDeleting.Owner = this;
                workDeleting.ShowDialog();

                workInfo.DeleteRequestFile();

                // result is set before the error check, so a dialog that received an error still
                // returns true after the error box; only a dialog that made no request returns
                // false.
                if(!workDeleting.IsResultNoRequested ) {
                    result = true;

                    if(workDeleting.IsErrorReceived) {
                        throw new ApplicationException();
                    }
                }
            } catch {
                System.String productName = LORRIVIO.Properties.Resources.RESX_SOFTWARENAME_SHOWCASE;
                System.String message = LORRIVIO.Properties.Resources.RESX_DLGERROR_ERR_OCCURRED;
                MessageBox.Show(this, message, productName, MessageBoxButton.OK, MessageBoxImage.None);
            } finally {
                App.CanQuickMenuExit = true;
            }

            return result;
        }

        /// <summary>
        /// Suppresses the button's tooltip while in Delete mode.
        /// </summary>
        private void DeleteModeButton_ToolTipOpening(object sender, ToolTipEventArgs e) {
            if(WindowMode == Mode.Delete) {
                e.Handled = true;
            }
        }
    }
}
