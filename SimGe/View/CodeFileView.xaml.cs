/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using SimGe.ViewModel;
using System.Windows.Controls;

namespace SimGe.View
{
	public partial class CodeFileView : UserControl
	{
		public CodeFileView()
		{
			this.InitializeComponent();
		}
	}
}
