using System;

namespace Selnevel.QuickMenu.Xml.Application
{
    /// <summary>
    /// Optional module data: states, the registry references to read, and the launch values.
    /// </summary>
    public class OptionalData
    {
        /// <summary>
        /// デフォルト 状態値
        /// </summary>
        public int DefaultState { get; set; }

        /// <summary>
        /// 任意モジュールの状態値
        /// </summary>
        public int Use { get; set; }

        /// <summary>
        /// 参照先レジストリ情報
        /// </summary>
        public References References { get; set; }

        /// <summary>
        /// 引数情報
        /// </summary>
        public String Parameter { get; set; }
        
        /// <summary>
        /// 実行ファイル情報
        /// </summary>
        public String Exec { get; set; }
    }
}
