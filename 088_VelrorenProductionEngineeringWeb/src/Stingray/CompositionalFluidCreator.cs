/*
 * Turns JSON-style object descriptions (dictionaries keyed by "@type", "@id" and property names)
 * into compositional fluids. Filter acts only when a CompositionalFluid entry is present: it keeps
 * entries of the accepted fluid-related types and requires a fluid and a Model among them. Create
 * takes those entries out of the caller's list and builds temporary model items from them, then
 * sets their properties, resolving "@id" references through idToOdtMap. It then passes each
 * temporary fluid to the ICompositionalFluidCreator service to build the real fluid in
 * provider.Model and deletes every temporary item. idToOdtMap is shared with the caller and is
 * rewritten so each fluid's "@id" ends up pointing at the real fluid.
 */
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Http;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class CompositionalFluidCreator
    {
        /// <summary>
        /// Maps a created object's exact runtime type to an action run right after creation; the
        /// returned IDisposable is held until all properties are set, then disposed.
        /// </summary>
        protected Dictionary<Type, Func<IOdtDictionary, IDisposable>> ItemActionsMap { get { return _itemActionsMap; } }

        /// <summary>
        /// Registered only for Model, so the cast receives a Model; change subscription stays
        /// suspended until the returned handle is disposed.
        /// </summary>
        protected static IDisposable ModelAction(IOdtDictionary odtDictionary)
        {
            Model model = (odtDictionary as Model);
            return model.SuspendChangingSubscription();
        }

        private IFallibleOption<IEnumerable<Dictionary<string, object>>> Filter(IEnumerable<Dictionary<string, object>> metadataMap, IStatus status)
        {
            var objectsToBeCreated = new List<Dictionary<string, object>>();
            var objectsToCheck = metadataMap.ToList();
            var hasCompostionalFluid = false;
            foreach (var objectToCheck in objectsToCheck)
            {
                objectToCheck.TryGetValue("@type", out object metadataType);
                if (metadataType == null)
                {
                    status.SignalError("@type is not valid");
                    return FallibleOption.Failed<IEnumerable<Dictionary<string, object>>>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                if (metadataType.ToString() == "metadata#CompositionalFluid_2017.1")
                {
                    hasCompostionalFluid = true;
                    break;
                }
            }

            if (!hasCompostionalFluid)
            {
                return FallibleOption.Some(objectsToBeCreated);
            }

            foreach (var objToCheck in objectsToCheck)
            {
                objToCheck.TryGetValue("@type", out object metadataType);
                if (metadataType == null)
                {
                    status.SignalError("@type is not valid");
                    return FallibleOption.Failed<IEnumerable<Dictionary<string, object>>>(new HttpResponseException(HttpStatusCode.BadRequest));
                }

                if (AcceptableTypes.Contains(metadataType))
                {
                    objectsToBeCreated.Add(objToCheck);
                }
            }

            foreach (var requiredType in RequiredTypes)
            {
                // Indexing "@type" directly is fine here because every kept entry passed the null
                // check above.
                if (!objectsToBeCreated.Any(f => f["@type"].ToString() == requiredType))
                {
                    status.SignalError($"Required object of type :{requiredType} is missing");
                    return FallibleOption.Failed<IEnumerable<Dictionary<string, object>>>(new HttpResponseException(HttpStatusCode.BadRequest));
                }
            }

            return FallibleOption.Some(objectsToBeCreated);
        }

        public IStrictOption<IEnumerable<CreateByExampleCreatedObject>> Create(List<Dictionary<string, object>> metadataMap,
            IModelItemHandler modelItemHandler, IDomainObjectMetadataProvider provider, IStatus status,
            Dictionary<string, IOdtDictionary> idToOdtMap)
        {
            List<IOdtDictionary> objectsToBeLinked = new List<IOdtDictionary>();
            var filteredMap = Filter(metadataMap, status);
            // A failed filter also ends here with EmptyCollection rather than NoneCollection; its
            // error is already on status.
            if (filteredMap.IsNone || !filteredMap.Value.Any())
            {
                return CreateByExampleCreatedObject.EmptyCollection;
            }

            foreach (var dictionaryItem in filteredMap.Value)
            {
                // Dictionaries compare by reference, so this removes exactly the taken entries and
                // leaves the caller's list holding only the entries this creator did not take.
                metadataMap.Remove(dictionaryItem);
            }

            // Entries sharing an "@id" are created once, by the first occurrence; entries without
            // "@id" are always created.
            var alreadyAdded = new HashSet<string>();
            var dictionaryMap = filteredMap.Value.ToList();
            var domainObjectMetadataDictionaryMap = new Dictionary<IOdtDictionary, Dictionary<string, object>>();
            var disposables = new List<IDisposable>();
            status.SignalMessage($"looping over the items in CompositionalFluidCreator");
            foreach (var objDict in dictionaryMap)
            {
                objDict.TryGetValue("@id", out object atId);
                if (atId != null)
                {
                    if (alreadyAdded.Any(e => e.Equals(atId.ToString())))
                    {
                        continue;
                    }

                    alreadyAdded.Add(atId.ToString());
                }

                objDict.TryGetValue("@type", out object metadataType);
                if (metadataType == null)
                {
                    status.SignalError("@type is not valid");
                    return CreateByExampleCreatedObject.NoneCollection;
                }

                var domainObjectType = provider.GetFullNameFromMetaName(metadataType.ToString());

                if (string.IsNullOrEmpty(domainObjectType))
                {
                    status.SignalError("@type is not valid:" + metadataType);
                    return CreateByExampleCreatedObject.NoneCollection;
                }

                // New items go into the first network of provider.Model, or get a null network
                // when there is no model.
                var result = modelItemHandler.Create(domainObjectType,
                                    provider.Model != null ? provider.Model.Networks.First() : null,
                                    status);
                if (result.IsNone)
                {
                    return CreateByExampleCreatedObject.NoneCollection;
                }

                var createdObject = result.Value;
                // The lookup uses the exact runtime type, so a subclass of Model would not match
                // the registered action.
                if (ItemActionsMap.ContainsKey(createdObject.GetType()))
                {
                    disposables.Add(ItemActionsMap[createdObject.GetType()](createdObject));
                }

                if (atId != null)
                {
                    var atIdString = atId.ToString();
                    // An id already in the caller's map keeps its existing object; the new item is
                    // still created but is not reachable by that id.
                    if (!idToOdtMap.ContainsKey(atIdString))
                    {
                        idToOdtMap[atIdString] = result.Value;
                    }
                }

                // Properties are set in a second loop, once every object exists, so "@id"
                // references between the entries resolve whatever their order in the input.
                domainObjectMetadataDictionaryMap[result.Value] = objDict;
                objectsToBeLinked.Add(result.Value);
            }

            status.SignalMessage("Assigning the properties to created objects in CompositionalFluidCreator");
            foreach (var kvp in domainObjectMetadataDictionaryMap)
            {
                if (!SetProperties(kvp.Key, kvp.Value, idToOdtMap, provider, status))
                {
                    return CreateByExampleCreatedObject.NoneCollection;
                }
            }

            // Disposing the handles ends the suspended change subscription on the temporary Model.
            foreach (var disposable in disposables.Where(disposable => disposable != null))
            {
                disposable.Dispose();
            }

            // The temporary Model item is renamed before the fluids are built; it is deleted with
            // the other temporaries below.
            var modelObject = objectsToBeLinked.FirstOrDefault(f => f.ObjectType == "Velroren.Production.Engineering.Model.StandardDomain.Model");
            if (modelObject is Model model)
            {
                Model firstCompositionalModel = modelObject as Model;
                firstCompositionalModel.Name = "To be deleted";
            }

            var compositionalFluidObjects = objectsToBeLinked.OfType<CompositionalFluid>();
            var createdCompositionalFluids = new List<CreateByExampleCreatedObject>();
            var fluidCreator = ServiceDirectory.GetService<ICompositionalFluidCreator>();

            foreach (var compositionalFluidObj in compositionalFluidObjects)
            {
                // Builds the real fluid in provider.Model from the temporary fluid with its
                // properties already set.
                var result = fluidCreator.Create(compositionalFluidObj, provider.Model, status);
                if (result.IsSome)
                {
                    string atId = null;
                    // The lookup is by reference, and a default pair means no id was mapped. The
                    // key is removed and re-added with the real fluid as its value, so the
                    // deletion pass below, which matches by value, leaves this entry alone.
                    var compositionalKvPair = idToOdtMap.FirstOrDefault(d => ReferenceEquals(d.Value, compositionalFluidObj));
                    if (!compositionalKvPair.Equals(default(KeyValuePair<string, IOdtDictionary>)))
                    {
                        idToOdtMap.Remove(compositionalKvPair.Key);
                        idToOdtMap.Add(compositionalKvPair.Key, result.Value);
                        atId = compositionalKvPair.Key;
                    }

                    // Metadata is looked up by the created fluid's type name and also supplies the
                    // "@type" reported back.
                    var domainObject = provider.GetDomainObject(result.Value.ObjectType);
                    var created = new CreateByExampleCreatedObject
                    {
                        CreatedObject = result.Value,
                        AtId = atId,
                        MetaObject = domainObject,
                        AtType = domainObject.ClassMetaName
                    };

                    createdCompositionalFluids.Add(created);
                }
                else
                {
                    status.SignalMessage("Failed to create compositional fluid");
                    // On failure every temporary item is deleted and its map entry removed before
                    // NoneCollection is returned.
                    foreach (var tempObject in objectsToBeLinked)
                    {
                        DeleteCreatedObject(tempObject, idToOdtMap);
                    }

                    return CreateByExampleCreatedObject.NoneCollection;
                }
            }

            status.SignalMessage($"Deleting temporary created domain objects in CompositionalFluidCreator");
            // This deletes every temporary item, including the temporary fluids and the Model;
            // only the service-built fluids remain in the model and in the returned list.
            foreach (var createdObject in objectsToBeLinked)
            {
                DeleteCreatedObject(createdObject, idToOdtMap);
            }

            objectsToBeLinked.Clear();
            status.SignalMessage($"Done with CompositionalFluidCreator. Created {objectsToBeLinked.Count} objects");
            return StrictOption.Some(createdCompositionalFluids);
        }

        /// <summary>
        /// Deletes the item through FacadeAccessor and removes the first map entry whose value
        /// equals it; any other entries pointing at the same object stay. It is virtual so
        /// subclasses can change how temporaries are removed.
        /// </summary>
        protected virtual void DeleteCreatedObject(IOdtDictionary createdObject, Dictionary<string, IOdtDictionary> idToOdtMap)
        {
            FacadeAccessor.Delete(createdObject as ModelItem);
            var kvPair = idToOdtMap.FirstOrDefault(d => Equals(d.Value, createdObject));
            if (!kvPair.Equals(default(KeyValuePair<string, IOdtDictionary>)))
            {
                idToOdtMap.Remove(kvPair.Key);
            }
        }

        bool SetProperties(IOdtDictionary domainObject, Dictionary<string, object> propertiesMap,
            Dictionary<string, IOdtDictionary> idToOdtMap, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var metadata = provider.GetDomainObject(domainObject.ObjectType);
            var objectPropertyHelper = new ObjectPropertyHelper();
            foreach (var kvp in propertiesMap)
            {
                if (kvp.Key.StartsWith("@context") || kvp.Key.StartsWith("$") || kvp.Key == "@id" || kvp.Key == "@type")
                {
                    continue;
                }

                var domainObjectMetadataProperty = metadata.GetProperty(kvp.Key);
                if (domainObjectMetadataProperty == null)
                {
                    string message = $"Property: {kvp.Key} is invalid for {metadata.Name}";
                    status.SignalError(message);
                    return false;
                }

                if (domainObjectMetadataProperty.IsReadOnly)
                {
                    status.SignalWarning($"Read only properties will not be assigned {domainObjectMetadataProperty.Name}");
                    continue;
                }

                var propValueMap = kvp.Value as Dictionary<string, object>;
                // A nested dictionary with "@id" is a reference to another object; an id that is
                // not in the map is ignored without error.
                if (propValueMap != null && propValueMap.ContainsKey("@id"))
                {
                    propValueMap.TryGetValue("@id", out var id);
                    if (id != null)
                    {
                        string idName = id.ToString();
                        idToOdtMap.TryGetValue(idName, out var foundObj);
                        if (foundObj != null)
                        {
                            domainObject[kvp.Key] = foundObj;
                        }
                    }
                }
                else
                {
                    {
                        // Every other value, including a nested dictionary without "@id", is
                        // assigned through ObjectPropertyHelper.
                        var response = objectPropertyHelper.SetNonLinkedObjectProperties(domainObject, domainObjectMetadataProperty, kvp.Key, kvp.Value, status, false);
                        if (!response.Outcome)
                        {
                            string message = $"Could not set property: {kvp.Key} for {domainObject}";
                            status.SignalError(message);
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Types taken out of the caller's list when a fluid is present; entries of any other type
        /// stay with the caller.
        /// </summary>
        protected List<string> AcceptableTypes = new List<string>
        {
            "metadata#CompositionalFluid_2017.1",
            "metadata#FluidComponentFraction_2017.1",
            "metadata#FluidBinaryCoefficient_2017.1",
            "metadata#FluidComponent_2017.1",
            "metadata#EmulsionCollection_2017.1",
            "metadata#EmulsionPoint_2017.1",
            "metadata#Model_2017.1"
        };

        /// <summary>
        /// Each of these types must appear at least once among the accepted entries, or Filter
        /// fails with BadRequest.
        /// </summary>
        protected List<string> RequiredTypes = new List<string>
        {
            "metadata#CompositionalFluid_2017.1",
            "metadata#Model_2017.1"
        };

        private readonly Dictionary<Type, Func<IOdtDictionary, IDisposable>> _itemActionsMap = new Dictionary<Type, Func<IOdtDictionary, IDisposable>>
        {
            { typeof(Model), ModelAction }
        };
    }
}
