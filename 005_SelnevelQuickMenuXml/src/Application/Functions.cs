/*
 * Maps function IDs to Function objects, and can prune the entries whose IDs are absent from a
 * supported list.
 */
using System;
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Application
{
    /// <summary>
    /// アプリケーション機能情報
    /// </summary>
    public class Functions : Dictionary<string, Function>
    {
        /// <summary>
        /// サポート対象外の機能を削除
        /// </summary>
        /// <param name="SupportedIDs">サポート対象の機能IDリスト</param>
        public void RemoveUnSupportedFunction(List<string> SupportedIDs)
        {
            // IDs are collected first and removed in a second loop, because removing from a
            // Dictionary while foreach enumerates it throws InvalidOperationException.
            List<string> removeIDs = new List<string>();

            foreach (var funcPair in this)
            {
                if (!SupportedIDs.Contains(funcPair.Key))
                {
                    removeIDs.Add(funcPair.Key);
                }
            }

            foreach (string id in removeIDs)
            {
                Remove(id);
            }
        }
    }
}
