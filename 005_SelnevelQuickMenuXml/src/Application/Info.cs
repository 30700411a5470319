using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
    /// <summary>
    /// Application information keyed by string.
    /// </summary>
    public class Infos : Dictionary<String, Info>
    {
    }

    /// <summary>
    /// Contents of one application information file.
    /// </summary>
    public class Info : ICloneable
    {
        /// <summary>
        /// ドキュメントリビジョン
        /// </summary>
        public Version Revision { get; set; }

        /// <summary>
        /// 製品名
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// OS名
        /// </summary>
        public String OS { get; set; }

        /// <summary>
        /// 機能形態
        /// </summary>
        public int FunctionType { get; set; }

        /// <summary>
        /// 機能情報
        /// </summary>
        public Functions Functions { get; set; }

        /// <summary>
        /// アプリケーション引数情報
        /// </summary>
        public String Parameter { get; set; }

        /// <summary>
        /// ボタン表示情報
        /// </summary>
        public Dictionary<String, String> Display { get; set; }

        /// <summary>
        /// 任意モジュール情報
        /// </summary>
        public OptionalData CheckModule { get; set; }

        /// <summary>
        /// 任意コア情報
        /// </summary>
        public OptionalData Exec { get; set; }

        /// <summary>
        /// アプリケーション識別子
        /// </summary>
        public String ID { get; set; }

        #region ICloneable メンバ

        /// <summary>
        /// Shallow clone: Functions, Display, CheckModule and Exec are shared with the original,
        /// not copied.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #endregion
    }
}
