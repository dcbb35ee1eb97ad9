/*
 * A WPF command that passes its parameter, as a string, to a Func assigned later; it is enabled
 * exactly when that Func is set.
 */
using System;
using System.Windows.Input;

namespace SimGe.Commands
{
    /// <remarks>
    /// A (Weak) Parameter-Based Command
    /// </remarks>
    public class CParameterCommand : ICommand
    {
        public Func<string, Boolean> Function
        {
            get;
            set;
        }

        public bool CanExecute(object parameter)
        {
            if (Function != null)
            {
                return (true);
            }
            else
            {
                return (false);
            }
        }

        public event EventHandler CanExecuteChanged
        {
            // Subscribers are forwarded to CommandManager.RequerySuggested, so bound controls
            // recheck CanExecute on WPF requery events rather than when Function changes.
            add {CommandManager.RequerySuggested += value; }
            remove {CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                if (Function != null)
                {
                    string s;
                    // A non-string parameter becomes null rather than throwing, and the Func's
                    // Boolean result is ignored.
                    s = parameter as string;
                    Function(s);
                }
            }
        }
    }
}
