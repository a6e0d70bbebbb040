/*
 * Runs operations and tracks their results by Guid. Run yields the Guid, HaveResults checks it,
 * GetRunOperation fetches by it, and DeleteResults removes the results.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Stingray.Variables;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IOperationHandler
    {
        /// <summary>
        /// Asyncrhonously begins running the operation. Does not return results.
        /// </summary>
        IFallibleOption<Guid> Run(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status, ISimulationInputParameters simInput, IUrlHelper urlHelper);
        bool HaveResults(Guid operationId);
        /// <summary>
        /// Looks up saved results for an operation extension and the given variable infos,
        /// returning a strict option.
        /// </summary>
        IStrictOption<IRunOperation> GetSavedResults(IOperationExtension op, IEnumerable<VariableInfo> variables, IStatus status, IUrlHelper urlHelper);
        IStrictOption<IRunOperation> GetRunOperation(Guid guid);
        bool DeleteResults(Guid guid);
    }
}
