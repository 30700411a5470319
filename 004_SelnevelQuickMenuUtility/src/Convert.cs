using System;
using System.Text;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// 変換に関するユーティリティクラスです。
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// ８ビットでエンコードされた Unicode 文字のバイト配列を対応する Unicode 文字列にデコードします。
        /// </summary>
        /// <param name="Buffer">変換するバイト配列</param>
        /// <returns>変換された文字列</returns>
        public static string ToUtf8String(byte[] Buffer)
        {
            try
            {
                // Invalid byte sequences become U+FFFD instead of throwing, and a leading
                // byte-order mark stays in the text.
                return System.Text.Encoding.UTF8.GetString(Buffer);
            }
            catch (System.ArgumentException)
            {
                // A null Buffer throws ArgumentNullException, which derives from
                // ArgumentException, so null input returns null.
                return null;
            }
        }

        /// <summary>
        /// 32ビット符号付き整数のバイト配列への変換
        /// </summary>
        /// <param name="Value">32ビット符号付き整数</param>
        /// <returns>32ビット符号付き整数の配列</returns>
        public static byte[] ToBinary(int Value)
        {
            // Always four bytes in the machine's byte order, e.g. 1 gives {1,0,0,0} on a
            // little-endian machine.
            return BitConverter.GetBytes(Value);
        }
    }
}
