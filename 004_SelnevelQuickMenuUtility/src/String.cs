/*
 * Checks that every character of a string is a hexadecimal digit (0-9, a-f, A-F), using
 * System.Uri.IsHexDigit.
 */
using System;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// 文字列に関するユーティリティクラスです。
    /// </summary>
    public static class String
    {
        /// <summary>
        /// 指定した文字列が16進数の表現に使用される文字かどうかを調べます。
        /// </summary>
        /// <param name="Target">調べる文字列</param>
        /// <returns>指定された文字が16進数の場合 true。それ以外の場合は false。</returns>
        public static bool IsHexString(string Target)
        {
            // An empty string never enters the loop and returns true, while a null string throws
            // when ToCharArray is called on it.
            foreach (char ch in Target.ToCharArray())
            {
                if (System.Uri.IsHexDigit(ch) == false)
                    return false;
            }
            return true;
        }
    }
}
