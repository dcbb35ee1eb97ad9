using System.Windows.Controls;

namespace SimGe.View.Options
{
	public partial class UI_MruView : UserControl
	{
		/// <summary>
		/// This settings page loads its XAML and has no other logic.
		/// </summary>
		public UI_MruView()
		{
			this.InitializeComponent();
		}
	}
}
