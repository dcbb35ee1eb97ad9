namespace SimGe.View.Helpers
{
    /// <summary>
    /// Shows a view model in a modal dialog window.
    /// </summary>
    public interface IUIWindowDialogService
    {
        /// <summary>
        /// Shows the dialog and returns its result when it closes.
        /// </summary>
        bool? ShowDialog(string title, object datacontext);
    }
}
