/*
 * Code-behind for a WPF user control that exposes an image brush, an image width and height, a
 * camera Z value and a model rotation as dependency properties, so they can be bound and animated.
 * None of the registrations has a change callback or validation. Each CLR wrapper only forwards to
 * GetValue or SetValue, so any visible effect on the 3D scene must come from whatever binds to
 * these properties.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;

namespace Selnevel.QuickMenu.Common.Control
{
    /// <summary>
    /// ThreeDRotateImage.xaml の相互作用ロジック
    /// </summary>
    public partial class ThreeDRotateImage : UserControl
    {
        /// <summary>
        /// The default is null, so no brush is shown until one is assigned.
        /// </summary>
        public static readonly DependencyProperty BaseImageProperty =
            DependencyProperty.Register("BaseImage", typeof(Brush), typeof(ThreeDRotateImage), new UIPropertyMetadata(null));

        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(Double), typeof(ThreeDRotateImage), new UIPropertyMetadata(0.0));

        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(Double), typeof(ThreeDRotateImage), new UIPropertyMetadata(0.0));

        /// <summary>
        /// The property is registered under the name CameraZCoordinates, while its CLR wrapper is
        /// CameraZOffset. Bindings and animations must use the registered name, and WPF sets the
        /// value without going through the wrapper.
        /// </summary>
        public static readonly DependencyProperty CameraZCoordinatesProperty =
            DependencyProperty.Register("CameraZCoordinates", typeof(Double), typeof(ThreeDRotateImage), new UIPropertyMetadata(0.0));

        public static readonly DependencyProperty ModelRotateProperty =
            DependencyProperty.Register("ModelRotate", typeof(Double), typeof(ThreeDRotateImage), new UIPropertyMetadata(0.0));

        public ThreeDRotateImage()
        {
            InitializeComponent();

            // Loaded fires once the element tree is built, so named elements such as Model can be
            // read in the handler.
            this.Loaded += new RoutedEventHandler(ThreeDRotateImage_Loaded);
        }

        private void ThreeDRotateImage_Loaded(object sender, RoutedEventArgs e)
        {
            Matrix3D modelTransform = this.Model.Transform.Value;
        }

        /// <summary>
        /// The 'as' cast returns null for the registered null default instead of throwing.
        /// </summary>
        public Brush BaseImage
        {
            get { return GetValue(BaseImageProperty) as Brush; }
            set { SetValue(BaseImageProperty, value); }
        }

        public Double ImageWidth
        {
            // A direct unboxing cast works here because the property is registered as Double with
            // a 0.0 default, so the stored value is never null.
            get { return (Double)GetValue(ImageWidthProperty); }
            set 
            { 
                SetValue(ImageWidthProperty, value);
            }
        }

        public Double ImageHeight
        {
            get { return (Double)GetValue(ImageHeightProperty); }
            set 
            { 
                SetValue(ImageHeightProperty, value);
            }
        }

        public Double CameraZOffset
        {
            get { return (Double)GetValue(CameraZCoordinatesProperty); }
            set { SetValue(CameraZCoordinatesProperty, value); }
        }

        public Double ModelRotate {
            get { return (Double)GetValue(ModelRotateProperty); }
            set { SetValue(ModelRotateProperty, value); }
        }
    }
}
