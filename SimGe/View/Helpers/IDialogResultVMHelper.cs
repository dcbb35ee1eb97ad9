using System;

namespace SimGe.View.Helpers
{
    /// <summary>
    /// A dialog view model that asks the window showing it to close.
    /// </summary>
    public interface IDialogResultVMHelper
    {
        event EventHandler<RequestCloseEventArgs> RequestCloseDialog;
    }
}
