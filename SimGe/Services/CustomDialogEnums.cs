/*
 * Defines the button sets, icons and results for custom dialogs; None is zero in the icon and
 * result enums, so it is their default value.
 */
namespace SimGe.Services
{
    public enum CustomDialogButtons
    {
        OK = 0,
        OKCancel = 1,
        YesNo = 2,
        YesNoCancel = 3,
    }

    public enum CustomDialogIcons
    {
        None = 0,
        Information = 1,
        Question = 2,
        Exclamation = 3,
        Stop = 4,
        Warning = 5,
    }

    public enum CustomDialogResults
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 3,
        No = 4,
    }
}
