// Written for this build: the first commit's command strips (the analyses' toolbar view models)
// derive from this class of the Ofm common assembly but no part holds it. Only the members that
// its callers use.
using System;
using System.Windows.Input;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Common.Interfaces
{
    /// <summary>
    /// Base of an analysis' toolbar view model.
    /// </summary>
    public abstract class CommandStrip : ViewModelBase, ICommandStrip
    {
        public virtual bool IsEnabled => true;

        public ICommand ToggleEditModeCommand { get; protected set; }

        protected ICommand CreateCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            return new RelayCommand(execute, canExecute);
        }
    }
}
