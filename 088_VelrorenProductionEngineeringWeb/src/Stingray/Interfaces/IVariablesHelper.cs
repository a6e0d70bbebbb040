/*
 * Helpers that turn variable input resources, or the optimizer set, into variable infos, and
 * variable infos into output variables.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Metadata.Resources;
    using Model.Infrastructure;
    using Stingray.Variables;

    public interface IVariablesHelper
    {
         /// <summary>
         /// Fails through the fallible option, with details in the status object.
         /// </summary>
         IFallibleOption<IEnumerable<VariableInfo>> GetSelectedVariables(IEnumerable<VariableInputResource> variableResources, IStatus status, IVariablesApiFacade variableApiFacade);

         IFallibleOption<IEnumerable<VariableInfo>> GetOptimizerVariables(IStatus status, IVariablesApiFacade variableApiFacade);

         /// <summary>
         /// Returns a plain sequence, with no option or status, so this step has no failure path of
         /// its own.
         /// </summary>
         IEnumerable<IOutputVariable> GetOutVarsFromVariableInfo(IEnumerable<VariableInfo> variables);
    }
}
