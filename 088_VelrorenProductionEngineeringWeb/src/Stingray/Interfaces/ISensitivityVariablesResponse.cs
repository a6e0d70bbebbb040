/*
 * Contract for the sensitivity variables of a domain object identified by id and type: encoding
 * them into a resource, and listing them for an operation.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using Metadata.Resources;
    using Model.StandardDomain;
    using Stingray.Units;

    public interface ISensitivityVariablesResponse
    {
        /// <summary>
        /// The measurement infos are keyed by string and passed in by the caller, not looked up
        /// inside the encoder.
        /// </summary>
        IFallibleOption<SensitivityVariablesResource> Encode(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status, Dictionary<string, MeasurementInfo> measurementInfos);

        /// <summary>
        /// Returns a strict option of display entries keyed by string.
        /// </summary>
        IStrictOption<Dictionary<string, SensitivityVariableDisplay>> GetPipesimSensitivitiesForOperation(IOperation operationOption, IdTypePair idTypePair, IStatus status);
    }
}
