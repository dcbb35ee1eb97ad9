/*
 * Options page that swaps the settings panel to match the selected tree node.
 */
using System.Windows;
using System.Windows.Controls;
using SimGe.View.Options;

namespace SimGe.View
{
  public partial class OptionsView : UserControl
  {
    /// <summary>
    /// Created once and reused, so the MRU page keeps its state between selections.
    /// </summary>
    UI_MruView ui_mru;
    public OptionsView()
    {
      this.InitializeComponent();
      ui_mru = new UI_MruView();
    }
    private void SettingsTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
    {
      // Reference comparison with the XAML tree item. Other selections leave Input_UI showing its
      // current content.
      if (optionsTree.SelectedItem == UI_mru)
        Input_UI.Content = ui_mru;
    }
  }
}
