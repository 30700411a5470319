/*
 * Window that, after loading its XAML, passes the ObjectDataProvider under the resource key
 * "Resources" to CultureResources.AddResourceProvider.
 */
using System.Windows;

namespace Selnevel.QuickMenu.Showcase.View.Window
{
    /// <summary>
    /// ZoomProposal.xaml の相互作用ロジック
    /// </summary>
    public partial class ZoomProposal : System.Windows.Window
    {
        public ZoomProposal()
        {
            InitializeComponent();

            Selnevel.QuickMenu.Language.Cultures.CultureResources.AddResourceProvider(this.FindResource("Resources") as System.Windows.Data.ObjectDataProvider);
        }
    }
}
