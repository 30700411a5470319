namespace Selnevel.QuickMenu.Showcase.Transition
{
    /// <summary>
    /// トランジションの種類（レジストリには数値で保存されます。不明な値は Fade として扱います）
    /// </summary>
    public enum Type
    {
        Fade,
        SlideIn,
        Zoom,
        Move,
        Proposal,
        BlackOut,
    }

    /// <summary>
    /// トランジションの速さ
    /// </summary>
    public enum Speed
    {
        Fast,
        Normal,
        Slow,
    }

    /// <summary>
    /// 画像の表示方法（Internal: 画像全体を表示 / Circumscribe: 短辺に合わせて表示）
    /// </summary>
    public enum Display
    {
        Internal,
        Circumscribe,
    }

    /// <summary>
    /// 次に表示する画像の種類
    /// </summary>
    public enum ImageType
    {
        Buried,
        Proposal,
        BlackOut,
    }

    /// <summary>
    /// 画像を進める向き
    /// </summary>
    public enum Direction
    {
        Forward,
        Back,
    }
}
