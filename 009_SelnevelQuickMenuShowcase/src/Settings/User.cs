/*
 * Keeps per-user display settings, backed by values under one registry key of the current user.
 * The static constructor copies the window positions, transition type, display mode, speed and
 * screen rectangles from private Reg* properties into plain static properties, which the program
 * reads and changes in memory. SaveWindowState, SaveProposalRecordWindowState and SaveTransition
 * write those values back. Other settings, such as the reminder time, the last request date and
 * the on/off flags, go to the registry on every get and set, except UseUserPhotos, which is cached
 * after its first read. Missing or unrecognised registry values fall back to fixed defaults.
 */
using System;
using System.Windows;
using System.Drawing;
using Selnevel.QuickMenu.Showcase.Cache;
using Selnevel.QuickMenu.Showcase.Transition;
using Selnevel.QuickMenu.Utility;
using Point = System.Windows.Point;

namespace Selnevel.QuickMenu.Showcase.Settings
{
    public static class User
    {
        #region RegistryName

        /// <summary>
        /// Names of the registry key path and of the entries stored under it; each position is
        /// stored as separate x and y entries.
        /// </summary>
        private class RegistryName
        {
            public class Key
            {
                public const string Path = @"SOFTWARE\Selnevel\IJ Image Display\";
            }

            public class Entry
            {
                public const string Transition = "Transition";
                public const string AspectFixed = "AspectFixed";
                public const string Speed = "Speed";
                public const string LastRequestDate = "LastRequestDate";
                public const string ClearCache = "ClearCache";
                public const string ReminderDateTime = "ReminderDateTime";
                public const string Startup = "Startup";
                public const string CreateProposal = "CreateProposal";
                public const string PositionX = "pos_x";
                public const string PositionY = "pos_y";
                public const string ProposalPositionX = "proposal_pos_x";
                public const string ProposalPositionY = "proposal_pos_y";
                public const string UseUserPhotos = "UseUserPhotos";
                public const string ScreenBounds = "screen_bounds";
                public const string ScreenWorkingArea = "screen_work";
            }
        }

        #endregion

        #region フィールド

        /// <summary>
        /// Null until RegWindowPosition is first read in the static constructor or a save sets it;
        /// the public property reports null as false.
        /// </summary>
        private static bool? _IsWindowPositionExists = null;
        private static bool? _IsProposalRecordWindowPositionExists = null;
        /// <summary>
        /// This is only the initial value; the static constructor overwrites it with RegSpeed.
        /// </summary>
        private static Transition.Speed _Speed = Transition.Speed.Normal;
        /// <summary>
        /// Cache for UseUserPhotos: null means the registry has not been read yet.
        /// </summary>
        private static bool? _UseUserPhotos = null;

        #endregion
        #region プロパティ

        /// <summary>
        /// ウィンドウの位置情報が存在するかを示す値を取得します。
        /// </summary>
        public static Boolean IsWindowPositionExists
        {
            get
            {
                // True only when a stored position was found at startup or SaveWindowState has
                // run.
                return (_IsWindowPositionExists != null && (bool)_IsWindowPositionExists);
            }

            private set
            {
                _IsWindowPositionExists = value;
            }
        }

        /// <summary>
        /// 提案記録ウィンドウの位置情報が存在するかを示す値を取得します。
        /// </summary>
        public static Boolean IsProposalRecordWindowPositionExists
        {
            get
            {
                // Follows the same rule as IsWindowPositionExists, fed by
                // RegProposalRecordWindowPosition and SaveProposalRecordWindowState.
                return (_IsProposalRecordWindowPositionExists != null && (bool)_IsProposalRecordWindowPositionExists);
            }

            private set
            {
                _IsProposalRecordWindowPositionExists = value;
            }
        }

        /// <summary>
        /// ウィンドウの位置情報を取得または設定します。
        /// </summary>
        public static Point WindowPosition { get; set; }

        /// <summary>
        /// 提案記録ウィンドウの位置情報を取得または設定します。
        /// </summary>
        public static Point ProposalRecordWindowPosition { get; set; }

        /// <summary>
        /// トランジションの種類を取得または設定します。
        /// </summary>
        public static Transition.Type TransitionType { get; set; }

        /// <summary>
        /// 表示方法を取得または設定します。
        /// </summary>
        public static Transition.Display Display { get; set; }

        /// <summary>
        /// トランジションの速度を取得または設定します。
        /// </summary>
        public static Transition.Speed Speed
        {
            get
            {
                return _Speed;
            }

            set
            {
                _Speed = value;
            }
        }

        /// <summary>
        /// リマインダーの日付と時刻を取得または設定します。
        /// </summary>
        public static DateTime? ReminderDateTime
        {
            get
            {
                // The entry holds DateTime.Ticks as a long, and each get reads the registry again.
                // A missing entry gives null, and the unboxing cast throws InvalidCastException if
                // the stored value is not a long.
                long? longTime = (long?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path,RegistryName.Entry.ReminderDateTime));
                if (longTime != null)
                {
                    return new DateTime(
                        (long)longTime);
                }
                else
                {
                    return null as DateTime?;
                }
            }
            set
            {
                // Setting null deletes the entry instead of storing a value, so the next get
                // returns null.
                if (value == null)
                {
                    Utility.Registry.DeleteCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ReminderDateTime);
                }
                else
                {
                    Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ReminderDateTime, ((DateTime)value).Ticks);
                }
            }
        }

        /// <summary>
        /// 提案記録機能が使用できるかどうかの値を取得または設定します。
        /// 規定値はtrueです。
        /// </summary>
        public static Boolean EnableCreatingProposal
        {
            get
            {
                // Only an explicit 0 turns the feature off; a missing entry or any other integer
                // gives the default true.
                Int32? createProposal = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path,RegistryName.Entry.CreateProposal));
                if (createProposal != null && createProposal.Equals(0))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                // Stored as 1 or 0.
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.CreateProposal, (value) ? 1 : 0);
            }
        }

        /// <summary>
        /// Selnevel Quickmenu が起動したと同時に Image Display を起動する設定のかどうかの値を取得または設定します。
        /// 規定値は true です。
        /// </summary>
        public static Boolean StartWhenQuickMenuStarts
        {
            get
            {
                // Same rule as EnableCreatingProposal: only 0 means false.
                Int32? startup = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Startup));
                if (startup != null && startup.Equals(0))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            set
            {
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Startup, (value) ? 1 : 0);
            }
        }

        /// <summary>
        /// インターネット接続で参照した日付と時刻を取得または設定します。
        /// </summary>
        public static DateTime? LastRequestDate
        {
            get
            {
                // Ticks round-trip as in ReminderDateTime, and setting null deletes the entry.
                long? longTime = (long?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path,RegistryName.Entry.LastRequestDate));
                if (longTime != null)
                {
                    return new DateTime(
                        (long)longTime);
                }
                else
                {
                    return null as DateTime?;
                }
            }
            set
            {
                if (value == null)
                {
                    Utility.Registry.DeleteCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.LastRequestDate);
                }
                else
                {
                    Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.LastRequestDate, ((DateTime)value).Ticks);
                }
            }
        }

        /// <summary>
        /// 終了時にキャッシュをクリアするのかどうかの値を取得または設定します。
        /// </summary>
        public static Boolean ClearCache
        {
            get
            {
                Int32? clearCache = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ClearCache));

                // Unlike the flags above, the default here is false: only a stored 1 gives true,
                // so a missing entry or a value such as 2 reads as false.
                if (clearCache != null && clearCache.Equals(1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ClearCache, (value) ? 1 : 0);
            }
        }

        /// <summary>
        /// ウィンドウの画面上の位置情報を取得または設定します。
        /// </summary>
        private static Point RegWindowPosition
        {
            get
            {
                // Reads the x and y entries as one System.Windows.Point, per the alias at the top
                // of the file; if they are absent the result is (0, 0).
                Point? position = Registry.GetCurrentUserPoint(RegistryName.Key.Path, RegistryName.Entry.PositionX, RegistryName.Entry.PositionY);
                // The existence flag is recorded only on the first read; after that only
                // IsWindowPositionExists changes it.
                if (_IsWindowPositionExists == null)
                {
                    _IsWindowPositionExists = (position != null);
                }
                return position != null ? (Point)position : new Point(0, 0);
            }
            set
            {
                Registry.SetCurrentUserPoint(RegistryName.Key.Path, RegistryName.Entry.PositionX, RegistryName.Entry.PositionY, value);
            }
        }

        /// <summary>
        /// 提案記録ウィンドウの画面上の位置情報を取得または設定します。
        /// </summary>
        private static Point RegProposalRecordWindowPosition
        {
            get
            {
                // Same pattern as RegWindowPosition, using the proposal record window's entries.
                Point? position = Registry.GetCurrentUserPoint(RegistryName.Key.Path, RegistryName.Entry.ProposalPositionX,RegistryName.Entry.ProposalPositionY);
                if (_IsProposalRecordWindowPositionExists == null)
                {
                    _IsProposalRecordWindowPositionExists = (position != null);
                }
                return position != null ? (Point)position : new Point(0, 0);
            }
            set
            {
                Registry.SetCurrentUserPoint(RegistryName.Key.Path, RegistryName.Entry.ProposalPositionX, RegistryName.Entry.ProposalPositionY, value);
            }
        }

        /// <summary>
        /// トランジションの種類を取得または設定します。
        /// </summary>
        private static Transition.Type RegTransition
        {
            get
            {
                Int32? transition = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Transition));
                // Only Fade, SlideIn, Zoom and Move are recognised. A missing entry or any other
                // number, including the values of other Type members, reads as Fade.
                switch (transition)
                {
                    case (int)Transition.Type.Fade:
                        return Transition.Type.Fade;
                    case (int)Transition.Type.SlideIn:
                        return Transition.Type.SlideIn;
                    case (int)Transition.Type.Zoom:
                        return Transition.Type.Zoom;
                    case (int)Transition.Type.Move:
                        return Transition.Type.Move;
                    default:
                        return Transition.Type.Fade;
                }
            }
            set
            {
                // Stored as the enum's integer value, which the getter maps back.
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Transition, (Int32)value);
            }
        }

        /// <summary>
        /// 表示について取得または設定します。
        /// </summary>
        private static Transition.Display RegDisplay
        {
            get
            {
                Int32? display = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.AspectFixed));
                // Missing or unknown values read as Internal.
                switch (display)
                {
                    case (int)Transition.Display.Internal:
                        return Transition.Display.Internal;
                    case (int)Transition.Display.Circumscribe:
                        return Transition.Display.Circumscribe;
                    default:
                        return Transition.Display.Internal;
                }
            }
            set
            {
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.AspectFixed, (Int32)value);
            }
        }

        /// <summary>
        /// スピードを取得または設定します。
        /// </summary>
        private static Transition.Speed RegSpeed
        {
            get
            {
                Int32? speed = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Speed));
                // Missing or unknown values read as Normal.
                switch (speed)
                {
                    case (int)Transition.Speed.Fast:
                        return Transition.Speed.Fast;
                    case (int)Transition.Speed.Normal:
                        return Transition.Speed.Normal;
                    case (int)Transition.Speed.Slow:
                        return Transition.Speed.Slow;
                    default:
                        return Transition.Speed.Normal;
                }
            }
            set
            {
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.Speed, (Int32)value);
            }
        }

        /// <summary>
        /// ユーザーの写真を使用するかどうかの値を取得または設定します。
        /// </summary>
        public static bool UseUserPhotos
        {
            get
            {
                // The registry is read only once; later gets use the cached value, and the setter
                // updates the cache and the registry together. Any non-zero integer means true.
                if (_UseUserPhotos == null)
                {
                    var ret = (Int32?)(Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.UseUserPhotos));
                    _UseUserPhotos = (ret != null && ret != 0);
                }

                return _UseUserPhotos == true;
            }
            set
            {
                _UseUserPhotos = value;
                Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.UseUserPhotos, value ? 1 : 0);
            }
        }

        /// <summary>
        /// 画面全体の大きさが格納された System.Drawing.Rectangle
        /// </summary>
        public static Rectangle ScreenBounds { get; set; }
        /// <summary>
        /// 作業領域が格納された System.Drawing.Rectangle
        /// </summary>
        public static Rectangle ScreenWorkingArea { get; set; }

        /// <summary>
        /// 画面全体の大きさが格納されたレジストリ
        /// </summary>
        private static Rectangle RegScreenBounds
        {
            get
            {
                Rectangle rectangle = new Rectangle();
                // The rectangle is stored as the text "left, top, width, height". If the entry is
                // missing, is not a string, or fails Rect.Parse, an empty Rectangle is returned.
                // The int casts truncate the parsed doubles.
                string str = Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenBounds) as string;
                if (str != null)
                {
                    try
                    {
                        Rect rect = Rect.Parse(str);
                        rectangle = new Rectangle((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height);
                    }
                    catch
                    { }
                }
                return rectangle;
            }
            set
            {
                // An empty Rectangle, with all fields zero, deletes the entry instead of writing
                // it. Example: Rectangle(0, 0, 1920, 1080) is written as "0, 0, 1920, 1080", which
                // Rect.Parse reads back as the same rectangle.
                if (!value.IsEmpty)
                    Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenBounds,
                        string.Format("{0}, {1}, {2}, {3}",value.Left,value.Top,value.Width,value.Height));
                else
                    Utility.Registry.DeleteCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenBounds);
            }
        }

        /// <summary>
        /// 作業領域が格納されたレジストリ
        /// </summary>
        private static Rectangle RegScreenWorkingArea
        {
            get
            {
                // Same storage format and fallbacks as RegScreenBounds, using the work-area entry.
                Rectangle rectangle = new Rectangle();
                string str = Utility.Registry.GetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenWorkingArea) as string;
                if (str != null)
                {
                    try
                    {
                        Rect rect = Rect.Parse(str);
                        rectangle = new Rectangle((int)rect.Left, (int)rect.Top, (int)rect.Width, (int)rect.Height);
                    }
                    catch
                    { }
                }
                return rectangle;
            }
            set
            {
                if (!value.IsEmpty)
                    Utility.Registry.SetCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenWorkingArea,
                        string.Format("{0}, {1}, {2}, {3}",value.Left,value.Top,value.Width,value.Height));
                else
                    Utility.Registry.DeleteCurrentUserValue(RegistryName.Key.Path, RegistryName.Entry.ScreenWorkingArea);
            }
        }

        #endregion

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        static User()
        {
            // Runs once, before any member is first used. These reads fill the in-memory
            // properties and, through the Reg*Position getters, the two existence flags.
            WindowPosition = RegWindowPosition;
            ProposalRecordWindowPosition = RegProposalRecordWindowPosition;
            TransitionType = RegTransition;
            Display = RegDisplay;
            Speed = RegSpeed;
            ScreenBounds = RegScreenBounds;
            ScreenWorkingArea = RegScreenWorkingArea;
        }

        /// <summary>
        /// ウィンドウの位置情報をレジストリに記録します。
        /// </summary>
        public static void SaveWindowState()
        {
            // Only these three values are written here; the transition settings need
            // SaveTransition.
            RegWindowPosition = WindowPosition;
            RegScreenBounds = ScreenBounds;
            RegScreenWorkingArea = ScreenWorkingArea;
            // Set explicitly because the existence flag is cached at startup and would otherwise
            // keep that value.
            IsWindowPositionExists = true;
        }

        /// <summary>
        /// 提案記録ウィンドウの位置情報をレジストリに記録します。
        /// </summary>
        public static void SaveProposalRecordWindowState()
        {
            RegProposalRecordWindowPosition = ProposalRecordWindowPosition;
            IsProposalRecordWindowPositionExists = true;
        }

        /// <summary>
        /// トランジションの設定をレジストリに記録します。
        /// </summary>
        public static void SaveTransition()
        {
            // Changes to TransitionType, Display or Speed reach the registry only when this is
            // called.
            RegTransition = TransitionType;
            RegDisplay = Display;
            RegSpeed = Speed;
        }
    }
}
