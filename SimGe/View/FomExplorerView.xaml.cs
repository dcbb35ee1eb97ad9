using SimGe.ViewModel;
using System.Windows.Controls;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for FomExplorerView.xaml
    /// </summary>
    public partial class FomExplorerView : UserControl
    {
        /// <summary>
        /// Loads the layout defined in XAML; there is no other code-behind logic.
        /// </summary>
        public FomExplorerView()
        {
            InitializeComponent();
        }
    }
}
