/*
 * Collects the file and folder paths the program uses. Each path is computed on every access by
 * joining Utility.Application.FolderPath with a fixed name, except WResFilePath, which comes from
 * a machine-wide registry value. The Is...Exists properties test these paths through one private
 * helper built on System.IO.File.Exists, so a null path or a missing file gives false instead of
 * an exception.
 */
using System;
using System.IO;
using Selnevel.QuickMenu.Utility;
using String = System.String;

namespace Selnevel.QuickMenu.Common
{
    public static class File
    {
        public static String ResidenceConfigFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMACNF.exe"); }
        }

        public static String UpdaterFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMUPDT.EXE"); }
        }

        public static String LauncherFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMLNCR.EXE"); }
        }

        public static String UpdateLauncherFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMULNC.EXE"); }
        }

        /// <summary>
        /// Returns the same executable path as EasyPhotoPrintExDownloaderFilePath. EasyPhotoPrintEx
        /// picks what the executable installs by passing /ApplicationType when it starts it.
        /// </summary>
        public static String MyImageGardenDownloaderFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMINST.exe"); }
        }

        public static String EasyPhotoPrintExDownloaderFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CNQMINST.exe"); }
        }

        // Note: PreparationDLL.dllが存在する場合でもImageIntegratorが未インストールの場合があるので、ラウンチャ起動後に別途インストールチェックが必要。
        //       ImageIntegratorインストール済みでインストール先のフォルダ名を変更している場合は、インストールされていると認識できないので注意。
        public static String TIMPrepDllFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "PreparationDLL.dll"); }
        }

        public static String TIMMainDllFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "MainDLL.dll"); }
        }

        public static String LanguageFilePath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "LanguageList.xml"); }
        }

        public static String WResFilePath
        {
            // This path is not built from the application folder. A null or non-string registry
            // result becomes null here, and IsWResExists reports that as false.
            get { return Utility.Registry.GetLocalMachineValue(@"SOFTWARE\Selnevel\WRes", "Path", null) as String; }
        }

        public static String CategoryIconFolderPath
        {
            // Path.Combine with three parts: for example, a FolderPath of C:\App gives
            // C:\App\CatInfo\Icon.
            get { return Path.Combine(Utility.Application.FolderPath, "CatInfo", "Icon"); }
        }

        public static String AppFuncDataFolderPath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "CatInfo", "Xml"); }
        }

        public static String AppFuncIconFolderPath
        {
            get { return Path.Combine(Utility.Application.FolderPath, "AppInfo", "Icon"); }
        }


        public static bool IsResidenceConfigFileExists
        {
            get { return IsFileExists(ResidenceConfigFilePath); }
        }

        public static bool IsUpdaterFileExists
        {
            // The updater counts as present only if both its executable and PreparationDLL.dll
            // exist. MainDLL.dll is not checked.
            get { return IsFileExists(UpdaterFilePath) && IsTIMDllFilesExist; }
        }

        public static bool IsLauncherFileExists
        {
            get { return IsFileExists(LauncherFilePath); }
        }

        public static bool IsUpdateLauncherFileExists
        {
            get { return IsFileExists(UpdateLauncherFilePath); }
        }

        public static bool IsMyImageGardenDownloaderFileExists
        {
            get { return IsFileExists(MyImageGardenDownloaderFilePath); }
        }

        public static bool IsTIMDllFilesExist
        {
            // Checks only the preparation DLL. The note on TIMPrepDllFilePath explains why a
            // present DLL still needs a separate install check.
            get { return IsFileExists(TIMPrepDllFilePath); }
        }
        
        public static bool IsLanguageFileExists
        {
            get { return IsFileExists(LanguageFilePath); }
        }

        public static bool IsWResExists
        {
            // WResFilePath may be null. File.Exists returns false for null, so a missing value
            // simply reports false.
            get { return IsFileExists(WResFilePath); }
        }

        private static bool IsFileExists(string filePath)
        {
            // File.Exists returns false rather than throwing for null, empty or invalid paths, for
            // directories, and when access is denied.
            if (!System.IO.File.Exists(filePath))
            {
                return false;
            }
            return true;
        }

    }
}
