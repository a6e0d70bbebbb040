/*
 * Builds new domain objects inside one transaction from a list of property maps keyed by "@id",
 * "@type" and property names, and reports what was created. Create first suspends boundary node
 * creation on the model's existing operations and lets CompositionalFluidCreator handle fluid
 * entries. It then creates one bare object for each remaining entry and runs a per-type action
 * that deletes default child objects and returns suspension handles. After optional collection
 * replacement, it sets link properties and then plain properties on each object, releases the
 * per-object handles, gathers the live locked objects and commits only if each has known metadata.
 * Most failures return a Failed result that wraps an HttpResponseException; the collection check
 * instead rethrows its exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;
using JetBrains.Annotations;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
     /// <summary>
     /// All three tables below are readonly and never changed after construction, so repeated
     /// Create calls see the same tables; all request data lives in locals of Create.
     /// </summary>
     public class TemplateCreator : ITemplateCreator
    {
        private readonly List<string> _ignoredTypes = new List<string>
        {
            "metadata#CompositionalFluid_2017.1",
            "metadata#PVTFluid_2017.1",
            "metadata#Model_2017.1",
            "metadata#Network_2017.1",
            "metadata#WorkspaceDataRoot_2017.1",
            "metadata#FluidComponentFraction_2017.1",
            "metadata#FluidBinaryCoefficient_2017.1",
            "metadata#FluidComponent_2017.1"
        };

        /// <summary>
        /// Property names that CanIgnoreProperty drops for the exact runtime type used as key, and
        /// NetworkSimOperation is the only key. Matching uses GetType(), so a subclass of a listed
        /// type gets no entry.
        /// </summary>
        private readonly Dictionary<Type, IEnumerable<string>> _injectedPropertiesMap =
            new Dictionary<Type, IEnumerable<string>>
            {
                {
                    typeof(NetworkSimOperation),
                    new[]
                    {
                        KeywordsResource.MetaData.Name,
                        SimulateResponseResource.MetaData.Name
                    }
                }
            };

        /// <summary>
        /// Post-creation actions keyed by exact runtime type, run in Create right after
        /// modelItemHandler makes the object. Each action deletes default child objects the new
        /// item already holds, and some return handles that keep automatic behaviour suspended
        /// until Create disposes them after properties are set. Seven of the nine are iterator
        /// methods, so their body, deletions included, runs only when the returned sequence is
        /// enumerated; Create relies on List.AddRange to enumerate it at once.
        /// </summary>
        private readonly Dictionary<Type, Func<IOdtDictionary, IEnumerable<IDisposable>>> _itemActionsMap = new Dictionary
            <Type, Func<IOdtDictionary, IEnumerable<IDisposable>>>
        {
            {typeof(Flowline), FlowlineAction},
            {typeof(WellHead), WellHeadAction},
            {typeof(Perforation), PerforationAction},
            {typeof(Injector), InjectorAction},
            {typeof(Source), SourceAction},
            {typeof(Sink), SinkAction},
            {typeof(NetworkSimOperation), OperationAction},
            {typeof(WellOptimizerOperation), OptimizerOperationAction},
            {typeof(BlackOilFluid), BlackoilFluidAction}
        };

        /// <summary>
        /// Deletes the section, override correlation and override transfer options a new flowline
        /// may already carry and clears each reference, leaving those slots null for SetProperties
        /// to fill from the template or leave empty; yields one handle that suspends changing
        /// subscription.
        /// </summary>
        private static IEnumerable<IDisposable> FlowlineAction(IOdtDictionary odtDictionary)
        {
            // Called from Create only for an exact Flowline runtime type, so this cast cannot give
            // null there.
            var flowline = odtDictionary as Flowline;
            if (flowline.Section != null)
            {
                FacadeAccessor.Delete(flowline.Section);
                flowline.Section = null;
            }
            if (flowline.OverrideCorrelation != null)
            {
                FacadeAccessor.Delete(flowline.OverrideCorrelation);
                flowline.OverrideCorrelation = null;
            }
            if (flowline.OverrideTransferOptions != null)
            {
                FacadeAccessor.Delete(flowline.OverrideTransferOptions);
                flowline.OverrideTransferOptions = null;
            }

            yield return flowline.SuspendChangingSubscription();
        }

        /// <summary>
        /// Unlike most actions this is not an iterator: the three deletions run as soon as Create
        /// invokes it, and it returns no handle.
        /// </summary>
        private static IEnumerable<IDisposable> BlackoilFluidAction(IOdtDictionary odtDictionary)
        {
            var blackoilFluid = odtDictionary as BlackOilFluid;
			if (blackoilFluid.CalibrationData != null)
			{
				FacadeAccessor.Delete(blackoilFluid.CalibrationData);
				blackoilFluid.CalibrationData = null;
			}
			if (blackoilFluid.ThermalData != null)
			{
				FacadeAccessor.Delete(blackoilFluid.ThermalData);
				blackoilFluid.ThermalData = null;
			}
			if (blackoilFluid.EmulsionData != null)
			{
				FacadeAccessor.Delete(blackoilFluid.EmulsionData);
				blackoilFluid.EmulsionData = null;
			}
			return Enumerable.Empty<IDisposable>();
        }

        /// <summary>
        /// Mapped under NetworkSimOperation but casts to the Operation base. Boundary conditions
        /// are removed in a transaction of its own, opened and committed here while the outer
        /// transaction from Create is still open; the yielded handle keeps new boundary nodes from
        /// being created until Create disposes it.
        /// </summary>
        private static IEnumerable<IDisposable> OperationAction(IOdtDictionary odtDictionary)
        {
            var operation = odtDictionary as Operation;
            using (INuTransaction newTx = NuDataManager.NewTransaction())
            {
                newTx.Lock(operation);
                operation.DeleteExistingBoundaryConditions();
                newTx.Commit();
            }
            yield return operation.SuspendBoundaryNodeCreation();
        }

        /// <summary>
        /// Does what OperationAction does and also deletes each local constraint, locking each one
        /// first in the same inner transaction. Yields nothing if the cast fails.
        /// </summary>
        private static IEnumerable<IDisposable> OptimizerOperationAction(IOdtDictionary odtDictionary)
        {
            var optimizerOperation = odtDictionary as WellOptimizerOperation;
            if (optimizerOperation == null)
            {
                yield break;
            }
            using (var newTx = NuDataManager.NewTransaction())
            {
                newTx.Lock(optimizerOperation);
                optimizerOperation.DeleteExistingBoundaryConditions();
                foreach (var constraint in optimizerOperation.LocalConstraints)
                {
                    newTx.Lock(constraint);
                    FacadeAccessor.Delete(constraint);
                }
                newTx.Commit();
            }
            yield return optimizerOperation.SuspendBoundaryNodeCreation();
        }

        /// <summary>
        /// Nothing is deleted for an injector; only the subscription handle is produced, when
        /// Create enumerates the sequence.
        /// </summary>
        private static IEnumerable<IDisposable> InjectorAction(IOdtDictionary odtDictionary)
        {
            var injector = odtDictionary as Injector;
            yield return injector.SuspendChangingSubscription();
        }

        /// <summary>
        /// The PQ curve is deleted when Create enumerates this sequence, not when the action is
        /// invoked.
        /// </summary>
        private static IEnumerable<IDisposable> SourceAction(IOdtDictionary odtDictionary)
        {
            var source = odtDictionary as Source;
            if (source.PQCurve != null)
            {
                FacadeAccessor.Delete(source.PQCurve);
                source.PQCurve = null;
            }
            yield return source.SuspendChangingSubscription();
        }

        /// <summary>
        /// Same as InjectorAction: only the subscription handle, no deletions.
        /// </summary>
        private static IEnumerable<IDisposable> SinkAction(IOdtDictionary odtDictionary)
        {
            var sink = odtDictionary as Sink;
            yield return sink.SuspendChangingSubscription();
        }

        /// <summary>
        /// Not an iterator, so the completion model is deleted at invocation; returns no handle.
        /// </summary>
        private static IEnumerable<IDisposable> PerforationAction(IOdtDictionary odtDictionary)
        {
            var perforation = odtDictionary as Perforation;
            if (perforation.CompModel != null)
            {
                FacadeAccessor.Delete(perforation.CompModel);
                perforation.CompModel = null;
            }
            return Enumerable.Empty<IDisposable>();
        }

        /// <summary>
        /// Only the first borehole, if any, is deleted; the stream outlet and both overrides are
        /// deleted and cleared as in FlowlineAction.
        /// </summary>
        private static IEnumerable<IDisposable> WellHeadAction(IOdtDictionary odtDictionary)
        {
            var wellHead = odtDictionary as WellHead;
            var borehole = wellHead.Boreholes.FirstOrDefault();
            if (borehole != null)
            {
                FacadeAccessor.Delete(borehole);
            }
            if (wellHead.WellStreamOutlet != null)
            {
                FacadeAccessor.Delete(wellHead.WellStreamOutlet);
                wellHead.WellStreamOutlet = null;
            }
            if (wellHead.OverrideCorrelation != null)
            {
                FacadeAccessor.Delete(wellHead.OverrideCorrelation);
                wellHead.OverrideCorrelation = null;
            }
            if (wellHead.OverrideTransferOptions != null)
            {
                FacadeAccessor.Delete(wellHead.OverrideTransferOptions);
                wellHead.OverrideTransferOptions = null;
            }
            yield return wellHead.SuspendChangingSubscription();
        }

        /// <summary>
        /// Disposes each handle in order, which ends the suspension it holds; Create calls it with
        /// the boundary node handles before each of its returns and before rethrowing from
        /// RemoveCollections.
        /// </summary>
        private void DeleteDisposables(IEnumerable<IDisposable> disposables)
        {
            foreach (var item in disposables)
            {
                item.Dispose();
            }
        }

        /// <summary>
        /// Builds the result from what the transaction holds locked, not from the template alone:
        /// every locked OdtDictionaryBase that is good and not pending deletion is reported. Each
        /// is paired with metadata by ObjectType, and its AtId is copied from the createdObjects
        /// entry with the same DurableId, so an object without such an entry keeps a null AtId.
        /// Example: one flowline entry "f1" plus one extra locked child object yields two entries,
        /// the flowline with AtId "f1" and the child with null AtId.
        /// </summary>
        private IStrictOption<IEnumerable<CreateByExampleCreatedObject>> GetCreatedObjects(
            IEnumerable<CreateByExampleCreatedObject> createdObjects, INuTransaction trans,
            IDomainObjectMetadataProvider provider, IStatus status)
        {
            var locked = trans.LockedObjects
                .OfType<OdtDictionaryBase>()
                .Where(o => o.IsGood && !o.IsDeletePending)
                .ToList();
            var result = new List<CreateByExampleCreatedObject>();
            foreach (var l in locked)
            {
                // Objects that are not INuIdentifiable are skipped silently; they have no
                // DurableId to match.
                var iden = l as INuIdentifiable;
                if (iden == null)
                {
                    continue;
                }
                var meataObject = provider.GetDomainObject(l.ObjectType);
                if (meataObject == null)
                {
                    status.SignalWarning("Could not find the Meta object for " + l.ObjectType);
                    // One unknown type fails the whole result. Create then answers with a bad
                    // request and does not commit the transaction.
                    return CreateByExampleCreatedObject.NoneCollection;
                }
                var c = new CreateByExampleCreatedObject
                {
                    MetaObject = meataObject,
                    CreatedObject = l,
                    AtType = meataObject.ClassMetaName
                };
                // Linear search for each locked object, so the cost grows with locked objects
                // times created entries; the first DurableId match wins.
                foreach (var obj in createdObjects)
                {
                    var objIden = obj.CreatedObject as INuIdentifiable;
                    if (objIden != null && objIden.DurableId == iden.DurableId)
                    {
                        c.AtId = obj.AtId;
                        break;
                    }
                }
                result.Add(c);
            }

            return StrictOption.Some(result);
        }

        /// <summary>
        /// replaceCollections empties the parent collections that entries link to before any
        /// property is set. provider supplies type names, metadata and the model, whose first
        /// network becomes the parent of each new object. status collects the errors and warnings
        /// behind a failed result.
        /// </summary>
        public IFallibleOption<IEnumerable<CreateByExampleCreatedObject>> Create(
            IEnumerable<Dictionary<string, object>> metadataMap,
            IModelItemHandler modelItemHandler, bool replaceCollections, IDomainObjectMetadataProvider provider,
            [NotNull] IUrlHelper urlHelper, IStatus status)
        {
            // Used only to give each reported object its AtId by DurableId in GetCreatedObjects;
            // the returned list is rebuilt from the transaction.
            var createdObjects = new List<CreateByExampleCreatedObject>();
            var metadataList = metadataMap.ToList();
            var compositionalFluidcreator = new CompositionalFluidCreator();
            // Boundary node handles. On success they are disposed only after the using block has
            // ended; on failure they are disposed before returning.
            var allDisposables = new List<IDisposable>();
            // Without a model nothing is suspended and new objects are created with a null parent.
            if (provider.Model != null)
            {
                var operations =
                        FacadeAccessor.Query<Operation>(provider.Model.DataSource,
                            new OperationAccessor.QueryCriteria
                            {
                                Model = provider.Model
                            });
                    // Select is lazy, but AddRange enumerates it here, so every operation of the
                    // model is suspended before any object is created.
                    allDisposables.AddRange(operations.Select(op => op.SuspendBoundaryNodeCreation()));
            }

            IStrictOption<IEnumerable<CreateByExampleCreatedObject>> result = CreateByExampleCreatedObject.NoneCollection;
            using (INuTransaction trans = GetTransaction())
            {
                // Maps template @id strings to the objects made for them.
                // CompositionalFluidCreator fills it first, and the loop below adds only ids not
                // yet present, so for a duplicate @id the earliest object wins and later links
                // resolve to it.
                var createdIdObjects = new Dictionary<string, IOdtDictionary>();
                // create compositional fluid if any
                IStrictOption<IEnumerable<CreateByExampleCreatedObject>> fluidObjects =
                    compositionalFluidcreator.Create(
                        metadataList, modelItemHandler,
                        provider,
                        status, createdIdObjects);
                // Fluid creation failing aborts before any other entry is examined; returning
                // inside the using block disposes trans without Commit.
                if (fluidObjects.IsNone)
                {
                    DeleteDisposables(allDisposables);
                    return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                        new HttpResponseException(HttpStatusCode.BadRequest));
                }
                createdObjects.AddRange(fluidObjects.Value);
                // create domain objects without properties first
                var objectspropertiesMap = new Dictionary<IOdtDictionary, Dictionary<string, object>>();
                // Handles from the item actions; unlike allDisposables they are released only on
                // the path that reaches GetCreatedObjects, before the result is gathered and
                // committed.
                var disposables = new List<IDisposable>();
                var dataList = new List<CreateByExampleCreatedObject>();
                // This pass creates every object without properties so that the later property
                // pass can resolve links between entries in any order.
                foreach (var effectiveMetaDataMap in metadataList)
                {
                    object id;
                    // A missing @id is allowed: the object is still created, but it cannot be a
                    // link target and gets a null AtId.
                    effectiveMetaDataMap.TryGetValue("@id", out id);
                    object type;
                    effectiveMetaDataMap.TryGetValue("@type", out type);
                    if (type == null)
                    {
                        DeleteDisposables(allDisposables);
                        status.SignalError("@type is not valid");
                        return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                            new HttpResponseException(HttpStatusCode.BadRequest));
                    }
                    // The type is validated before the ignore check, so even ignored entries must
                    // name a type the provider knows.
                    string fullTypeName = provider.GetFullNameFromMetaName(type.ToString());
                    if (string.IsNullOrEmpty(fullTypeName))
                    {
                        DeleteDisposables(allDisposables);
                        status.SignalError("@type is not valid:" + type);
                        return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                            new HttpResponseException(HttpStatusCode.BadRequest));
                    }

                    if (((IEnumerable<object>) _ignoredTypes).Contains(type))
                    {
                        continue;
                    }
                    // Each object is created under the model's first network; SetLinkProperties
                    // later clears that association for Equipment unless the entry links a
                    // network.
                    IStrictOption<IOdtDictionary> objectToAdd = modelItemHandler.Create(fullTypeName,
                        provider.Model != null ? provider.Model.Networks.First() : null, status);
                    if (objectToAdd.IsNone)
                    {
                        DeleteDisposables(allDisposables);
                        return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                            new HttpResponseException(HttpStatusCode.BadRequest));
                    }

                    // This metadata goes into dataList, where RemoveCollections groups entries by
                    // its Name.
                    var metaObj = provider.GetDomainObject(fullTypeName);
                    var createdObj = new CreateByExampleCreatedObject
                    {
                        MetaObject = metaObj,
                        Properties = effectiveMetaDataMap
                    };
                    dataList.Add(createdObj);
                    IOdtDictionary oDictionary = objectToAdd.Value;
                    // Lookup is by exact runtime type, so subclasses of a mapped type get no
                    // action.
                    var t = oDictionary.GetType();
                    if (_itemActionsMap.ContainsKey(t))
                    {
                        // AddRange enumerates the action's sequence, which is when the deletions
                        // of the iterator actions actually run.
                        disposables.AddRange(_itemActionsMap[t].Invoke(oDictionary));
                    }
                    
                    if (id!=null)
                    {
                        var stringId = id.ToString();
                        if (!createdIdObjects.ContainsKey(stringId))
                        {
                            createdIdObjects[stringId] = objectToAdd.Value;
                        }
                    }
                    // Properties are applied later in a separate pass over this map, after all
                    // objects exist.
                    objectspropertiesMap[oDictionary] = effectiveMetaDataMap;
                    var co = new CreateByExampleCreatedObject
                    {
                        CreatedObject = oDictionary,
                        AtType = type.ToString(),
                        MetaObject = metaObj,
                        AtId = id != null ? id.ToString() : null
                    };
                    createdObjects.Add(co);
                }
                // replace collections if required
                if (replaceCollections)
                {
                    // This can throw HttpResponseException when the template mixes types. The
                    // suspension handles are released before it leaves Create.
                    try
                    {
                        // Runs before any template property is set, so the template's own parent
                        // links are not yet assigned to the new objects when existing collection
                        // members are deleted.
                        RemoveCollections(dataList, status, provider, trans);
                    }
                    catch (HttpResponseException)
                    {
                        DeleteDisposables(allDisposables);
                        throw;
                    }
                }

                // set properties on the objects
                foreach (var data in objectspropertiesMap)
                {
                    // The first failing object stops the request; properties already set on
                    // earlier objects are never committed because Commit is not reached.
                    var success = SetProperties(data.Key, data.Value, createdIdObjects, provider, status);
                    if (!success)
                    {
                        DeleteDisposables(allDisposables);
                        return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                            new HttpResponseException(HttpStatusCode.BadRequest));
                    }
                }
                // dispose any suspended child creations
                foreach (var d in disposables.Where(disposable => disposable != null))
                {
                    // Ends the per-object suspensions once every property is in place, before the
                    // result is gathered and committed.
                    d.Dispose();
                }

                try
                {
                    // Commit happens only when every locked object has metadata; a None result
                    // falls through to a BadRequest after the using block disposes trans
                    // uncommitted.
                    result = GetCreatedObjects(createdObjects, trans, provider, status);
                    if (!result.IsNone)
                    {
                        trans.Commit();
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from gathering the result or from Commit become a BadRequest,
                    // with the exception message signalled in status.
                    DeleteDisposables(allDisposables);
                    status.SignalError(ex.Message);
                    return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                        new HttpResponseException(HttpStatusCode.BadRequest));
                }
            }
            // On success this is reached only after the using block has disposed trans, so the
            // boundary node suspensions last until after Commit.
            DeleteDisposables(allDisposables);
            if (!result.IsNone)
            {
                return FallibleOption.Some(result.Value);
            }
            return FallibleOption.Failed<IEnumerable<CreateByExampleCreatedObject>>(
                new HttpResponseException(HttpStatusCode.BadRequest));
        }

        /// <summary>
        /// Create obtains its one outer transaction here, and a derived class can override this to
        /// supply a different INuTransaction. The per-type actions open their own transactions
        /// directly and are not affected.
        /// </summary>
        protected virtual INuTransaction GetTransaction()
        {
            return NuDataManager.NewTransaction();
        }

        /// <summary>
        /// Links are set before plain properties. Both passes see the full map and skip the same
        /// ignored keys, and a property name unknown to the metadata fails the first pass, so the
        /// second pass never runs for that object.
        /// </summary>
        private bool SetProperties(IOdtDictionary domainObject, Dictionary<string, object> propertiesMap,
            Dictionary<string, IOdtDictionary> idToOdtMap, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var metaObject = provider.GetDomainObject(domainObject.ObjectType);
            var helper = new ObjectPropertyHelper();
            if (!SetLinkProperties(domainObject, propertiesMap, idToOdtMap, status, metaObject, helper, provider))
            {
                return false;
            }
            if (!SetNoneLinkProperties(domainObject, propertiesMap, idToOdtMap, status, metaObject, helper))
            {
                return false;
            }
            return true;
        }

        private bool SetLinkProperties(IOdtDictionary domainObject, Dictionary<string, object> propertiesMap,
            Dictionary<string, IOdtDictionary> idToOdtMap, IStatus status, DomainObjectMetadata metaObject,
            ObjectPropertyHelper helper, IDomainObjectMetadataProvider provider)
        {
            bool networkLinkFound = false;
            foreach (KeyValuePair<string, object> kvp in propertiesMap)
            {
                if (CanIgnoreProperty(domainObject, kvp))
                {
                    continue;
                }
                // get property meta
                DomainObjectMetadataProperty propMeta = metaObject.GetProperty(kvp.Key);
                if (propMeta == null)
                {
                    string error = string.Format("Property: {0} is invalid for {1}", kvp.Key, metaObject.Name);
                    status.SignalError(error);
                    return false;
                }
                if (propMeta.IsReadOnly)
                {
                    status.SignalWarning(string.Format("Read only properties will not be assigned {0}",
                        propMeta.Name));
                    continue;
                }
                var dict = kvp.Value as Dictionary<string, object>;
                if (dict != null && dict.ContainsKey("@id")) // possibly a link
                {
                    object linkAtId;
                    dict.TryGetValue("@id", out linkAtId);
                    // A link whose @id is null is ignored rather than treated as an error, and it
                    // does not count as a network link.
                    if (linkAtId == null)
                    {
                        continue;
                    }
                    // Substring test, so any @type containing the network marker counts; the link
                    // is still assigned below like any other.
                    if (dict.ContainsKey("@type") && dict["@type"].ToString().Contains("metadata#Network_2017.1"))
                    {
                        networkLinkFound = true;
                    }
                    // Links to a Model are dropped for every type except SeawaterGeothermalSurvey.
                    if (!(domainObject is SeawaterGeothermalSurvey) && dict.ContainsKey("@type") &&
                        dict["@type"].ToString().Contains("metadata#Model_2017.1"))
                    {
                        continue;
                    }
                    var linkStringId = linkAtId.ToString();
                    IOdtDictionary odt;
                    idToOdtMap.TryGetValue(linkStringId, out odt);
                    if (odt != null)
                    {
                        ((IDictionary<string, object>) domainObject)[kvp.Key] = odt;
                        continue;
                    }
                    CopyExistingLink(domainObject, status, metaObject, provider, linkStringId, kvp);
                }
            }

            // Runs even when every property was skipped, so an entry with no network link always
            // has its Equipment network cleared.
            if (!networkLinkFound)
            {
                RemoveNetworkAssociation(domainObject);
            }
            return true;
        }

        /// <summary>
        /// Deletes the current members of the parent collections the entries link to, which is how
        /// replaceCollections takes effect. All entries must share one metadata Name: two flowline
        /// entries pass, while a flowline with a source throws 501 Not Implemented, and an empty
        /// list also throws because it has zero groups. Only parent-link properties are examined. A
        /// link that does not resolve is skipped silently, and a parent slot that is not an
        /// IDomainObjectCollection of ModelItem signals an error without stopping the loop.
        /// </summary>
        private void RemoveCollections(IEnumerable<CreateByExampleCreatedObject> collectionDataList, IStatus status,
            IDomainObjectMetadataProvider provider, INuTransaction trans)
        {
            var iProcess = collectionDataList.GroupBy(e => e.MetaObject.Name).Count() == 1;
            if (!iProcess)
            {
                status.SignalError("ReplaceCollections supports only one unique type");
                throw new HttpResponseException(HttpStatusCode.NotImplemented);
            }
            foreach (var item in collectionDataList)
            {
                // validate link properties
                foreach (KeyValuePair<string, object> property in item.Properties)
                {
                    // Matched by exact Name against the metadata's property list; unknown keys are
                    // not an error here because SetLinkProperties reports them later.
                    DomainObjectMetadataProperty propMeta = item.MetaObject.Properties.FirstOrDefault(p => p.Name == property.Key);
                    if (propMeta == null || !propMeta.IsParentLink)
                    {
                        continue;
                    }
                    var passedInLink = property.Value as Dictionary<string, object>;
                    var atId = Utility.GetAtIdFromLink(passedInLink);
                    IStrictOption<IOdtDictionary> linkObject = Utility.GetDomainObjectFromLink(atId, status, provider);
                    if (linkObject.IsNone)
                    {
                        continue;
                    }
                    // propMeta.ParentLink names the slot on the linked parent that holds its
                    // children, and its value is read by key from the parent's dictionary.
                    var linkCollection = ((IDictionary<string, object>) linkObject.Value)[propMeta.ParentLink] as IDomainObjectCollection<ModelItem>;
                    if (linkCollection == null)
                    {
                        status.SignalError(string.Format("Expected a collection of type {0} for {1} property of {2}",
                            item.MetaObject.Name, propMeta.ParentLink, linkObject.Value.GetType().Name));
                        continue;
                    }
                    // Locking the parent, the collection and each member in trans ties these
                    // deletions to the same transaction as the new objects.
                    trans.Lock(linkObject.Value);
                    trans.Lock(linkCollection);
                    foreach (var cItem in linkCollection)
                    {
                        trans.Lock(cItem);
                        FacadeAccessor.Delete(cItem);
                    }
                }
            }           
        }

        /// <summary>
        /// Resolves linkAtId to an existing object through Utility and assigns it under kvp.Key. If
        /// nothing resolves, the property keeps its current value and the caller is not told.
        /// </summary>
        public static void CopyExistingLink(IOdtDictionary domainObject, IStatus status, DomainObjectMetadata metaObject,
            IDomainObjectMetadataProvider provider, string linkAtId, KeyValuePair<string, object> kvp)
        {
            IStrictOption<IOdtDictionary> linkObject = Utility.GetDomainObjectFromLink(linkAtId, status, provider);
            if (linkObject.IsNone)
            {
                return;
            }
            ((IDictionary<string, object>) domainObject)[kvp.Key] = linkObject.Value;
        }

        /// <summary>
        /// Only Equipment has a network to clear; any other type is left as it is.
        /// </summary>
        private static void RemoveNetworkAssociation(IOdtDictionary domainObject)
        {
            var eq = domainObject as Equipment;
            if (eq != null)
            {
                eq.Network = null;
            }
        }

        private bool SetNoneLinkProperties(IOdtDictionary domainObject, Dictionary<string, object> propertiesMap,
            Dictionary<string, IOdtDictionary> idToOdtMap, IStatus status, DomainObjectMetadata metaObject,
            ObjectPropertyHelper helper)
        {
            foreach (KeyValuePair<string, object> kvp in propertiesMap)
            {
                if (CanIgnoreProperty(domainObject, kvp))
                {
                    continue;
                }
                // get property meta
                DomainObjectMetadataProperty propMeta = metaObject.GetProperty(kvp.Key);
                if (propMeta == null)
                {
                    string error = string.Format("Property: {0} is invalid for {1}", kvp.Key, metaObject.Name);
                    status.SignalError(error);
                    return false;
                }
                if (propMeta.IsReadOnly)
                {
                    status.SignalWarning(string.Format("Read only properties will not be assigned {0}",
                        propMeta.Name));
                    continue;
                }
                var dict = kvp.Value as Dictionary<string, object>;
                if (dict == null || !dict.ContainsKey("@id")) // not a link
                {
                    IServerResponseBundle setPropResult = helper.SetNonLinkedObjectProperties(domainObject, propMeta,
                        kvp.Key, kvp.Value, status, false);
                    // The first property that fails stops this object and makes Create return
                    // BadRequest; the error text uses the object's ToString().
                    if (!setPropResult.Outcome)
                    {
                        string error = string.Format("Could not set property: {0} for {1}", kvp.Key, domainObject);
                        status.SignalError(error);
                        return false;
                    }
                }
            }
            return true;
        }

        private bool CanIgnoreProperty(IOdtDictionary domainObject, KeyValuePair<string, object> kvp)
        {
            if (kvp.Key.StartsWith("@context") || kvp.Key == "@id" || kvp.Key == "@type")
            {
                return true;
            }
            if (kvp.Key.ToString().StartsWith("$"))
            {
                return true;
            }
            if (_injectedPropertiesMap.ContainsKey(domainObject.GetType()) &&
                _injectedPropertiesMap[domainObject.GetType()].Contains(kvp.Key))
            {
                return true;
            }
            return false;
        }

    }
}
