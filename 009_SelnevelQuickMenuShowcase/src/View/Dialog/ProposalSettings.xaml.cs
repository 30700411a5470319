using System.Windows;

using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace Selnevel.QuickMenu.Showcase.View.Dialog
{
	public partial class ProposalSettings : Common.Dialog
	{
		/// <summary>
		/// The dialog has no logic of its own: the layout comes from XAML and the setting and its
		/// save from the view model.
		/// </summary>
		public ProposalSettings()
		{
			InitializeComponent();
			DataContext = new ViewModel.Dialog.ProposalSettings();
		}
	}
}
