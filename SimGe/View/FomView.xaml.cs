/*
 * Code-behind for the FOM editor view: it blocks edits on read-only grid rows and reloads the
 * browser from a temporary XML file when the FDD viewer tab is selected.
 */
using System.Windows.Controls;
using System.Windows;
using Microsoft.Win32;
using System.ComponentModel;
using System.IO;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for FomView.xaml
    /// </summary>
    public partial class FomView : UserControl
    {
        public FomView()
        {
            InitializeComponent();
        }

        private void DataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Rows whose Tag reads exactly "ReadOnly" refuse to enter edit mode; a null Tag allows
            // editing.
            if (e.Row.Tag != null && e.Row.Tag.ToString() == "ReadOnly")
            {
                e.Cancel = true;
            }
        }

        private void tabControl_FomEditor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (tabControl_FomEditor.SelectedItem == tabitem_FddViewer)
                xmlWebBrowser.Navigate(Path.GetTempPath() + "tmp.xml");
        }
    }
}
