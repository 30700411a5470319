namespace Selnevel.QuickMenu.Showcase.View.Dialog
{
	/// <summary>
	/// Showcase の環境設定ダイアログです。内容は ViewModel.Dialog.Preferences（DataContext）が持ちます。
	/// </summary>
	public partial class Preferences : Common.Dialog
	{
		public Preferences()
		{
			InitializeComponent();
		}
	}
}
