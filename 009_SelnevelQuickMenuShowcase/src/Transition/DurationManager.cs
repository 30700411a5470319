/*
 * Holds the current transition type and speed and derives three durations from them through fixed
 * tables. Calculate stores the type and speed, either taken from User or with the type given by
 * the caller, then fills TotalDuration, EffectInDuration and EffectOutDuration, which read those
 * two properties. The static constructor sets Fade and Normal and then calls Calculate, which
 * replaces them with the User values and so triggers User's registry reads.
 */
using System;
using Selnevel.QuickMenu.Showcase.Settings;

namespace Selnevel.QuickMenu.Showcase.Transition
{
    static class DurationManager
    {
        #region プロパティ

        /// <summary>
        /// 画像切り替えのトランジションの種類を取得します。
        /// </summary>
        public static Type Type { get; private set; }
        /// <summary>
        /// 画像切り替えのトランジションの速さを取得します。
        /// </summary>
        public static Speed Speed { get; private set; }
        /// <summary>
        /// 新しい画像の表示が始まってから終わるまでの合計時間を取得します。
        /// </summary>
        public static double TotalDuration { get; private set; }
        /// <summary>
        /// 新しい画像の表示にかかる時間を取得します。
        /// </summary>
        public static double EffectInDuration { get; private set; }
        /// <summary>
        /// 古い画像を消すのにかかる時間を取得します。
        /// </summary>
        public static double EffectOutDuration { get; private set; }

        #endregion
        #region コンストラクタ

        /// <summary>
        /// クラスを初期化します。
        /// </summary>
        static DurationManager()
        {
            // The Calculate call that follows overwrites these assignments.
            Type = Type.Fade;
            Speed = Speed.Normal;
            Calculate();
        }

        #endregion
        #region メソッド

        /// <summary>
        /// トランジションの時間を計算します。
        /// </summary>
        public static void Calculate()
        {
            // Takes both values from User's in-memory settings, which change only through User's
            // properties, not through the registry.
            Calculate(User.TransitionType, User.Speed);
        }

        /// <summary>
        /// 指定した情報をもとにトランジションの時間を計算します。
        /// </summary>
        /// <param name="type">トランジションの種類を指定します。</param>
        public static void Calculate(Type type)
        {
            // Overrides only the type; the speed still comes from User.Speed.
            Calculate(type, User.Speed);
        }

        private static void Calculate(Type type, Speed speed)
        {
            // Type and Speed must be assigned before the three getters run, since each getter
            // reads these properties rather than parameters.
            Type = type;
            Speed = speed;
            TotalDuration = GetTotalDuration();
            EffectInDuration = GetEffectInDuration();
            EffectOutDuration = GetEffectOutDuration();
        }

        /// <summary>
        /// トランジションが開始されてから完了するまでの時間計算し取得します。
        /// </summary>
        private static double GetTotalDuration()
        {
            double duration = 0.0;

            // Example: SlideIn gives 9.0 at Fast, 21.0 at Normal and 31.0 at Slow. Any speed other
            // than Fast or Normal uses the last table, and a type missing from a table leaves 0.0.
            if (Speed == Speed.Fast)    //速い
            {
                if (Type == Type.Proposal)
                { duration = 26.0; }
                else if (Type == Type.BlackOut)
                { duration = 2.0; }
                else if (Type == Type.Fade
                || Type == Type.Move || Type == Type.SlideIn || Type == Type.Zoom)
                { duration = 9.0; }
            }
            else if (Speed == Speed.Normal) //標準
            {
                if (Type == Type.Proposal)
                { duration = 27.0; }
                else if (Type == Type.BlackOut)
                { duration = 3.0; }
                else if (Type == Type.SlideIn)
                { duration = 21.0; }
                else if (Type == Type.Fade
                || Type == Type.Move || Type == Type.Zoom)
                { duration = 18.0; }
            }
            else //遅い
            {
                if (Type == Type.Proposal)
                { duration = 28.0; }
                else if (Type == Type.BlackOut)
                { duration = 4.0; }
                else if (Type == Type.SlideIn)
                { duration = 31.0; }
                else if (Type == Type.Fade
                || Type == Type.Move || Type == Type.Zoom)
                { duration = 28.0; }
            }

            return duration;
        }

        /// <summary>
        /// 新しい画像の表示にかかる時間を計算し取得します。
        /// </summary>
        private static double GetEffectInDuration()
        {
            double duration = 0.0;

            // Every branch within a speed gives the same value, so the result depends only on
            // speed: 1.0 for Fast, 1.5 for Normal and 2.0 otherwise.
            if (Speed == Speed.Fast)    //速い
            {
                if (Type == Type.Proposal)
                { duration = 1.0; }
                else if (Type == Type.BlackOut)
                { duration = 1.0; }
                else
                { duration = 1.0; }
            }
            else if (Speed == Speed.Normal) //標準
            {
                if (Type == Type.Proposal)
                { duration = 1.5; }
                else if (Type == Type.BlackOut)
                { duration = 1.5; }
                else
                { duration = 1.5; }
            }
            else //遅い
            {
                if (Type == Type.Proposal)
                { duration = 2.0; }
                else if (Type == Type.BlackOut)
                { duration = 2.0; }
                else
                { duration = 2.0; }
            }

            return duration;
        }

        /// <summary>
        /// 古い画像を消すのにかかる時間を計算し取得します。
        /// </summary>
        public static double GetEffectOutDuration()
        {
            double duration = 0.0;

            // Only Fade, Move and Zoom get a non-zero value; SlideIn, BlackOut, Proposal and any
            // other type get 0.0. This method is public and reads the current Type and Speed
            // without storing its result.
            if (Speed == Speed.Fast)    //速い
            {
                if (Type == Type.Fade
                || Type == Type.Move || Type == Type.Zoom)
                { duration = 1.0; }
            }
            else if (Speed == Speed.Normal) //標準
            {
                if (Type == Type.Fade
                || Type == Type.Move || Type == Type.Zoom)
                { duration = 1.5; }
            }
            else //遅い
            {
                if (Type == Type.Fade
                || Type == Type.Move || Type == Type.Zoom)
                { duration = 2.0; }
            }

            return duration;
        }

        #endregion
    }
}
