using System.Windows.Controls;

namespace SimGe.View.Settings
{
    /// <summary>
    /// Interaction logic for CodeGen_GeneralView.xaml
    /// </summary>
    public partial class CodeGen_GeneralView : UserControl
    {
        /// <summary>
        /// Settings page that ProjectSettingsView creates once and reuses.
        /// </summary>
        public CodeGen_GeneralView()
        {
            InitializeComponent();
        }
    }
}
