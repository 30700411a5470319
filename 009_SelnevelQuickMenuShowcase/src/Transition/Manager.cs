/*
 * Runs a slideshow's alternating transitions in WPF. Two storyboards take turns, each built with
 * the two display elements in opposite order, and a third storyboard animates a blackout overlay.
 * Two dispatcher timers pace the cycle: the begin timer calls StartTransition for the next slide
 * once the total duration minus the fade-in has passed, and the effect-in timer raises
 * OnEffectInCompleted when the fade-in ends. Initialize must run before Play, Next, Previous or
 * the fill methods, because those dereference the elements it stores. Subscribers to
 * PreloadNextImages prepare each image, and NextImageType decides whether ExecuteTransition runs a
 * normal, proposal or blackout sequence.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using Selnevel.QuickMenu.Showcase.Settings;

namespace Selnevel.QuickMenu.Showcase.Transition {

    /// <summary >Manager changing animation. </summary>
    public static class Manager {

        #region Members

        /// <summary>
        /// Its tick starts the next slide. Each Execute method and Pause reset its interval to the
        /// display time still remaining.
        /// </summary>
        static System.Windows.Threading.DispatcherTimer _TransitionBeginTimer;

        /// <summary>
        /// The tick handler stops this timer, so it fires once for each Start.
        /// </summary>
        static System.Windows.Threading.DispatcherTimer _EffectInCompletedTimer;

        /// <summary>
        /// Holds the storyboard last begun. It is compared by reference with _ForegroundTransition
        /// to decide which element is on screen and which storyboard runs next.
        /// </summary>
        public static  Storyboard _CurrentTransition;

        /// <summary>
        /// Built by the Factory with _ForegroundControl as the first element and _BackgroundControl
        /// as the second.
        /// </summary>
        public static  Storyboard _ForegroundTransition;

        /// <summary>
        /// Built with the same two elements in reverse order.
        /// </summary>
        public static  Storyboard _BackgroundTransition;

        /// <summary>
        /// Overlay storyboard. SetBlackoutControlTransition creates a new one each time, and
        /// ClearBlackoutControlTransition sets it to null.
        /// </summary>
        public static Storyboard _BlackoutControllTransition;

        /// <summary>
        /// The fill helpers cast this to a Border whose Child is a Rectangle.
        /// </summary>
        static FrameworkElement _ForegroundControl;

        /// <summary>
        /// Has the same Border and Rectangle shape as _ForegroundControl.
        /// </summary>
        static FrameworkElement _BackgroundControl;

        /// <summary>
        /// Expected to be a Canvas whose first child is a Border that wraps a Rectangle.
        /// </summary>
        static FrameworkElement _BlackoutControl;

        #endregion

        #region Events

        /// <summary>Event notification OnBegin. </summary>
        /// <remarks>Argument indicate next foward or not. </remarks>
        public static event Action<bool> OnBeginTransition;

        /// <summary>Event effectin completed. </summary>
        public static event Action OnEffectInCompleted;

        /// <summary>Settings changed slideshow settings. </summary>
        public static  event Action SettingsUpdated;

        /// <summary>Event notification image preparing request. </summary>
        public static event PreloadNextImagesEventHandler PreloadNextImages; // when change values, add new argument.

        #endregion

        /// <summary>
        /// A true result means the next image is ready. Every caller goes on to a transition only
        /// when it gets true.
        /// </summary>
        public delegate bool PreloadNextImagesEventHandler(Direction direction, bool skip);

        /// <summary>
        /// Picks the branch in ExecuteTransition. A Proposal is followed by BlackOut, and BlackOut
        /// is followed by Buried.
        /// </summary>
        public static ImageType NextImageType { get; set; }

        /// <summary>
        /// The element that the next normal transition brings in. It is swapped together with
        /// _CurrentTransition.
        /// </summary>
        public static FrameworkElement NextTargetElement { get; private set; }

        /// <summary>this flag is updating. </summary>
        public static bool IsPlaying { get; set; }

        /// <summary>this flag is wait . </summary>
        public static bool IsWaiting { get; private set; }

        public static bool IsPreviousImagePrepared { get; private set; }

        public static bool PreviousFlag { get; private set; }

        /// <summary>
        /// True once a blackout sequence has begun. It goes back to false when a proposal or normal
        /// transition starts.
        /// </summary>
        public static bool IsBlackOut { get; private set; }

        /// <summary>
        /// Write-only setter that colours the overlay's inner Rectangle. It does nothing before
        /// Initialize has supplied the overlay.
        /// </summary>
        private static Brush BlackOutControlFillBrush {
            set {
                if(_BlackoutControl != null) {
                    var canvas_child = (_BlackoutControl as Canvas).Children[0] as Border;
                    (canvas_child.Child as System.Windows.Shapes.Rectangle).Fill = value;
                }
            }
        }

        /// <summary>
        /// Returns the element tied to the storyboard last begun. For example, after a normal
        /// transition begins _BackgroundTransition, this returns _BackgroundControl.
        /// </summary>
        public static FrameworkElement  CurrentTransitionControl {
            get {
                if(_CurrentTransition != _ForegroundTransition) {
                    return _BackgroundControl;
                } else {
                    return _ForegroundControl;
                }
            }
        }

        /// <summary>
        /// Returns the element opposite to CurrentTransitionControl.
        /// </summary>
        public static FrameworkElement  NotCurrentTransitionControl {
            get {
                if(_CurrentTransition != _ForegroundTransition) {
                    return _ForegroundControl;
                } else {
                    return _BackgroundControl;
                }
            }
        }
        /// <summary>change skip.</summary>
        static bool _TransitionSkip = false;
        /// <summary>flag of isfirst. </summary>
        static bool _IsFirstPlay = true;

        public static bool _NeedShowProposalList = false;

        /// <summary>
        /// When set, the next normal transition rebuilds both storyboards and recomputes the begin
        /// interval. Most state changes set it.
        /// </summary>
        static  bool _IsUpdate = false;

        /// <summary>Initializes static members of the <see cref="Manager"/> class.</summary>
        static Manager() {

                _TransitionBeginTimer = new System.Windows.Threading.DispatcherTimer();
                _EffectInCompletedTimer = new System.Windows.Threading.DispatcherTimer();

                // With a zero interval, a Start makes the timer tick as soon as the dispatcher
                // allows.
                _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(0.0);
                _EffectInCompletedTimer.Interval = TimeSpan.FromSeconds(0.0);
                _TransitionBeginTimer.Tick += new EventHandler(TransitionBeginTimer_Tick);
                _EffectInCompletedTimer.Tick += new EventHandler(EffectInCompletedTimer_Tick);

                // Begin followed by Pause gives the storyboard a clock, so the later Pause, Resume
                // and Seek calls have something to act on.
                _ForegroundTransition = new Storyboard();
                _ForegroundTransition.Begin();
                _ForegroundTransition.Pause();

                _BackgroundTransition = new Storyboard();
                _BackgroundTransition.Begin();
                _BackgroundTransition.Pause();

                // HoldEnd keeps the final animated values, so the incoming image stays in place
                // until the next storyboard begins.
                _ForegroundTransition.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;
                _BackgroundTransition.FillBehavior = System.Windows.Media.Animation.FillBehavior.HoldEnd;

                // Initialize later swaps this to the foreground storyboard.
                _CurrentTransition = _BackgroundTransition;

                IsPlaying = false;
                IsWaiting = false;
                IsPreviousImagePrepared = false;

                NextImageType = ImageType.Buried;
        }

        /// <summary>
        /// Raises PreloadNextImages directly and passes its result back.
        /// </summary>
        public static bool ImagePreparing(Direction direction, bool skip) {
            return PreloadNextImages(direction, skip);
        }

        /// <summary>
        /// Rebuilds both storyboards from freshly calculated DurationManager values. Because each
        /// storyboard lists the elements in opposite order, whichever one runs next animates the
        /// other element in. It then notifies SettingsUpdated.
        /// </summary>
        private static void UpdateCurrentTransition() {

            if(_ForegroundTransition != null && _BackgroundTransition != null) {
                _ForegroundTransition.Children.Clear();
                _BackgroundTransition.Children.Clear();

                DurationManager.Calculate();

                _ForegroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _ForegroundControl, _BackgroundControl, DurationManager.EffectInDuration, DurationManager.EffectOutDuration));
                _BackgroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _BackgroundControl, _ForegroundControl, DurationManager.EffectInDuration, DurationManager.EffectOutDuration));

                SettingsUpdated();
                GC.Collect();
            }
        }

        /// <summary>
        /// Any exception inside is swallowed, so a failure can leave the fields only partly set.
        /// </summary>
        public static void Initialize(
            FrameworkElement targetControlA,
            FrameworkElement targetControlB,
            FrameworkElement blackoutControl) {

            try {
                _ForegroundControl = targetControlA;
                _BackgroundControl = targetControlB;
                _BlackoutControl = blackoutControl;

                _ForegroundTransition.Children.Clear();
                _BackgroundTransition.Children.Clear();

                UpdateCurrentTransition();

                // After this, the first normal transition begins _BackgroundTransition and brings
                // _BackgroundControl in.
                _CurrentTransition = _ForegroundTransition;
                NextTargetElement = _BackgroundControl;

                // Makes the first normal transition rebuild the storyboards and set the begin
                // interval.
                _IsUpdate = true;

                NextImageType = ImageType.Buried;

                IsPlaying = false;
                IsWaiting = false;
            }catch {
            }
        }

        /// <summary>
        /// Halts everything and shows both elements. Unlike Pause, it does not adjust the timer
        /// intervals.
        /// </summary>
        public static void Stop() {

            _TransitionBeginTimer.Stop();
            _EffectInCompletedTimer.Stop();

            _ForegroundTransition.Stop();
            _BackgroundTransition.Stop();

            IsPlaying = false;
            IsWaiting = false;

            SetControlsVisibility(Visibility.Visible);
        }

        /// <summary>
        /// Acts only while playing. It freezes both storyboards and shortens the timer intervals,
        /// so that Play can pick up from the same point.
        /// </summary>
        public static void Pause() {

            if(IsPlaying) {

                IsPlaying = false;
                _ForegroundTransition.Pause();
                _BackgroundTransition.Pause();

                _TransitionBeginTimer.Stop();
                _EffectInCompletedTimer.Stop();

                // If reading the clock time throws, elapsed time is treated as zero.
                TimeSpan time;
                try {
                    time = _CurrentTransition.GetCurrentTime();
                }catch {
                    time = TimeSpan.FromSeconds(0);
                }

                // For example, a 5 s begin interval with 2 s elapsed leaves 3 s. A negative result
                // is held at zero.
                TimeSpan interval = _TransitionBeginTimer.Interval - time;
                _TransitionBeginTimer.Interval = interval > TimeSpan.FromSeconds(0) ?  interval : TimeSpan.FromSeconds(0);

                // The elapsed time is subtracted again, which gives 1 s in the example. If that is
                // at or below the fade-in length, say 1.5 s, the effect-in timer is set to the
                // difference, 0.5 s.
                interval = _TransitionBeginTimer.Interval - time;
                if(interval <= TimeSpan.FromSeconds(DurationManager.EffectInDuration)) {
                    _EffectInCompletedTimer.Interval = TimeSpan.FromSeconds(DurationManager.EffectInDuration) - interval;
                }

                // Forces a rebuild before the next normal transition.
                _IsUpdate = true;
            }
        }

        /// <summary>
        /// Stops the storyboards and timers but leaves IsPlaying unchanged, so Resume can tell
        /// whether play was in progress.
        /// </summary>
        public static void Wait() {
            if(!IsWaiting) {

                _BackgroundTransition.Stop();
                _ForegroundTransition.Stop();

                _TransitionBeginTimer.Stop();
                _EffectInCompletedTimer.Stop();

                _IsUpdate = true;
                IsWaiting = true;
            }
        }

        /// <summary>
        /// Acts only after Wait. The overlay is cleared unless a blackout comes next, and the
        /// transition runs at once if the show was playing.
        /// </summary>
        public static void Resume() {

            if(IsWaiting) {

                _TransitionBeginTimer.Stop();
                _EffectInCompletedTimer.Stop();

                if(NextImageType != ImageType.BlackOut) {
                    ClearBlackoutControlTransition();
                }

                if(IsPlaying) {
                    ExecuteTransition();
                }
                IsWaiting = false;
            }
        }

        /// <summary>
        /// The first call hands off to StartTransition and returns. Later calls resume the paused
        /// storyboards and timers.
        /// </summary>
        public static void Play() {
            //change skip value is false when Play executed.
            if(_TransitionSkip) {
                _TransitionSkip = false;
            }

            // when the first Play executed, change to start transition method.
            if(_IsFirstPlay) {
                if(!IsPlaying) {
                    StartTransition();
                }
                // Cleared even when IsPlaying was already true, so StartTransition is used at most
                // once.
                _IsFirstPlay = false;
                return;
            }
            if(!IsPlaying) {
                // A proposal still pending while paused is dropped, and resuming goes straight to
                // the blackout.
                if(NextImageType == ImageType.Proposal) {
                    NextImageType = ImageType.BlackOut;
                }
                IsPlaying = true;

                _ForegroundTransition.Resume();
                _BackgroundTransition.Resume();

                // The timers restart with the intervals that Pause or GotoNext left behind.
                _TransitionBeginTimer.Start();
                _EffectInCompletedTimer.Start();
            }
            IsWaiting = false;
        }

        /// <summary>
        /// Moves forward; skip is passed through unchanged.
        /// </summary>
        public static void Next(bool skip) {
            GotoNext(Direction.Forward, skip);
        }

        /// <summary>
        /// Always moves back, and back always skips.
        /// </summary>
        public static void Previous() {
            GotoNext(Direction.Back, true);
        }

        /// <summary>
        /// Blacks out both the Rectangle fills and the Border backgrounds of both elements.
        /// </summary>
        public static void FillToBlack() {

            FillControls(Brushes.Black);
            FillControlsBackground(Brushes.Black);
        }

        /// <summary>
        /// Steps to the next or previous image. If playing, it cuts the running transition short
        /// and runs the next one. If stopped, it only prepares the image and updates the
        /// alternation state.
        /// </summary>
        private static void GotoNext(Direction direction,bool skip) {
            _IsUpdate = true;

            //direction = back then skip = true. other skip. 
            _TransitionSkip = direction == Direction.Forward ? skip : true;

            try{
                // if time of effectin is not end then process.
                if (IsPlaying) {

                    // Jumps the running storyboard to its end, and HoldEnd keeps the final frame.
                    _CurrentTransition.SkipToFill();

                    _TransitionBeginTimer.Stop();
                    _EffectInCompletedTimer.Stop();

                    if(ImagePreparing(direction,_TransitionSkip)) {

                        // A proposal, or any skip, passes gotoNext as true, so a normal transition
                        // seeks past its fade-in.
                        ExecuteTransition(NextImageType == ImageType.Proposal || _TransitionSkip);

                        // NextImageType is read after ExecuteTransition has advanced it. After a
                        // proposal it is BlackOut, so both elements are blacked and hidden; after
                        // a blackout it is Buried, so they are shown.
                        if(NextImageType == ImageType.Proposal||NextImageType == ImageType.BlackOut) {
                            FillControls(Brushes.Black);
                            SetControlsVisibility(Visibility.Hidden);
                            _IsUpdate = true;
                        }
                        else {
                            SetControlsVisibility(Visibility.Visible);
                        }
                    }
                }

                // option is not played.
                else {

                    _BackgroundTransition.Stop();
                    _ForegroundTransition.Stop();

                    _TransitionBeginTimer.Stop();
                    _EffectInCompletedTimer.Stop();

                    // A zero begin interval means a later Play triggers the next start
                    // immediately. The effect-in timer gets the full fade-in length.
                    _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(0);
                    _EffectInCompletedTimer.Interval = TimeSpan.FromSeconds(DurationManager.EffectInDuration);



                    // Prepare next image.
                    if(ImagePreparing(direction, skip)) {

                        FillControlsBackground(Brushes.Black);

                        // if next image is proposal then set hidden visibility control.
                        if(NextImageType == ImageType.Proposal) {
                            FillControls(Brushes.Black);
                            SetControlsVisibility(Visibility.Hidden);
                        }
                        else {
                            SetControlsVisibility(Visibility.Visible);
                            // Swaps to the state a normal transition would have left, without
                            // animating, so the next transition brings in the other element.
                            _CurrentTransition = _CurrentTransition == _ForegroundTransition ? _BackgroundTransition : _ForegroundTransition;
                            NextTargetElement = NextTargetElement == _BackgroundControl ? _ForegroundControl : _BackgroundControl;
                        }
                    }
                }
            }catch{
                // Any failure falls back to fading the overlay to black, which leaves the two
                // elements blacked out.
                ExecuteListErrorBlackOutTransition();
            }
        }

        private static void SetControlsVisibility(Visibility visibility) {
            _ForegroundControl.Visibility = visibility;
            _BackgroundControl.Visibility = visibility;
        }

        /// <summary>
        /// Paints the Rectangle inside each element's Border, covering the image area.
        /// </summary>
        private static void FillControls(System.Windows.Media.Brush brush) {
            var foreground_rec = (_ForegroundControl as Border).Child as System.Windows.Shapes.Rectangle;
            var background_rec = (_BackgroundControl as Border).Child as System.Windows.Shapes.Rectangle;

            foreground_rec.Fill = brush;
            background_rec.Fill = brush;
        }

        /// <summary>
        /// Paints the Border itself, which shows around or behind the Rectangle.
        /// </summary>
        private static void FillControlsBackground(System.Windows.Media.Brush brush) {
            (_ForegroundControl as Border).Background = brush;
            (_BackgroundControl as Border).Background = brush;
        }

        /// <summary>
        /// Update next step transition and settings. 
        /// </summary>
        public static void Update() {
            // Only marks a rebuild; the storyboards change on the next normal transition.
            _IsUpdate = true;
        }

        /// <summary>
        ///     Updates the transition.
        /// </summary>
        /// <returns>computation EffectInDuration + EffectOutDuration + NormalDuration</returns>
        private static double UpdateResultTransition() {

            _ForegroundTransition.Children.Clear();
            _BackgroundTransition.Children.Clear();

            // Update storyboard of result.
            DurationManager.Calculate(Type.Proposal);

            if(_CurrentTransition == _ForegroundTransition) {
                _ForegroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _ForegroundControl, _BackgroundControl, DurationManager.EffectInDuration, DurationManager.EffectInDuration));
                _BackgroundTransition.Remove();
            }
            else {
                _BackgroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _BackgroundControl, _ForegroundControl, DurationManager.EffectInDuration, DurationManager.EffectInDuration));
                _ForegroundTransition.Remove();
            }

            GC.Collect();
            return DurationManager.TotalDuration;
        }

        /// <summary>Executes the specified transition.</summary>
        private static void ExecuteProposalTransition(bool gotoNext ) {

            // Removes both storyboards' effects, then shows the element that is not current, so
            // both are visible during the proposal.
            if(_CurrentTransition == _ForegroundTransition) {
                _BackgroundTransition.Remove();
                _ForegroundTransition.Remove();

                _BackgroundControl.Visibility = Visibility.Visible;
            }
            else {
                _ForegroundTransition.Remove();
                _BackgroundTransition.Remove();

                _ForegroundControl.Visibility = Visibility.Visible;
            }

            double time_tmp=UpdateResultTransition();
            // For example, a total of 10 s with a 2 s fade-in starts the next transition after 8
            // s.
            time_tmp -= DurationManager.EffectInDuration;

            _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(time_tmp);
            // Cleared here, but the blackout that follows sets it again before the next normal
            // transition.
            _IsUpdate = false;

            OnBeginTransition(gotoNext);

            _TransitionBeginTimer.Start();
            // Begins the current storyboard without swapping. The effect-in timer is not started,
            // so OnEffectInCompleted is not raised for a proposal.
            _CurrentTransition.Begin();
        }

        /// <summary>Starts the transition.</summary>
        /// <remarks>This method calls ExecuteTransition method when showcase is playing..</remarks>
        private static void StartTransition(Direction direction=Direction.Forward) {
            // When a blackout is next, image preparation and overlay clearing are skipped.
            try{
                _TransitionBeginTimer.Stop();
                if(NextImageType!=ImageType.BlackOut) {
                    ClearBlackoutControlTransition();
                    // If the image is not ready, the step ends with no timer running.
                    if(!ImagePreparing(direction, false)) {
                        return;
                    }
                }
                ExecuteTransition();
            }catch{
                ExecuteListErrorBlackOutTransition();
            }
        }

        /// <summary>Executes the transition. </summary>
        /// <param name="gotoNext">skip the effect in.</param>
        public static void ExecuteTransition(bool gotoNext=false) {

            // Checks proposal first, then blackout; any other type takes the normal path.
            if (NextImageType == ImageType.Proposal) {
                IsBlackOut = false;

                // Transparent backgrounds here contrast with the black ones set on the normal
                // path.
                FillControlsBackground(Brushes.Transparent);

                ExecuteProposalTransition(gotoNext);
                // Coming from a skip, marks the show as playing and consumes the skip.
                if(_TransitionSkip) {
                    IsPlaying = true;
                    _TransitionSkip = false;
                }

                NextImageType = ImageType.BlackOut;
            }
            else if(NextImageType == ImageType.BlackOut){
                ExecuteBlackOutTransition(gotoNext);
                IsBlackOut = true;
            }
            else {
                IsBlackOut = false;

                FillControlsBackground(Brushes.Black);

                ExecuteNormalTransition(gotoNext);

                IsPlaying = true;
            }
        }

        /// <summary>Executes the transition.</summary>
        /// <remarks>
        ///     Transition order is request blackout then skip most effect.
        /// </remarks>
        private static void ExecuteBlackOutTransition( bool gotoNext) {
            // Blacks out and shows only the current element, runs the blackout storyboard and the
            // overlay together, then sets Buried so the next start prepares a real image.
            _BackgroundTransition.Remove();
            _ForegroundTransition.Remove();

            FillControls(Brushes.Black);

            if (_CurrentTransition == _ForegroundTransition) {
                _ForegroundControl.Visibility = Visibility.Visible;
                _BackgroundControl.Visibility = Visibility.Hidden;
            }
            else {
                _BackgroundControl.Visibility = Visibility.Visible;
                _ForegroundControl.Visibility = Visibility.Hidden;
            }
            var time = UpdateBlackOutTransition();
            // As with proposals, the next start comes after the total minus the fade-in.
            time -= DurationManager.EffectInDuration;
            SetBlackoutControlTransition(null);
            _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(time);
            _IsUpdate = true;
            OnBeginTransition(gotoNext);

            NextImageType = ImageType.Buried;

            _TransitionBeginTimer.Start();
            // The overlay Rectangle is transparent here, so the overlay's animation does not cover
            // the screen with black.
            BlackOutControlFillBrush = Brushes.Transparent;
            _CurrentTransition.Begin();
            _BlackoutControllTransition.Begin();
        }

        /// <summary>Executes the transition.</summary>
        /// <remarks>
        ///     Transition order is request blackout not skip effect.
        /// </remarks>
        private static void  ExecuteListErrorBlackOutTransition() {
            _BackgroundTransition.Remove();
            _ForegroundTransition.Remove();

            var time = UpdateBlackOutTransition();
            time -= DurationManager.EffectInDuration;
            SetBlackoutControlTransition(_BlackoutControllTransition_Completed);

            _IsUpdate = true;

            BlackOutControlFillBrush = Brushes.Black;
            _BlackoutControllTransition.Begin();
        }


        /// <summary>
        ///     Updates the transition.
        /// </summary>
        /// <returns>计算出的时间,EffectInDuration + EffectOutDuration + NormalDuration</returns>
        private static double UpdateBlackOutTransition() {
            // Rebuilds only the current storyboard with blackout timings and returns the total
            // duration.
            _ForegroundTransition.Children.Clear();
            _BackgroundTransition.Children.Clear();

            DurationManager.Calculate(Type.BlackOut);

            if(_CurrentTransition == _ForegroundTransition) {
                _ForegroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _ForegroundControl, _BackgroundControl, DurationManager.EffectInDuration, DurationManager.EffectInDuration));
                _BackgroundTransition.Remove();
            }
            else {
                _BackgroundTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _BackgroundControl, _BackgroundControl, DurationManager.EffectInDuration, DurationManager.EffectInDuration));
                _ForegroundTransition.Remove();
            }

            GC.Collect();
            return DurationManager.TotalDuration;
        }

        /// <summary>
        /// Disposes of any previous overlay storyboard first, so only one is ever attached. The
        /// optional handler runs on completion.
        /// </summary>
        private static void SetBlackoutControlTransition(EventHandler completed) {
            if(_BlackoutControllTransition != null) {
                _BlackoutControllTransition.Remove();
                _BlackoutControllTransition = null;
            }
            _BlackoutControllTransition = new Storyboard();

            // Change EffectInAndOut from DurationManager.EffectInDuration.
            _BlackoutControllTransition.Children.Add(Factory.CreateTransitionStoryboard(DurationManager.Type, DurationManager.TotalDuration, _BlackoutControl, null, DurationManager.EffectInDuration, DurationManager.EffectInDuration));
            if(completed != null) { _BlackoutControllTransition.Completed += completed; }
            // FillBehavior.Stop returns the overlay's animated properties to their base values
            // once the storyboard ends.
            _BlackoutControllTransition.FillBehavior = System.Windows.Media.Animation.FillBehavior.Stop;
        }

        static void _BlackoutControllTransition_Completed(object sender, EventArgs e) {
            FillControls(Brushes.Black);
        }

        /// <summary>
        /// Resets opacity only when an overlay storyboard existed.
        /// </summary>
        private static void ClearBlackoutControlTransition() {
            if(_BlackoutControllTransition != null) {
                _BlackoutControllTransition.Remove();
                _BlackoutControllTransition = null;
                _BlackoutControl.Opacity = 0;
            }
        }

        /// <summary>Executes the specified transition.</summary>
        private static void ExecuteNormalTransition(bool gotoNext) {
            // Rebuilds and resets the begin interval only when flagged. Otherwise the storyboards
            // and interval from the previous slide are reused.
            if(_IsUpdate) {
                UpdateCurrentTransition();

                // For example, an 8 s total with a 2 s fade-in gives 6 s. Zero or a negative value
                // becomes zero.
                double time = DurationManager.TotalDuration - DurationManager.EffectInDuration;

                if(time > 0f) {
                    _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(time);
                }
                else {
                    _TransitionBeginTimer.Interval = TimeSpan.FromSeconds(0);
                }

                // The Move type keeps the flag set, so its storyboards are rebuilt for every
                // slide.
                if(User.TransitionType != Type.Move) {
                    _IsUpdate = false;
                }
                else {
                    _IsUpdate = true;
                }
            }

            _EffectInCompletedTimer.Interval = TimeSpan.FromSeconds(DurationManager.EffectInDuration);

            OnBeginTransition(gotoNext);

            _TransitionBeginTimer.Start();
            _EffectInCompletedTimer.Start();

            // Alternates the storyboards: whichever was current, the other one begins and becomes
            // current, and its element is made visible first.
            if(_CurrentTransition == _ForegroundTransition) {
                _BackgroundControl.Visibility = Visibility.Visible;

                _BackgroundTransition.Begin();
                _CurrentTransition = _BackgroundTransition;
                NextTargetElement = _ForegroundControl;
            }
            else {
                _ForegroundControl.Visibility = Visibility.Visible;

                _ForegroundTransition.Begin();
                _CurrentTransition = _ForegroundTransition;
                NextTargetElement = _BackgroundControl;
            }

            if(gotoNext) {
                // Both storyboards are moved to the end of the fade-in, so the new image appears
                // at once.
                _ForegroundTransition.Seek(TimeSpan.FromSeconds(DurationManager.EffectInDuration));
                _BackgroundTransition.Seek(TimeSpan.FromSeconds(DurationManager.EffectInDuration));

                _TransitionBeginTimer.Stop();
                _EffectInCompletedTimer.Stop();

                // The interval set above is total minus effect-in, so the difference can come out
                // negative when the fade-in is longer than half the total, and is then held at zero.
                TimeSpan remaining = _TransitionBeginTimer.Interval - TimeSpan.FromSeconds(DurationManager.EffectInDuration);
                _TransitionBeginTimer.Interval = remaining > TimeSpan.Zero ? remaining : TimeSpan.Zero;

                _TransitionBeginTimer.Start();

                _IsUpdate = true;
            }
        }

        /// <summary>
        /// Exceptions are swallowed, so a failed start does not reach the dispatcher.
        /// StartTransition stops this timer first.
        /// </summary>
        private static void TransitionBeginTimer_Tick(object sender, EventArgs e) {
            try{
                StartTransition();
            }catch {
            }
        }

        /// <summary>
        /// Stopping the timer first keeps the event to one call for each fade-in.
        /// </summary>
        private static void EffectInCompletedTimer_Tick(object sender, EventArgs e) {
            _EffectInCompletedTimer.Stop();

            if(OnEffectInCompleted != null) {
                OnEffectInCompleted();
            }
        }
    }
}
