/*
 * Holds process-wide application state in static members: a lifecycle state changed only through
 * ChangeState, two busy flags for drawing and for settings changes, and an error code. CanRedraw
 * and CanSettingChange combine the state and both flags into a single check. The flags have public
 * setters and nothing here clears them, so whoever sets one must also reset it.
 */
using System;

namespace Selnevel.QuickMenu.Common
{
    /// <summary>
    /// アプリケーションの状態を管理します。
    /// </summary>
    public static class ApplicationState
    {
        /// <summary>
        /// 起動状態
        /// </summary>
        public enum State
        {
            Initializing,
            StartingUp,
            Running,
            ShuttingDown,

            // The programs name the same states in their own words; each is one of the above, so
            // the Is... predicates agree with what every program sets.
            Beginning = StartingUp,
            Calibration = StartingUp,
            Executing = Running,
            Initialized = Running,
            Terminating = ShuttingDown,
            Shutdown = ShuttingDown
        }

        /// <summary>
        /// Starts at Initializing, for which IsStartingUp, IsRunning and IsShuttingDown are all
        /// false.
        /// </summary>
        public static State Current { get; private set; }
        public static Boolean IsDrawing { get; set; }
        public static Boolean IsSettingChanging { get; set; }
        public static ErrorCode ErrorCode { get; set; }

        public static bool IsStartingUp { get { return (Current == State.StartingUp); } }
        public static bool IsRunning { get { return (Current == State.Running); } }
        public static Boolean IsShuttingDown { get { return (Current == State.ShuttingDown); } }

        /// <summary>
        /// Redraw is allowed only in Running with neither flag set. During StartingUp it is false
        /// even when both flags are clear.
        /// </summary>
        public static Boolean CanRedraw { get { return (!IsDrawing && !IsSettingChanging && IsRunning); } }
        /// <summary>
        /// Unlike CanRedraw, this also allows StartingUp and its aliases such as Calibration. It is
        /// never true in Initializing or ShuttingDown.
        /// </summary>
        public static Boolean CanSettingChange { get { return (!IsDrawing && !IsSettingChanging && (IsStartingUp || IsRunning)); } }

        static ApplicationState()
        {
            Current = State.Initializing;
            IsDrawing = false;
            IsSettingChanging = false;
            ErrorCode = Common.ErrorCode.Success;
        }

        /// <summary>
        /// No transition is checked, so any value, including a return to Initializing, is stored as
        /// given.
        /// </summary>
        public static void ChangeState(State state)
        {
            Current = state;
        }
    }
}
