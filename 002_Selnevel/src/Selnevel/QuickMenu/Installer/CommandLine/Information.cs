/*
 * Turns an installer's command-line arguments into a language, an application type and an exit
 * flag, and carries them as event data. ParseCommandLine resets everything through Clear, skips
 * element 0, and routes each later token by its first character: tokens starting with / or - go to
 * SetFlag, all others to SetParam. PreviousCommandLineType is the state shared between the two: a
 * recognised option sets it, so the next plain token becomes that option's value, and a flag
 * arriving first cancels it. IsValid then accepts the result when a language was given or /Exit
 * appeared.
 */
using System;
using System.Linq;

namespace Selnevel.QuickMenu.Installer.CommandLine
{
    [Serializable()]
    public class Information : EventArgs
    {
        /// <summary>
        /// Names the option whose value the next non-flag argument should fill; Unknown means
        /// nothing is pending.
        /// </summary>
        protected enum OptionType
        {
            Unknown = 0,
            Language,
            ApplicationType,

            Max
        }

        /// <summary>
        /// コマンドラインオプション情報
        /// </summary>
        private static class Parameters
        {
            /// <summary>
            /// コマンドラインのバージョン
            /// </summary>
            private const uint Version = 110;

            /// <summary>
            /// 言語指定： Sample 「/Language en-US」
            /// </summary>
            public const string Language = "/Language";

            /// <summary>
            /// メインアプリケーション種別指定： Sample 「/ApplicationType MIG」
            /// </summary>
            public const string ApplicationType = "/ApplicationType";

            /// <summary>
            /// Exit指定： 「/Exit」
            /// </summary>
            public const string Exit = "/Exit";
        }

        /// <summary>
        /// インストーラー起動(分析・実行)モード
        /// </summary>
        public CmdLineType CommandLineType { get; private set; }

        /// <summary>
        /// 直前の指定種類(引数用)
        /// </summary>
        protected OptionType PreviousCommandLineType { get; set; }

        /// <summary>
        /// 言語指定
        /// </summary>
        private string _Language = string.Empty;

        /// <summary>
        /// アプリケーション種別指定
        /// </summary>
        private string _ApplicationType = Selnevel.QuickMenu.Utility.Arg.ApplicationType.MIG; //初期値として“MIG”を設定

        /// <summary>
        /// 言語指定フラグ
        /// </summary>
        /// <remarks>true: 言語指定されている / false: 指定されていない</remarks>
        public bool IsLanguageSpecified { get; private set; }

        /// <summary>
        /// アプリケーション種別指定フラグ
        /// </summary>
        /// <remarks>true: アプリケーション種別指定されている / false: 指定されていない</remarks>
        public bool IsApplicationTypeSpecified { get; private set; }

        /// <summary>
        /// Exit指定フラグ
        /// </summary>
        /// <remarks>true: Exit指定されている / false: 指定されていない</remarks>
        public bool IsExitSpecified { get; private set; }

        /// <summary>
        /// 言語指定
        /// </summary>
        public string Language
        {
            get { return _Language; }

            private set
            {
                _Language = value;
                // The flag follows the stored string, so assigning string.Empty, as Clear and
                // SetFlag do, also resets it to false.
                IsLanguageSpecified = (!string.IsNullOrEmpty(_Language));
            }
        }

        /// <summary>
        /// アプリケーション種別指定
        /// </summary>
        public string ApplicationType
        {
            get { return _ApplicationType; }

            private set
            {
                _ApplicationType = value;
                // As with Language, an empty or null value leaves the flag false, so the type
                // counts as specified only once SetParam stores a non-empty token.
                IsApplicationTypeSpecified = (!string.IsNullOrEmpty(_ApplicationType));
            }
        }

        /// <summary>
        /// コマンドライン指定チェック
        /// </summary>
        /// <remarks>true: 正常 / false: 無効</remarks>
        public bool IsValid
        {
            // Valid when a non-empty language was given or /Exit appeared; an application type on
            // its own does not make the arguments valid.
            get { return ((this.IsLanguageSpecified && !string.IsNullOrEmpty(this.Language)) || this.IsExitSpecified); }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Information()
        {
            // After Clear the application type is empty rather than the field initializer's value,
            // and CommandLineType is Unknown.
            Clear();
        }

        /// <summary>
        /// Copies the parsed state field by field, including any pending option; a null argument
        /// throws NullReferenceException at the first read.
        /// </summary>
        public Information(Information information)
        {
            this.PreviousCommandLineType = information.PreviousCommandLineType;

            this.CommandLineType = information.CommandLineType;

            this.IsLanguageSpecified = information.IsLanguageSpecified;
            // The Language setter recomputes IsLanguageSpecified from the copied string, so the
            // flag matches the value whatever the line above assigned.
            this.Language = information.Language;
            this.IsApplicationTypeSpecified = information.IsApplicationTypeSpecified;
            this.ApplicationType = information.ApplicationType;

            this.IsExitSpecified = information.IsExitSpecified;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="CommandLineArgs">引数情報</param>
        public Information(string[] CommandLineArgs)
        {
            // No separate Clear call is needed here because ParseCommandLine begins with one.
            ParseCommandLine(CommandLineArgs);
        }

        //----------------------------------------------------------------
        // デストラクタ
        //----------------------------------------------------------------
        /// <summary>
        /// デストラクタ
        /// </summary>
        ~Information()
        {
        }


        /// <summary>
        /// 引数解析
        /// </summary>
        /// <param name="CmdLineArgs">引数情報</param>
        /// <remarks>
        /// 構造体初期化処理は、基本的に、ここで実装する
        /// なお、値セットの順番：
        /// (1)Clear() / (2)ParseCommandLine() 以降の順番
        /// </remarks>
        public void ParseCommandLine(string[] CmdLineArgs)
        {
            // 各情報を初期化しておく
            Clear();

            // Element 0 is the launched module's name, so fewer than two elements means there are
            // no options, and CommandLineType stays Unknown. A null array throws here.
            if (CmdLineArgs.Length < 2) return;

            this.CommandLineType = CmdLineType.Common;
            // CommandLineType must be set before this call because ParseParam only processes
            // arguments in Common mode.
            ParseParam(CmdLineArgs, this.CommandLineType);

        } // public void ParseCommandLine(string CmdLineArgs)

        //----------------------------------------------------------------
        // 引数情報解析
        //----------------------------------------------------------------
        /// <summary>
        /// 引数情報解析
        /// </summary>
        /// <param name="Args">引数情報</param>
        /// <param name="Type">解析モード</param>
        protected void ParseParam(string[] Args, CmdLineType Type = CmdLineType.Common)
        {
            if (Args.Length < 1) return;

            // Pairing each value with its index lets element 0 be skipped and the final element be
            // detected. Example: {"setup.exe", "/Language", "en-US", "/Exit"} sets Language to
            // "en-US" at index 2 and IsExitSpecified at index 3.
            foreach (var arg in Args.Select((v, i) => new { v, i }))
            {
                // 引数ノーチェック処理
                if (CmdLineType.Common == Type)
                {
                    // 起動モジュール名(0)スキップ
                    if (arg.i != 0)
                    {
                        // Because routing depends only on the first character, a value that itself
                        // starts with / or - goes to SetFlag and can never become an option's
                        // value.
                        if (IsFlag(arg.v) == true)
                            SetFlag(arg.v, (arg.i == Args.Length - 1));         // フラグ設定
                        else
                            SetParam(arg.v);                                // 値設定
                    }
                }
            }
        }

        /// <summary>
        /// フラグ判別
        /// </summary>
        /// <param name="Arg">対象文字列</param>
        /// <returns>フラグ処理情報</returns>
        protected bool IsFlag(string Arg)
        {
            // Only the prefix is checked, so an unrecognised token such as "-v" is still handled
            // as a flag and only cancels any pending option.
            return Arg.StartsWith("/") || Arg.StartsWith("-");
        }

        /// <summary>
        /// フラグチェック
        /// </summary>
        /// <param name="argument">対象文字列</param>
        /// <param name="Last">末尾引数フラグ</param>
        protected void SetFlag(string argument, bool Last)
        {

            // A flag arriving while an option still waits for its value means that option received
            // none, so its value is emptied and the pending state dropped. Example: {"x",
            // "/Language", "/Exit"} leaves Language empty, and IsValid is true only through /Exit.
            if (PreviousCommandLineType != OptionType.Unknown)
            {
                switch (PreviousCommandLineType)
                {
                    //--------------------------------------
                    // 言語指定
                    //--------------------------------------
                    case OptionType.Language:
                        Language = string.Empty;
                        break;

                    //--------------------------------------
                    // アプリケーション種別指定
                    //--------------------------------------
                    case OptionType.ApplicationType:
                        ApplicationType = string.Empty;
                        break;
                }
                PreviousCommandLineType = OptionType.Unknown;
            }

            //--------------------------------------
            // 言語指定
            //--------------------------------------
            if (0 == string.Compare(argument, Parameters.Language))
            {
                // string.Compare here is case-sensitive, so "/language" matches nothing. A
                // repeated /Language discards the earlier value before waiting for a new one.
                Language = string.Empty;
                // When the option is the last argument no value can follow, so nothing is left
                // pending.
                if (!Last)
                    PreviousCommandLineType = OptionType.Language;
            }
            //--------------------------------------
            // アプリケーション種別指定
            //--------------------------------------
            else if (0 == string.Compare(argument, Parameters.ApplicationType))
            {
                ApplicationType = string.Empty;
                if (!Last)
                    PreviousCommandLineType = OptionType.ApplicationType;
            }
            //--------------------------------------
            // Exit指定
            //--------------------------------------
            else if (0 == string.Compare(argument, Parameters.Exit))
            {
                // Exit takes no value, and any option that was pending has already been cancelled
                // above.
                IsExitSpecified = true;
            }
        }

        /// <summary>
        /// 値設定
        /// </summary>
        /// <param name="argument">対象文字列</param>
        protected void SetParam(string argument)
        {
            // A non-flag token fills the pending option; with nothing pending, the token is
            // ignored.
            switch (PreviousCommandLineType)
            {
                //--------------------------------------
                // 言語指定
                //--------------------------------------
                case OptionType.Language:
                    Language = argument;
                    break;

                //--------------------------------------
                // アプリケーション種別指定
                //--------------------------------------
                case OptionType.ApplicationType:
                    ApplicationType = argument;
                    break;
            }
            // Reset after every value so only the first token after an option is taken; in {"x",
            // "/Language", "en-US", "ja-JP"}, "ja-JP" is ignored.
            PreviousCommandLineType = OptionType.Unknown;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Clear()
        {
            // Drops any half-finished option from an earlier parse, so a reused instance starts
            // fresh.
            this.PreviousCommandLineType = OptionType.Unknown;

            this.CommandLineType = CmdLineType.Unknown;

            // 言語指定
            this.IsLanguageSpecified = false;
            this.Language = string.Empty;

            // アプリケーション種別指定
            this.IsApplicationTypeSpecified = false;
            this.ApplicationType = string.Empty;

            // Exit指定
            this.IsExitSpecified = false;
        }
    }

} // namespace Selnevel.QuickMenu.Installer.CommandLine
