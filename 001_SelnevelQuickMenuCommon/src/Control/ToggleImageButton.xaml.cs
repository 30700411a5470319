/*
 * A WPF ToggleButton that holds a separate image for each of five visual states: normal, disabled,
 * mouse-over, pressed and checked. Each image is a dependency property flagged AffectsRender, so
 * replacing one causes a redraw. This code-behind never chooses which image is displayed. When
 * initialization ends, EndInit fills every state image still unset with the normal image, so a
 * button given only NormalStateImageSource shows that picture in every state.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace Selnevel.QuickMenu.Common.Control
{
    /// <summary>
    /// ToggleImageButton.xaml の相互作用ロジック
    /// </summary>
    public partial class ToggleImageButton : ToggleButton
    {
        /// <summary>
        /// AffectsRender makes WPF invalidate the control's rendering whenever an image changes. A
        /// swap at run time is redrawn with no extra call.
        /// </summary>
        public static readonly DependencyProperty NormalStateImageSourceProperty =
            DependencyProperty.Register("NormalStateImageSource", typeof(ImageSource), typeof(ToggleImageButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty DisableStateImageSourceProperty =
            DependencyProperty.Register("DisableStateImageSource", typeof(ImageSource), typeof(ToggleImageButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MouseOverStateImageSourceProperty =
            DependencyProperty.Register("MouseOverStateImageSource", typeof(ImageSource), typeof(ToggleImageButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ClickStateImageSourceProperty =
            DependencyProperty.Register("ClickStateImageSource", typeof(ImageSource), typeof(ToggleImageButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty CheckStateImageSourceProperty =
            DependencyProperty.Register("CheckStateImageSource", typeof(ImageSource), typeof(ToggleImageButton), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public ToggleImageButton()
        {

            // Properties written as XAML attributes are applied after this point and before
            // EndInit runs.
            InitializeComponent();
        }

        /// <summary>
        /// 通常時の画像を取得し、または設定します。
        /// </summary>
        public ImageSource NormalStateImageSource
        {
            // Null until assigned, because the registered default is null.
            get { return GetValue(NormalStateImageSourceProperty) as ImageSource; }
            set { SetValue(NormalStateImageSourceProperty, value); }
        }

        /// <summary>
        /// 無効状態の場合の画像を取得し、または設定します。
        /// </summary>
        public ImageSource DisableStateImageSource
        {
            get { return GetValue(DisableStateImageSourceProperty) as ImageSource; }
            set { SetValue(DisableStateImageSourceProperty, value); }
        }

        /// <summary>
        /// マウスオーバー時の画像を取得し、または設定します。
        /// </summary>
        public ImageSource MouseOverStateImageSource
        {
            get { return GetValue(MouseOverStateImageSourceProperty) as ImageSource; }
            set { SetValue(MouseOverStateImageSourceProperty, value); }
        }

        /// <summary>
        /// クリック時の画像を取得し、または設定します。
        /// </summary>
        public ImageSource ClickStateImageSource
        {
            get { return GetValue(ClickStateImageSourceProperty) as ImageSource; }
            set { SetValue(ClickStateImageSourceProperty, value); }
        }

        /// <summary>
        /// チェック状態の場合の画像を取得し、または設定します。
        /// </summary>
        public ImageSource CheckStateImageSource
        {
            get { return GetValue(CheckStateImageSourceProperty) as ImageSource; }
            set { SetValue(CheckStateImageSourceProperty, value); }
        }

        /// <summary>
        /// When the button is built from XAML, WPF calls EndInit after applying its attributes, so
        /// the fallbacks see the values the markup set. A button created in code without
        /// BeginInit/EndInit never gets these fallbacks.
        /// </summary>
        public override void EndInit()
        {
            base.EndInit();

            // The fallbacks are stored as local values, not links. For example, if only
            // NormalStateImageSource = A is set, all four other images become A. Setting the
            // normal image to B afterwards leaves them at A. If the normal image is itself null,
            // all of them stay null.
            MouseOverStateImageSource = MouseOverStateImageSource ?? NormalStateImageSource;
            ClickStateImageSource = ClickStateImageSource ?? NormalStateImageSource;
            CheckStateImageSource = CheckStateImageSource ?? NormalStateImageSource;
            DisableStateImageSource = DisableStateImageSource ?? NormalStateImageSource;
        }
    }
}
