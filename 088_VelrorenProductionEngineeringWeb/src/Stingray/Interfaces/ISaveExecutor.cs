/*
 * Contract for saving from controller input. Problems are reported through the status object, and
 * the result comes back as a fallible option holding a save resource.
 */
namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Metadata.Resources;
    using Model.Infrastructure.Toolkit.Common;
    using Model.StandardDomain;

    public interface ISaveExecutor
    {
        IFallibleOption<SaveResource> ExecuteSave(IOdtDictionary controllerInput, IStatus status, IDomainObjectMetadataProvider provider);
        /// <summary>
        /// Has a setter, so the archive service can be supplied after the executor is created.
        /// </summary>
        IArchiveService ArchiveService { get; set; }
    }
}
