using System.Net;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    /// <summary>
    /// Applies a JSON patch to a model item: each "replace" entry sets the property its path names
    /// (through the object property helper's checks), all in one transaction that is committed only
    /// when every entry succeeded. The outcome and HTTP code go to the response bundle.
    /// </summary>
    public class PatchExecutor : IPatchExecutor
    {
        public void ResolvePatchEntryOperation(IdTypePair idTypePair, IPatch patch, IDomainObjectMetadataProvider domainObjectMetadataProvider,
            IServerResponseBundle serverResponseBundle, IStatus status, IModelItemProvider modelItemProvider)
        {
            var item = modelItemProvider.ResolveModelItem(idTypePair, domainObjectMetadataProvider, status);
            if (item.IsNone)
            {
                status.SignalError("No item " + idTypePair.Type + " " + idTypePair.Id);
                serverResponseBundle.Outcome = false;
                serverResponseBundle.StatusCode = HttpStatusCode.NotFound;
                return;
            }

            ExecutePatchEntryOperation(patch, serverResponseBundle, item.Value, status, domainObjectMetadataProvider);
        }

        public void ExecutePatchEntryOperation(IPatch patch, IServerResponseBundle serverResponseBundle, IOdtDictionary domainObject,
            IStatus status, IDomainObjectMetadataProvider metadataProvider)
        {
            var metaObject = metadataProvider.GetDomainObject(domainObject.ObjectType);
            using (var transaction = NuDataManager.NewTransaction())
            {
                foreach (var entry in patch.Entries)
                {
                    if (entry.Operation != PatchOperation.replace)
                    {
                        status.SignalError("Only replace operations can be applied, not " + entry.Operation);
                        serverResponseBundle.Outcome = false;
                        serverResponseBundle.StatusCode = HttpStatusCode.BadRequest;
                        return;
                    }

                    var result = ObjectPropertyHelper.ReplacePropertyValue(domainObject, new PropertyValue(entry, status, metaObject), status, metadataProvider, entry.IgnorePossibleValuesCheck);
                    serverResponseBundle.SettingReadOnlyProperty |= result.SettingReadOnlyProperty;
                    if (!result.Outcome)
                    {
                        serverResponseBundle.Outcome = false;
                        serverResponseBundle.StatusCode = result.StatusCode;
                        return;
                    }
                }

                transaction.Commit();
            }

            serverResponseBundle.Outcome = true;
            serverResponseBundle.StatusCode = HttpStatusCode.NoContent;
        }
    }
}
