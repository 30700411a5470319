/*
 * Combines an application Function with model data (supported devices, cover areas and minimum
 * version) under a function ID. A MergedFunction is built by copying an Application.Function, and
 * InsertModelInfo then copies in the model fields. RemoveDisplaies narrows Displays to the entries
 * that match a state, after which Display returns the first remaining one. The static helpers find
 * an application's XML under AppInfo\Xml, falling back to its default subfolder, and read the
 * common core's registry location and version from that XML.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Selnevel.QuickMenu.Xml
{
    /// <summary>
    /// アプリケーション機能情報とモデル機能情報をマージした機能
    /// </summary>
    public class MergedFunction : Application.Function
    {
        /// <summary>
        /// 機能ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 適用バージョン
        /// </summary>
        public Version LowVersion { get; set; }

        /// <summary>
        /// 適用地域
        /// </summary>
        public Model.CoverAreas CoverAreas { get; set; }

        /// <summary>
        /// 適用デバイス
        /// </summary>
        public DeviceType SupportDevice { get; set; }

        /// <summary>
        /// ボタン表示情報
        /// </summary>
        public Application.Display Display
        {
            // This throws ArgumentOutOfRangeException when Displays is empty, so callers check
            // that RemoveDisplaies returned true first.
            get { return Displays[0]; }
        }

        protected internal MergedFunction(Application.Function function, string functionID)
            : base(function)
        {
            // Through the base copy constructor, Keys and Displays are shared with the function
            // passed in.
            ID = functionID;
        }

        internal void InsertModelInfo(Model.Function function)
        {
            SupportDevice = function.SupportDevice;
            CoverAreas = function.CoverAreas;
            LowVersion = function.LowVersion;
        }

        /// <summary>
        /// 指定した状態を持たない表示情報を削除
        /// </summary>
        /// <param name="state">状態値</param>
        /// <returns>表示情報が残っている場合true</returns>
        public bool RemoveDisplaies(int state)
        {
            // Removals are collected first and applied afterwards, because a List cannot be
            // modified while foreach enumerates it. Example: displays with StateKeys {1,2} and {3}
            // and state 2 leave only the first display.
            List<Application.Display> removeDisplays = new List<Application.Display>();

            foreach (Application.Display display in Displays)
            {
                if (!display.StateKeys.Contains(state))
                {
                    removeDisplays.Add(display);
                }
            }

            foreach (Application.Display display in removeDisplays)
            {
                Displays.Remove(display);
            }

            // Displays is the same list as in the source Function, so these removals are visible
            // through that object too.
            return !(Displays.Count == 0);
        }

        /// <summary>
        /// 共通コア情報を取得
        /// </summary>
        /// <param name="applicationID">アプリケーションID</param>
        /// <returns></returns>
        public static Application.CoreData GetCoreData(string applicationID)
        {
            Application.Info info = GetApplicationInformation(applicationID);

            // This uses reference key 1 of the Exec data and entry key 1 inside it; a missing key
            // throws KeyNotFoundException.
            Application.Reference reference = info.Exec.References[1];
            string entryName = reference.Entries[1];

            // null is passed as the fallback argument, and the as-cast turns a non-string value
            // into null; either way, null reaches GetVersion.
            string value = Selnevel.QuickMenu.Utility.Registry.GetLocalMachineValue(reference.Location, entryName, null) as string;
            Selnevel.QuickMenu.Utility.Version.Information versionInfo = Selnevel.QuickMenu.Utility.Application.GetVersion(value);

            // The string form of the version information is parsed again into this library's
            // Version.
            return new Application.CoreData(reference.Location, entryName, new Version(versionInfo.ToString()));
        }

        /// <summary>
        /// アプリケーション情報を取得
        /// </summary>
        /// <param name="applicationID">アプリケーションID</param>
        /// <returns></returns>
        public static Application.Info GetApplicationInformation(string applicationID)
        {
            string folderPath = Path.Combine(Selnevel.QuickMenu.Utility.Application.FolderPath, "AppInfo", "Xml");
            string extension = ".xml";

            string filePath = Path.Combine(folderPath, applicationID + extension);
            // Example: for ID "abc", AppInfo\Xml\abc.xml is tried first, then
            // AppInfo\Xml\default\abc.xml. If neither exists, FileNotFoundException is thrown
            // without a path.
            if (!File.Exists(filePath))
            {
                filePath = Path.Combine(folderPath, "default", applicationID + extension);
                if (!File.Exists(filePath))
                {
                    throw new FileNotFoundException();
                }
            }

            return new Application.File(filePath).GetInfo();
        }
    }
}
