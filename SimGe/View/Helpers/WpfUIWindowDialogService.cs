/*
 * Implements the dialog service by showing a modal WindowDialog with the given title and data
 * context and returning its result.
 */
using SimGe.View.Dialogs;

namespace SimGe.View.Helpers
{
    public class WpfUIWindowDialogService : IUIWindowDialogService
    {
        public bool? ShowDialog(string title, object datacontext)
        {
            var win = new WindowDialog()
            {
                Title = title,
                DataContext = datacontext
            };
            return win.ShowDialog();
        }
    }
}
