/*
 * A WPF grid that stacks two image rectangles and, while the pointer rests on it, plays mouse-over
 * animations. For a work image, three preview rectangles cross-fade in sequence and an information
 * panel then fades in; for a calendar image, only the panel fades in. Outside timers call the two
 * public Tick handlers to start playback, and the storyboards they use are built on Loaded. On
 * mouse leave, playback pauses and, when BlackOutAfterMouseLeave is set, a one-second timer fades
 * the mouse-over canvas out unless a BeginBlackoutAnimation subscriber cancels it. Shared boolean
 * flags tie these paths together, and ClearMouseOverInformations resets most of them, while
 * assigning WorkListFileInformation builds the preview brushes and the panel texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Selnevel.QuickMenu.Language.Cultures;
using Selnevel.QuickMenu.Showcase.Transition;
using System.Windows.Threading;
using Selnevel.QuickMenu.Common.Control;

namespace Selnevel.QuickMenu.Showcase.View.Control
{
    /// <summary>
    /// TransitionGridクラスはプロポーザル画像＆カレンダー画像切替アニメーショングリッドです。
    /// </summary>
    public partial class TransitionGrid : Grid
    {
        /// <summary>
        /// True while the pointer counts as over the grid. The tick handlers play animations only
        /// while it is true, and the blackout tick runs only while it is false; inside this class
        /// it is only ever cleared, in Button_MouseLeave.
        /// </summary>
        public bool _IsMouseOver;

        /// <summary>
        /// Set on mouse leave when the work storyboard was paused before it reached its end, so
        /// ResumeMouseOverWorkAnimation can continue it. ClearMouseOverInformations,
        /// ResumeMouseOverWorkAnimation, the blackout tick and PreviewDrawingImage reset it to
        /// false.
        /// </summary>
        public bool _IsMouseOverAnimationPausing;

        /// <summary>
        /// MouseLeaveブラックアウト機能を利用するかどうかを表す値を取得または設定します。
        /// </summary>
        public bool BlackOutAfterMouseLeave
        {
            get;
            set;
        }

        /// <summary>
        /// Becomes true once the leave blackout storyboard has begun. While true, Button_MouseLeave
        /// skips its pause branch and CanChangePlayingState returns false;
        /// ClearMouseOverInformations and a cancelled blackout reset it.
        /// </summary>
        public bool _IsMouseLeaveBlackOut;

        public bool CanChangePlayingState
        {
            get
            {
                // False while a blackout is running, and also false when the blackout feature is
                // on and a work animation sits paused. For example, BlackOutAfterMouseLeave = true
                // with pausing = true gives false; with the feature off, only the blackout flag
                // decides.
                return (!this.BlackOutAfterMouseLeave || !this._IsMouseOverAnimationPausing) && !this._IsMouseLeaveBlackOut;
            }
        }

        /// <summary>
        /// マウスオーバーキャンバスの背景ブラシを取得または設定します。
        /// </summary>
        public Brush GridBackground
        {
            get
            {
                // Passes straight through to CanvasForMouseOver, which is also the element whose
                // opacity the blackout storyboard fades from 1 to 0.
                return this.CanvasForMouseOver.Background;
            }
            set
            {
                this.CanvasForMouseOver.Background = value;
            }
        }

        /// <summary>
        /// Icons loaded from application resources when the grid is constructed. The proposal tick
        /// shows the work icon in MouseOverIcon and the calendar tick shows the calendar icon, so
        /// each switch reuses an already loaded bitmap.
        /// </summary>
        private BitmapImage OverWorkshop = new BitmapImage(new Uri("pack://application:,,,/CNQMSWCS;component/Resources/Showcase_OverWorkshop_R.png"));
        private BitmapImage OverCalender = new BitmapImage(new Uri("pack://application:,,,/CNQMSWCS;component/Resources/Showcase_OverCalendar_R.png"));

        /// <summary>
        /// TransitionGridの新しいインスタンスを初期化します。
        /// </summary>
        public TransitionGrid()
        {
            InitializeComponent();
            // Registers the ObjectDataProvider declared under the key "Resources" in the XAML with
            // CultureResources. The as cast yields null if that resource has some other type.
            CultureResources.AddResourceProvider(this.FindResource("Resources") as ObjectDataProvider);
            // The storyboards and the empty image fills are created only on Loaded. Until the grid
            // has loaded, the storyboard fields are null, so callers must not reach methods that
            // use them, such as ClearMouseOverInformations or PreviewDrawingImage, before then.
            this.Loaded += new RoutedEventHandler(TransitionCanvas_Loaded);
        }

        /// <summary>
        /// At most one timer exists at a time, because StartMouseLeaveBlackOutTimer stops and drops
        /// any previous one before it creates a new one.
        /// </summary>
        private DispatcherTimer _MouseLeaveBlackOutTimer;
        /// <summary>
        /// Non-null only while the loading spinner runs, so the field also serves as the running
        /// flag for BeginLoadingAnimation and StopLoadingAnimation.
        /// </summary>
        private Storyboard _LoadingStoryboard;
        /// <summary>
        /// Built in the Loaded handler. When the work storyboard completes, its handler starts the
        /// normal fade-in, so a work hover plays both storyboards in a chain.
        /// </summary>
        public Storyboard _MouseOverWorkAnimation;
        public Storyboard _MouseOverNormalAnimation;
        public Storyboard _MouseOverBlackoutAnimation;
        /// <summary>マウスカーソルが乗った直後１回だけ発生するイベントです。</summary>
        public event Action<TransitionGrid> MouseMoveJustBefore;

        /// <summary>
        /// Clickのイベントを管理します
        /// </summary>
        public event Action<object> Click;

        /// <summary>
        /// BeginBlackoutAnimationのイベントを管理します
        /// </summary>
        public event Action<BlackoutEventArgs> BeginBlackoutAnimation;

        /// <summary>
        /// BlackoutAnimationCompletedのイベントを管理します
        /// </summary>
        public event Action BlackoutAnimationCompleted;

        void TransitionCanvas_Loaded(object sender, RoutedEventArgs e)
        {
            // ForegroundRect and BackgroundRect wrap the actual Rectangle shapes as their Child. A
            // child of any other type makes the cast null and the next line throws.
            var forgroundImage = ForegroundRect.Child as System.Windows.Shapes.Rectangle;
            var backgroundImage = BackgroundRect.Child as System.Windows.Shapes.Rectangle;

            forgroundImage.Fill = new ImageBrush();
            backgroundImage.Fill = new ImageBrush();

            // The three preview rectangles are handed over in stage order, so state1 shows first
            // and state3 ends fully visible.
            _MouseOverWorkAnimation = this.CreateProposalMouseOverAnimation(
                RectForMouseOverState1,
                RectForMouseOverState2,
                RectForMouseOverState3);
            // Chains the work sequence to the information fade-in; see
            // MouseOverWorkAnimation_Completed.
            _MouseOverWorkAnimation.Completed += new EventHandler(
                MouseOverWorkAnimation_Completed);

            _MouseOverNormalAnimation = this.CreateNormalMouseOverAnimation(CanvasForMouseOverInfo);
            _MouseOverNormalAnimation.Completed += new EventHandler(
                _MouseOverNormalAnimation_Completed);

            _MouseOverBlackoutAnimation = this.CreateMouseOverBlackoutAnimation(CanvasForMouseOver);
            _MouseOverBlackoutAnimation.Completed += new EventHandler(
                MouseOverBlackoutAnimation_Completed);
        }

        private void Button_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Raised on every preview mouse move over the button and invoked with no null check,
            // so a handler must be attached before the pointer moves over it.
            this.MouseMoveJustBefore(this);
        }

        private void Button_MouseLeave(object sender, MouseEventArgs e)
        {
            // Hides the information panel at once on every leave, whatever the animation state.
            if (CanvasForMouseOverInfo.Visibility != Visibility.Hidden)
            {
                CanvasForMouseOverInfo.Visibility = Visibility.Hidden;             // ポップアップはもう消してください
            }

            // Runs only when the pointer was marked as over and no leave blackout is already
            // fading, so a second leave during a blackout changes nothing but the over flag.
            if (this._IsMouseOver && !this._IsMouseLeaveBlackOut)
            {
                // マウスが真上に存在した時
                this._MouseOverWorkAnimation.Pause();
                // Both storyboards are paused rather than stopped so a later Resume can continue
                // from the same frame. Clearing the normal-completed flag makes the next proposal
                // tick replay the panel fade.
                this._MouseOverNormalAnimation.Pause();
                this._IsMouseOverNormalAnimationCompleted = false;

                // プロポーザル画像のマウスオーバーアニメーション終了の有無で
                // マウスオーバーアニメーション終了の有無を決定しています
                // なのでプロポーザル画像のマウスオーバーアニメーションが終わった状態では
                // マウスオーバーアニメーション終了状態であるとします
                if (_IsMouseOverProposalAnimationCompleted)
                {
                    // For example, leaving half a second into the 1.5-second work sequence sets
                    // pausing to true; leaving after it has completed sets it to false.
                    this._IsMouseOverAnimationPausing = false;
                }
                else
                {
                    this._IsMouseOverAnimationPausing = true;
                }

                // With the feature on, state is kept until the one-second timer decides on a
                // blackout. Otherwise the grid is reset right away.
                if (this.BlackOutAfterMouseLeave == true)
                {
                    // 設定を読んで ここにくるとそれはtrue
                    this.StartMouseLeaveBlackOutTimer();
                }
                else
                {
                    this._IsMouseLeaveBlackOut = false;
                    // When the upcoming image type is Proposal or BlackOut, both rectangles and
                    // all mouse-over state are left untouched; for any other type, both rectangles
                    // are made visible and the mouse-over state is cleared.
                    if (Manager.NextImageType != ImageType.Proposal && Manager.NextImageType != ImageType.BlackOut)
                    {
                        this.BackgroundRect.Visibility = System.Windows.Visibility.Visible;
                        this.ForegroundRect.Visibility = System.Windows.Visibility.Visible;
                        ClearMouseOverInformations();
                    }
                }
            }

            // Cleared in every case, including when the branch above is skipped.
            this._IsMouseOver = false;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Invoked without a null check, so a Click handler must be attached before the button
            // can be clicked.
            this.Click(sender);
        }

        /// <summary>
        /// マウスリーブ後のブラックアウトタイマーを開始します。
        /// </summary>
        private void StartMouseLeaveBlackOutTimer()
        {
            // Stopping first means repeated leaves restart the one-second delay instead of
            // stacking timers. For example, if the pointer leaves, comes back and leaves again
            // within a second, only the second timer ticks, one second after the second leave.
            StopMouseLeaveBlackOutTimer();

            this._MouseLeaveBlackOutTimer = new DispatcherTimer();
            // A fresh timer is created on every start. Its single tick stops and drops it through
            // StartBlackoutTimer_Tick.
            this._MouseLeaveBlackOutTimer.Interval = TimeSpan.FromSeconds(1.0);
            this._MouseLeaveBlackOutTimer.Tick += new EventHandler(StartBlackoutTimer_Tick);
            this._MouseLeaveBlackOutTimer.Start();
        }

        /// <summary>
        /// 使われているタイマーをすべて止め起動に利用したインスタンスを解放します。
        /// </summary>
        private void StopMouseLeaveBlackOutTimer()
        {
            // Does nothing when no timer exists, so callers need not check. Setting the field to
            // null lets the next start create a new instance.
            if (this._MouseLeaveBlackOutTimer != null)
            {
                this._MouseLeaveBlackOutTimer.Stop();
                this._MouseLeaveBlackOutTimer = null;
            }
        }

        private void MouseOverWorkAnimation_Completed(object sender, EventArgs e)
        {
            // The storyboard uses FillBehavior.Stop, so on completion the rectangle opacities fall
            // back to their base values. UpdateMouseOverImage(true, true) sets those base values
            // to the final frame (state3 at 1, panel at 1) so the end state stays visible, and the
            // panel fade-in then starts.
            this._IsMouseOverProposalAnimationCompleted = true;
            this.UpdateMouseOverImage(true, true);
            this._MouseOverNormalAnimation.Begin();
        }

        private void _MouseOverNormalAnimation_Completed(object sender, EventArgs e)
        {
            // FillBehavior.Stop would drop the panel back to its base opacity. Setting the
            // completed base values keeps the panel at opacity 1 and marks the fade as done, so
            // the next proposal tick does not replay it.
            this._IsMouseOverNormalAnimationCompleted = true;
            this.UpdateMouseOverImage(false, true);
        }

        /// <summary>
        /// When the blackout ends, the canvas opacity snaps back to its base value because of
        /// FillBehavior.Stop. BlackoutAnimationCompleted subscribers are notified in both branches;
        /// only the rectangle restore and the clear depend on the next image type.
        /// </summary>
        private void MouseOverBlackoutAnimation_Completed(object sender, EventArgs e)
        {
            // ブラックアウトアニメーション中にProposalやBlackOutに切り替わった事象が起こり
            //アニメーションが止まった場合外部に通知しません
            if (Manager.NextImageType == ImageType.Proposal || Manager.NextImageType == ImageType.BlackOut)
            {   // nop
            }
            else
            {
                this.BackgroundRect.Visibility = System.Windows.Visibility.Visible;
                this.ForegroundRect.Visibility = System.Windows.Visibility.Visible;
                ClearMouseOverInformations();
            }

            if (this.BlackoutAnimationCompleted != null)
            {
                this.BlackoutAnimationCompleted();
            }
        }

        /// <summary>
        /// マウスにより表示される画像及びすべてのマウスオーバーに反応するUIに関わるアニメーションを止めること意味したメソッドです。
        /// </summary>
        private void ClearMouseOverInformations()
        {
            //文字を消去
            EventDate.Text = String.Empty;
            // The panel texts are emptied here and rebuilt only by the WorkListFileInformation
            // setter.
            EventName.Text = String.Empty;

            this._MouseOverWorkAnimation.Stop();
            // Stop ends the clocks, and Remove also detaches them from the target rectangles, so
            // nothing in the storyboard keeps holding their opacities.
            this._MouseOverWorkAnimation.Remove();
            this._MouseOverNormalAnimation.Stop();

            this._MouseOverBlackoutAnimation.Stop();

            // Resetting this makes the next ResumeMouseOverWorkAnimation call Begin instead of
            // Resume.
            this._WasMouseOverWorkAnimationBegun = false;

            this.StopMouseLeaveBlackOutTimer();

            this._IsMouseLeaveBlackOut = false;

            this._IsMouseOverAnimationPausing = false;

            // UpdateMouseOverImage(true, false) sets all three preview rectangles and the panel to
            // opacity 0. The two completion flags are left as they are; PreviewDrawingImage clears
            // them itself before calling in.
            this.UpdateMouseOverImage(true, false);
        }

        /// <summary>
        /// このトランジション画像を次の画像を遷移する前に読んでください
        /// 次の画像がプロポーザル画像の場合
        /// マウスオーバー画像が変更されうる要素を利用できない状態にします
        /// </summary>
        public void PreviewDrawingImage()
        {
            //プロポーザル画像のアニメーションを強制的に止めます
            this._IsMouseOverNormalAnimationCompleted = false;
            // Clearing both completion flags makes the next proposal tick play the whole
            // three-stage sequence again instead of only the panel fade.
            this._IsMouseOverProposalAnimationCompleted = false;
            //アニメーション監視を一時的に止めます
            this._IsMouseOverAnimationPausing = false;

            // アニメーションを止めます
            // マウスオーバー情報を消去します
            this.ClearMouseOverInformations();
        }

        /// <summary>
        /// プロポーザル画像のマウスオーバーアニメーションを発生させる要因となる
        /// タイマーが有効になったときに起動されるイベント
        /// </summary>
        /// <param name="sender">起動する要因となったタイマー</param>
        /// <param name="e">引数</param>
        public void MouseOverProposalAnimationBeginTimer_Tick(object sender, EventArgs e)
        {
            // Must be raised by a DispatcherTimer, because a null sender would throw on Stop.
            // Stopping first turns the timer into a one-shot trigger.
            DispatcherTimer dt = sender as DispatcherTimer;

            dt.Stop();

            //再生処理
            if (this._IsMouseOver && this._WorkListFileInformation != null)
            {
                // Stores the current work information on the button so it travels with the button
                // as its Tag.
                MouseOverButton.Tag = _WorkListFileInformation;
                this.MouseOverIcon.Source = OverWorkshop;
                this.CanvasForMouseOverInfo.Visibility = Visibility.Visible;

                this.ProposalInformations.Visibility = Visibility.Visible;

                // If the sequence has not finished, Begin restarts it from time zero, whether it
                // was paused or never started. Once it has finished, only the panel fade is
                // replayed, and only if it did not complete before.
                if (!this._IsMouseOverProposalAnimationCompleted)
                {
                    // プロポーザル画像のマウスオーバー情報が表示されるアニメーションが
                    // 完了していないときにもう一度マウスオーバー状態になっても
                    // マウスオーバー情報がみられなくならないようにします。
                    this._MouseOverWorkAnimation.Begin();
                    this._WasMouseOverWorkAnimationBegun = true;
                }
                else
                {
                    // プロポーザル画像のマウスオーバー情報がみられる状態でも
                    // カレンダー画像のマウスオーバー情報が中途半端な表示になる可能性があるので
                    // _IsMouseOverNormalAnimationCompleted属性を監視してアニメーション再生を再参照
                    if (!this._IsMouseOverNormalAnimationCompleted)
                    {
                        _MouseOverNormalAnimation.Begin();
                    }
                }
            }
        }

        /// <summary>
        /// カレンダー画像のマウスオーバーアニメーションを発生させる要因となる
        /// タイマーが有効になったときに起動されるイベント
        /// </summary>
        /// <param name="sender">起動する要因となったタイマー</param>
        /// <param name="e">引数</param>
        public void MouseOverNormalAnimationBeginTimer_Tick(object sender, EventArgs e)
        {
            // Same one-shot pattern as the proposal tick. The sender must be a DispatcherTimer.
            DispatcherTimer dt = sender as DispatcherTimer;

            dt.Stop();

            if (this._IsMouseOver)
            {
                this.MouseOverIcon.Source = OverCalender;
                this.CanvasForMouseOverInfo.Visibility = Visibility.Visible;

                // Hides the work-only details so the panel shows only the calendar information.
                // The preview rectangles are not changed on this path.
                this.ProposalInformations.Visibility = Visibility.Hidden;

                this._MouseOverNormalAnimation.Begin();
            }
        }

        /// <summary>
        /// タイマーが有効になった場合に発生されるイベントです。
        /// ブラックアウト機能を開始されるのが主な目的です。
        /// </summary>
        /// <param name="sender">イベントを発生させたオブジェクト</param>
        /// <param name="e">渡されたオブジェクト</param>
        private void StartBlackoutTimer_Tick(object sender, EventArgs e)
        {
            // The timer is dropped first, so this handler runs once per leave.
            this.StopMouseLeaveBlackOutTimer();

            // If the pointer has come back during the one-second delay, nothing happens.
            if (this._IsMouseOver == false)
            {
                // ブラックアウトアニメーションが発生する前にセットしたデリゲートを起動するです
                // デリゲートを伝達したオブジェクト内で
                // ブラックアウトアニメーションを終了する意思表示がされた場合Cancelされます
                if (this.BeginBlackoutAnimation != null)
                {
                    // A fresh argument object is created for each tick. Any handler may set
                    // Cancel, and the value read afterwards is whatever it holds once every
                    // attached handler has run.
                    BlackoutEventArgs countArg = new BlackoutEventArgs();
                    this.BeginBlackoutAnimation(countArg);

                    if (countArg.Cancel)
                    {
                        // A cancelled blackout gives the same reset as a leave with the blackout
                        // feature turned off.
                        this._IsMouseLeaveBlackOut = false;
                        if (Manager.NextImageType != ImageType.Proposal && Manager.NextImageType != ImageType.BlackOut)
                        {
                            this.BackgroundRect.Visibility = System.Windows.Visibility.Visible;
                            this.ForegroundRect.Visibility = System.Windows.Visibility.Visible;
                            ClearMouseOverInformations();
                        }
                        return;
                    }
                }

                // Fades CanvasForMouseOver from 1 to 0 over one second. The completion flags are
                // cleared so the next hover replays both storyboards from the beginning.
                this._MouseOverBlackoutAnimation.Begin();

                this._IsMouseLeaveBlackOut = true;
                this._IsMouseOverAnimationPausing = false;
                this._IsMouseOverNormalAnimationCompleted = false;
                this._IsMouseOverProposalAnimationCompleted = false;
            }
        }

        /// <summary>
        /// アニメーションをさせないブランクのあいだ
        /// ローディングアニメーションを開始させます
        /// </summary>
        public void BeginLoadingAnimation()
        {
            // Calling again while the spinner runs does nothing, so the storyboard and the bitmap
            // are built only once per start and stop cycle.
            if (this._LoadingStoryboard == null)
            {
                // アニメーションのオペレーション
                this._LoadingStoryboard = new Storyboard();
                // アニメーションのためのイメージ
                BitmapImage loadImage = new BitmapImage(
                    new System.Uri("pack://application:,,,/CNQMSWCS;component/Resources/Showcase_LoadAnimationIcon.png"));

                // イメージは画像と同じ大きさになります
                LoadingImage.Width = loadImage.PixelWidth;
                LoadingImage.Height = loadImage.PixelHeight;
                LoadingImage.Source = loadImage;

                // アニメーションの設定
                DoubleAnimation loadAnimation =
                    new DoubleAnimation(
                           0, // 0 から始める
                           (360 - 1), // 360度になる寸前の値を設定します
                           new Duration(TimeSpan.FromSeconds(1.5)),//1.5秒でLoadingImageの回転角を359度にする
                           FillBehavior.Stop //アニメーション終了は値を止める
                           );


                //アニメーション繰り返しの設定
                //無限に繰り返す
                loadAnimation.RepeatBehavior = RepeatBehavior.Forever;

                //ラウンドアニメーションを追加
                this._LoadingStoryboard.Children.Add(loadAnimation);
                //アニメーションさせるオブジェクトを指定
                Storyboard.SetTarget(loadAnimation, LoadingImage);
                //アニメーションさせるオブジェクトの名前を指定
                Storyboard.SetTargetName(loadAnimation, LoadingImage.Name);
                //アニメーションさせるプロパティを指定
                //この場合、LoadingImageオブジェクトのRenderTransform内にある
                //RotateTransformオブジェクトの
                //Angleプロパティを対象オブジェクトのプロパティとして対象
                Storyboard.SetTargetProperty(loadAnimation,
                                             new PropertyPath(
                                                 "(0).(1)[0].(2)",//該当オブジェクトのプロパティを表現
                                                 UIElement.RenderTransformProperty,//LoadingImageオブジェクトのRenderTransformプロパティ
                                                 TransformGroup.ChildrenProperty,//RenderTransfフォームグループ内にあるプロパティ
                                                 RotateTransform.AngleProperty//Angleプロパティ
                                             )
                                            );

                // アニメーションを始める前に表示プロパティをVisibleにします
                LoadingImageGrid.Visibility = Visibility.Visible;

                //アニメーションを開始します
                this._LoadingStoryboard.Begin();
            }
        }

        /// <summary>
        /// ローディングアニメーションを停止させます
        /// </summary>
        public void StopLoadingAnimation()
        {
            if (this._LoadingStoryboard != null)
            {
                // 表示プロパティをCollapsedにしてから、アニメーションを止めます
                LoadingImageGrid.Visibility = Visibility.Collapsed;
                // Dropping the storyboard and the image source means the next
                // BeginLoadingAnimation reloads the bitmap and builds a new storyboard.
                this._LoadingStoryboard.Stop();
                this._LoadingStoryboard = null;
                this.LoadingImage.Source = null;
            }
        }

        #region 取得または格納可能パブリック メソッド

        /// <summary>
        /// プロポーザル画像のマウスオーバーアニメーションを再開させます。
        /// </summary>
        public void ResumeMouseOverWorkAnimation()
        {
            // Resume only acts on a storyboard that has been begun, so a storyboard that has never
            // started, or that was reset through ClearMouseOverInformations, is started with Begin
            // instead.
            if (this._WasMouseOverWorkAnimationBegun)
            {
                // 一時停止した場合には再内部はこの方法しかありません
                this._MouseOverWorkAnimation.Resume();
            }
            else
            {
                // １度もマウスオーバーアニメーションを再生していない場合はこの方法を利用します
                this._MouseOverWorkAnimation.Begin();
            }
            this._IsMouseOverAnimationPausing = false;
        }

        /// <summary>
        /// マウスオーバーアニメーション中で利用されるマウスオーバー表示イメージの
        /// 取得、格納を行います。
        /// </summary>
        /// <param name="IsAnimationCompleted">
        /// マウスオーバーイメージが最終状態にある場合には値Trueを
        /// アニメーション中の中途半端な表示状態時には値Falseを格納してください。
        /// </param>
        /// <param name="IsWorkImage">
        /// プロポーザル画像を対象にする場合は値Trueを
        /// カレンダー画像を対象にする場合には値Falseを格納してください。
        /// </param>
        public void UpdateMouseOverImage(bool IsWorkImage, bool IsAnimationCompleted)
        {
            // Sets the base opacities that show once a FillBehavior.Stop storyboard lets go.
            // (work, done) and (calendar, done) give state3 at 1 and the panel at 1; (work, not
            // done) gives everything at 0; (calendar, not done) gives state1 at 1 and the panel at
            // 0.
            if (IsWorkImage)
            {
                //プロポーザル画像を操作対象としている場合
                if (IsAnimationCompleted)
                {
                    //マウスオーバー情報表示アニメーションが完了後は
                    //プロポーザル画像のマウスオーバー情報表示を利用し
                    //カレンダー画像のマウスオーバー情報表示を利用しないようにします
                    this.RectForMouseOverState1.Opacity = 0.0;
                    this.RectForMouseOverState2.Opacity = 0.0;
                    this.RectForMouseOverState3.Opacity = 1.0;

                    //マウスオーバー情報はプロポーザル画像を対象にした場合は
                    //情報表示を利用するようにします
                    this.CanvasForMouseOverInfo.Opacity = 1.0;
                }
                else
                {
                    //マウスオーバー情報表示アニメーション完了前は
                    //プロポーザル画像のマウスオーバー情報表示を利用し
                    //カレンダー画像のマウスオーバー表示を利用しないようにします
                    this.RectForMouseOverState1.Opacity = 0.0;
                    this.RectForMouseOverState2.Opacity = 0.0;
                    this.RectForMouseOverState3.Opacity = 0.0;

                    //マウスオーバー情報はプロポーザル画像を対象にした場合は
                    //情報表示を利用するようにします
                    this.CanvasForMouseOverInfo.Opacity = 0.0;
                }
            }
            else
            {
                //カレンダー画像を操作対象にしている場合
                if (IsAnimationCompleted)
                {
                    //マウスオーバー情報表示アニメーションが完了したあとなので
                    //マウスオーバー情報の表示状態を変化させることなく
                    //プロポーザル画像のマウスオーバー情報表示を利用し
                    //カレンダー画像のマウスオーバー情報表示を利用しないようにします。
                    this.RectForMouseOverState1.Opacity = 0.0;
                    this.RectForMouseOverState2.Opacity = 0.0;
                    this.RectForMouseOverState3.Opacity = 1.0;

                    this.CanvasForMouseOverInfo.Opacity = 1.0;
                }
                else
                {
                    //マウスオーバー情報表示アニメーション完了前なので
                    //プロポーザル画像のマウスオーバー情報表示を利用し
                    //カレンダー画像のマウスオーバー情報表示を利用しないようにします
                    this.RectForMouseOverState1.Opacity = 1.0;
                    this.RectForMouseOverState2.Opacity = 0.0;
                    this.RectForMouseOverState3.Opacity = 0.0;

                    this.CanvasForMouseOverInfo.Opacity = 0.0;
                }
            }
        }

        /// <summary>
        /// マウスオーバー画像の表示状態を設定します。
        /// </summary>
        /// <param name="visibility">設定する表示状態</param>
        public void SetMouseOverImageVisibility(Visibility visibility)
        {
            // Applies one value to all three preview rectangles, so they are shown or hidden
            // together.
            this.RectForMouseOverState1.Visibility = visibility;
            this.RectForMouseOverState2.Visibility = visibility;
            this.RectForMouseOverState3.Visibility = visibility;
        }

        /// <summary>
        /// マウスオーバー画像を指定したブラシで塗りつぶします。
        /// </summary>
        /// <param name="brush">塗りつぶしに利用するブラシ</param>
        public void FillMouseOverImage(Brush brush)
        {
            // Replaces the brushes that the WorkListFileInformation setter built; the setter
            // overwrites them again on its next assignment.
            this.RectForMouseOverState1.Fill = brush;
            this.RectForMouseOverState2.Fill = brush;
            this.RectForMouseOverState3.Fill = brush;
        }

        /// <summary>
        /// Public backing field that the proposal tick checks for null. Assigning it directly skips
        /// the brush and text building done by the property setter.
        /// </summary>
        public WorkListFileInformation _WorkListFileInformation;

        /// <summary>
        /// プロポーザル画像を表示している場合にこの属性を利用し
        /// プロポーザル画像の描画に利用した情報を参照できます
        /// </summary>
        public WorkListFileInformation WorkListFileInformation
        {
            get
            {
                return this._WorkListFileInformation;
            }
            // The value is stored before the checks, so a null or deleted entry still replaces the
            // previous one.
            set
            {
                // 格納属性を更新します
                this._WorkListFileInformation = value;

                // プロポーザル画像がnull状態の場合
                // 画像を含んでいない場合などここで処理を終了しています
                if (this._WorkListFileInformation == null
                    || this._WorkListFileInformation.IsDeleted == true)
                {
                    // Returning here leaves the preview rectangles and panel texts as they were
                    // last built.
                    return;
                }

                // 利用するブラシを作ったらマウスオーバーする矩形にぶち込みます
                // 矩形のサイズにストレッチします（サスペークトラテオ）
                ImageBrush brush = new ImageBrush(this._WorkListFileInformation.WorkFileInformation.ImageData);

                // Three variants for the three stages: tilted by 10 with no camera offset, flat,
                // and flat with the camera moved and the picture shifted up.
                this.ConvertResultImage(this.RectForMouseOverState1, brush);
                this.ConvertResultImageFront(this.RectForMouseOverState2, brush);
                this.ConvertResultImageFrontZoom(this.RectForMouseOverState3, brush);

                // Length cap for the event name and the joined person names.
                int EventMax = 255;
                // 表示している画像がプロポーザル画像の場合にはマウスオーバーした際に
                // マウスオーバー情報表示に情報を表示しなければなりprていません
                // そのためのパッキング容器とプロポーザル画像表示情報に関わる
                // 情報の解析及びマウスオーバー情報表示の準備

                // 制作月
                EventDate.Text = _WorkListFileInformation.WorkMonth.ToLocalTime().ToString("yyyy/MM", System.Globalization.CultureInfo.InvariantCulture);

                string eventNameCache = String.Empty;
                // Appending to an empty string turns a null EventName into an empty string, so
                // EventName.Text is always assigned.
                eventNameCache += _WorkListFileInformation.EventName;
                if (eventNameCache != null)
                {
                    // Keeps at most 255 characters. For example, a 300-character name becomes its
                    // first 255 characters and a 10-character name is unchanged.
                    eventNameCache = eventNameCache.Substring(0, (eventNameCache.Length < EventMax) ? eventNameCache.Length : EventMax);
                    // イベント名
                    EventName.Text = eventNameCache;
                }

                //プロポーザル結合文字列
                StringBuilder names = new StringBuilder();
                //プロポーザル結合文字列
                string catchNames = String.Empty;
                //プロポーザルに所属するユーザ名に対応したループ
                foreach (string name in this._WorkListFileInformation.PersonNames)
                {
                    //プロポーザル結合文字列にプロポーザルに所属するユーザ名を結合し
                    names.Append(name);
                    //プロポーザル結合文字列にプロポーザルユーザ結合文字列を結合します
                    names.Append(LORRIVIO.Properties.Resources.RESX_SHOWCASE_DELIMITER_BETWN_NAMES);
                }
                //プロポーザルに所属しているユーザが存在するならば
                if (0 < names.Length)
                {
                    //プロポーザル文字列結合時に不確実な余谷を取り除きます
                    catchNames = names.ToString(0, names.Length - 1);
                }

                // 文字列はすべて255文字（UNICODE）を最大値します
                if (catchNames.Length > EventMax)
                {
                    // Over the cap, the names are cut to 254 characters (EventMax - 1). For
                    // example, 300 characters become 254, one fewer than the event name keeps.
                    catchNames = catchNames.Substring(0, EventMax - 1);
                }

                // プロポーザル情報ユーザ名リストをマウスオーバー情報表示に反映します
                PersonNames.Text = catchNames;
            }
        }

        #endregion 取得または格納可能パブリック メソッド

        /// <summary>
        /// Tells ResumeMouseOverWorkAnimation whether the storyboard has clocks to resume. It is
        /// set when the proposal tick begins the sequence and cleared by
        /// ClearMouseOverInformations.
        /// </summary>
        private Boolean _WasMouseOverWorkAnimationBegun;

        /// <summary>
        /// Set when the panel fade completes. Mouse leave, PreviewDrawingImage and the blackout
        /// tick clear it so the fade can be replayed.
        /// </summary>
        private Boolean _IsMouseOverNormalAnimationCompleted;

        /// <summary>
        /// Set when the three-stage sequence completes. It decides on leave whether the sequence
        /// counts as paused, and on the proposal tick whether to restart it.
        /// </summary>
        private Boolean _IsMouseOverProposalAnimationCompleted;

        /// <summary>
        /// プロポーザル画像のマウスオーバーアニメーションをつくり出します
        /// </summary>
        /// <param name="state1">プロポーザル画像のマウスオーバー画像第１状態の矩形</param>
        /// <param name="state2">プロポーザル画像のマウスオーバー画像第2状態の矩形</param>
        /// <param name="state3">プロポーザル画像のマウスオーバー画像第3状態の矩形</param>
        /// <returns>作成されたプロポーザル画像のマウスオーバーアニメーション</returns>
        private Storyboard CreateProposalMouseOverAnimation(FrameworkElement state1, FrameworkElement state2, FrameworkElement state3)
        {
            // With a 1.5-second total, a 0.5-second step and a 0.25-second half step, the absolute
            // times are as follows. state1 holds at 1 until 0.5 and fades to 0 by 0.75. state2
            // rises from 0 at 0.25 to 1 at 0.5, holds until 1.0 and falls to 0 by 1.25. state3
            // rises from 0.75 to 1 at 1.0 and holds until 1.5.
            Storyboard mouseOverAnimation = new Storyboard();

            /// なまじ、こいつ等を1/10や1/100の倍数にしてしまうとN進数の有限小数を２進数化する時に浮動小数点として正常に変換できなくなる
            /// （発生誤差は1E+15）
            double limitedHidingProposalClickImageOpacity = 0.0;
            double limitedOpeningProposalClickImageOpacity = 1.0;
            /// mouseOverAnimation全体で秒数（double型）
            double totalMouseOverAnimationSeconds = 1.5;
            /// 透明度を0.0から1.0にしていく基点の秒数にして3等分した値
            double animationSecondsForLimitedStepCount = totalMouseOverAnimationSeconds / 3.0;      // 0.5秒
            double previousLimitedStepCount = animationSecondsForLimitedStepCount / 2.0;

            // Key frames with no easing function interpolate linearly between values.
            DoubleAnimationUsingKeyFrames k1 = new DoubleAnimationUsingKeyFrames();

            k1.BeginTime = TimeSpan.FromSeconds(0.0);
            k1.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0)))
            );
            k1.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(animationSecondsForLimitedStepCount)))
            );
            k1.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedHidingProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(
                        animationSecondsForLimitedStepCount + previousLimitedStepCount))
                )// 0.75 second
            );

            Storyboard.SetTarget(k1, state1);
            Storyboard.SetTargetName(k1, state1.Name);
            Storyboard.SetTargetProperty(k1, new System.Windows.PropertyPath("(0)", UIElement.OpacityProperty));

            mouseOverAnimation.Children.Add(k1);

            DoubleAnimationUsingKeyFrames k2 = new DoubleAnimationUsingKeyFrames();

            // The key times of state2 and state3 are relative to their own BeginTime, so each
            // stated offset is added to the delay to get the absolute moment.
            k2.BeginTime = TimeSpan.FromSeconds(animationSecondsForLimitedStepCount - previousLimitedStepCount);// 0.25 second
            k2.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedHidingProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0)))
                // 0 second
            );
            k2.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(previousLimitedStepCount))) // 0.25 second
            );
            k2.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(
                        animationSecondsForLimitedStepCount + previousLimitedStepCount))// 0.75 second
                )
            );
            k2.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedHidingProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(
                        animationSecondsForLimitedStepCount + (previousLimitedStepCount * 2.0))) // 1.0 second
                )
            );

            Storyboard.SetTarget(k2, state2);
            Storyboard.SetTargetName(k2, state2.Name);
            Storyboard.SetTargetProperty(k2, new System.Windows.PropertyPath("(0)", UIElement.OpacityProperty));

            mouseOverAnimation.Children.Add(k2);

            DoubleAnimationUsingKeyFrames k3 = new DoubleAnimationUsingKeyFrames();

            k3.BeginTime = TimeSpan.FromSeconds(
                    animationSecondsForLimitedStepCount * 2.0 - (previousLimitedStepCount));// 0.75 second
            k3.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedHidingProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0)))
                // 0 second
            );
            k3.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(previousLimitedStepCount)))// 0.25 second
            );
            k3.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    limitedOpeningProposalClickImageOpacity,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(
                        animationSecondsForLimitedStepCount + (previousLimitedStepCount)))// 0.75 second
                )
            );

            Storyboard.SetTarget(k3, state3);
            Storyboard.SetTargetName(k3, state3.Name);
            Storyboard.SetTargetProperty(k3,
                                                new System.Windows.PropertyPath("(0)", UIElement.OpacityProperty));

            mouseOverAnimation.Children.Add(k3);

            // With FillBehavior.Stop the rectangles drop back to their base opacity when the
            // storyboard ends, which is why the completion handler sets the final values itself.
            mouseOverAnimation.FillBehavior = FillBehavior.Stop;

            return mouseOverAnimation;
        }

        /// <summary>
        /// カレンダー画像のマウスオーバーアニメーションをつくり出します
        /// </summary>
        /// <param name="information">カレンダー画像のマウスオーバー情報</param>
        /// <returns>作成されたカレンダー画像のマウスオーバーアニメーション</returns>
        private Storyboard CreateNormalMouseOverAnimation(FrameworkElement information)
        {
            // Wraps the panel fade-in, which takes the panel opacity from 0 to 1 over 0.5 seconds,
            // and starts it with no delay.
            Storyboard mouseOverAnimation = this.CreateInformationFadeInAnimation(information);

            mouseOverAnimation.BeginTime = TimeSpan.FromSeconds(0.0);
            mouseOverAnimation.FillBehavior = FillBehavior.Stop;

            return mouseOverAnimation;
        }

        /// <summary>
        /// 画像に対するマウスオーバー情報を表示するアニメーションを作り出します
        /// </summary>
        /// <param name="information">マウスオーバー情報</param>
        /// <returns>作り出されたマウスオーバー情報を表示するアニメーション</returns>
        private Storyboard CreateInformationFadeInAnimation(FrameworkElement information)
        {
            // Builds a two-key-frame opacity ramp from 0 at time zero to 1 at 0.5 seconds on the
            // given element.
            Storyboard mouseOverAnimation = new Storyboard();

            DoubleAnimationUsingKeyFrames k1 = new DoubleAnimationUsingKeyFrames();

            double pointB = 0.0;
            double pointA = 1.0;

            k1.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    pointB,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.0)))
            );
            k1.KeyFrames.Add(
                new EasingDoubleKeyFrame(
                    pointA,
                    KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.5)))
            );

            Storyboard.SetTarget(k1, information);
            Storyboard.SetTargetName(k1, information.Name);
            Storyboard.SetTargetProperty(k1, new System.Windows.PropertyPath("(0)", UIElement.OpacityProperty));

            mouseOverAnimation.Children.Add(k1);

            mouseOverAnimation.FillBehavior = FillBehavior.Stop;

            return mouseOverAnimation;
        }

        /// <summary>
        /// マウスオーバーブラックアウトアニメーションを作り出します
        /// </summary>
        /// <param name="target">ブラックアウトさせるキャンバス</param>
        /// <returns>作り出されたマウスオーバーブラックアウトアニメーション</returns>
        private Storyboard CreateMouseOverBlackoutAnimation(FrameworkElement target)
        {
            // A linear opacity fade from 1 to 0 over one second. Since the opacity snaps back to
            // its base value at the end, the completion handler restores the rectangles at that
            // moment.
            Storyboard mouseOverAnimation = new Storyboard();

            double pointA = 1.0;
            double pointB = 0.0;

            Duration animationSeconds = new Duration(TimeSpan.FromSeconds(1.0));

            DoubleAnimation k1 = new DoubleAnimation(
                pointA,
                pointB,
                animationSeconds);

            Storyboard.SetTarget(k1, target);
            Storyboard.SetTargetName(k1, target.Name);
            Storyboard.SetTargetProperty(k1, new System.Windows.PropertyPath("(0)", UIElement.OpacityProperty));

            mouseOverAnimation.Children.Add(k1);

            mouseOverAnimation.FillBehavior = FillBehavior.Stop;

            return mouseOverAnimation;
        }

        /// <summary>
        /// 画像を回転させます
        /// </summary>
        /// <param name="TargetElement">回転させる対象エレメント</param>
        /// <param name="baseImage">回転させる画像</param>
        public void ConvertResultImage(FrameworkElement TargetElement, ImageBrush baseImage)
        {
            // The target must be a Rectangle; any other element makes the as cast null, and the
            // next Width read throws.
            Rectangle targetElemnt = TargetElement as Rectangle;
            double sector = 2.0;

            SpecularImage specular = new SpecularImage();
            specular.Width = baseImage.ImageSource.Width;
            // The first stage is as wide as the source and twice as tall plus the 2-unit gap. For
            // example, a 100×80 source gives 100×162.
            specular.Height = (baseImage.ImageSource.Height) * 2.0 + sector;
            specular.SpecularDistance = sector;
            specular.BaseImage = baseImage;

            VisualBrush target1 = new VisualBrush(specular);

            // The second stage is sized from the target rectangle instead and is painted with the
            // first stage through a Uniform VisualBrush, giving a nested chain of image,
            // SpecularImage, ThreeDRotateImage and rectangle fill.
            ThreeDRotateImage specular2 = new ThreeDRotateImage();
            specular2.Width = targetElemnt.Width;
            specular2.Height = targetElemnt.Height * 2.0 + sector;
            // A model rotation of 10 with no camera offset gives this variant its tilt; the Front
            // variant uses 0.
            specular2.ModelRotate = 10.0;
            specular2.CameraZOffset = 0.0;
            specular2.ImageWidth = targetElemnt.Width;
            specular2.ImageHeight = targetElemnt.Height * 2.0 + sector;

            target1.Stretch = Stretch.Uniform;

            specular2.BaseImage = target1;

            VisualBrush target2 = new VisualBrush(specular2);
            target2.Stretch = Stretch.Uniform;

            // SpecularImageを矩形に張り付ける際には引き伸ばして張り付けています
            targetElemnt.Stretch = Stretch.UniformToFill;
            targetElemnt.Fill = target2;


            targetElemnt = null;
            baseImage = null;
            specular = null;
            target1 = null;
            specular2 = null;
            target2 = null;

            /// 意図的にGCを実行してGCの発動頻度を上げています
            GC.Collect();
        }

        /// <summary>
        /// 画像を回転させます
        /// </summary>
        /// <param name="TargetElement">回転させる対象エレメント</param>
        /// <param name="baseImage">回転させる画像</param>
        public void ConvertResultImageFront(FrameworkElement TargetElement, ImageBrush baseImage)
        {
            // A direct cast, so a target that is not a Rectangle throws InvalidCastException here.
            Rectangle targetElemnt = (Rectangle)TargetElement;
            double sector = 2.0;

            SpecularImage specular = new SpecularImage();
            specular.Width = baseImage.ImageSource.Width;
            specular.Height = (baseImage.ImageSource.Height) * 2.0 + sector;
            specular.SpecularDistance = sector;
            specular.BaseImage = baseImage;
            VisualBrush target1 = new VisualBrush(specular);

            ThreeDRotateImage specular2 = new ThreeDRotateImage();
            specular2.Width = targetElemnt.Width;
            specular2.Height = targetElemnt.Height * 2.0 + sector;
            specular2.ImageWidth = targetElemnt.Width;
            specular2.ImageHeight = targetElemnt.Height * 2.0 + sector;
            // Same chain as ConvertResultImage but with no rotation. CameraZOffset is not set and
            // keeps whatever default ThreeDRotateImage gives it.
            specular2.ModelRotate = 0.0;

            target1.Stretch = Stretch.Uniform;

            specular2.BaseImage = target1;

            VisualBrush target2 = new VisualBrush(specular2);
            target2.Stretch = Stretch.Uniform;

            // SpecularImageを矩形に張り付ける際には引き伸ばして張り付けています
            targetElemnt.Stretch = Stretch.UniformToFill;
            targetElemnt.Fill = target2;


            targetElemnt = null;
            baseImage = null;
            specular = null;
            target1 = null;
            specular2 = null;
            target2 = null;

            /// 意図的にGCを実行してGCの発動頻度を上げています
            GC.Collect();
        }
        /// <summary>
        /// 画像を回転させます
        /// </summary>
        /// <param name="TargetElement">回転させる対象エレメント</param>
        /// <param name="baseImage">回転させる画像</param>
        public void ConvertResultImageFrontZoom(FrameworkElement TargetElement, ImageBrush baseImage)
        {
            Rectangle targetElemnt = (Rectangle)TargetElement;
            double sector = 2.0;

            SpecularImage specular = new SpecularImage();
            specular.Width = baseImage.ImageSource.Width;
            specular.Height = (baseImage.ImageSource.Height) * 2.0 + sector;
            specular.SpecularDistance = sector;
            specular.BaseImage = baseImage;

            VisualBrush target1 = new VisualBrush(specular);

            ThreeDRotateImage specular2 = new ThreeDRotateImage();
            specular2.Width = targetElemnt.Width;
            specular2.Height = targetElemnt.Height * 2.0 + sector;
            specular2.ImageWidth = targetElemnt.Width;
            specular2.ImageHeight = targetElemnt.Height * 2.0 + sector;
            specular2.ModelRotate = 0.0;
            // The -2.5 camera offset separates this zoom variant from the flat Front one.
            specular2.CameraZOffset = -2.5;

            target1.Stretch = Stretch.Uniform;

            specular2.BaseImage = target1;

            VisualBrush target2 = new VisualBrush(specular2);
            target2.Stretch = Stretch.Uniform;

            // SpecularImageを矩形に張り付ける際には引き伸ばして張り付けています
            targetElemnt.Stretch = Stretch.UniformToFill;
            // Shifts the painted content up by 8 units inside the rectangle.
            TranslateTransform trans = new TranslateTransform(0.0, -8.0);
            target2.Transform = trans;

            targetElemnt.Fill = target2;

            targetElemnt = null;
            baseImage = null;
            specular = null;
            target1 = null;
            specular2 = null;
            target2 = null;

            /// 意図的にGCを実行してGCの発動頻度を上げています
            GC.Collect();
        }
        /// <summary>
        /// Zオーダーを入れ換えます。
        /// </summary>
        public void SwapZIndex()
        {
            // Canvas.GetZIndex and SetZIndex work on the Panel ZIndex property, so they apply in
            // this Grid as well. For example, values 0 and 1 become 1 and 0; equal values leave
            // the stacking order unchanged.
            int temp = Canvas.GetZIndex(BackgroundRect);
            Canvas.SetZIndex(BackgroundRect, Canvas.GetZIndex(ForegroundRect));
            Canvas.SetZIndex(ForegroundRect, temp);
        }
    }
}
