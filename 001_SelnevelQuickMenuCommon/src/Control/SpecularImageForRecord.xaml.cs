/*
 * User control with the same four dependency properties as SpecularImage (a base-image brush, a
 * specular distance, and an image width and height), but registered with this class as owner. WPF
 * keys registrations by owner type, so the identical names do not clash, and values set on one
 * control never affect the other. As with SpecularImage, no change callbacks are registered, so
 * nothing in this class reacts to a change. The values serve the markup that InitializeComponent
 * loads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Selnevel.QuickMenu.Common.Control
{
    /// <summary>
    /// SpecularImageForRecord.xaml の相互作用ロジック
    /// </summary>
    public partial class SpecularImageForRecord : UserControl
    {
        #region 依存プロパティ

        /// <summary> [依存プロパティ] ベースとなるイメージ </summary>
        public static readonly DependencyProperty BaseImageProperty = DependencyProperty.Register("BaseImage", typeof(Brush), typeof(SpecularImageForRecord), new UIPropertyMetadata(null));

        /// <summary> ベースとなるイメージ </summary>
        public Brush BaseImage
        {
            // Bindings and styles write through SetValue directly, skipping this wrapper.
            set { this.SetValue(BaseImageProperty, value); }
            get { return (Brush)this.GetValue(BaseImageProperty); }
        }

        /// <summary> [依存プロパティ] 光沢用の距離 </summary>
        public static readonly DependencyProperty SpecularDistanceProperty = DependencyProperty.Register("SpecularDistance", typeof(double), typeof(SpecularImageForRecord), new UIPropertyMetadata(0.0));

        /// <summary> 光沢用の距離 </summary>
        public double SpecularDistance
        {
            set { this.SetValue(SpecularDistanceProperty, value); }
            // The 0.0 default must be a double literal; an int default would make the registration
            // throw.
            get { return (double)this.GetValue(SpecularDistanceProperty); }
        }

        /// <summary> [依存プロパティ] 画像の横幅 </summary>
        public static readonly DependencyProperty ImageWidthProperty = DependencyProperty.Register("ImageWidth", typeof(double), typeof(SpecularImageForRecord), new UIPropertyMetadata(0.0));

        /// <summary> 画像の横幅 </summary>
        public double ImageWidth
        {
            set { this.SetValue(ImageWidthProperty, value); }
            get { return (double)this.GetValue(ImageWidthProperty); }
        }

        /// <summary> [依存プロパティ] 画像の縦幅 </summary>
        public static readonly DependencyProperty ImageHeightProperty = DependencyProperty.Register("ImageHeight", typeof(double), typeof(SpecularImageForRecord), new UIPropertyMetadata(0.0));

        /// <summary> 画像の縦幅 </summary>
        public double ImageHeight
        {
            set { this.SetValue(ImageHeightProperty, value); }
            get { return (double)this.GetValue(ImageHeightProperty); }
        }

        #endregion

        #region 生成

        public SpecularImageForRecord()
        {
            // Must run first so the elements declared in the markup exist.
            InitializeComponent();
        }

        #endregion
    }

}
