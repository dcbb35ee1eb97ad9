using System.Windows.Controls;

namespace SimGe.View.Settings
{
    /// <summary>
    /// Interaction logic for CodeGen_CallbacksView.xaml
    /// </summary>
    public partial class CodeGen_CallbacksView : UserControl
    {
        /// <summary>
        /// Settings page that ProjectSettingsView creates once and reuses.
        /// </summary>
        public CodeGen_CallbacksView()
        {
            InitializeComponent();
        }
    }
}
