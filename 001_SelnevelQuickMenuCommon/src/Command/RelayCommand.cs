/*
 * ICommand implementation that forwards Execute and CanExecute to delegates supplied at
 * construction, so view-model actions can be bound to WPF controls.
 */
using System;
using System.Windows.Input;

namespace Selnevel.QuickMenu.Common.Command
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _Execute;
        private readonly Func<object, bool> _CanExecute;

        public RelayCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _Execute = execute;
            _CanExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled.
            return _CanExecute == null || _CanExecute(parameter);
        }

        /// <summary>
        /// [ICommand] CanExecuteChanged
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Re-evaluation follows WPF's global CommandManager requery rather than any
            // notification from this class; CommandManager.InvalidateRequerySuggested forces it.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            _Execute(parameter);
        }
    }
}
