using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.System;

namespace Velroren.Production.Engineering.WebApiClient.Resources.Variables
{
    /// <summary>
    /// Variables response model
    /// </summary>
    public class VariablesResponse : IVariablesResponse
    {
        /// <summary>
        /// Map for storing variables and id
        /// </summary>
        private readonly Dictionary<string, IVariableInfo> _idVariablesMappings;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="variables">enumerable of IVariableInfo objects</param>
        public VariablesResponse(IEnumerable<IVariableInfo> variables)
        {
            // The id map is filled once here and never changed afterwards, so the response is a
            // snapshot of the server reply.
            Preconditions.ArgumentNotNull(variables, nameof(variables));
            _idVariablesMappings = new Dictionary<string, IVariableInfo>();
            foreach (var variable in variables)
            {
                // TryAdd keeps the first variable for a repeated id and silently drops later ones
                // instead of throwing.
                _idVariablesMappings.TryAdd(variable.Id, variable);
            }
        }

        /// <summary>
        /// Retrieve all variables
        /// </summary>
        public IEnumerable<IVariableInfo> GetVariables => _idVariablesMappings.Values;

        /// <summary>
        /// Gets the variable by id.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public IStrictOption<IVariableInfo> GetVariableById(String id)
        {
            // The return value of TryGetValue is discarded; a missing id and an id stored with a
            // null value both end up as None.
            _ = _idVariablesMappings.TryGetValue(id, out var variableInfo);
            if (variableInfo is null)
            {
                return StrictOption.None<IVariableInfo>();
            }
            return StrictOption.Some<IVariableInfo>(variableInfo);
        }
    }
}
