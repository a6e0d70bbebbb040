namespace Velroren.Production.Engineering.GISNetwork
{
    using System;
    using Velroren.Production.Engineering.GISNetwork.ViewModels;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

    /// <summary>
    /// Event argument for Result Variable
    /// </summary>
    public class ResultVariableEventArgs : System.EventArgs
    {
        /// <summary>
        /// Gets or sets the result variable info
        /// </summary>
        public ResultVariableViewModel ResultVariableInfo { get; set; }

        /// <summary>
        /// Gets or sets the unit
        /// </summary>
        public string SelectedUnit { get; set; }
    }
}
