/*
 * Represents a four-part version parsed from dot- or comma-separated text, which is compared and
 * printed by its first three parts. The parser fills Major, Minor, Release and Build in order and
 * ignores any part after the fourth. Compare, Equals, ToString and GetHashCode look only at Major,
 * Minor and Release, so versions that differ only in Build count as the same.
 */
using System;
using System.Linq;

namespace Selnevel.QuickMenu.Xml
{
    public class Version
    {
        public enum Status
        {
            NEWER,
            OLDER,
            SAME
        };

        #region 宣言
        public int Major { get; set; }
        public int Minor { get; set; }
        public int Release { get; set; }
        public int Build { get; set; }
        #endregion

        #region コンストラクタ
        public Version() : this(string.Empty) { }
        public Version(string ver)
        {
            // Empty text leaves every part at 0, and the parameterless constructor relies on this.
            // A null argument is not handled here and throws at Contains.
            if (ver == string.Empty) return;

            string[] vers;
            if (ver.Contains("."))
            {
                vers = ver.Split('.');
            }
            else
            {
                vers = ver.Split(',');
            }

            for (int i = 0; i < vers.Length; i++)
            {
                // Each part must be an integer. int.Parse accepts surrounding whitespace, but the
                // empty part produced by "1..2" throws FormatException.
                int VerInfo = int.Parse(vers[i]);

                switch (i)
                {
                    case 0:
                        this.Major = VerInfo;
                        break;
                    case 1:
                        this.Minor = VerInfo;
                        break;
                    case 2:
                        this.Release = VerInfo;
                        break;
                    case 3:
                        this.Build = VerInfo;
                        break;
                    default:
                        // Any part after the fourth is parsed and then discarded.
                        break;
                }
            }
        }
        #endregion コンストラクタ

        /// <summary>
        /// intの配列で返却
        /// </summary>
        /// <returns></returns>
        public int[] toIntArray()
        {
            return new int[] { this.Major, this.Minor, this.Release, this.Build };
        }

        /// <summary>
        /// 渡されたバージョンと比較
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public Status Compare(Version version)
        {
            // The result is seen from the argument's side: NEWER means version is greater than
            // this. Example: with this 1.2.3 and argument 1.3.0, the Minor step returns NEWER.
            int[] cmpList = version.toIntArray();
            int[] verList = this.toIntArray();

            // Length - 1 limits the loop to Major, Minor and Release, so Build is never compared.
            for (int i = 0; i < verList.Length - 1; i++)
            {
                if (cmpList[i] > verList[i]) return Status.NEWER;
                if (cmpList[i] < verList[i]) return Status.OLDER;
            }
            return Status.SAME;
        }

        public override String ToString()
        {
            return Major + "." + Minor + "." + Release;
        }

        /// <summary>
        /// Equals.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            Version Ver = obj as Version;
            if (Ver == null)
            {
                return false;
            }

            if (this.Major == Ver.Major &&
                this.Minor == Ver.Minor &&
                this.Release == Ver.Release)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        public override int GetHashCode()
        {
            // Hashing the three-part string keeps GetHashCode consistent with Equals, which also
            // ignores Build.
            return this.ToString().GetHashCode();
        }
    }
}
