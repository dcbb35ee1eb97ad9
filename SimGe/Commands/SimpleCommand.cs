/*
 * A WPF command built from delegates: CanExecute defers to an optional predicate, and Execute runs
 * an optional action.
 */
using System;
using System.Windows.Input;

namespace SimGe.Commands
{
    class SimpleCommand : ICommand
    {
        public Predicate<object> CanExecuteDelegate { get; set; }
        public Action<object> ExecuteDelegate { get; set; }

        public SimpleCommand(Predicate<Object> canExecuteDelegate, Action<Object> executeDelegate)
        {
            CanExecuteDelegate = canExecuteDelegate;
            ExecuteDelegate = executeDelegate;
        }

        /// <summary>
        /// This constructor can only be used for Command Buttons that are always enabled 
        /// as it bypasses the execution predicate.
        /// </summary>
        public SimpleCommand(Action<Object> executeDelegate)
        {
            ExecuteDelegate = executeDelegate;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command counts as always enabled, which is the state the
            // single-argument constructor leaves.
            return CanExecuteDelegate == null || CanExecuteDelegate(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // Enabled state is rechecked whenever WPF raises RequerySuggested, not on any change
            // made here.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            // Execute does not consult CanExecute itself, and a null action makes it do nothing.
            if (ExecuteDelegate != null) ExecuteDelegate(parameter);
        }
    }
}
