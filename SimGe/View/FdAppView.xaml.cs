using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace SimGe.View
{
  public partial class FdAppView : UserControl
  {
    public FdAppView()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// The shell opens the link, because a plain UserControl cannot navigate.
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
  }
}
