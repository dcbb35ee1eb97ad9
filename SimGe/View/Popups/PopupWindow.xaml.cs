/*
 * Popup window whose OK button closes it with a true result.
 */
using System.Windows;
using System.Windows.Controls;

namespace SimGe.View.Popups
{
	public partial class PopupWindow : Window
	{
	  private void Ok_Click(object sender, RoutedEventArgs e)
	  {
	    // WPF accepts this assignment only if the window was opened with ShowDialog.
	    DialogResult = true;
	    this.Close();
	  }

		public PopupWindow()
		{
			this.InitializeComponent();
		}		
	}
}
