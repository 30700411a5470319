using System;
using System.Linq;
using System.Text;

namespace Selnevel.VeinApp.Common.Utilities
{
    /// <summary>
    /// Class to handle two's complement number.
    /// </summary>
    public static class BinaryUtilities
    {
        /// <summary>
        /// Converts from byte arry to int32 value, It taks two's complement into account.
        /// </summary>
        /// <param name="buf">byte array to convert. 4 bytes or more.</param>
        /// <returns>value of int32.</returns>
        public static int? BinaryToInt32(byte[] buf)
        {
            // A null buffer yields null rather than throwing, so callers can treat missing and
            // short input alike.
            if (buf == null) return null;
            try
            {
                // Reads only the first four bytes in the machine's byte order; any extra bytes are
                // ignored.
                return BitConverter.ToInt32(buf, 0);
            }
            catch (ArgumentException)
            {
                // Thrown when fewer than four bytes are present, so a short buffer also yields
                // null.
                return null;
            }
        }

        /// <summary>
        /// Makes byte array from int32 value. It takes two's complement into account.
        /// </summary>
        /// <param name="value">int32 value.</param>
        /// <returns>byte array. 4 bytes or more.</returns>
        public static byte[] Int32ToBinary(int value)
        {
            // Always returns exactly four bytes in the machine's byte order, the same layout
            // BinaryToInt32 reads back.
            return BitConverter.GetBytes(value);
        }
    }
}
