/*
 * A Window base for dialogs that stays out of the taskbar and, by default, has no title-bar system
 * menu. Once the native window handle exists, it registers the window's "Resources" data provider
 * with CultureResources. Then, if IsSystemMenuEnabled is still false, it clears the WS_SYSMENU
 * style bit.
 */
using Selnevel.QuickMenu.Language.Cultures;
using System.Windows;
using System.Windows.Data;
using System.Windows.Interop;
using Selnevel.QuickMenu.Utility;
using Selnevel.QuickMenu;

namespace Selnevel.QuickMenu.Common
{
public class Dialog : QMWindow
{
	#region private field

	private const int GWL_STYLE = -16;
	private const int WS_SYSMENU = 0x80000;

	#endregion

	#region public property

	public bool IsSystemMenuEnabled
	{
		get { return (bool) GetValue(IsSystemMenuEnabledProperty); }
		set { SetValue(IsSystemMenuEnabledProperty, value); }
	}

	#endregion

	#region public field

	public static readonly DependencyProperty IsSystemMenuEnabledProperty =
		DependencyProperty.Register("IsSystemMenuEnabled", typeof (bool),
		typeof (Dialog));

	/// <summary>
	/// Minimum size of a dialog's buttons, used from XAML through x:Static.
	/// </summary>
	public static readonly double MinButtonWidth = 75;
	public static readonly double MinButtonHeight = 23;

	#endregion

	#region construct

	public Dialog()
	{
		// set defaults
		IsSystemMenuEnabled = false;
		ShowInTaskbar = false;
	}

	#endregion

	#region protected overrides

	/// <summary>
	/// IsSystemMenuEnabled is read only here, so it has to be set before the window is shown.
	/// Changing it afterwards has no effect.
	/// </summary>
	protected override void OnSourceInitialized(System.EventArgs e)
	{
		base.OnSourceInitialized(e);
			
		try
		{
			// for usercontrol in dialog. this is a good place to resource loading ,we think.
			CultureResources.AddResourceProvider(
				FindResource("Resources") as ObjectDataProvider);
				
			if (IsSystemMenuEnabled == false)
			{
				var handle = new WindowInteropHelper(this).Handle;
				// Clearing this bit removes the system menu together with the caption's close
				// button.
				var styleBits = Win32.GetWindowLong(handle, GWL_STYLE) 
					& ~WS_SYSMENU;
				Win32.SetWindowLong(handle, GWL_STYLE, styleBits);
			}
		}
		catch
		{
			throw;
		}
	}

	#endregion
}
}
