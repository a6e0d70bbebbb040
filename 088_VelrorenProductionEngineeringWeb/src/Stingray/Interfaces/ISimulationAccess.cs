/*
 * Contract for reading, reading results of, and deleting simulation runs addressed by URL. Results
 * for a saved operation are fetched by operation and chosen variables instead of by URL. Each
 * method is marked NotNull, so callers get an option object to check for failure, never null.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using System.Collections.Generic;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Controllers.Interfaces;
    using JetBrains.Annotations;
    using Metadata.Resources;
    using Model.StandardDomain;
    using Variables;

    public interface ISimulationAccess
    {
        [NotNull]
        IFallibleOption<AccessSimulationResource> Get(string url, IOperationHandler opHandler, IStatus status, IUrlHelper urlHelper);

        [NotNull]
        IFallibleOption<SimulationResultsResource> GetResults(string url, IOperationHandler opHandler, IStatus status);

        /// <summary>
        /// Takes the operation and the output variables directly, with no URL to resolve.
        /// </summary>
        [NotNull]
        IFallibleOption<SimulationResultsResource> GetSavedResults(IOperationHandler opHandler, IOperationExtension op, IEnumerable<VariableInfo> variables, IStatus status, IUrlHelper urlHelper);

        [NotNull]
        IFallibleOption<SimulationResultsResource> Delete(string url, IOperationHandler opHandler, IStatus status);
    }
}
