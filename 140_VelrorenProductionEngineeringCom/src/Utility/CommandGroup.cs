using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace Velroren.Production.Engineering.Common.Utility
{
    /// <summary>
    /// A command that runs its commands in order with the same parameter; it can execute when all
    /// of them can.
    /// </summary>
    public class CommandGroup : ICommand
    {
        public ObservableCollection<ICommand> Commands { get; } = new ObservableCollection<ICommand>();

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => Commands.All(command => command.CanExecute(parameter));

        public void Execute(object parameter)
        {
            foreach (var command in Commands.ToArray())
                command.Execute(parameter);
        }
    }
}
