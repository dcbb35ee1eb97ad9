/*
 * Code-behind for an explorer user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace SimGe.View.Explorers
{
	public partial class FamExplorer : UserControl
	{
		public FamExplorer()
		{
			this.InitializeComponent();
		}		
	}
}
