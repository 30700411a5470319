/*
 * Maps application IDs to their function sets and can merge another such map into this one.
 */
using System.Collections.Generic;

namespace Selnevel.QuickMenu.Xml.Model
{
    /// <summary>
    /// アプリケーションのサポートファンクション情報
    /// </summary>
    public class Applications : Dictionary<string, Functions>
    {
        #region internal メソッド

        /// <summary>
        /// ソースをマージ
        /// </summary>
        /// <param name="source">ソース</param>
        internal void Merge(Applications source)
        {
            foreach (var appPair in source)
            {
                string appID = appPair.Key;

                // 存在しないアプリケーションなら追加
                if (!ContainsKey(appID))
                {
                    // The source's Functions object is stored by reference, so later merges into
                    // this entry also change the source's collection.
                    Add(appID, appPair.Value);
                    continue;
                }

                // アプリケーション内部のマージ
                foreach (var funcPair in appPair.Value)
                {
                    string funcID = funcPair.Key;

                    // 存在しないファンクションなら追加
                    if (!this[appID].ContainsKey(funcID))
                    {
                        // The source's Function object is stored by reference, so a later OR into
                        // its SupportDevice also changes the source.
                        this[appID].Add(funcID, funcPair.Value);
                        continue;
                    }

                    // 存在するファンクションなら、対応デバイスを追加
                    this[appID][funcID].SupportDevice |= funcPair.Value.SupportDevice;
                }
            }
        }
        #endregion //internal メソッド
    }
}
