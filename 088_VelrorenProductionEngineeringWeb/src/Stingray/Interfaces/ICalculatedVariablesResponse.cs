/*
 * Contract for reporting an operation's calculated variables. Encode builds a resource for the
 * operation picked by the id and type pair, using a map from measurement id to measurement info.
 * GetPipesimCalcVarsForOperation returns display entries keyed by string.
 */
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Units;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface ICalculatedVariablesResponse
    {
        /// <summary>
        /// Encodes a CalculatedVariablesResponse from a matching operation
        /// </summary>
        /// <param name="measurementInfos">Map of Measurement IDs to MeasurementInfos</param>
        IFallibleOption<CalculatedVariablesResource> Encode(
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider provider,
            IStatus status,
            Dictionary<string, MeasurementInfo> measurementInfos);

        /// <summary>
        /// Takes the operation itself as well as its id and type pair, and yields a strict option
        /// rather than a fallible one.
        /// </summary>
        IStrictOption<Dictionary<string, SensitivityVariableDisplay>> GetPipesimCalcVarsForOperation(
            IOperation operationOption, IdTypePair idTypePair, IStatus status);
    }
}
