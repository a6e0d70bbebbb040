using System.Collections.Generic;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Controllers.Interfaces
{
    /// <summary>
    /// Reads weighted sensitivity variables returned by an external service for one operation.
    /// </summary>
    public interface ISensitivityVariableGetter
    {
        /// <summary>
        /// Gets sensitivity variable from web service. Content will be JSON formatted stream containing a dictionary of sensitivity scores. The key strings
        /// are the code for each sensitivityVariable. The value is that variable's weight. Returned objects are extensions representing canonical sensitivity variables and a value.
        /// </summary>
        IFallibleOption<IEnumerable<ISensitivityVariableExtension>> GetPtSensitivityVariables(HttpContent content, IOperation op, IStatus status,
            IdTypePair idTypePair, ISensitivityVariablesResponse sensitivityResponse);
    }
}
