using System.Windows.Controls;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for CodeGeneratorView.xaml
    /// </summary>
    public partial class CodeGeneratorView : UserControl
    {
        /// <summary>
        /// Loads the layout defined in XAML; there is no other code-behind logic.
        /// </summary>
        public CodeGeneratorView()
        {
            InitializeComponent();
        }
    }
}
