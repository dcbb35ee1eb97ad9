/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace SimGe.View
{
	public partial class CodeExplorerView : UserControl
	{
		public CodeExplorerView()
		{
			this.InitializeComponent();
		}
	}
}
