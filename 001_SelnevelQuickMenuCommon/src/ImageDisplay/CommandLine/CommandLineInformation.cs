/*
 * Parses a program's command-line arguments into value options and switch flags, and carries the
 * result as an event argument. ParseCommandLine clears all state, then ParseParam walks every
 * argument after the first. Arguments starting with "/" or "-" go to SetFlag and the rest go to
 * SetParam. A value-taking option (MainProcess, PrinterName, ScannerName, Language) is kept in
 * PreviousCommandLineType until the next plain argument supplies its value. The PrinterName,
 * ScannerName and Language setters keep their matching Is...Specified flags in step with whether
 * the value is non-empty, and IsValid then reports whether anything usable was found.
 */
using System.Linq;

namespace Selnevel.QuickMenu.Common.ImageDisplay.CommandLine
{
    public enum CmdLineType
    {
        Unknown = 0,
        Common,
        Max
    }

    /// <summary>
    /// Being serializable, and an EventArgs rather than a MarshalByRefObject, an instance crosses a
    /// remoting channel as a copy.
    /// </summary>
    [System.Serializable]
    public class Information : System.EventArgs
    {
        /// <summary>
        /// The value-taking option still waiting for its value, set by SetFlag and consumed by
        /// SetParam or by the next flag; it is Unknown when nothing is waiting.
        /// </summary>
        protected OptionType PreviousCommandLineType { get; set; }
        public CmdLineType CommandLineType { get; private set; }
        public bool IsPrinterNameSpecified { get; private set; }
        public bool IsScannerNameSpecified { get; private set; }
        public bool IsLanguageSpecified { get; private set; }
        public bool IsUpdateSpecified { get; private set; }
        public bool IsHiddenSpecified { get; private set; }
        public bool IsRestoreVisibilitySpecified { get; private set; }
        public bool IsStartupSpecified { get; private set; }
        public bool IsExitSpecified { get; private set; }

        /// <summary>
        /// During parsing this is filled only from an integer that follows /MainProcess; otherwise
        /// it stays 0.
        /// </summary>
        public int MainProcess { get; set; }

        private string _PrinterName = string.Empty;
        public string PrinterName
{
            get
            {
                return _PrinterName;
            }
            private set
            {
                _PrinterName = value;

                // Assigning null or an empty string clears the flag, and any other value sets it.
                IsPrinterNameSpecified = !string.IsNullOrEmpty(_PrinterName);
            }
        }

        private string _ScannerName = string.Empty;
        public string ScannerName
        {
            get
            {
                return _ScannerName;
            }
            private set
            {
                _ScannerName = value;

                IsScannerNameSpecified = !string.IsNullOrEmpty(_ScannerName);
            }
        }

        private string _Language = string.Empty;
        public string Language
        {
            get
            {
                return _Language;
            }
            private set
            {
                _Language = value;

                IsLanguageSpecified = !string.IsNullOrEmpty(_Language);
            }
        }

        /// <summary>
        /// 有効な情報かどうか（一つでも情報が格納されていればtrue）
        /// </summary>
        public bool IsValid
        {
            get
            {
                // MainProcess and CommandLineType are not considered. For example, {"app.exe",
                // "/MainProcess", "1234"} stores 1234 but yields false.
                if (
                    (IsPrinterNameSpecified && !string.IsNullOrEmpty(this.PrinterName)) ||
                    (IsScannerNameSpecified && !string.IsNullOrEmpty(this.ScannerName)) ||
                    (IsLanguageSpecified && !string.IsNullOrEmpty(this.Language)) ||
                    IsUpdateSpecified ||
                    IsHiddenSpecified ||
                    IsRestoreVisibilitySpecified ||
                    IsStartupSpecified ||
                    IsExitSpecified
                    )
                {
                    return true;
                }

                return false;
            }
        }

        protected enum OptionType
        {
            Unknown = 0,
            MainProcess,
            PrinterName,
            ScannerName,
            Language,
            Update,
            Hidden,
            RestoreVisibility,
            Startup,
            Exit,
            Max
        }

        /// <summary>
        /// Every option name begins with "/" and is matched case-sensitively by string.Compare. So
        /// "-Hidden" or "/hidden" counts as a flag but matches nothing, and the update switch must
        /// be written exactly "/update".
        /// </summary>
        private static class Parameters
        {
            private const uint Version = 100;

            public const string MainProcess = "/MainProcess";
            public const string PrinterName = "/PrinterName";
            public const string ScannerName = "/ScannerName";
            public const string Language = "/Language";
            public const string Startup = "/Startup";
            public const string Update = "/update";
            public const string Hidden = "/Hidden";
            public const string RestoreVisibility = "/RestoreVisibility";
            public const string Exit = "/Exit";
        }

        public Information()
        {
            this.Clear();
        }

        /// <summary>
        /// A null array throws when ParseCommandLine reads its Length.
        /// </summary>
        public Information(string[] CommandLineArgs)
        {
            this.ParseCommandLine(CommandLineArgs);
        }

        public Information(Information information)
        {
            // Copies member by member. Because the PrinterName, ScannerName and Language setters
            // run after the Is... flags are copied, those three flags end up recomputed from the
            // copied values.
            this.PreviousCommandLineType = information.PreviousCommandLineType;
            this.CommandLineType = information.CommandLineType;
            this.IsPrinterNameSpecified = information.IsPrinterNameSpecified;
            this.IsScannerNameSpecified = information.IsScannerNameSpecified;
            this.IsLanguageSpecified = information.IsLanguageSpecified;
            this.IsUpdateSpecified = information.IsUpdateSpecified;
            this.IsHiddenSpecified = information.IsHiddenSpecified;
            this.IsRestoreVisibilitySpecified = information.IsRestoreVisibilitySpecified;
            this.IsStartupSpecified = information.IsStartupSpecified;
            this.IsExitSpecified = information.IsExitSpecified;
            this.MainProcess = information.MainProcess;
            this.PrinterName = information.PrinterName;
            this.ScannerName = information.ScannerName;
            this.Language = information.Language;
        }

        ~Information()
        {
        }

        public static Information CreateExitInformation()
        {
            // The object initializer can use the private setters because it runs inside this
            // class; the result has IsValid true.
            return new Information() { CommandLineType = Common.ImageDisplay.CommandLine.CmdLineType.Common, IsExitSpecified = true };
        }

        /// <summary>
        /// コマンドラインの解析
        /// </summary>
        public void ParseCommandLine(string[] CmdLineArgs)
        {
            this.Clear();

            // Fewer than two elements means there is nothing after the first element, which is
            // never parsed, so the object stays cleared with CommandLineType Unknown.
            if (CmdLineArgs.Length < 2)
            {
                return;
            }

            //共通コマンド
            CommandLineType = CmdLineType.Common;
            // CommandLineType becomes Common only here, and Common is the only type ParseParam
            // acts on.
            this.ParseParam(CmdLineArgs, this.CommandLineType);
        }

        /// <summary>
        /// コマンドラインに指定されたコマンドを解析する
        /// </summary>
        protected void ParseParam(string[] Args, CmdLineType Type = CmdLineType.Common)
        {
            if (Args.Length < 1)
            {
                return;
            }

            // The index is kept with each value so that the first element can be skipped and the
            // last one detected.
            foreach (var arg in Args.Select((v, i) => new { v, i }))
            {
                switch (Type)
                {
                    case CmdLineType.Common:
                        // Element 0 is never parsed; in an array from
                        // Environment.GetCommandLineArgs it is the program path.
                        if (0 < arg.i)
                        {
                            if (this.IsFlag(arg.v))
                            {
                                // Example: {"app.exe", "/PrinterName", "P1", "/Hidden"}.
                                // "/PrinterName" is not last, so it becomes pending. "P1" goes to
                                // SetParam and sets PrinterName. "/Hidden" is last, which matters
                                // only for value options.
                                this.SetFlag(arg.v, arg.i == Args.Length - 1);
                            }
                            else
                            {
                                this.SetParam(arg.v);
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// 指定した文字列がコマンドラインフラグかどうか
        /// </summary>
        protected bool IsFlag(string Arg)
        {
            // Only the leading character decides, so a value that starts with "-", such as a
            // negative number, is taken as a flag and cancels the option waiting for it.
            return Arg.StartsWith("/") || Arg.StartsWith("-");
        }

        /// <summary>
        /// フラグを設定する
        /// </summary>
        /// <param name="Last">指定した文字が末尾の文字かどうか（パラメータを持たないフラグに値が入っていないか確認項目）</param>
        protected void SetFlag(string argument, bool Last)
        {
            // A new flag arriving while an option still waits means that option got no value, so
            // it is reset to empty or 0. Example: {"app.exe", "/Language", "/Exit"} leaves
            // Language empty and IsLanguageSpecified false, with IsExitSpecified true.
            if (this.PreviousCommandLineType != OptionType.Unknown)
            {
                switch (this.PreviousCommandLineType)
                {
                    case OptionType.MainProcess:
                        this.MainProcess = 0;
                        break;

                    case OptionType.PrinterName:
                        this.PrinterName = string.Empty;
                        break;

                    case OptionType.ScannerName:
                        this.ScannerName = string.Empty;
                        break;

                    case OptionType.Language:
                        this.Language = string.Empty;
                        break;
                }

                this.PreviousCommandLineType = OptionType.Unknown;
            }

            if (string.Compare(argument, Parameters.MainProcess) == 0)
            {
                // A repeated value option is reset first, so its last occurrence wins. As the
                // final argument it never becomes pending and keeps the reset value.
                this.MainProcess = 0;

                if (!Last)
                {
                    this.PreviousCommandLineType = OptionType.MainProcess;
                }
            }
            else if (string.Compare(argument, Parameters.PrinterName) == 0)
            {
                this.PrinterName = string.Empty;
                if (!Last)
                {
                    this.PreviousCommandLineType = OptionType.PrinterName;
                }
            }
            else if (string.Compare(argument, Parameters.ScannerName) == 0)
            {
                this.ScannerName = string.Empty;
                if (!Last)
                {
                    this.PreviousCommandLineType = OptionType.ScannerName;
                }
            }
            else if (string.Compare(argument, Parameters.Language) == 0)
            {
                this.Language = string.Empty;
                if (!Last)
                {
                    this.PreviousCommandLineType = OptionType.Language;
                }
            }
            else if (string.Compare(argument, Parameters.Update) == 0)
            {
                // Parsing only ever turns switch flags on; only Clear turns them off.
                this.IsUpdateSpecified = true;
            }
            else if (string.Compare(argument, Parameters.Hidden) == 0)
            {
                this.IsHiddenSpecified = true;
            }
            else if (string.Compare(argument, Parameters.RestoreVisibility) == 0)
            {
                this.IsRestoreVisibilitySpecified = true;
            }
            else if (string.Compare(argument, Parameters.Startup) == 0)
            {
                this.IsStartupSpecified = true;
            }
            else if (string.Compare(argument, Parameters.Exit) == 0)
            {
                this.IsExitSpecified = true;
            }
        }

        protected void SetParam(string argument)
        {
            // A plain argument with no option pending matches no case and is ignored.
            switch (this.PreviousCommandLineType)
            {
                case OptionType.MainProcess:
                    int MainProcessID = 0;
                    // A non-numeric value leaves MainProcess at the 0 that SetFlag already stored.
                    if (int.TryParse(argument, out MainProcessID))
                    {
                        this.MainProcess = MainProcessID;
                    }
                    break;

                case OptionType.PrinterName:
                    this.PrinterName = argument;
                    break;

                case OptionType.ScannerName:
                    this.ScannerName = argument;
                    break;

                case OptionType.Language:
                    this.Language = argument;
                    break;
            }

            // Each option consumes exactly one value, so a second plain argument in a row is
            // ignored.
            this.PreviousCommandLineType = OptionType.Unknown;
        }

        /// <summary>
        /// Resets everything to the state of a new object; ParseCommandLine calls it first so a
        /// reused instance carries nothing over.
        /// </summary>
        public void Clear()
        {
            this.PreviousCommandLineType = OptionType.Unknown;
            this.CommandLineType = CmdLineType.Unknown;
            this.IsPrinterNameSpecified = false;
            this.IsScannerNameSpecified = false;
            this.IsLanguageSpecified = false;
            this.IsUpdateSpecified = false;
            this.IsHiddenSpecified = false;
            this.IsRestoreVisibilitySpecified = false;
            this.IsStartupSpecified = false;
            this.IsExitSpecified = false;
            this.MainProcess = 0;
            this.PrinterName = string.Empty;
            this.ScannerName = string.Empty;
            this.Language = string.Empty;
        }
    }
}
