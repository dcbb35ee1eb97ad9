using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SimGe.View
{
	public partial class FamView : UserControl
	{
		public FamView()
		{
          this.InitializeComponent();
          this.Loaded += new RoutedEventHandler(FamView_Loaded);
		}

    /// <summary>
    /// A hyperlink outside a navigation host does not navigate by itself, so the shell opens the
    /// URI instead.
    /// </summary>
    private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
    {
      try
      {
        Process.Start(e.Uri.AbsoluteUri);
        // Handled stops further routing.
        e.Handled = true;
      }
      catch (Exception ex)
      {
        // A launch failure, such as a folder that does not exist, is shown as a warning.
        MessageBox.Show(ex.Message, "SimGe Warning", MessageBoxButton.OK, MessageBoxImage.Exclamation);
      }
    }

    private void FamView_Loaded(object sender, RoutedEventArgs e)
    {
    }
  }
}
