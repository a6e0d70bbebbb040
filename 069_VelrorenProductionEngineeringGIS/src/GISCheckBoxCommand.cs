/*
 * Wraps a bool callback as a WPF command that is always enabled and takes its argument from the
 * Value of a string-keyed pair.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class GISCheckBoxCommand : ICommand
    {
        private readonly Action<bool> action;

        public GISCheckBoxCommand(Action<bool> action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object arg)
        {
            // Any other parameter, including null, is ignored without calling the callback.
            if (!(arg is KeyValuePair<string, Object>))
            {
                return;
            }
            KeyValuePair<string, Object> kvp = (KeyValuePair<string, Object>)arg;
            // The unboxing cast throws if the pair's Value is not a bool, for example when it is
            // null.
            bool obj = (bool)kvp.Value;
            action(obj);
        }
    }
}
