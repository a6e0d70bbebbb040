using System;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Common
{
    /// <summary>A command that runs a delegate, with an optional can-execute test.</summary>
    public class RelayCommand : ICommand
    {
        // A subclass (the desktop's cloud commands) sets them in its own constructor.
        protected Action<object> _execute;
        protected Predicate<object> _canExecute;

        protected RelayCommand()
        {
        }

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => _execute(parameter);

        /// <summary>Asks the bound controls to query CanExecute again.</summary>
        public void RaiseCanExecuteChanged() => CommandManager.InvalidateRequerySuggested();
    }
}
