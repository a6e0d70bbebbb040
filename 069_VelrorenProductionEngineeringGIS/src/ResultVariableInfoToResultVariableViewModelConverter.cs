namespace Velroren.Production.Engineering.GISNetwork
{
    using Velroren.Production.Engineering.GISNetwork.ViewModels;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

    using System;
    using System.Linq;

    /// <summary>
    /// This class is used to convert the ResultVariableInfo to ResultVariableViewModel
    /// </summary>
    public class ResultVariableInfoToResultVariableViewModelConverter : IConverter<ResultVariableInfo, ResultVariableViewModel>
    {
        /// <summary>
        /// Converts the specified result variable info to result variable view model
        /// </summary>
        /// <param name="info">result variable information</param>
        /// <returns>instance of ResultVariableViewModel with properties from info</returns>
        public ResultVariableViewModel Convert(ResultVariableInfo info)
        {
            // Only the resource key and unit measurement are carried over to the view model; other
            // fields of the info are dropped, and a null info throws.
            return new ResultVariableViewModel(info.VariableResourceKey, info.UnitMeasurement);
        }
    }
}
