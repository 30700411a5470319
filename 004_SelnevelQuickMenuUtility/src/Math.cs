/*
 * Digit helpers for decimal numbers. Ceil truncates a double to a given number of decimal places
 * and then rounds it up at the first decimal. The two uint methods count decimal digits and read
 * one digit by its position from the ones place.
 */
using System;

namespace Selnevel.QuickMenu.Utility
{
    /// <summary>
    /// 数値に関するユーティリティクラスです。
    /// </summary>
    public static class Math
    {
        /// <summary>
        /// 数値の切り上げを行い、小数点以下のみを返します。
        /// </summary>
        /// <param name="Decimal">対象の数値</param>
        /// <param name="Place">桁位置の指定</param>
        /// <returns></returns>
        public static double Ceil(double Decimal, uint Place)
        {
            if (Decimal == 0 || Place == 0)
                return Decimal;
            int Digit = 1;
            for (uint i = 0; i < Place; ++i)
                Digit = 10 * Digit;
            // With Place 1 the result is a whole number: 0.25 gives Floor(2.5) = 2, then 2 / 10 =
            // 0.2, and the ceiling of that is 1.
            if (Place == 1)
                return System.Math.Ceiling(System.Math.Floor(Decimal * Digit) / 10);
            // For Place above 1 the value is cut to Place decimals, then rounded up at one
            // decimal: 0.25 with Place 2 gives Floor(25) = 25, 25 / 10 = 2.5, ceiling 3, and 3 /
            // 10 = 0.3.
            int Under = Digit / 10;
            return System.Math.Ceiling(System.Math.Floor(Decimal * Digit) / Under) / 10;
        }

        /// <summary>
        /// 数値の桁数を返します。
        /// </summary>
        /// <param name="TargetValue">対象の数値</param>
        /// <returns></returns>
        public static uint GetFigureCount(uint TargetValue)
        {
            // Zero is answered directly because the loop below would run no times for it; 345
            // takes three divisions (34, 3, 0) and gives 3.
            if (TargetValue == 0)
                return 1;
            uint Divided = TargetValue;
            uint FigureCount = 0;
            FigureCount = 0;
            while (Divided != 0)
            {
                Divided /= 10;
                ++FigureCount;
            }
            return FigureCount;
        }

        /// <summary>
        /// 数値の指定桁数の数値を返します。
        /// </summary>
        /// <param name="TargetValue">対象の数値</param>
        /// <param name="FigureNumber">桁数</param>
        /// <returns></returns>
        public static uint GetFigureValue(uint TargetValue, uint FigureNumber)
        {
            if (0 < FigureNumber)
            {
                // FigureNumber counts from 1 at the ones digit, so (345, 2) divides by 10 to 34
                // and returns 4; a position of 0 or past the top digit gives 0.
                uint Value = TargetValue / (uint)System.Math.Pow(10, FigureNumber - 1);
                if (Value != 0)
                    return Value % 10;
            }
            return 0;
        }
    }
}
