/*
 * Creates, resolves and deletes model items for a web API, using a metadata provider to turn type
 * names and links into domain objects. Create maps the requested type to a full type name and
 * rejects unknown or forbidden types. It then creates the object inside a transaction and applies
 * each supplied property as a JSON Patch "replace" through Modify and GetPropertyValue, committing
 * only if every write succeeds. Delete asks the handler whether the object may be deleted before
 * it opens a transaction, then locks the object and commits only on a true result. The protected
 * virtual hooks let subclasses supply a different handler, transaction, creation step and property
 * writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.JsonPatch;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class ModelItemProvider : IModelItemProvider
    {
        /// <summary>
        /// Full type names that Create refuses with 403 Forbidden. The check uses the full name
        /// resolved by the provider, with the default ordinal, case-sensitive string comparison.
        /// </summary>
        private readonly HashSet<string> _forbiddenTypes = new HashSet<string>
        {
            typeof (Model).FullName,
            typeof (NetworkSimOperation).FullName,
            typeof (PressureTempProfileOperation).FullName,
            typeof (SystemAnalysisOperation).FullName,
            typeof (GLDesignOperation).FullName,
            typeof (GLDiagnosticsOperation).FullName,
            typeof (GLDipOperation).FullName,
            typeof (GLResponseOperation).FullName,
            typeof (NodalAnalysisOperation).FullName,
            typeof (DataMatchingOperation).FullName,
            typeof (DataComparisonOperation).FullName,
            typeof (ESPDesignOperation).FullName,
            typeof (PerforationAnalysisOperation).FullName,
            typeof (VFPTablesOperation).FullName,
            typeof (Network).FullName
        };

        public IOdtDictionary Resolve(DurableId droid, IStatus status)
        {
            // Looks up the item by its durable id alone; the status argument is not used.
            return FacadeAccessor.Resolve<ModelItem>(droid);
        }
        /// <summary>
        /// Resolve the modelItem based on type and id
        /// </summary>
        public IStrictOption<IOdtDictionary> ResolveModelItem(IdTypePair idTypePair, IDomainObjectMetadataProvider domainObjectMetadataProvider, IStatus status)
        {
            // Both parts must be non-null; empty strings are passed on to the provider unchanged.
            if (idTypePair.Type== null || idTypePair.Id == null)
            {
                status.SignalError("Id or type not valid");
                return StrictOption.None<IOdtDictionary>();
            }

            return domainObjectMetadataProvider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);
        }

        /// <summary>
        /// Create a new object. 
        /// </summary>
        public IFallibleOption<IOdtDictionary> Create(string metaTypeName, Dictionary<string, object> properties, IDomainObjectMetadataProvider provider, IStatus status)
        {
            // Turns the client's meta type name into a full type name; a null or empty result
            // means the type is unknown, which gives 400.
            var fullName = provider.GetFullNameFromMetaName(metaTypeName);

            if (string.IsNullOrEmpty(fullName))
            {
                status.SignalError("@type is not valid");
                return FallibleOption.Failed<IOdtDictionary>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            if (_forbiddenTypes.Contains(fullName))
            {
                status.SignalError("Cannot create this type: {0}", metaTypeName);
                return FallibleOption.Failed<IOdtDictionary>(new HttpResponseException(HttpStatusCode.Forbidden));
            }

            // The handler is fetched before the transaction opens, so the same instance creates
            // the object and later writes nothing else here.
            var modelItemHandler = GetModelItemHandler();

            using (var transaction = GetTransaction())            
            {
                // Creation happens inside the transaction, so the new object is kept only if
                // Commit is reached.
                var newDomainObjectOption = GetDomainObjectOption(provider, status, modelItemHandler, fullName);

                if (newDomainObjectOption.IsNone)
                {
                    status.SignalError(string.Format("Unable to create {0}", fullName));
                    return FallibleOption.Failed<IOdtDictionary>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                var newDomainObject = newDomainObjectOption.Value;

                // With no properties, the bare new object is returned as a success alongside a
                // status error, and the method returns before Commit.
                if (properties == null || !properties.Any())
                {
                    status.SignalError("No properties supplied");
                    return FallibleOption.Some<IOdtDictionary>(newDomainObject);
                }
                // For a Flowline, its changing subscription stays suspended while Modify applies
                // the properties and is restored by disposing the returned handle.
                IDisposable flowSuppressDisposable = null;
                var flowline = newDomainObject as Flowline;
                if (flowline != null)
                {
                    flowSuppressDisposable = flowline.SuspendChangingSubscription();
                }
                var result = Modify(newDomainObject, properties, provider, status);
                if (flowSuppressDisposable != null)
                    flowSuppressDisposable.Dispose();
                // Commits only when every property was applied; on a failed result the using block
                // disposes the transaction without committing.
                if(result.IsSome)
                    transaction.Commit();
                return result;                
            }
        }

        /// <summary>
        /// Possible use-cases:
        /// 1) DomainObject is deletable and status not ok 
        ///     - this means that nothing was deleted but call was accepted -> do not commit
        /// 2) DomainObject is not deletable 
        ///     - this means that the request sent from client is wrong so why should we commit ?
        /// </summary>
        public IFallibleOption<bool> Delete(IOdtDictionary odtDictionary, IStatus status, IDomainObjectMetadataProvider provider)
        {
            // Only objects that implement IDomainObject can be deleted; anything else gives 400.
            var domainObject = odtDictionary as IDomainObject;
            if (domainObject == null)
            {
                status.SignalError("Node is invalid");
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
            }

            var modelItemHandler = GetModelItemHandler();
            // The permission check runs before any transaction. A non-success code other than the
            // two handled below still returns 403, but with no specific message.
            var canDeleteResult = modelItemHandler.CanDelete(domainObject, status);
            if (canDeleteResult != CanDeleteErrorCode.Success)
            {
                switch (canDeleteResult)
                {
                    case CanDeleteErrorCode.CannotDeleteType:
                        status.SignalError("Delete not allowed for this node type.");
                        break;
                    case CanDeleteErrorCode.CannotDeleteInstance:
                        status.SignalError("Cannot delete this node.");
                        break;
                }
                return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.Forbidden));
            }
            using (var transaction = GetTransaction())
            {
                // Locks the object for this transaction before the handler deletes it.
                transaction.Lock(domainObject);
                var result = modelItemHandler.Delete(domainObject, provider?.Model, status);
                // A None or false result leaves the using block without Commit and falls through
                // to the Bad request reply below.
                if (result.IsSome && result.Value)
                {
                    transaction.Commit();
                    return FallibleOption.Some(true);
                }
            }

            status.SignalError("Bad request.");
            return FallibleOption.Failed<bool>(new HttpResponseException(HttpStatusCode.BadRequest));
        }

        protected virtual IModelItemHandler GetModelItemHandler()
        {
            return ServiceDirectory.GetService<IModelItemHandler>();
        }

        protected virtual INuTransaction GetTransaction()
        {
            return NuDataManager.NewTransaction();
        }

        protected virtual IStrictOption<IOdtDictionary> GetDomainObjectOption(IDomainObjectMetadataProvider provider, IStatus status, IModelItemHandler modelItemHandler, string fullName)
        {
            // New objects are always created under the model's first network; First throws
            // InvalidOperationException if the model has no networks.
            return modelItemHandler.Create(fullName, (@provider.Model.Networks.First()), status);
        }

        protected virtual IServerResponseBundle ReplacePropertyValue(IOdtDictionary domainObject, IDomainObjectMetadataProvider provider, IStatus status, PropertyValue propertyValue)
        {
            return ObjectPropertyHelper.ReplacePropertyValue(domainObject, propertyValue, status, provider, false);
        }

        private IFallibleOption<IOdtDictionary> Modify(IOdtDictionary domainObject, Dictionary<string, object> properties, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var metaObject = provider.GetDomainObject(domainObject.ObjectType);

            foreach (var item in properties)
            {
                if (item.Key.StartsWith("@"))
                {
                    continue;
                }

                var propertyValue = GetPropertyValue(item.Key, item.Value, provider, metaObject);
                if (propertyValue == null)
                {
                    continue;
                }

                var ok = ReplacePropertyValue(domainObject, provider, status, propertyValue);
                if (!ok.Outcome)
                {
                    return FallibleOption.Failed<IOdtDictionary>(new HttpResponseException(HttpStatusCode.BadRequest));
                }
            }

            return FallibleOption.Some(domainObject);
        }

        /// <summary>
        /// Wraps one property in a single-entry JSON Patch array and runs it through the patch
        /// parser, so that plain values and links are handled the same way as in PATCH requests.
        /// For example, key "Name" with value "W1" becomes
        /// [{"op":"replace","path":"Name","value":"W1"}].
        /// </summary>
        protected PropertyValue GetPropertyValue(string property, object value, IDomainObjectMetadataProvider provider, DomainObjectMetadata metaObject)
        {
            var dic = new List<Dictionary<string, object>>
                       {
                           new Dictionary<string,object> { { "op", "replace" }, { "path", property }, { "value", value } }

                       };

            // Serializing and then parsing turns the arbitrary CLR value into a JToken that the
            // patch factory can read.
            string jsonString = JsonConvert.SerializeObject(dic);
            var parsedArray = JArray.Parse(jsonString);

            var parsedValue = parsedArray.Children().First();

            PropertyValue propertyValue;
            // A local scoped status collects parser errors, so they are not reported on the
            // caller's status.
            using (var status = new Velroren.Production.Common.Diagnostics.Status.ApiScopedImplementation())
            {
                var ops = JsonPatch.PatchEntry.PatchEntryFactory(parsedValue, status, true, true);
                propertyValue = new PropertyValue(ops, status, metaObject);
                // Non-link values need no further checks and are returned as they are.
                if (!propertyValue.IsLink)
                {
                    return propertyValue;
                }

                // For a link, the type and id are taken from the link object. If they cannot be
                // extracted, or no such object exists in the model, null is returned and Modify
                // skips the property. The resolved object is used only as this existence check.
                var idTypePair = Utility.ExtractTypeAndIdFromLink(status, propertyValue.ObjectValue as JObject);
                if (idTypePair.IsFailed)
                {
                    return null;
                }
                var domainObject = provider.GetModelDomainObject(idTypePair.Value.Type, idTypePair.Value.Id);
                if (domainObject.IsNone)
                {
                    return null;
                }                
            }
            return propertyValue;
        }
    }
}
