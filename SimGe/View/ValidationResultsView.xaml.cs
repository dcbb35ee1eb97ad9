/*
 * Validation results view whose button copies the whole results text box to the clipboard.
 */
using System.Windows;
using System.Windows.Controls;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for ValidationResultsView.xaml
    /// </summary>
    public partial class ValidationResultsView : UserControl
    {
        public ValidationResultsView()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Copy acts on the selection, so all text is selected first.
            this.TB_result.SelectAll();
            this.TB_result.Copy();
        }
    }
}
