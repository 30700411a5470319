/*
 * Shows one year's works as a strip of up to eight ProposalItem slots that arrow buttons scroll
 * one position at a time. SetList or SetBlankYear fills the slots, and _CurrentIndex holds the
 * list index of the leftmost slot. ScrollLeft, ScrollRight and ScrollTo shift that window and
 * refill slots from _WorkListFiles, each ending in UpdateButtonVisibility, which hides the arrows
 * at the ends. The slots are created in the Loaded handler, so filling calls that run earlier
 * reach only the slots already present in IconStorageArea. A slot's delete button is turned into
 * RequestDeletingWork, which carries the matching work file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Selnevel.QuickMenu;
using Selnevel.QuickMenu.Common.ImageDisplay;
using Selnevel.QuickMenu.Language.Cultures;
using Selnevel.QuickMenu.Xml.Showcase;
using WorkList = Selnevel.QuickMenu.Xml.Showcase.WorkList;

namespace Selnevel.QuickMenu.Showcase.View.Control
{
    /// <summary>
    /// Interaction logic for ProposalList
    /// </summary>
    public partial class ProposalList : Canvas
    {
        /// <summary>
        /// The number of slots created on Loaded, and the width of the visible window used by every
        /// index clamp and arrow check.
        /// </summary>
        private static int _VisibleIconMax = 8;

        /// <summary>
        /// Registered as a dependency property so the year text can be bound in XAML; it holds the
        /// year as a string, produced by int.ToString in SetList and SetBlankYear.
        /// </summary>
        public static readonly DependencyProperty YearProperty =
            DependencyProperty.Register("Year", typeof(string), typeof(ProposalList));

        /// <summary>
        /// Index into _WorkListFiles of the file in the leftmost slot; SetList, SetBlankYear,
        /// CopyData and the scroll methods write it directly, while the CurrentIndex setter goes
        /// through ScrollTo's clamp.
        /// </summary>
        public int _CurrentIndex;
        /// <summary>
        /// Null until SetList receives a non-empty list, and reset to null by SetBlankYear; while
        /// it is null, both arrows are hidden and ScrollLeft, ScrollRight and delete requests do
        /// nothing.
        /// </summary>
        private List<WorkList.File> _WorkListFiles = null;

        #region エリアアクセス
        public string Year
        {
            get
            {
                return this.GetValue(YearProperty) as string;
            }
            set
            {
                this.SetValue(YearProperty, value);
            }
        }

        public int CurrentIndex
        {
            get
            {
                return _CurrentIndex;
            }
            set
            {
                // The value is not stored as given: ScrollTo clamps it first, so with 10 files,
                // setting 7 leaves 2, the last index that still fills eight slots.
                ScrollTo(value);
            }
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 登録アイテムを取得する。
        /// </summary>
        private UIElementCollection ProposalItems
        {
            // The slots live in IconStorageArea, and their order there is the on-screen order that
            // the scroll methods shift.
            get { return IconStorageArea.Children; }
        }


        #region イベント
        /// <summary>
        /// VisibleモードのProposalItemのDeleteボタンがClickされた時のイベント。
        /// </summary>
        public event Action<Object, WorkList.File> RequestDeletingWork;
        #endregion イベント

        #endregion

        #region 初期化処理

        /// <summary>
        /// 初期化処理
        /// </summary>
        public ProposalList()
        {
            InitializeComponent();

            // FindResource throws if no resource named Resources can be found for this control.
            CultureResources.AddResourceProvider(this.FindResource("Resources") as System.Windows.Data.ObjectDataProvider);
            // Slot creation waits for Loaded because it depends on where this list sits in its
            // parent StackPanel.
            Loaded += new RoutedEventHandler(CategoryArea_Loaded);
        }

        /// <summary>
        /// カテゴリエリア初期化完了時に呼び出される処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CategoryArea_Loaded(object sender, RoutedEventArgs e)
        {
            StackPanel location = (VisualParent as StackPanel);
            // Starts from the current child count, so slots already in IconStorageArea are kept
            // and a repeated Loaded only tops the strip up to eight.
            for (int i = IconStorageArea.Children.Count; i < _VisibleIconMax; i++)
            {
                ProposalItem proposalItem = null;
                // Lists in the first half of the parent StackPanel use the Bottom locations and
                // the rest use Top; within a list, slots 0 to 3 use Right and slots 4 to 7 use
                // Left. With four lists in the panel, the list at position 1 (1 < 2) gets
                // RightBottom and LeftBottom.
                if (location.Children.IndexOf(this) < location.Children.Count / 2)
                {
                    if(i<_VisibleIconMax/2)
                    {
                        proposalItem = new ProposalItem(DisplayLocation.RightBottom) ;
                    }
                    else 
                    {
                        proposalItem = new ProposalItem(DisplayLocation.LeftBottom) ;
                    }
                }
                else
                {
                    if (i < _VisibleIconMax / 2)
                    {
                        proposalItem = new ProposalItem(DisplayLocation.RightTop);
                    }
                    else
                    {
                        proposalItem = new ProposalItem(DisplayLocation.LeftTop);
                    }
                }
                proposalItem.Margin = new Thickness(0,0,5,0);
                // Each new slot reports its delete button to ProposalItemDeleteButtonClicked.
                proposalItem.DeleteButtonClicked += new RoutedEventHandler(ProposalItemDeleteButtonClicked);
                IconStorageArea.Children.Add(proposalItem);
            }
            // Set once the slots exist, so the arrows match any list assigned before Loaded.
            UpdateButtonVisibility();
        }

        /// <summary>
        /// ProposalItemのDeleteボタンが押下されたときに呼ばれるイベントハンドラ。
        /// イベントRequestDeletingWorkを発火させる。
        /// </summary>
        /// <param name="sender">DeleteボタンがClickされたProposalItem。</param>
        /// <param name="e">RoutedEventArg</param>
        private void ProposalItemDeleteButtonClicked(Object sender, RoutedEventArgs e)
        {
            ProposalItem targetItem = sender as ProposalItem;
            WorkList.Information information = targetItem.Information;
            // The slot's Information is compared with == against each file's, and only the first
            // match is raised; nothing is raised when there is no subscriber, no list or no match.
            if (RequestDeletingWork != null && _WorkListFiles != null)
            {
                foreach (WorkList.File file in _WorkListFiles)
                {
                    if (file.GetInformations().Information == information)
                    {
                        RequestDeletingWork(this, file);
                        break;
                    }
                }
            }
        }
        #endregion 初期化処理

        #region イベントハンドラ
        /// <summary>
        /// 右ボタンがクリックされた時のイベントハンドラ
        /// </summary>
        /// <param name=sender></param>
        /// <param name="e"></param>
        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            // 右スクロールする
            ScrollRight();
       }

        /// <summary>
        /// 左ボタンがクリックされた時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrevButton_Click(object sender, RoutedEventArgs e)
        {
            // 左スクロールする
            ScrollLeft();
        }
        #endregion イベントハンドラ

        #region 各プロパティセットメソッド
        /// <summary>
        /// 年度とWorkのリストを設定する（初期化を兼用する）
        /// </summary>
        /// <param name="year">表示する年度</param>
        /// <param name="files">表示するWorkのリスト</param>
        /// <param name="index">最初に表示するWorkのindex</param>
        public void SetList(int year, List<WorkList.File> files, int index=0)
        {
            // 最初に表示するイメージ 
            index = index < 0 ? 0 : index;
            // Clamps the index so the window never runs past the end. With 10 files and index 5,
            // 10 <= 13, so the index becomes 2. With 5 files it becomes -3, and the next line
            // raises it to 0. With 20 files and index 3 it stays 3.
            index = files != null && files.Count <= index + _VisibleIconMax ? files.Count - _VisibleIconMax : index;
            index = index < 0 ? 0 : index;
            _CurrentIndex = index;
            // A null or empty list changes only _CurrentIndex; the year, the slots and the
            // previous _WorkListFiles are left as they were.
            if (files == null || files.Count <= 0)
            {
            }
            else
            {
                _WorkListFiles = files;
                Year = year.ToString();
                int currentIndex = index;
                // Slots past the end of the list are emptied; filled slots get only Information
                // here, while the scroll methods also load a thumbnail into Source.
                foreach (ProposalItem proposalItem in IconStorageArea.Children)
                {
                    if (currentIndex < _WorkListFiles.Count)
                    {
                        proposalItem.Information = _WorkListFiles[currentIndex].GetInformations().Information;
                    }
                    else
                    {
                        proposalItem.Source = null;
                        proposalItem.Information = null;
                    }
                    currentIndex++;
                }
                UpdateButtonVisibility();
            }
        }

        /// <summary>
        /// 提案中のWork数が０の場合の年数とアイコンを消去する。（初期化を兼用する）
        /// </summary>
        /// <param name="year">表示する年度。</param>
        public void SetBlankYear(int year)
        {
            // Used for a year with no works: every slot is emptied and the list is dropped, which
            // hides both arrows.
            Year = year.ToString();
            _CurrentIndex = 0;
            UIElementCollection proposalItems = this.ProposalItems;
            foreach (ProposalItem proposalItem in proposalItems)
            {
                proposalItem.Information = null;
                proposalItem.Source = null;
            }
            _WorkListFiles = null;
            UpdateButtonVisibility();
        }
        /// <summary>
        /// 右スクロール処理
        /// </summary>
        private void ScrollRight()
        {
            // Moves only while a file lies beyond the right edge. With 12 files, index 3 becomes
            // 4, and after the shift the last slot receives file 4 + 8 - 1 = 11.
            if (_WorkListFiles != null && _CurrentIndex + _VisibleIconMax < _WorkListFiles.Count)
            {
                _CurrentIndex++;
                int i = 0;
                ProposalItem cur;
                ProposalItem next;
                // Copies left to right, so each slot takes its right neighbour's content before
                // that neighbour is overwritten.
                for (; i < IconStorageArea.Children.Count - 1; i++)
                {
                    cur = IconStorageArea.Children[i] as ProposalItem;
                    next = IconStorageArea.Children[i + 1] as ProposalItem;
                    cur.Information = next.Information;
                    cur.Source = next.Source;
                }
                ProposalItem lastProposalItem = IconStorageArea.Children[i] as ProposalItem;
                lastProposalItem.Information = _WorkListFiles[_CurrentIndex + IconStorageArea.Children.Count - 1].GetInformations().Information;
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(_WorkListFiles[_CurrentIndex + IconStorageArea.Children.Count - 1].GetInformations().Information.ThumbnailPath);
                // OnLoad decodes the whole thumbnail during EndInit instead of reading it from the
                // path later.
                bi.CacheOption = BitmapCacheOption.OnLoad;     // これが無いとLockが掛かるかも。今のままだと消せない。
                bi.EndInit();
                lastProposalItem.Source = bi;
                UpdateButtonVisibility();
            }
        }

        /// <summary>
        /// 左スクロール処理
        /// </summary>
        private void ScrollLeft()
        {
            // Moves only while the leftmost slot is not the first file; slots are copied right to
            // left, so each takes its left neighbour's content before that neighbour changes.
            if (_WorkListFiles != null && 0 < _CurrentIndex)
            {
                _CurrentIndex--;
                int i;
                ProposalItem cur;
                ProposalItem next;
                for (i = IconStorageArea.Children.Count - 1; i > 0; i--)
                {
                    cur = IconStorageArea.Children[i] as ProposalItem;
                    next = IconStorageArea.Children[i - 1] as ProposalItem;
                    cur.Information = next.Information;
                    cur.Source = next.Source;
                }
                ProposalItem firstProposalItem = IconStorageArea.Children[0] as ProposalItem;
                // Slot 0 receives the file that has just come into view at the new _CurrentIndex.
                firstProposalItem.Information = _WorkListFiles[_CurrentIndex].GetInformations().Information;
                BitmapImage bi = new BitmapImage();
                bi.BeginInit();
                bi.UriSource = new Uri(_WorkListFiles[_CurrentIndex].GetInformations().Information.ThumbnailPath);
                bi.CacheOption = BitmapCacheOption.OnLoad;     // これが無いとLockが掛かるかも。今のままだと消せない。
                bi.EndInit();
                firstProposalItem.Source = bi;
                UpdateButtonVisibility();
            }
        }

        /// <summary>
        /// スクロールする。
        /// </summary>
        /// <param name="index">新しい左端に表示されるアイテムのindex</param>
        private void ScrollTo(int index)
        {
            // 最初に表示するイメージ 
            index = index < 0 ? 0 : index;
            // Same clamp as in SetList, applied to the stored list.
            index = _WorkListFiles.Count <= index + _VisibleIconMax ? _WorkListFiles.Count - _VisibleIconMax : index;
            index = index < 0 ? 0 : index;
            // An unchanged index leaves the slots and arrows untouched.
            if (index != _CurrentIndex)
            {
                int currentIndex = index;
                foreach (ProposalItem proposalItem in IconStorageArea.Children)
                {
                    if (currentIndex < _WorkListFiles.Count)
                    {
                        proposalItem.Information = _WorkListFiles[currentIndex].GetInformations().Information;
                    }
                    else
                    {
                        proposalItem.Source = null;
                        proposalItem.Information = null;
                    }
                    currentIndex++;
                }
                // Stored after the slots are refilled, so UpdateButtonVisibility reads the new
                // value.
                _CurrentIndex = index;
                UpdateButtonVisibility();
            }
        }

        /// <summary>
        /// 必要なArrowButtonを表示し、要らないButtonを非表示にする
        /// </summary>
        private void UpdateButtonVisibility()
        {
            // With 12 works: at index 0, Prev is hidden and Next is shown; at index 4 (4 + 8 =
            // 12), Prev is shown and Next is hidden.
            if (_CurrentIndex == 0 ||         // Leftmost
                 _WorkListFiles == null ||     // Work数０
                 _WorkListFiles.Count < _VisibleIconMax)      // リストの表示上限数より少ないWork数
         {
                PrevButton.Visibility = Visibility.Hidden;
            }
            else
            {
                PrevButton.Visibility = Visibility.Visible;
            }
            // Next is hidden when there is no list, when there are eight works or fewer, or when
            // the window's right edge equals the end of the list.
            if (_WorkListFiles == null ||      // Work数が0個
                _VisibleIconMax >= _WorkListFiles.Count||      // 表示上限よりWork数が少ない
                (_CurrentIndex + _VisibleIconMax) == _WorkListFiles.Count)    // Rightmost
            {
                NextButton.Visibility = Visibility.Hidden;
            }
            else
            {
                NextButton.Visibility = Visibility.Visible;
            }
        }

        #endregion 各プロパティセットメソッド

        #region ProposalListの情報をコピーする
        /// <summary>
        /// このインスタンスの情報を、引数で受けたProposalListの情報からコピーする。
        /// </summary>
        /// <param name="source">コピー元。</param>
        public void CopyData(ProposalList source)
        {
            Year = source.Year;
            // Copied without ScrollTo's clamp; the slots are then copied by position, and any slot
            // beyond the source's slot count is emptied.
            _CurrentIndex = source._CurrentIndex;
            UIElementCollection oldCollection = source.ProposalItems;
            UIElementCollection newCollection = this.ProposalItems;
            int i = 0;
            foreach (ProposalItem proposalItem in newCollection)
            {
                if (i < oldCollection.Count)
                {
                    ProposalItem oldProposalItem = oldCollection[i] as ProposalItem;
                    proposalItem.Information = oldProposalItem.Information;
                    proposalItem.Source = oldProposalItem.Source;
                }
                else
                {
                    proposalItem.Information = null;
                    proposalItem.Source = null;
                }
                i++;
            }
            // Both controls reference the same List instance afterwards, so changes to it are seen
            // by both.
            _WorkListFiles = source._WorkListFiles;
            UpdateButtonVisibility();
        }
        #endregion ProposalListの情報をコピーする

        #region Modeの制御 : public void SetItemsMode(Mode mode)
        /// <summary>
        /// 所有するProposalItemのModeを同時に変更する。
        /// </summary>
        /// <param name="mode">出力モード</param>
        public void SetItemsMode(Mode mode)
        {
            // Every slot, filled or empty, gets the same mode.
            foreach (ProposalItem proposalItem in IconStorageArea.Children)
            {
                proposalItem.Mode = mode;
            }
        }
        #endregion Modeの制御 : public void SetItemsMode(Mode mode)
    }
}
