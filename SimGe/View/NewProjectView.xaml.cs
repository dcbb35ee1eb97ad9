/*
 * Code-behind for the new project view; its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for NewProjectView.xaml
    /// </summary>
    public partial class NewProjectView : UserControl
    {
        public NewProjectView()
        {
            InitializeComponent();
        }
    }
}
