/*
 * String constants naming the executables, libraries, configuration files, language files and help
 * file that the program's processes refer to, plus folder names for application, category and
 * language information. Because they are const, their values are copied into every assembly that
 * uses them, so a changed value takes effect only after those assemblies are rebuilt.
 */
using System;

namespace Selnevel.QuickMenu.Common.Environment.Application.QuickMenu
{
    /// <summary>
    /// Values are bare file names with no directory part. The two config names are built from their
    /// executables; for example, Launcher plus ".config" gives "CNQMLNCR.EXE.config", so renaming
    /// an executable renames its config too. The two downloader constants share the same value,
    /// "CNQMINST.exe".
    /// </summary>
    public static class FileName
    {
        /// <summary>
        /// メインプロセス
        /// </summary>
        public const string Main = "CNQMMAIN.exe";

        /// <summary>
        /// 住み分け設定
        /// </summary>
        public const string ResidenceSettings = "CNQMACNF.exe";

        /// <summary>
        /// アップデータ
        /// </summary>
        public const string Updater = "CNQMUPDT.EXE";

        /// <summary>
        /// ランチャー
        /// </summary>
        public const string Launcher = "CNQMLNCR.EXE";

        /// <summary>
        /// ランチャーの設定ファイル
        /// </summary>
        public const string LauncherConfig = Launcher + ".config";

        /// <summary>
        /// アップデートランチャー
        /// </summary>
        public const string UpdateLauncher = "CNQMULNC.EXE";

        /// <summary>
        /// アップデートランチャーの設定ファイル
        /// </summary>
        public const string UpdateLauncherConfig = UpdateLauncher + ".config";

        /// <summary>
        /// 画像ビューワー
        /// </summary>
        public const string ImageDisplay = "CNQMSWCS.exe";

        /// <summary>
        /// C.C.アシスト
        /// </summary>
        public const string MyImageGardenDownloader = "CNQMINST.exe";

        /// <summary>
        /// EasyPhotoPrintEXのインストーラー
        /// </summary>
        public const string EasyPhotoPrintExDownloader = "CNQMINST.exe";

        /// <summary>
        /// CNQMUTIL.dll
        /// </summary>
        public const string UtilityDll = "CNQMUTIL.dll";

        /// <summary>
        /// CNQMXML.dll
        /// </summary>
        public const string XmlDll = "CNQMXML.dll";

        /// <summary>
        /// 言語リストファイル
        /// </summary>
        public const string LanguageList = "LanguageList.xml";

        public const string TIMPreparationDll = "PreparationDLL.dll";

        public const string TIMMainDll = "MainDLL.dll";

        /// <summary>
        /// 値：CNMDWLD.DLLのファイル名
        /// </summary>
        public const string DownloaderDll = "CNMDWLD.DLL";

        /// <summary>
        /// 値：UnZip.dllのファイル名
        /// </summary>
        public const string UnZipDll = "UnZip.dll";

        /// <summary>
        /// LORRIVIO.dll
        /// </summary>
        public const string DefaultLanguageDll = "LORRIVIO.dll";

        /// <summary>
        /// LORRIVIO.resources.dll
        /// </summary>
        public const string LanguageDll = "LORRIVIO.resources.dll";

        public const string DialogDll = "CNQMDLG.dll";

        /// <summary>
        /// ヘルプ
        /// </summary>
        public const string Help = "CNQMHELP.chm";
    }

    /// <summary>
    /// Application and Category each define Root, Xml and Icon, with identical Xml and Icon values,
    /// so these have to be qualified by their group. Language defines only Root.
    /// </summary>
    public static class FolderName
    {
        public static class Application
        {
            public const string Root = "AppInfo";
            public const string Xml = "Xml";
            public const string Icon = "Icon";
        }

        public static class Category
        {
            public const string Root = "CatInfo";
            public const string Xml = "Xml";
            public const string Icon = "Icon";
        }

        public static class Language
        {
            public const string Root = "LangInfo";
        }
    }
}
