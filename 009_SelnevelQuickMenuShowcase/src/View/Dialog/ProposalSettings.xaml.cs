using System.Windows;

using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using VELNENOR.Properties;

namespace Selnevel.QuickMenu.Showcase.View.Dialog
{
	public partial class ProposalSettings : Common.Dialog
	{
		/// <summary>
		/// The dialog has no logic of its own; the layout comes from XAML.
		/// </summary>
		public ProposalSettings()
		{
			InitializeComponent();
		}
	}
}
