using System;

namespace Velroren.Production.Engineering.Common.Events
{
    /// <summary>Asks the handlers whether a command can run; a handler sets <see cref="CanExecute"/>.</summary>
    public class CanExecuteEventArgs : EventArgs
    {
        public bool CanExecute { get; set; }
    }
}
