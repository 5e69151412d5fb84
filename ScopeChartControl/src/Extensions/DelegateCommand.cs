/*
 * Wraps an Action<object> as a WPF ICommand. CanExecute returns the flag given to the constructor,
 * and Execute passes its parameter straight to the action.
 */
using System;
using System.Windows.Input;

namespace ScopeChartControl.Extensions
{
    public partial class DelegateCommand : ICommand
    {
        Action<object> _action;
        bool _canExecute = true;

        private event EventHandler CanExecuteChangedInternal;

        public event EventHandler CanExecuteChanged
        {
            // Each handler joins both CommandManager.RequerySuggested and the private event.
            // Remove detaches from both, so it needs the same delegate that was added.
            add { CommandManager.RequerySuggested += value; CanExecuteChangedInternal += value; }
            remove { CommandManager.RequerySuggested -= value; CanExecuteChangedInternal -= value; }
        }

        public DelegateCommand(Action<object> action, bool canExecute = true)
        {
            _action = action;
            _canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute;
        }

        public void Execute(object parameter)
        {
            _action(parameter);
        }
    }
}
