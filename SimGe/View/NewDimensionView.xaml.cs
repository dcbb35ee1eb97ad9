/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SimGe.View
{
	public partial class NewDimensionView : UserControl
	{
		public NewDimensionView()
		{
			this.InitializeComponent();
		}
	}
}
