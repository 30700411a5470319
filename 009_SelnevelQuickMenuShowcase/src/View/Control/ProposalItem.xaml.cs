/*
 * A button that shows a thumbnail for one work-list entry. On hover it opens a zoom window with
 * the entry's name, people, month and a mirrored image, and on click it launches an external
 * application for that entry. Setting Information loads the thumbnail and enables hit testing,
 * while Mode decides whether the control acts as a launcher or shows a delete button. The launch
 * data lives in static properties shared by all instances and filled from the item last hovered or
 * whose Information was last read; the static launch method reads them. The zoom window is built
 * on the tooltip event, placed by ZoomWindowLocation, and closed when the pointer leaves both the
 * control and the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Common.Control;
using Selnevel.QuickMenu.Showcase.Settings;
using Selnevel.QuickMenu.Utility;
using Selnevel.QuickMenu.ManagedWrapper.Survey;
using Selnevel.QuickMenu.Xml.Showcase.WorkList;
using Selnevel.QuickMenu.Language.Cultures;

namespace Selnevel.QuickMenu.Showcase.View.Control
{
    /// <summary>
    /// メモリアルコンテンツボタンクラス
    /// </summary>
    public partial class ProposalItem : Button
    {
        /// <summary><see cref="Source"/>の依存関係プロパティ</summary>
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source", typeof(System.Windows.Media.ImageSource),
                typeof(ProposalItem));
        /// <summary>拡大表示ウィンドウ</summary>
        private View.Window.ZoomProposal _ZoomWindow = null;

        /// <summary>提案イメージ画像</summary>
        /// <value>画像ソース</value>
        public ImageSource Source
        {
            get
            {
                return this.GetValue(SourceProperty) as ImageSource;
            }
            set
            {
                this.SetValue(SourceProperty, value);
            }
        }

        /// <summary>
        /// Null means the slot is empty: the button ignores the mouse and hides the delete button.
        /// </summary>
        private Selnevel.QuickMenu.Xml.Showcase.WorkList.Information _Information = null;

        /// <summary>イベント案件情報</summary>
        public Information Information
        {
            get
            {
                if (this._Information != null)
                {
                    // Reading the property also copies the entry's launch data into the shared
                    // static properties, so a read from any instance changes what the next launch
                    // uses.
                    OriginalPath = this._Information.OriginalPath;
                    LaunchMainAppInfo = this._Information.LaunchMainAppInfo;
                    WorkMonth = this._Information.WorkMonth;
                }
                return _Information;
            }

            set
            {
                this._Information = value;
                if (this._Information != null)
                {
                    IsHitTestVisible = true;
                    // OnLoad reads the whole image when EndInit runs, so the bitmap does not keep
                    // the file open afterwards. The path goes straight to the Uri constructor,
                    // which throws on a value it cannot parse.
                    var bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.UriSource = new Uri(this._Information.ThumbnailPath);
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.EndInit();
                    this.Source = bitmap;
                    // The delete button appears only when an entry is set and the control is in
                    // delete mode.
                    this.DeleteButton.Visibility = (this._Mode == Mode.Delete)
                        ? Visibility.Visible
                        : Visibility.Collapsed;
                }
                else
                {
                    IsHitTestVisible = false;
                    this.DeleteButton.Visibility = Visibility.Collapsed;
                }
            }
        }
        private Mode _Mode = Mode.View;

        /// <summary>削除ボタン表示モード</summary>
        public Mode Mode
        {
            get
            {
                return this._Mode;
            }

            set
            {
                this._Mode = value;
                // IsHitTestVisible is true only while Information is set, so this keeps the delete
                // button hidden on empty slots.
                this.DeleteButton.Visibility = IsHitTestVisible && this._Mode == Mode.Delete
                    ? Visibility.Visible
                    : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Decides on which side of the control's centre the zoom window opens; it is set once in
        /// the constructor.
        /// </summary>
        private DisplayLocation ZoomWindowLocation { get; set; }
        /// <summary>ザウルファイル格納フォルダ</summary>
        protected static string OriginalPath
        {
            // Being static, this value is shared by every ProposalItem; it is set by the
            // MouseEnter handler and by the Information getter.
            get;
            set;
        }

        /// <summary>MyImageGarden コマンドライン引数</summary>
        protected static string LaunchMainAppInfo
        {
            get;
            set;
        }

        /// <summary>イベント月</summary>
        protected static DateTime WorkMonth
        {
            get;
            set;
        }

        /// <summary>削除ボタンを押下したときに実行するイベント</summary>
        public event RoutedEventHandler DeleteButtonClicked;

        /// <summary>
        /// 指定された拡大表示されるウィンドウの表示位置で、<see cref="ProposalItem"/>のインスタンスを生成します。
        /// </summary>
        /// <param name="zoomWindowLocation">拡大表示されるウィンドウの表示位置</param>
        public ProposalItem(DisplayLocation zoomWindowLocation)
        {
            this.InitializeComponent();
            // Registers the "Resources" data provider from this control's resources with
            // CultureResources; the cast gives null if that resource has a different type.
            CultureResources.AddResourceProvider(this.FindResource("Resources") as System.Windows.Data.ObjectDataProvider);
            ZoomWindowLocation = zoomWindowLocation;

            // The MouseLeave handler is attached here and again on the zoom window, so one handler
            // decides whether the pointer has left both.
            this.MouseEnter += new MouseEventHandler(ProposalItem_MouseEnter);
            this.MouseLeave += new MouseEventHandler(ProposalItem_MouseLeave);
            // 案件情報が設定されるまではマウスヒットテストを受け取らないよう制御する
            this.IsHitTestVisible = false;
        }

        /// <summary>
        /// 拡大マウスボタンアップ時にMy Image Gardenをアクティブ化して
        /// ザウルファイルを開きます
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private static void ZoomWnd_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The handler is static because the launch data is static, so it launches whatever
            // entry the last hovered item stored.
            LaunchMyImageGarden();
        }

        /// <summary>
        /// マウスポインタがコントロール上に乗る時に、VisualStateManagerから 
        /// このUser Controlに指定された「CustomMouseOver」Visual Stateにエンターする
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private static void ProposalItem_MouseEnter(object sender, MouseEventArgs e)
        {
            // Only ProposalItem instances attach this handler, so the cast is expected to succeed.
            var item = sender as ProposalItem;
            if (item._Information != null)
            {
                VisualStateManager.GoToState(item, "CustomMouseOver", true);
                // Hovering is what selects the entry that a later click on the control or on the
                // zoom window will launch.
                OriginalPath = item._Information.OriginalPath;
                LaunchMainAppInfo = item._Information.LaunchMainAppInfo;
                WorkMonth = item._Information.WorkMonth;
            }
        }

        /// <summary>
        /// sender が"this"の場合はマウスの動きが"zoomWindow"郭をでており、
        /// 拡大表示ウィンドウは開いている場合は拡大表示ウィンドウを閉じる。
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private void ProposalItem_MouseLeave(object sender, MouseEventArgs e)
        {
            // マウスポインタがuser controlから出た場合に、前のVisual Stateに戻る
            if (this._ZoomWindow != null && this._ZoomWindow.Visibility != Visibility.Collapsed)
            {
                var mouseOnWindows = false;
                // On leaving the control, the zoom window is hit-tested at the pointer; on leaving
                // the zoom window, the control is hit-tested. If the pointer is over the other
                // element, the window stays open.
                if (sender.Equals(this))
                {
                    var findWindow = this._ZoomWindow.InputHitTest(e.GetPosition(this._ZoomWindow));

                    mouseOnWindows = (findWindow != null) && findWindow.IsMouseOver;
                }
                else
                {
                    var findContents = this.InputHitTest(e.GetPosition(this));

                    mouseOnWindows = (findContents != null) && findContents.IsMouseOver;
                }

                // sender が"this"の場合、マウスの動きが"zoomWindow"郭をでているので、
                if (!mouseOnWindows)
                {
                    // With the field set to null, the next tooltip event builds a fresh window.
                    this._ZoomWindow.Close();
                    this._ZoomWindow = null;
                    VisualStateManager.GoToState(this, "Normal", true);
                } 
                else
                {
                    VisualStateManager.GoToState(this, "CustomMouseOver", true);
                }
            }
        }

        /// <summary>
        /// ボタンが押されたときに、表示モードの場合は My Image Garden を実行する
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // In delete mode a click on the body does nothing, and only the delete button acts.
            if (this.Mode == Mode.View)
            {
                LaunchMyImageGarden();
            }
        }

        /// <summary>
        /// 削除コントロールボタン押下時の処理
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private void DeleteButton_Click(object sender, RoutedEventArgs e)
        {
            // 拡大表示ウィンドウがいる場合は閉じる
            e.Handled = true;
            if ((this._ZoomWindow != null) && (this._ZoomWindow.Visibility != Visibility.Collapsed))
            {
                this._ZoomWindow.Close();
                this._ZoomWindow = null;
                VisualStateManager.GoToState(this, "Normal", true);
            }
            // Listeners receive this control as the sender.
            if (this.DeleteButtonClicked != null)
            {
                this.DeleteButtonClicked(this, e);
            }
        }

        /// <summary>
        /// 拡大表示されるウィンドウを表示する
        /// </summary>
        /// <param name="sender">イベント発火オブジェクト</param>
        /// <param name="e">イベントハンドラ情報</param>
        private void Button_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            // Marking the event handled keeps the normal tooltip from showing, and the zoom window
            // is shown in its place.
            e.Handled = true;
            if (this.Information != null)
            {
                // The window is built once and reused until a mouse-leave or a delete closes it;
                // in view mode a click on it launches the application.
                if (this._ZoomWindow == null)
                {
                    this._ZoomWindow = new View.Window.ZoomProposal();
                    if (this.Mode == Mode.View)
                    {
                        this._ZoomWindow.MouseLeftButtonUp += new MouseButtonEventHandler(ZoomWnd_MouseLeftButtonUp);
                    }
                    this._ZoomWindow.MouseLeave += new MouseEventHandler(ProposalItem_MouseLeave);
                    this._ZoomWindow.Owner = System.Windows.Window.GetWindow(this);
                }
                else if (this.Mode != Mode.View)
                {
                    // 削除モードの場合はクリック時の処理を削除
                    this._ZoomWindow.MouseLeftButtonUp -= new MouseButtonEventHandler(ZoomWnd_MouseLeftButtonUp);
                }
                // Long texts are cut to MAX_LENGTH - 1 characters, so a 300-character event name
                // is shown as its first 254 characters.
                var MAX_LENGTH = 255;
                var name = Information.EventName;
                if (!string.IsNullOrEmpty(name) && (name.Length > MAX_LENGTH))
                {
                    name = name.Substring(0, MAX_LENGTH - 1);
                }
                this._ZoomWindow.EventName.Text = name;
                var personName = new System.Text.StringBuilder();
                var personNameDisplay = "";
                foreach (var name1 in Information.PersonNames)
                {
                    personName.Append(name1);
                    personName.Append(LORRIVIO.Properties.Resources.RESX_SHOWCASE_DELIMITER_BETWN_NAMES);
                }
                // Each name is followed by the delimiter resource, so the last character is
                // dropped to shorten the delimiter after the final name.
                if (personName.Length > 0)
                {
                    personNameDisplay = personName.ToString(0, personName.Length - 1);
                }
                if (personNameDisplay.Length > MAX_LENGTH)
                {
                    personNameDisplay = personNameDisplay.Substring(0, MAX_LENGTH - 1);
                }
                this._ZoomWindow.PersonName.Text = personNameDisplay;
                // The stored month is converted to local time and formatted with the invariant
                // culture, so the year and month layout does not depend on the user's locale.
                this._ZoomWindow.EventPeriod.Text = Information.WorkMonth.ToLocalTime()
                    .ToString("yyyy/MM", System.Globalization.CultureInfo.InvariantCulture);
                //オリジナルイメージ画像をロード
                ImageBrush onemImgBrush = new ImageBrush(Source);
                onemImgBrush.Stretch = Stretch.Uniform;
                // Without a thumbnail the image area is left unfilled.
                if (Source != null)
                {
                    //リフレクションブラシをオリジナルイメージで描画ブラシを作成
                    SpecularImageForRecord specularImage = new SpecularImageForRecord();
                    // The height holds the image, its mirror copy and the gap between them, so a
                    // 100-pixel-high image gives 2 × 100 + 1 = 201.
                    specularImage.SpecularDistance = 1;
                    specularImage.Width = onemImgBrush.ImageSource.Width;
                    specularImage.Height = onemImgBrush.ImageSource.Height * 2 + specularImage.SpecularDistance;
                    specularImage.BaseImage = onemImgBrush;
                    //リフレクションブラシはvisualブラシで
                    VisualBrush refImgBrush = new VisualBrush(specularImage);
                    // Scales the brush content by 1.9 around its top centre, the relative point
                    // (0.5, 0).
                    refImgBrush.RelativeTransform = new ScaleTransform(1.9, 1.9, 0.5, 0);
                    refImgBrush.Stretch = Stretch.Uniform;
                    refImgBrush.AlignmentX = AlignmentX.Center;
                    refImgBrush.AlignmentY = AlignmentY.Top;
                    this._ZoomWindow.PropotialImage.Fill = refImgBrush;
                }
                // The anchor is the control's centre in screen coordinates, converted by
                // Graphics.DeviceToLogicalPoint before it is used for the window's Left and Top.
                var mouseLocation = Graphics.DeviceToLogicalPoint(this,
                    this.PointToScreen(new Point(this.Width / 2, this.Height / 2)));
                // Left placements shift the window left by the canvas width, and top placements
                // shift it up by the canvas height. Example: with the centre at (500, 300) and a
                // 400 × 300 canvas, LeftTop gives Left 100, Top 0, and RightBottom gives Left 500,
                // Top 300.
                var margineWidth = (ZoomWindowLocation == DisplayLocation.LeftTop
                    || ZoomWindowLocation == DisplayLocation.LeftBottom)
                    ? -this._ZoomWindow.RootCanvas.Width : 0;
                var margineHeight = (ZoomWindowLocation == DisplayLocation.LeftTop
                    || ZoomWindowLocation == DisplayLocation.RightTop)
                    ? -this._ZoomWindow.RootCanvas.Height : 0;
                this._ZoomWindow.Left = mouseLocation.X + margineWidth;
                this._ZoomWindow.Top = mouseLocation.Y + margineHeight;
                this._ZoomWindow.Show();
            }
        }

        /// <summary>
        /// My Image Gardenを実行する
        /// </summary>
        private static void LaunchMyImageGarden()
        {
            // When the application is not installed, the main window is closed instead of
            // launching anything.
            if (!MyImageGarden.IsInstalled)
            {
                // Image Gardenがインストールされていない場合はメインウィンドウを閉じる
                System.Windows.Application.Current.MainWindow.Close();
                return;
            }

            // Passes the shared static launch data along with the printer and scanner names from
            // settings.
            MyImageGarden.Execute(LaunchMainAppInfo, Settings.QuickMenu.PrinterName, Settings.QuickMenu.ScannerName, OriginalPath);

            var elapsedTime = DateTime.UtcNow;

            // Picks a survey bucket by how far the current UTC time lies past the work month:
            // within 12 months gives First, within 24 Second, within 36 Third, within 60 Fifth,
            // and beyond that nothing is recorded. Example: a work month 30 months ago is past 24
            // but within 36, so Third is recorded.
            if (elapsedTime.CompareTo(WorkMonth.AddMonths(12)) <= 0)
            {
                Controller.MarkShowcaseWorkListClick(Selnevel.QuickMenu.ManagedWrapper.Survey.Article.ShowcaseListClick.First);
            }
            else if (elapsedTime.CompareTo(WorkMonth.AddMonths(24)) <= 0)
            {
                Controller.MarkShowcaseWorkListClick(Selnevel.QuickMenu.ManagedWrapper.Survey.Article.ShowcaseListClick.Second);
            }
            else if (elapsedTime.CompareTo(WorkMonth.AddMonths(36)) <= 0)
            {
                Controller.MarkShowcaseWorkListClick(Selnevel.QuickMenu.ManagedWrapper.Survey.Article.ShowcaseListClick.Third);
            }
            else if (elapsedTime.CompareTo(WorkMonth.AddMonths(60)) <= 0)
            {
                Controller.MarkShowcaseWorkListClick(Selnevel.QuickMenu.ManagedWrapper.Survey.Article.ShowcaseListClick.Fifth);
            }
        }
    }

}
