/*
 * Handles JSON Patch entries. ResolvePatchEntryOperation takes an id and type pair with the model
 * item provider, and ExecutePatchEntryOperation applies the patch to a given model item
 * dictionary. Both take the status and the server response bundle.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Engineering.WebApi.Stingray.Interfaces
{
    public interface IPatchExecutor
    {

        void ResolvePatchEntryOperation(
            IdTypePair idTypePair,
            IPatch patch,
            IDomainObjectMetadataProvider domainObjectMetadataProvider,
            IServerResponseBundle serverResponseBundle, 
            IStatus status,
        IModelItemProvider modelItemProvider);

        void ExecutePatchEntryOperation(
            IPatch patch,
            IServerResponseBundle serverResponseBundle,
            IOdtDictionary domainObject,
            IStatus status,
            IDomainObjectMetadataProvider metadataProvider);
    }
}
