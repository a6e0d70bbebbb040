using System;
using System.Windows;
using System.Windows.Input;
namespace Velroren.Production.Engineering.GISNetwork
{
    /// <summary>
    /// Command for toolbar and menu commands in the <see cref="GISNetworkView"/>
    /// </summary>
    public class GISNetworkCommand : ICommand
    {
        private readonly Action _commandAction;
        /// <summary>
        /// </summary>
        /// <param name="action">action to execute </param>
        public GISNetworkCommand(Action action)
        {
            _commandAction = action;
        }
        /// <summary>
        /// Command can execute
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                CommandManager.RequerySuggested += value;
            }
            remove
            {
                CommandManager.RequerySuggested -= value;
            }
        }
        /// <summary>
        /// handle for the can execute
        /// </summary>
        /// <param name="arg">Can execute property</param>
        /// <returns>true</returns>
        public bool CanExecute(object arg)
        {
            return true;
        }
        /// <summary>
        /// handle for the execute
        /// </summary>
        /// <param name="arg">arg</param>
        public void Execute(object arg)
        {
            if (!(arg is GISNetworkCommandParameter))
            {
                return;
            }
            _commandAction.Invoke();
        }
    }
}
