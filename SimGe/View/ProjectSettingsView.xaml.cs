/*
 * Shows project settings as a tree whose selected node picks the page shown in a content host. The
 * three pages are created once in the constructor and reused, so each keeps its state while the
 * user moves between nodes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SimGe.View
{
    /// <summary>
    /// Interaction logic for ProjectSettingsView.xaml
    /// </summary>
    public partial class ProjectSettingsView : UserControl
    {
        private Settings.Prj_GeneralView prj_general;
        private Settings.CodeGen_GeneralView cg_general;
        private Settings.CodeGen_CallbacksView cg_callbacks;

        public ProjectSettingsView()
        {
            InitializeComponent();
            prj_general = new Settings.Prj_GeneralView();
            cg_callbacks = new Settings.CodeGen_CallbacksView();
            cg_general = new Settings.CodeGen_GeneralView();
        }

        private void SettingsTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Selecting any other tree node leaves the current page in place.
            if (SettingsTree.SelectedItem == Prj_General)
                Input_UI.Content = prj_general;
            else if (SettingsTree.SelectedItem == CodeGen_General)
                Input_UI.Content = cg_general;
            else if (SettingsTree.SelectedItem == CodeGen_Callbacks)
                Input_UI.Content = cg_callbacks;
        }
    }
}
