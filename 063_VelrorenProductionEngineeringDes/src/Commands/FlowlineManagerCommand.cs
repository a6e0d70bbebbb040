namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Common.Services;
    using Velroren.Production.Engineering.Model.Infrastructure.Basics;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.UI.Infrastructure.ViewModelContexts;
    using Velroren.Production.Engineering.Views.Flowline;

    using Utilities = Velroren.Production.Engineering.UI.Utilities;

    /// <summary>
    /// Command invoked to view the fowline manager.
    /// </summary>
    public class FlowlineManagerCommand : ICommand
    {
        #region Public Methods

        /// <summary>
        /// Determine whether the command can invoked.
        /// </summary>
        /// <param name="parameter">Logical payload of the command</param>
        /// <returns>True, if the command can be invoked else returns false</returns>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Event which is called when the execution changes.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add
            {
            }

            remove
            {
            }
        }

        /// <summary>
        /// Invoked when user selects the command.
        /// </summary>
        /// <param name="parameter">parameter of the command.</param>
        public void Execute(object parameter)
        {
            using (Utilities.NewWaitCursorScope())
            {
                Model model = DataHelper.GetCurrentWorkspaceModel();

                // To check if any network is Present or not.
                if (DataHelper.IsNullObject(model) || model.Networks.Count == 0)
                {
                    return;
                }

                var viewService = ServiceDirectory.GetService<IViewService>();
                viewService?.AddOrActivateView<IModelContext, FlowlineManagerViewModel>(new FlowlineManagerModelContext(model));
            }
        }

        #endregion
    }
}
