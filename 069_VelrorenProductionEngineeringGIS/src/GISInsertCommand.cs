/*
 * Wraps a callback as an always-enabled WPF command that accepts only event data carrying an
 * ICreateNetworkItem and passes that item on.
 */
using System;
using System.Windows.Input;

using Velroren.Production.Engineering.Common.Events;
using Velroren.Production.Engineering.Common.Services;

namespace Velroren.Production.Engineering.GISNetwork
{
    public class GISInsertCommand : ICommand
    {
        private readonly Action<ICreateNetworkItem> action;
        public GISInsertCommand(Action<ICreateNetworkItem> action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Handlers attach to CommandManager.RequerySuggested, so the command keeps no subscriber
        /// list of its own.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            if (!(parameter is DataEventArgs<object>))
            {
                return;
            }
            // The as-cast yields null when Data is another type, and such calls do nothing, just
            // like parameters that are not DataEventArgs<object>.
            ICreateNetworkItem networkItem = ((DataEventArgs<object>)parameter).Data as ICreateNetworkItem;
            if (networkItem != null)
            {
                this.action(networkItem);
            }
        }
    }
}
