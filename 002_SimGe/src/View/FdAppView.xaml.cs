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
      Process.Start(e.Uri.AbsoluteUri);
      // Handled stops further routing.
      e.Handled = true;
    }
  }
}
