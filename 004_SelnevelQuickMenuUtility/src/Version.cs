/*
 * Turns dotted version strings into the four-field Information struct and orders two versions
 * field by field from Major down. ParseVersion fills a struct the caller supplies, one segment at
 * a time, and the private VersionStringData enum tracks which field the next segment goes to. The
 * string overload of CompareVersion parses both inputs into zeroed structs, then passes them to
 * the field comparison. The two struct overloads apply the same rules, one by ref and one by
 * value, and the VersionFigure values 1 to 4 give how many leading fields count.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// バージョンに関するユーティリティクラスです。
    /// </summary>
    public static class Version
    {
        #region ヘルパー関数
        /// <summary>
        /// バージョン情報を解釈する。
        /// </summary>
        /// <param name="Version">バージョン文字列</param>
        /// <param name="VersionInfo">解釈したバージョン情報</param>
        /// <returns>成功:true/失敗:false</returns>
        public static bool ParseVersion(string Version, ref Information VersionInfo)
        {
            // Null or empty input fails at once and leaves VersionInfo untouched; a string with no
            // dots becomes a single segment and then fails the final check, which needs at least
            // Major and Minor, so "1.2" succeeds and "1" does not.
            if (string.IsNullOrEmpty(Version) == true)
                return false;

            // Splitting on '.' keeps empty segments, so "1..2" yields an empty middle segment that
            // int.TryParse rejects, and the whole parse fails.
            char[] splitChar = { '.' };

            //文字列の分割
            string[] versionArray = Version.Split(splitChar);

            //文字列の解釈
            System.Collections.IEnumerator Enumerator = versionArray.GetEnumerator();
            // The enum value is also the index of the segment being read: 0 goes to Major, 1 to
            // Minor, 2 to ReleaseNumber and 3 to BuildNumber, and reaching Count (4) breaks the
            // loop.
            VersionStringData iVersionNumber = VersionStringData.MajorVersion;

            iVersionNumber = VersionStringData.MajorVersion; // 現在取得しているバージョンデータ
            // Each segment is parsed before the Count check, so "1.2.3.4.x" returns false even
            // though four fields were stored, while "1.2.3.4.5" breaks out at the fifth segment
            // and succeeds.
            while (Enumerator.MoveNext() == true)
            {
                // int.TryParse with its default styles accepts surrounding whitespace and a
                // leading sign, so " 1" and "-1" count as numbers.
                string VersionString = Enumerator.Current as string;
                int TmpVersion = 0;

                // バージョン番号の解釈
                if (int.TryParse(VersionString, out TmpVersion) == false)
                    return false;

                // バージョン番号に対する解釈が終了する場合
                if (VersionStringData.Count == iVersionNumber)
                    break;

                // バージョン情報の保存
                switch (iVersionNumber)
                {
                    // Each field is written as soon as its segment parses, so a later failure
                    // returns false with earlier fields already changed; fields past the last
                    // segment are never written and keep what the caller's struct held.
                    case VersionStringData.MajorVersion:
                        VersionInfo.Major = TmpVersion;
                        break;
                    case VersionStringData.MinorVersion:
                        VersionInfo.Minor = TmpVersion;
                        break;
                    case VersionStringData.ReleaseNumber:
                        VersionInfo.ReleaseNumber = TmpVersion;
                        break;
                    case VersionStringData.BuildNumber:
                        VersionInfo.BuildNumber = TmpVersion;
                        break;
                    default:
                        break;
                }

                // 次の番号に進む
                iVersionNumber++;
            }

            // バージョン番号がメジャー番号、マイナー番号以上解釈できているかどうか
            if (iVersionNumber >= VersionStringData.ReleaseNumber)
                return true;
            else
                return false;
        }
        #endregion

        /// <summary>
        /// バージョン文字列を比較する。
        /// </summary>
        /// <param name="Version1">バージョン1</param>
        /// <param name="Version2">バージョン2</param>
        /// <param name="FigureNum">比較桁数</param>
        /// <returns>Version1 &lt; Version2 : -1 / Version1 == Version2 : 0 / Version1 &gt; Version2 : 1</returns>
        public static int CompareVersion(string Version1, string Version2, VersionFigure FigureNum)
        {
            Information Info1 = new Information();
            Information Info2 = new Information();
            bool Result1, Result2;

            Result1 = ParseVersion( Version1, ref Info1 );
            Result2 = ParseVersion( Version2, ref Info2 );

            // A parse failure ranks below any valid version: only Version1 parsing gives 1, only
            // Version2 parsing gives -1, and two unparsable strings compare as 0 whatever their
            // text.
            if( Result1 == true && Result2 == true )
            {
                return CompareVersion(ref Info1, ref Info2, FigureNum);
            }
            else if( Result1 == true )
            {
                return 1;
            }
            else if( Result2 == true )
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

    	/// <summary>
        /// バージョン情報を比較する。
        /// </summary>
        /// <param name="Version1">バージョン1</param>
        /// <param name="Version2">バージョン2</param>
        /// <param name="FigureNum">比較桁数</param>
        /// <returns>Version1 &lt; Version2 : -1 / Version1 == Version2 : 0 / Version1 &gt; Version2 : 1</returns>
        public static int CompareVersion(ref Information Version1, ref Information Version2, VersionFigure FigureNum)
        {
            // The first differing field among Major, Minor, ReleaseNumber and BuildNumber decides
            // the sign. FigureNum only ends the walk early once earlier fields are equal, so
            // different Majors give 1 or -1 even with Single. Both structs are only read.
            if (Version1.Major == Version2.Major)
            {
                if (FigureNum == VersionFigure.Single)
                {
                    return 0;
                }
                else if (Version1.Minor == Version2.Minor)
                {
                    if (FigureNum == VersionFigure.Double)
                    {
                        return 0;
                    }
                    else if (Version1.ReleaseNumber == Version2.ReleaseNumber)
                    {
                        if (FigureNum == VersionFigure.Triple)
                        {
                            return 0;
                        }
                        else if (Version1.BuildNumber == Version2.BuildNumber)
                        {
                            return 0;
                        }
                        else if (Version1.BuildNumber > Version2.BuildNumber)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if (Version1.ReleaseNumber > Version2.ReleaseNumber)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (Version1.Minor > Version2.Minor)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (Version1.Major > Version2.Major)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// バージョン情報を比較する。
        /// </summary>
        /// <param name="Version1">バージョン1</param>
        /// <param name="Version2">バージョン2</param>
        /// <param name="byFigureNum">比較桁数</param>
        /// <returns>Version1 &lt; Version2 : -1 / Version1 == Version2 : 0 / Version1 &gt; Version2 : 1</returns>
        public static int CompareVersion(Information Version1, Information Version2, VersionFigure byFigureNum)
        {
            // Same ordering and FigureNum rules as the ref overload, applied to copies passed by
            // value, so both give the same result for the same inputs.
            if (Version1.Major == Version2.Major)
            {
                if (byFigureNum == VersionFigure.Single)
                {
                    return 0;
                }
                else if (Version1.Minor == Version2.Minor)
                {
                    if (byFigureNum == VersionFigure.Double)
                    {
                        return 0;
                    }
                    else if (Version1.ReleaseNumber == Version2.ReleaseNumber)
                    {
                        if (byFigureNum == VersionFigure.Triple)
                        {
                            return 0;
                        }
                        else if (Version1.BuildNumber == Version2.BuildNumber)
                        {
                            return 0;
                        }
                        else if (Version1.BuildNumber > Version2.BuildNumber)
                        {
                            return 1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else if (Version1.ReleaseNumber > Version2.ReleaseNumber)
                    {
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else if (Version1.Minor > Version2.Minor)
                {
                    return 1;
                }
                else
                {
                    return -1;
                }
            }
            else if (Version1.Major > Version2.Major)
            {
                return 1;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// バージョン情報
        /// </summary>
        /// <remarks>32Bitのソフトでバージョンを管理します</remarks>
        public struct Information
        {
            /// <summary>
            /// メジャーバージョン
            /// </summary>
            public int Major;

            /// <summary>
            /// マイナーバージョン
            /// </summary>
            public int Minor;

            /// <summary>
            /// リリース番号
            /// </summary>
            public int ReleaseNumber;

            /// <summary>
            /// ビルド番号
            /// </summary>
            public int BuildNumber;

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="major">メジャーバージョン</param>
            /// <param name="minor">マイナーバージョン</param>
            /// <param name="releaseNumber">リリース番号</param>
            /// <param name="buildNumber">ビルド番号</param>
            public Information(int major, int minor, int releaseNumber, int buildNumber)
            {
                // No range checks are made, so negative numbers are kept as given and compare
                // below 0.
                Major = major;
                Minor = minor;
                ReleaseNumber = releaseNumber;
                BuildNumber = buildNumber;
            }

            /// <summary>
            /// クラス内にある情報をクリアする。
            /// </summary>
            public void Clear()
            {
                // Gives the same state as new Information(). ParseVersion does not call this, so
                // reusing a struct without it leaves earlier values in fields the next parse does
                // not reach.
                Major = 0;
                Minor = 0;
                ReleaseNumber = 0;
                BuildNumber = 0;
            }

            /// <summary>
            /// 文字列に変換
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                return Major + "." + Minor + "." + ReleaseNumber + "." + BuildNumber;
            }
        }

        /// <summary>
        /// バージョンの桁数
        /// </summary>
        public enum VersionFigure
        {
            /// <summary>
            /// 1桁
            /// </summary>
            Single = 1,

            /// <summary>
            /// 2桁
            /// </summary>
            Double = 2,

            /// <summary>
            /// 3桁
            /// </summary>
            Triple = 3,

            /// <summary>
            /// 4桁
            /// </summary>
            Quadruple = 4,
        }

        /// <summary>
        /// バージョンの種別
        /// </summary>
        private enum VersionStringData
        {
            /// <summary>
            /// メジャーバージョン
            /// </summary>
            MajorVersion = 0,

            /// <summary>
            /// マイナーバージョン
            /// </summary>
            MinorVersion = 1,

            /// <summary>
            /// リリース番号
            /// </summary>
            ReleaseNumber = 2,

            /// <summary>
            /// ビルド番号
            /// </summary>
            BuildNumber = 3,

            /// <summary>
            /// ビルド番号の定義数
            /// </summary>
            Count = 4,
        };
    }
}
