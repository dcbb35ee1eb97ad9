/*
 * Window that hosts a dialog view model and closes when that view model asks. Whenever the
 * presenter's DataContext changes to a view model implementing IDialogResultVMHelper, the window
 * subscribes to its close request. The result carried by that request becomes the window's
 * DialogResult.
 */
using System.Windows;
using SimGe.View.Helpers;

namespace SimGe.View.Dialogs
{
  public partial class WindowDialog : Window
  {
    public WindowDialog()
    {
      this.InitializeComponent();
      // The handler is attached after InitializeComponent, because DialogPresenter is only created
      // there.
      DialogPresenter.DataContextChanged += new DependencyPropertyChangedEventHandler(DialogPresenterDataContextChanged);
    }

    private void DialogPresenterDataContextChanged(object sender,
      DependencyPropertyChangedEventArgs e)
    {
      // Any DataContext that does not implement the helper interface is ignored, so plain view
      // models can be shown without a close channel.
      IDialogResultVMHelper idvm = e.NewValue as IDialogResultVMHelper;
      if (idvm == null) return;
      idvm.RequestCloseDialog += new System.EventHandler<RequestCloseEventArgs>(OnRequestCloseDialog);
    }

    /// <summary>
    /// Closes on every request with the result the view model gives, which ShowDialog returns.
    /// </summary>
    private void OnRequestCloseDialog(object sender, RequestCloseEventArgs e)
    {
      DialogResult = e.DialogResult;
    }
  }
}
