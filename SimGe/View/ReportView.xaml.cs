/*
 * Code-behind for the report view; it only loads its XAML.
 */
using System.Windows.Controls;

namespace SimGe.View
{
    public partial class ReportView : UserControl
    {
        public ReportView()
        {
            InitializeComponent();
        }
    }
}
