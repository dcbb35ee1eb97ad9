/*
 * Code-behind for a dialog user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SimGe.View.Dialogs
{
	public partial class SelectFomView : UserControl
	{
		public SelectFomView()
		{
			this.InitializeComponent();
		}		
	}
}
