/*
 * Turns variable requests into VariableInfo records and turns VariableInfo records into model
 * output variables. GetSelectedVariables resolves each requested id through the facade, records
 * unknown ids as warnings, and falls back to the full list held by IVariablesResponse when nothing
 * resolves. Optimizer variables come directly from that response. GetOutVarsFromVariableInfo keeps
 * only system and profile variables that have a code, and converts their type through the fixed
 * map.
 */
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray.Variables
{
    public class VariablesHelper : IVariablesHelper
    {
        /// <summary>
        /// Holds only two types; the filter in GetOutVarsFromVariableInfo keeps indexer lookups
        /// within these keys.
        /// </summary>
        private Dictionary<VariableType, Model.Infrastructure.OutputVariableType>
               _typeMap = new Dictionary<VariableType, Model.Infrastructure.OutputVariableType>
            {
                {VariableType.System, Model.Infrastructure.OutputVariableType.System},
                {VariableType.Profile, Model.Infrastructure.OutputVariableType.Profile}
            };

        readonly IVariablesResponse _variablesResponse;

        public VariablesHelper(IVariablesResponse variablesResponse)
        {
            _variablesResponse = variablesResponse;
        }

        public IFallibleOption<IEnumerable<VariableInfo>> GetSelectedVariables(
            IEnumerable<VariableInputResource> variableResources,
            IStatus status,
            IVariablesApiFacade variableApiFacade)
        {
            var variableInfos = new List<VariableInfo>();

            foreach (var variableRes in variableResources)
            {
                var variable = variableApiFacade.GetVariableInfoFromId(variableRes.Id);
                // An unknown id does not fail the call; it becomes a warning and is skipped.
                if (variable.IsNone)
                {
                    status.SignalWarning("Invalid variable Id : " + variableRes.Id);
                    continue;
                }

                variableInfos.Add(variable.Value);
            }
            // When nothing resolves, whether the request was empty or held only invalid ids, the
            // full variable list is returned. The result is Some in every branch.
            if (variableInfos.Any())
                return FallibleOption.Some((IEnumerable<VariableInfo>) variableInfos);

            return FallibleOption.Some(_variablesResponse.VariableInfos);
        }

        public IFallibleOption<IEnumerable<VariableInfo>> GetOptimizerVariables(
            IStatus status,
            IVariablesApiFacade variableApiFacade)
        {
            // Returns the optimizer list the response currently holds.
            return FallibleOption.Some(_variablesResponse.OptimizerVariableInfos);
        }

        public IEnumerable<IOutputVariable> GetOutVarsFromVariableInfo(IEnumerable<VariableInfo> variables)
        {
            var outputVars = new List<IOutputVariable>();
            var variableInfos =
                variables.Where(v => (v.VariableType == VariableType.Profile || v.VariableType == VariableType.System) &&
                                     !string.IsNullOrEmpty(v.Code));

            foreach (var var in variableInfos)
            {
                // The engine name serves as both short name and name.
                var outVar = new Model.StandardDomain.OutputVariable( var.Code,
                    var.EngineName, // ShortName
                    var.EngineName, // Name
                    _typeMap[var.VariableType] );
                
                outputVars.Add(outVar);
            }

            return outputVars;
        }
    }
}
