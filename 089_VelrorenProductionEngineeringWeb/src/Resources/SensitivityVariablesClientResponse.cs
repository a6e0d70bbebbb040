/*
 * Carries the sensitivity variable collection. When SensitivityVariablesClientResource builds it,
 * it is always Some, possibly holding an empty list.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;

namespace Velroren.Production.Engineering.WebApiClient.Resources
{
    public class SensitivityVariablesClientResponse : ISensitivityVariablesClientResponse
    {
        public IStrictOption<ICollection<ISensitivityVariable>> SensitivityVariables { get; set; }
    }
}
