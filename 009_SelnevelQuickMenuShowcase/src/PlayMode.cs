namespace Selnevel.QuickMenu.Showcase
{
    /// <summary>
    /// 再生中の一覧（画像一覧、作品の元画像、作品の画像）
    /// </summary>
    public enum PlayMode
    {
        ImageList,
        SourceImage,
        WorkImage,

        /// <summary>スライドショーの画像一覧（ImageList と同じ）</summary>
        Slideshow = ImageList,
    }

    /// <summary>
    /// 提案記録の表示モード（Normal と View は同じ状態）
    /// </summary>
    public enum Mode
    {
        Normal,
        View = Normal,
        Delete,
    }

    /// <summary>
    /// 拡大表示ウィンドウを表示する位置（項目のどの角の側か）
    /// </summary>
    public enum DisplayLocation
    {
        LeftTop,
        RightTop,
        LeftBottom,
        RightBottom,
    }
}
