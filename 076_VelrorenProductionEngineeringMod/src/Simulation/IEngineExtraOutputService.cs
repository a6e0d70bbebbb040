using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation
{
    /// <summary>
    /// Adds engine input lines needed by output variables that cannot be requested through the
    /// ordinary output list.
    /// </summary>
    public interface IEngineExtraOutputService
    {
        /// <summary>
        /// This method is used to generate engine logic lines to install additional output variables.
        /// The output variable's SetVariable() function triggers such logic for additional output variables.
        /// </summary>
        /// <param name="outputVarType">The output variable type to check for especially CaseResult vs. Profile results.</param>
        /// <param name="outputVariables">The list of output variables.</param>
        /// <returns></returns>
        IEnumerable<string> ExtraLinesDueToOutputVariables(OutputVariableType outputVarType,
             IEnumerable<IOutputVariable> outputVariables);
    }
}
