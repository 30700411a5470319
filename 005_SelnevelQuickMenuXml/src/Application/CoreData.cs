/*
 * Holds the registry key name, value name and version of a common core. Clone makes a shallow
 * copy, so the original and the copy share the same Version object.
 */
using System;

namespace Selnevel.QuickMenu.Xml.Application
{
    /// <summary>
    /// 共通コアの情報 
    /// </summary>
    public class CoreData : ICloneable
    {
        /// <summary>
        /// 共通コア存在レジストリパス
        /// </summary>
        public string KeyName { get; set; }

        /// <summary>
        /// 共通コア存在レジストリ値
        /// </summary>
        public string EntryName { get; set; }

        /// <summary> 
        /// 共通コアのバージョン
        /// </summary>
        public Version Version { get; set; }

        public CoreData()
        { }

        /// <summary>
        /// Stores the three values as given; none of them is checked for null.
        /// </summary>
        public CoreData(string keyName, string entryName, Version version)
        {
            KeyName = keyName;
            EntryName = entryName;
            Version = version;
        }

        #region ICloneable Members

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
