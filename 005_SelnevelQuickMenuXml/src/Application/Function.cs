/*
 * Describes one application function as read from application data: shortcut, icon, keys,
 * executable, parameters and display settings. The protected copy constructor lets a subclass such
 * as MergedFunction start from an existing Function. It assigns list references rather than
 * copying lists, so Keys and Displays are the same instances as in the original, and a change made
 * to them through one object shows in the other. GetBaseInfo hands this function to a newly
 * created Manager and returns the Info it builds.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
    public class Function
    {
        /// <summary>
        /// ショートカット作成可否状態
        /// </summary>
        public Boolean CanShortcut { get; set; }

        /// <summary>
        /// メニューアイコン
        /// </summary>
        public String Icon { get; set; }

        /// <summary>
        /// ショートカットアイコン名
        /// </summary>
        public String ShortcutIcon { get; set; }

        /// <summary>
        /// ショートカットキー
        /// </summary>
        public List<int> Keys { get; set; }

        /// <summary>
        /// 実行ファイル設定情報
        /// </summary>
        public String Exec { get; set; }

        /// <summary>
        /// アプリケーション引数情報
        /// </summary>
        public String Parameter { get; set; }

        /// <summary>
        /// 選択中デバイスによる動的な制限
        /// </summary>
        public Boolean SelectDevice { get; set; }

        /// <summary>
        /// 実行ファイルの要求実行レベル
        /// </summary>
        public String RequestedExecLevel { get; set; }

        /// <summary>
        /// ボタン表示情報
        /// </summary>
        protected internal List<Display> Displays { get; set; }

        /// <summary>
        /// 機能形態
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// ボタン表示名をもつアプリ
        /// </summary>
        internal string BaseAppName { get; set; }

        public Function()
        { }

        /// <summary>
        /// Keys and Displays are assigned by reference here, so the new object and original share
        /// those lists.
        /// </summary>
        protected Function(Function original)
        {
            this.CanShortcut = original.CanShortcut;
            this.Icon = original.Icon;
            this.ShortcutIcon = original.ShortcutIcon;
            this.Exec = original.Exec;
            this.Parameter = original.Parameter;
            this.Keys = original.Keys;
            this.SelectDevice = original.SelectDevice;
            this.RequestedExecLevel = original.RequestedExecLevel;
            this.Displays = original.Displays;
            this.BaseAppName = original.BaseAppName;
        }

        /// <summary>
        /// 依存関係のあるアプリケーションの情報も含めた情報を返します。
        /// </summary>
        /// <returns></returns>
        public Info GetBaseInfo()
        {
            // A fresh Manager is created on each call; nothing is cached between calls in this
            // class.
            Manager mgr = new Manager();

            return mgr.GetInfo(this);
        }
    }
}
