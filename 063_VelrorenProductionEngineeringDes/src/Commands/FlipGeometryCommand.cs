namespace Velroren.Production.Engineering.Desktop.Commands
{
    using System;
    using System.Windows.Input;

    using Velroren.Production.Engineering.Model.StandardDomain;

    /// <summary>
    /// Command to flip the geometry and path tubings.
    /// </summary>
    public class FlipGeometryCommand : ICommand
    {
        #region Public Methods
        
        /// <summary>
        /// Returns if flipping of geometry is allowed.
        /// </summary>
        /// <param name="parameter">Flowline item to be flipped the geometry.</param>
        /// <returns>True</returns>
        public bool CanExecute(object parameter)
        {
            var flowline = parameter as Flowline;
            return flowline != null && flowline.CanFlipGeometry();
        }

        /// <summary>
        /// Event fired when this command can or can not be executed.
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
        /// Executes the commnd to flip the geometry.
        /// </summary>
        /// <param name="parameter">Thephysics payload of the command.</param>
        public void Execute(object parameter)
        {
            var flowline = parameter as Flowline;
            if (flowline != null)
            {
                flowline.FlipGeometry();
            }
        }
            #endregion
    }
}
