/*
 * Builds installer download URLs and reads and writes Quick Menu settings in the registry under
 * SOFTWARE\Selnevel\Quick Menu. URL templates in UrlFormat hold %tag% placeholders. ReplaceTags
 * fills them with the redirect server, language, OS version, residence and area, then URI-escapes
 * the result. The language falls back from the current user to the local machine to a resource
 * default; the redirect URL falls back from the current user to a resource. Consent is stored as
 * an integer and read back as yes, no or unknown.
 */
using System;
using Selnevel.QuickMenu.Common;
using Selnevel.QuickMenu.Language;
using Selnevel.QuickMenu.Utility;
using String = System.String;

namespace Selnevel.QuickMenu.Installer
{
    public static class WebLink
    {
        #region URL関連設定用メソッド
        /// <summary> リダイレクトサーバURLを取得します。</summary>
        /// <value> リダイレクトサーバURLを取得する時はレジストリを優先して読み取ります。 </value>
        private static string RedirectServerUrl
        {
            get
            {
                // An empty registry value counts as missing and also falls back to the built-in
                // redirect URL.
                var strKeyValue = Registry.GetCurrentUserValue("SOFTWARE\\Selnevel\\Quick Menu", "RedirectServerUrl", null) as string;
                if (String.IsNullOrEmpty(strKeyValue) == true)
                {
                    strKeyValue = LORRIVIO.Properties.Resources.RESX_INTERNAL_REDIRECT_URL;
                }
                return strKeyValue;
            }
        }

        /// <summary>%***%形式のタグ文字列を設定情報に置き換えます。</summary>
        /// <param name="input">置き換える対象の文字列</param>
        /// <returns>置き換えた文字列</returns>
        private static string ReplaceTags(string input)
        {
            var objOSVersion = Environment.OSVersion;
            var regTags = new System.Text.RegularExpressions.Regex(@"%\w+%");

            var tags = new System.Collections.Generic.Dictionary<string, string>
            {
                {"%url%"      , RedirectServerUrl                       },
                {"%language%" , LanguageCode                            },
                {"%version%"  , String.Format("W{0}.{1}", objOSVersion.Version.Major, objOSVersion.Version.Minor) },
                {"%residence%", Residence                               },
                {"%area%"     , Area                                    },
            };

            // The matches come from the original input, and Replace changes every occurrence at
            // once. A repeated tag is therefore replaced on its first match, and later matches
            // change nothing. An unknown tag such as %foo% becomes empty. A null value, such as a
            // missing RESIDENCE, removes the tag, giving "RES=&".
            foreach (System.Text.RegularExpressions.Match matchTag in regTags.Matches(input))
            {
                var replacement = "";
                if (tags.ContainsKey(matchTag.Value))
                {
                    replacement = tags[matchTag.Value];
                }

                input = input.Replace(matchTag.Value, replacement);
            }

            // Escaping encodes characters such as spaces but leaves ?, & and = as they are, so the
            // query structure of the template is kept.
            return Uri.EscapeUriString(input);
        }

        /// <summary>ダウンロードURLを返します。</summary>
        /// <returns>置き換えた文字列</returns>
        public static string GetMIGInstallInformation()
        {
            const string url = UrlFormat.MIGInstall;

            return ReplaceTags(string.Copy(url));
        }

        /// <summary>ダウンロードURLを返します。</summary>
        /// <returns>置き換えた文字列</returns>
        public static string GetEPPEXInstallInformation()
        {
            const string url = UrlFormat.EPPEXInstall;

            return ReplaceTags(string.Copy(url));
        }
        #endregion

        #region 全ユーザ共通の設定用メソッド
        /// <summary>すべてのユーザで共通に設定できる言語コードを取得します。</summary>
        /// <value>すべてのユーザで共通に設定できる言語コード（レジストリキー：LanguageCode）</value>
        private static string AllUserLanguageCode
        {
            get
            {
                // Used when the current user has no LanguageCode value; the resource language
                // applies if the machine has none either.
                return Registry.GetLocalMachineValue("SOFTWARE\\Selnevel\\Quick Menu", "LanguageCode", LORRIVIO.Properties.Resources.RESX_INTERNAL_LANGUAGE) as string;
            }
        }
        #endregion

        #region カレントユーザの設定用メソッド
        /// <summary>カレントユーザで設定できる言語コードを取得します。</summary>
        /// <value>カレントユーザで設定できる言語コード（レジストリキー：HKEY_CURRENT_USER\SOFTWARE\Selnevel\Quick Menu\LanguageCode）</value>
        private static string LanguageCode
        {
            get
            {
                return Registry.GetCurrentUserValue("SOFTWARE\\Selnevel\\Quick Menu", "LanguageCode", AllUserLanguageCode) as string;
            }
        }
        #endregion

        /// <summary>ローカルコンピュータのレジストリにある居住地を示す値を取得します。</summary>
        /// <value> ローカルコンピュータのレジストリにある居住地を示す値 </value>
        public static string Residence
        {
            // Returns null when the value is missing, and ReplaceTags then leaves the parameter
            // empty.
            get { return Registry.GetLocalMachineValue("SOFTWARE\\Selnevel\\Quick Menu", "RESIDENCE", null) as string; }
        }

        /// <summary>ローカルコンピュータのレジストリにある地域を示す値を取得します。</summary>
        /// <value> ローカルコンピュータのレジストリにある地域を示す値 </value>
        public static string Area
        {
            get { return Registry.GetLocalMachineValue("SOFTWARE\\Selnevel\\Quick Menu", "AREA", null) as string; }
        }

        /// <summary>Quick Menu 個人情報送信の同意してるかどうかを取得/設定する</summary>
        public static bool? WasSendingInformationAgreed
        {
            get
            {
                // A value that is missing or not stored as an integer reads as null, meaning the
                // user was never asked.
                var val = Registry.GetCurrentUserValue("SOFTWARE\\Selnevel\\Quick Menu", "SEND_INFO_AGREE", null) as int?;

                if (val == null)
                {
                    return null;
                }
                
                // Only 0 means declined; any other integer reads as agreed.
                if (val == 0)
                {
                    return false;
                }
                
                return true;
            }
            set
            {
                const string regKey = "SOFTWARE\\Selnevel\\Quick Menu";
                const string regVal = "SEND_INFO_AGREE";
                // Both false and null are written as 0, so assigning null reads back as false, not
                // null.
                var regValue = value == true ? 1 : 0;

                Registry.SetCurrentUserValue(regKey, regVal, regValue);
            }
        }
        #region 設定ファイルのデフォルト値
        /// <summary>
        /// URLの書式指定
        /// </summary>
        private static class UrlFormat
        {
            /// <summary>MIG Install</summary>
            public const string MIGInstall = "%url%?FNC=QM_INSTALL_MIG&RES=%residence%&ARA=%area%&LNG=%language%&OSV=%version%";
            /// <summary>EPPEX Install</summary>
            public const string EPPEXInstall = "%url%?FNC=QM_INSTALL_EPPEX&RES=%residence%&ARA=%area%&LNG=%language%&OSV=%version%";
        }
        #endregion
    }
}
