/*
 * Start page code-behind that opens clicked hyperlinks in the system's default handler and reports
 * failures in a warning box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Diagnostics;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for StartPageView.xaml
    /// </summary>
    public partial class StartPageView : UserControl
    {
        public StartPageView()
        {
            InitializeComponent();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            try
            {
                Process.Start(e.Uri.AbsoluteUri);
                // Handled is set only when the process starts; a failure leaves the event
                // unhandled and shows its message instead.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SimGe Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }
    }
}
