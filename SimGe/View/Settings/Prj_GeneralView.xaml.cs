using System.Windows.Controls;

namespace SimGe.View.Settings
{
    /// <summary>
    /// Interaction logic for Prj_GeneralView.xaml
    /// </summary>
    public partial class Prj_GeneralView : UserControl
    {
        /// <summary>
        /// Settings page that ProjectSettingsView creates once and reuses.
        /// </summary>
        public Prj_GeneralView()
        {
            InitializeComponent();
        }
    }
}
