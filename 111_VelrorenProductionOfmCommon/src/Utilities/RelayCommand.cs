// Written for this build: the first commit uses this class of the Ofm common utilities but no
// part holds it. Only the members that its callers use.
using System;
using System.Windows.Input;

namespace Velroren.Production.Ofm.Common.Utilities
{
    /// <summary>
    /// A command that runs the given action, when the given predicate (if any) allows it.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;

        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute ?? throw new ArgumentNullException(nameof(execute));
            this.canExecute = canExecute;
        }

        /// <summary>
        /// Raised whenever WPF asks commands to query CanExecute again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
