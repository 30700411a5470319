/*
 * A WPF Button that carries four ImageSource dependency properties, one for each visual state:
 * normal, disabled, mouse-over and pressed. Each is registered with AffectsRender, so assigning a
 * new image invalidates the button's rendering. Once XAML initialisation finishes, EndInit copies
 * the normal image into any state image left unset. As a result, markup that sets only
 * NormalStateImageSource still has an image for every state.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Selnevel.QuickMenu.Common.Control
{
public partial class ImageButton : Button
{
	#region public field

	public static readonly DependencyProperty NormalStateImageSourceProperty =
		DependencyProperty.Register("NormalStateImageSource",
		typeof (ImageSource), typeof (ImageButton),
		new FrameworkPropertyMetadata(null,
			FrameworkPropertyMetadataOptions.AffectsRender));

	public static readonly DependencyProperty DisableStateImageSourceProperty =
		DependencyProperty.Register("DisableStateImageSource",
		typeof (ImageSource), typeof (ImageButton),
		new FrameworkPropertyMetadata(null,
			FrameworkPropertyMetadataOptions.AffectsRender));

	public static readonly DependencyProperty
		MouseOverStateImageSourceProperty =
			DependencyProperty.Register("MouseOverStateImageSource",
			typeof (ImageSource), typeof (ImageButton),
			new FrameworkPropertyMetadata(null,
				FrameworkPropertyMetadataOptions.AffectsRender));

	public static readonly DependencyProperty ClickStateImageSourceProperty =
		DependencyProperty.Register("ClickStateImageSource",
		typeof (ImageSource), typeof (ImageButton),
		new FrameworkPropertyMetadata(null,
			FrameworkPropertyMetadataOptions.AffectsRender));
	#endregion

	#region public property

	public ImageSource NormalStateImageSource
	{
		get { return GetValue(NormalStateImageSourceProperty) as ImageSource; }
		set{ SetValue(NormalStateImageSourceProperty ,value); }
	}

	public ImageSource DisableStateImageSource
	{
		get { return GetValue(DisableStateImageSourceProperty) as ImageSource; }
		set { SetValue(DisableStateImageSourceProperty, value); }
	}

	public ImageSource MouseOverStateImageSource
	{
		get { return GetValue(MouseOverStateImageSourceProperty) as ImageSource; }
		set { SetValue(MouseOverStateImageSourceProperty, value); }
	}

	public ImageSource ClickStateImageSource
	{
		get { return GetValue(ClickStateImageSourceProperty) as ImageSource; }
		set { SetValue(ClickStateImageSourceProperty, value); }
	}

	#endregion

	#region construct

	public ImageButton()
	{
		InitializeComponent();
	}

	#endregion

	#region  public overrides

	/// <summary>
	/// Runs after all XAML attributes have been applied. That is why the fallbacks are resolved
	/// here rather than in the constructor, where every state image is still null.
	/// </summary>
	public override void EndInit()
	{
		base.EndInit();
		// idempotence
		MouseOverStateImageSource = MouseOverStateImageSource ?? NormalStateImageSource;
		ClickStateImageSource = ClickStateImageSource ?? NormalStateImageSource;
		DisableStateImageSource = DisableStateImageSource ?? NormalStateImageSource;
	}

	#endregion
}
}
