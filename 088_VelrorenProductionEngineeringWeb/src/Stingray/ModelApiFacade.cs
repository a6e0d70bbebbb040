/*
 * Backs a web API over an engineering model, handling three jobs. It builds keyword input files
 * and boundary-condition records for simulation operations, and it runs property searches over the
 * model's domain objects, returning each object as a string-keyed dictionary. A search goes from
 * Filter to FilterAllItems. There the candidates are narrowed by @type in FilterOnType, each one
 * is encoded, and its dictionary is tested by FilterImpl against every query key. Passing items
 * are gathered into a map keyed by "@id", and related nodes can be added from a shared static
 * dictionary. The per-instance item caches are only valid inside one Filter call, which clears
 * them first. The static related-node map and primed-property statics are shared by every instance
 * and every request.
 */
using Newtonsoft.Json.Linq;
using Velroren.Ocean.Core;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Security;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.WebApi.Controllers.Helpers;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Metadata.Resources;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Threading.Tasks;
using Unity;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    /// <summary>
    /// Stateful between calls, so one instance running overlapping Filter calls would share and
    /// reset the same item caches.
    /// </summary>
    public class ModelApiFacade : IModelApiFacade
    {
        #region Fields

        /// <summary>
        /// Wildcard used both as a key path segment (match any property) and as a filter value
        /// (match any value), and in property selection to mean "all properties".
        /// </summary>
        private const string Asterisk = "*";
        /// <summary>
        /// Type filters are applied up front by FilterOnType, so FilterAllItems strips query
        /// entries with this key before per-item matching.
        /// </summary>
        private const string SlashType = "/@type";
        /// <summary>
        /// Picks a comparer by the exact runtime type of an encoded value; any type not listed
        /// here, such as int or a nested dictionary, falls back to JSON text comparison in
        /// CompareValues.
        /// </summary>
        private static readonly
            Dictionary<Type, Func<object, string, bool>> valueComparerMap =
            new Dictionary<Type, Func<object, string, bool>>
            {
                {typeof(string), CompareStrings},
                {typeof(double), CompareDouble},
                {typeof(bool), CompareBoolean}
            };

        /// <summary>
        /// Shared empty list passed to the encoder as the required-properties list when every
        /// property is selected.
        /// </summary>
        private static readonly List<string> EmptyStringList = new List<string>();

        /// <summary>
        /// Cache for GetAllItems; Filter sets it to null at the start of each call.
        /// </summary>
        private IEnumerable<IDomainObject> _allItems;
        /// <summary>
        /// Cache for GetAllEncodedItems, cleared together with _allItems in Filter.
        /// </summary>
        private IEnumerable<Dictionary<string, object>> _encodedItems;
        /// <summary>
        /// Static, so every instance and request sees the same map; FilterAllItems replaces it with
        /// a new dictionary on each call, and the helpers below lock on whichever instance is
        /// current.
        /// </summary>
        protected static Dictionary<string, Dictionary<string, object>> _relatedNodes;
        /// <summary>
        /// Guards the found-node map written from Parallel.ForEach in FilterAllItems.
        /// </summary>
        private object lockFoundNodes = new object();
        private object lockRelatedNodes = new object();
        /// <summary>
        /// Static holders that keep the primed property set and the objects it covers alive after
        /// AllDomainObjects returns.
        /// </summary>
        private static IDisposable _primedProperties;
        private static object _primedObjects;

        #endregion

        #region Private Members

        #region Filter Private Methods

        /// <summary>
        /// Virtual seam over OperationHandleHelper so a derived class can supply the operation
        /// without a real metadata provider.
        /// </summary>
        protected virtual IFallibleOption<IOperationExtension>
            GetOperation(IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            return OperationHandleHelper.GetOperation(idTypePair, provider, status);
        }

        /// <summary>
        /// Virtual seam for resolving the keyword file service of an operation, overridable like
        /// GetOperation.
        /// </summary>
        protected virtual IFallibleOption<IOperationFileService> GetOperationFileService(
            IOperationExtension networkOperation, IStatus status)
        {
            return OperationHandleHelper.GetOperationFileService(networkOperation, status);
        }

        /// <summary>
        /// Builds the keyword resource for an operation: resolves it and its file service,
        /// refreshes flow paths, generates the input text, and wraps files, keyword infos and
        /// well-curve contents together with the operation's durable id.
        /// </summary>
        public IFallibleOption<IOdtDictionary> GetNetworkOperationKeywords(
            IDomainObjectGetter<Model> modelGetter,
            IUrlHelper urlHelper,
            IStatus status,
            IdTypePair idTypePair,
            IDomainObjectMetadataProvider provider,
            bool recalcFlowpaths = false)
        {
            // Failure of either lookup ends the call through ThrowIfFailed before any Value is
            // read.
            var networkOperation = GetOperation(idTypePair, provider, status);
            networkOperation.ThrowIfFailed();
            var keywordOperationFilesService = GetOperationFileService(networkOperation.Value, status);
            keywordOperationFilesService.ThrowIfFailed();

            string fileName = keywordOperationFilesService.Value.GetOperationFileName(networkOperation.Value);
            // Only single-branch operations contribute sensitivities; every other operation type
            // gets an empty sequence.
            var sensitivities = GetSensitivities(networkOperation.Value);

            // Starts empty so the input generator still receives a sequence when the operation is
            // not an Operation.
            IEnumerable<IBoundaryPairExtension> tmpBoundaries = Enumerable.Empty<IBoundaryPairExtension>();
            var operation = networkOperation.Value as Operation;
            if (operation != null)
            {
                tmpBoundaries = operation.BoundaryConditions;
            }
            
            // Network operations refresh their flow-path network only when recalcFlowpaths is set,
            // while any other operation always has its single flow path refreshed before the input
            // is generated.
            if (RefreshFlowpathHelper.IsNetworkOperation(operation))
            {
                if (recalcFlowpaths)
                {
                    RefreshFlowpathHelper.RefreshFlowPathNetwork(operation, provider);
                }
            }
            else
            {
                RefreshFlowpathHelper.RefreshFlowPath(operation, provider);
            }

            // Generation comes after the flow-path refresh so the generated text reflects the
            // refreshed paths.
            var operationInput = keywordOperationFilesService.Value.GenerateOperationInputString(
                networkOperation.Value, sensitivities, tmpBoundaries);
            // The main operation file comes first, followed by referenced files and then
            // additional operation files, so consumers can rely on index 0 being the main file.
            var operationFiles = new List<KeywordFileInfo> { new KeywordFileInfo(fileName, operationInput.Body) };
            operationFiles.AddRange(operationInput.RefrencedFiles.Select(item => new KeywordFileInfo(item.Name, item.Body)));
            operationFiles.AddRange(operationInput.AdditionalOperationFiles.Select(item => new KeywordFileInfo(item.Name, item.Body)));

            var keywordsContent = new List<KeywordsContent>();
            foreach (var keywordFileInfo in operationFiles)
            {
                string contentType = string.Empty;
                // Extension matching is exact and case-sensitive: "a.TNT" and files without an
                // extension both end up as application/octet-stream.
                string ext = Path.GetExtension(keywordFileInfo.FileName);
                if (ext.Equals(".tnt"))
                {
                    contentType = "text/vnd.velroren.pipesim.keywords.network";
                }
                else if (ext.Equals(".pst"))
                {
                    contentType = "text/vnd.velroren.pipesim.keywords.branch";
                }
                else
                {
                    contentType = "application/octet-stream";
                }

                keywordsContent.Add(new KeywordsContent(keywordFileInfo.FileName, contentType, keywordFileInfo.Content));
            }

            var keywordInfoResources = new List<KeywordInfoResource>();
            // One resource per KeywordInfoMap entry; only the values are used and the map keys are
            // dropped.
            foreach (var keywordInfo in operationInput.KeywordInfoMap.Values)
            {
                var resource = new KeywordInfoResource(keywordInfo.Uid, keywordInfo.Keyword, keywordInfo.Label, keywordInfo.BranchName, keywordInfo.DurableId);
                keywordInfoResources.Add(resource);
            }

            var wellCurvePstResources = new List<WellCurvePstContentResource>();
            // Each map entry becomes a resource built from its value first and its key second.
            foreach (var wellCurvePstContent in operationInput.WellCurvesPstContentMap)
            {
                var resource = new WellCurvePstContentResource(wellCurvePstContent.Value, wellCurvePstContent.Key);
                wellCurvePstResources.Add(resource);
            }

            var keywordsResource =
                new KeywordsResource(keywordsContent, keywordInfoResources, networkOperation.Value.DurableId, wellCurvePstResources);
            return FallibleOption.Some(keywordsResource);
        }

        public IFallibleOption<IEnumerable<Dictionary<string, object>>> GetNetworkOperationBoundaries(
            IdTypePair idTypePair, IDomainObjectMetadataProvider provider, IStatus status)
        {
            var boundaryPairs = new List<BoundaryPair>();
            var boundaryPairsObjs = new List<Dictionary<string, object>>();
            var networkOperation = GetOperation(idTypePair, provider, status);
            networkOperation.ThrowIfFailed();
            var operation = networkOperation.Value as NetworkSimOperation;
            // Only NetworkSimOperation can load boundary conditions; anything else is reported on
            // status and rejected with 400 Bad Request.
            if (operation == null)
            {
                status.SignalError(Guid.Empty, "Load boundary conditions from model failed, Invalid Network operation");
                throw new HttpResponseException(HttpStatusCode.BadRequest);
            }

            using (NuDataManager.NewTransaction())
            {
                // The loader gets a factory that always returns this same transaction, which the
                // finally block disposes after loading whether it succeeded or failed.
                var transaction = NuDataManager.NewTransaction();
                try
                {
                    operation.LoadBoundaryConditionsFromModel(() => transaction, boundaryPairs);
                }
                catch (Exception)
                {
                    // Any loader exception is flattened into a status error and a 400 response;
                    // the exception detail is not passed on.
                    status.SignalError(Guid.Empty, "Load boundary conditions from model failed");
                    throw new HttpResponseException(HttpStatusCode.BadRequest);
                }
                finally
                {
                    transaction.Dispose();
                }

                // Running index that makes each pair's @id unique, e.g. "...#0", "...#1" for the
                // first two pairs.
                var index = 0;
                foreach (var boundaryPair in boundaryPairs)
                {
                    // Values are copied to a list so they can be read by position alongside the
                    // Keys enumeration, which assumes both enumerate in the same order.
                    var values = boundaryPair.Values.ToList();
                    var boundaryPairObj = new Dictionary<string, object>();

                    // The boundary node's durable id instance string must carry both a type and an
                    // id; otherwise the whole request fails with 400.
                    var idtype = Utility.ExtractTypeAndIdFromString(status, boundaryPair.BoundaryNode.DurableId.Instance);
                    if (idtype.IsFailed)
                    {
                        status.SignalError("Missing type or id from boundary pair.");
                        throw new HttpResponseException(HttpStatusCode.BadRequest);
                    }

                    AddIdAndType(boundaryPairObj, idTypePair, index++);
                    AddOperation(boundaryPairObj, idTypePair);
                    AddBoundary(boundaryPairObj, idtype.Value);

                    int idx = 0;
                    // idx tracks the position in values and advances for every key, including
                    // skipped ones, so keys and values stay aligned.
                    foreach (var key in boundaryPair.Keys)
                    {
                        Boundaries parsedBoundary;
                        // Only keys naming a Boundaries member are kept, matched
                        // case-insensitively ("temperature" passes). Enum.TryParse also accepts a
                        // numeric string, so a key like "3" would pass as well.
                        var success = Enum.TryParse(key, true, out parsedBoundary);
                        if (!success)
                        {
                            idx++;
                            continue;
                        }

                        var objValue = values[idx];
                        // Null values are omitted. Booleans stay typed, and every other value
                        // becomes its ToString text, so numbers follow the current culture's
                        // formatting.
                        if (objValue != null)
                        {
                            boundaryPairObj.TryAdd(key, objValue is bool ? objValue : objValue.ToString());
                        }


                        idx++;
                    }

                    boundaryPairsObjs.Add(boundaryPairObj);
                }
            }

            return FallibleOption.Some(boundaryPairsObjs);
        }

        private void AddIdAndType(Dictionary<string, object> dict, IdTypePair idTypePair, int index)
        {
            int id;
            int.TryParse(idTypePair.Id, out id);
            var url = $"BoundaryPairFactory?operation=Node?id={HttpUtility.UrlEncode(idTypePair.Type)}*{id:X}";
            dict.TryAdd("@id", $"{url}#{index}");
            const string type = "metadata#BoundaryPair_2017.1";
            dict.TryAdd("@type", type);
        }

        /// <summary>
        /// Links the pair back to its operation using the same URL-encoded type and hex id form as
        /// AddIdAndType, but without the factory prefix or index.
        /// </summary>
        private void AddOperation(Dictionary<string, object> dict, IdTypePair idTypePair)
        {
            int id;
            int.TryParse(idTypePair.Id, out id);
            dict.TryAdd("Operation", new Dictionary<string, string>
            {
                {"@id", $"Node?id={HttpUtility.UrlEncode(idTypePair.Type)}*{id:X}"},
                {"@type", idTypePair.Type}
            });
        }

        private void AddBoundary(Dictionary<string, object> dict, IdTypePair idType)
        {
            int id;
            var type = $"metadata#{idType.Type.Replace("AV_", "")}_2017.1";
            int.TryParse(idType.Id, out id);
            dict.TryAdd("BoundaryNode", new Dictionary<string, string>
            {
                {"@id", $"Node?id={HttpUtility.UrlEncode(type)}*{id:X}"},
                {"@type", type}
            });
        }

        /// <summary>
        /// Shared with other callers; returns the operation's own SensitivityList only for
        /// SingleBranchOperation, otherwise an empty sequence.
        /// </summary>
        internal static IEnumerable<ISensitivityVariableExtension> GetSensitivities(IOperationExtension networkOperation)
        {
            IEnumerable<ISensitivityVariableExtension> sensitivities = Enumerable.Empty<ISensitivityVariableExtension>();
            var singleBranchOperation = networkOperation as SingleBranchOperation;
            if (singleBranchOperation != null)
            {
                sensitivities = singleBranchOperation.SensitivityList;
            }
            return sensitivities;
        }

        private IEnumerable<string> SplitKey(string key)
        {
            var split =
                key.Split('/')
                    .Where(s => !string.IsNullOrEmpty(s))
                    .ToList();
            return split;
        }

        #endregion

        /// <summary>
        /// Cached source of candidate objects. The first call fills _allItems from GetAllItemsFunc
        /// when that hook is set, or from AllDomainObjects otherwise, and later calls return the
        /// cached result until Filter clears it.
        /// </summary>
        internal IEnumerable<IDomainObject> GetAllItems(IDomainObjectGetter<Model> modelGetter)
        {
            if (_allItems != null)
            {
                return _allItems;
            }

            if (GetAllItemsFunc != null)
            {
                _allItems = GetAllItemsFunc(modelGetter);
                return _allItems;
            }

            _allItems = AllDomainObjects(modelGetter);
            return _allItems;
        }

        /// <summary>
        /// Encodes every cached item once for the related-node lookup and caches the list. The
        /// first call's query properties decide what the cached encodings contain.
        /// </summary>
        internal IEnumerable<Dictionary<string, object>> GetAllEncodedItems(IDomainObjectGetter<Model> modelGetter,
            IUrlHelper url,
            IStatus status,
            IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder,
            IContextController contextController,
            IControllerExtensions controllerExtensions,
            SearchQuery searchQuery)
        {
            if (_encodedItems != null)
            {
                return _encodedItems;
            }

            var encodedObjects = new List<Dictionary<string, object>>();
            var queryProperties = searchQuery.GetProperties()?.ToList();
            var allItems = GetAllItems(modelGetter);
            // Only items that are IOdtDictionary can be encoded; other domain objects are silently
            // left out.
            foreach (var item in allItems.OfType<IOdtDictionary>())
            {
                var tmpResult = encoder.Encode(contextController,
                item,
                url,
                provider,
                status,
                controllerExtensions,
                queryProperties);
                // Unlike the loops in Filter, a failed encoding is not skipped here; the result
                // goes through ThrowIfFailed before its Value is read.
                tmpResult.ThrowIfFailed();
                encodedObjects.Add(tmpResult.Value);
            }

            _encodedItems = encodedObjects;
            return _encodedItems;
        }

        /// <summary>
        /// Looks one level down: passes if any direct child of the encoded item is a dictionary
        /// holding key with a value that CompareValues matches, e.g. {"Link": {"basename": "abc"}}
        /// for key "basename" and value "abc".
        /// </summary>
        private bool IsDomainObjectValidForFilterLinksOnly(Dictionary<string, object> jsonItem, string key, string value)
        {
            if (jsonItem == null)
            {
                return false;
            }

            foreach (var subItem in jsonItem)
            {
                var dictionaryItem = subItem.Value as Dictionary<string, object>;
                if (dictionaryItem != null && dictionaryItem.ContainsKey(key) && CompareValues(dictionaryItem[key], value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Requires a non-null value, because it dispatches on its runtime type; ContainsValue
        /// checks for null before calling here.
        /// </summary>
        private static bool CompareValues(object domainObjectValue, string value)
        {
            Func<object, string, bool> compareFunc;
            if (valueComparerMap.TryGetValue(domainObjectValue.GetType(), out compareFunc))
            {
                return compareFunc(domainObjectValue, value);
            }

            // Fallback for unmapped types: the value is serialised to JSON and that text must
            // equal the filter string exactly.
            var json = Json.JsonFacade.MakeJson(domainObjectValue);
            return json.Equals(value);
        }

        /// <summary>
        /// Exact, case-sensitive string equality.
        /// </summary>
        private static bool CompareStrings(object ObjectValue, string value)
        {
            return ObjectValue.Equals(value);
        }

        /// <summary>
        /// Parses the filter text with the invariant culture, so "1.5" matches but "1,5" does not.
        /// Parse failure means no match, and a successful parse is compared through
        /// DataHelper.AlmostEqual rather than ==.
        /// </summary>
        private static bool CompareDouble(object ObjectValue, string value)
        {
            var objDoubleValue = (double)ObjectValue;
            NumberFormatInfo numberFormatInfo = CultureInfo.InvariantCulture.NumberFormat;
            double filterValue;
            return double.TryParse(value, NumberStyles.Float, numberFormatInfo, out filterValue) &&
                   DataHelper.AlmostEqual(objDoubleValue, filterValue);
        }

        /// <summary>
        /// bool.TryParse accepts "true"/"false" in any casing; other text such as "1" gives no
        /// match.
        /// </summary>
        private static bool CompareBoolean(object ObjectValue, string value)
        {
            var objDoubleValue = (bool)ObjectValue;
            bool filterValue;
            if (!bool.TryParse(value, out filterValue))
            {
                return false;
            }

            return objDoubleValue == filterValue;
        }

        /// <summary>
        /// Tests one step of a key path. At step 1 it reads the item's own property into itemValue.
        /// At later steps it searches inside the dictionary that itemValue carries over from step
        /// 1, and itemValue is not advanced.
        /// </summary>
        private bool IsDomainObjectValidForFilter(Dictionary<string, object> item, string key, string value, int pathCount,
            ref object itemValue)
        {
            if (item == null)
            {
                return false;
            }

            // For steps after the first, itemValue must hold a dictionary from step 1; if step 1
            // matched by wildcard key, itemValue is still null and the step fails here.
            var itemToSearch = pathCount > 1 ? (Dictionary<string, object>)itemValue : item;
            if (itemToSearch == null)
            {
                return false;
            }
            // A wildcard key passes on any non-empty dictionary, so the loop below decides whether
            // some property value matches.
            if (!ItemContainsKey(itemToSearch, key)) return false;
            if (key == ModelApiFacade.Asterisk)
            {
                foreach (var kvp in itemToSearch)
                {
                    if (ContainsValue(kvp.Value, value, pathCount > 1))
                    {
                        return true;
                    }
                }

                return false;
            }

            // Only the first step reads the named property. At deeper steps the key merely has to
            // exist, and the value is checked against every child of the step-1 dictionary.
            if (pathCount == 1)
            {
                itemToSearch.TryGetValue(key, out itemValue);
            }
            if (itemValue == null)
            {
                return false;
            }
            return ContainsValue(itemValue, value, pathCount > 1);
        }

        /// <summary>
        /// A "*" value matches anything, even null, because it is tested before the null check.
        /// With lookThroughChildren set, the value must match at least one direct child of a
        /// dictionary, one level only.
        /// </summary>
        private bool ContainsValue(object itemValue, string value, bool lookThroughChildren)
        {
            if (value == ModelApiFacade.Asterisk)
            {
                return true;
            }
            if (itemValue == null) return false;
            if (lookThroughChildren)
            {
                var itemValueAsDict = itemValue as Dictionary<string, object>;
                return itemValueAsDict != null && itemValueAsDict.Any(kvp => ContainsValue(kvp.Value, value, false));
            }
            return CompareValues(itemValue, value);
        }

        /// <summary>
        /// An empty or null dictionary never contains a key, even the wildcard.
        /// </summary>
        private static bool ItemContainsKey(Dictionary<string, object> item, string key)
        {
            if (item == null || item.Count == 0) return false;
            if (key == ModelApiFacade.Asterisk) return true;
            return item.Keys.Contains(key);
        }

        private IEnumerable<IDomainObject> FilterOnType(
            IEnumerable<KeyValuePair<string, IEnumerable<string>>> filterMap,
            IDomainObjectMetadataProvider provider, IDomainObjectGetter<Model> modelGetter)
        {
            var jsonItems = new List<IOdtDictionary>();
            List<IOdtDictionary> allItems = null;
            var flag = false;
            foreach (var kvp in filterMap)
            {

                var key = kvp.Key;
                // Keys may be written as "/@type" or "@type"; one leading slash is removed before
                // comparing.
                if (key.Length > 0 && key[0] == '/') key = key.Remove(0, 1);
                if (key.Equals("@type"))
                {
                    // Type names given as "stingray:X" are rewritten to "metadata#X" before
                    // lookup, and names the provider cannot resolve are dropped.
                    var fullClassNames = kvp.Value
                        .Select(str => str?.Replace("stingray:", "metadata#"))
                        .Select(provider.GetFullNameFromMetaName)
                        .Where(name => name != null).ToList();
                    flag = true;
                    // Exactly one resolved class with a registered IDomainObjectHost service is
                    // fetched by a database query for that class. Any other case filters the
                    // in-memory item list by ObjectType.
                    if ((fullClassNames.Count == 1) && global::Velroren.Production.Engineering.Model.Infrastructure.Basics.ServiceDirectory.GetService<IDomainObjectHost>() != null)
                    {
                        var className = fullClassNames.First();
                        var databaseName =
                            DatabaseTableNameProvider.GetDatabaseName(className);
                        // A class without a database table name, or without query criteria,
                        // contributes no items on this path.
                        if (!String.IsNullOrEmpty(databaseName))
                        {
                            var criteria =
                                FacadeAccessor.CreateQueryCriteria(className);
                            if (criteria != null)
                            {
                                var classItems =
                                    FacadeAccessor.Query(className, provider.Model.DataSource, criteria).OfType<IOdtDictionary>();
                                jsonItems.AddRange(classItems);
                            }
                        }
                    }
                    else
                    {
                        // The full list is materialised once and reused for every @type entry in
                        // the map.
                        if (allItems == null)
                        {
                            allItems = GetAllItems(modelGetter).OfType<IOdtDictionary>().ToList();
                        }

                        foreach (var className in fullClassNames)
                        {

                            jsonItems.AddRange(allItems.Where(x =>
                                x.ObjectType == className));
                        }
                    }

                }
            }
            // flag records that an @type entry was present, so a type filter matching nothing
            // returns an empty result rather than falling back to all items.
            return flag ? 
                jsonItems.OfType<IDomainObject>() :
                GetAllItems(modelGetter);
        }

        /// <summary>
        /// Collapses the property filter to a single "*" when any entry is the wildcard, e.g.
        /// ["Name", "*"] becomes ["*"]; otherwise it returns the entries as a list, empty input
        /// giving an empty list.
        /// </summary>
        internal static IList<string> HandelAstriksInPropertyFilter(IEnumerable<string> propertyFilter)
        {
            var propertyFilterlst = propertyFilter.ToList();
            if (propertyFilterlst.Any(filter => filter == Asterisk))
                return new[] { Asterisk };
            return propertyFilterlst;
        }

        #endregion Filter Private Methods

        /// <summary>
        /// Entry point for searches, returning the matching objects as encoded dictionaries.
        /// </summary>
        public IFallibleOption<SearchResource> Filter(List<KeyValuePair<string, IEnumerable<string>>> filterMap,
            IEnumerable<string> propertyFilter, IDomainObjectGetter<Model> modelGetter,
            IUrlHelper url,
            IStatus status, IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder,
            IContextController contextController, IControllerExtensions controllerExtensions, bool includeRelatedNodes = false)
        {

            // Query keys and values come from filterMap and selected properties from
            // propertyFilter.
            var searchQuery = new SearchQuery(filterMap, propertyFilter, provider, status);

            _allItems = null; // reset the cached lists; the same call can access them twice
            _encodedItems = null;

            // Without any filter, encode every item directly
            if (!searchQuery.Any())
            {
                // With no filter entries at all, each item is encoded by EncodeInternal according
                // to the query's select mode.
                var properties = searchQuery.GetProperties()?.ToList();
                var tmpResult = new List<object>();
                var all = GetAllItems(modelGetter);
                var dicts = all.OfType<IOdtDictionary>().ToList();
                foreach (var domainObject in dicts)
                {
                    var resource = EncodeInternal(domainObject, url, status, searchQuery, provider, encoder, contextController, controllerExtensions,
                                              properties);
                    // An item that cannot be encoded is reported on status and left out, and the
                    // search still succeeds.
                    if (resource.IsNone)
                    {
                        status.SignalError($"Could not encode the domain object {domainObject.ObjectType}");
                        continue;
                    }
                    tmpResult.Add(resource.Value as Dictionary<string, object>);
                }
                return FallibleOption.Some(new SearchResource(tmpResult));
            }


            // The full encoded list is built only when related nodes are requested, since the
            // related-node lookup needs it.
            var allEncodedItems = includeRelatedNodes
                ? GetAllEncodedItems(modelGetter, url, status, provider, encoder, contextController, controllerExtensions, searchQuery)
                : null;

            var searchResult = FilterAllItems(searchQuery, url, status, provider, encoder, contextController, controllerExtensions, includeRelatedNodes, allEncodedItems, modelGetter);
            return FallibleOption.Some(new SearchResource(searchResult));
        }

        public void AddToRelatedNodes(Dictionary<string, object> node)
        {
            lock (_relatedNodes)
            {
                _relatedNodes[node["@id"] as string] = node;
            }
        }

        public bool RelatedNodeExists(string nodeId)
        {
            lock (_relatedNodes)
            {
                return _relatedNodes.ContainsKey(nodeId);
            }
        }

        /// <summary>
        /// Same as AddToRelatedNodes for a batch, done under one lock so the batch is added as a
        /// unit.
        /// </summary>
        public void AddRangeToRelatedNodes(List<Dictionary<string, object>> fluidComponentClass)
        {
            lock (_relatedNodes)
            {
                foreach (var item in fluidComponentClass)
                {
                    _relatedNodes[item["@id"] as string] = item;
                }
            }
        }

        /// <summary>
        /// Adds a connection node only when neither its start nor its end equipment id is already
        /// in the related-node map.
        /// </summary>
        protected void AddConnectionToRelatedNodes(string startEquipmentId, string endEquipmentId,
            Dictionary<string, object> node)
        {
            lock (_relatedNodes)
            {
                if (!_relatedNodes.ContainsKey(startEquipmentId) && !_relatedNodes.ContainsKey(endEquipmentId))
                {
                    _relatedNodes[node["@id"] as string] = node;
                }
            }
        }

        /// <summary>
        /// Chooses the candidates, then either encodes them all or runs the per-item filter, and
        /// returns the found nodes.
        /// </summary>
        private IEnumerable<Dictionary<string, object>> FilterAllItems(SearchQuery searchQuery, IUrlHelper url, IStatus status,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController, IControllerExtensions controllerExtensions, bool
                includeRelatedNodes, IEnumerable<Dictionary<string, object>> encodedObjects,
            IDomainObjectGetter<Model> modelGetter)
        {
            IEnumerable<IOdtDictionary> itemsToFilter;

            // Link queries bring their own resolved items; other queries are narrowed by type
            // first.
            if (searchQuery.IsLink)
            {
                itemsToFilter = searchQuery.LinkedItems;
            }
            else
            {
                itemsToFilter = FilterOnType(searchQuery, provider, modelGetter).OfType<IOdtDictionary>();
            }

            // Each search starts a new shared related-node map, replacing the one any other
            // instance was using.
            _relatedNodes = new Dictionary<string, Dictionary<string, object>>();
            var foundNodes = new Dictionary<string, Dictionary<string, object>>();
            // Type entries were already applied in FilterOnType, so removing them here stops them
            // from being matched again per item and can leave the query empty.
            searchQuery.RemoveAll(kvp => kvp.Key.Equals(SlashType));
            var nodeOperation = new NodeOperation(provider, contextController, encoder, modelGetter,
                status, controllerExtensions);

            // Optimization
            bool selectAll = searchQuery.Select == SearchQuery.ProertiesSelect.All || searchQuery.GetProperties().Contains(ModelApiFacade.Asterisk);
            // With all properties selected, the encoder gets the shared empty list. Otherwise it
            // gets the union of kept and queried properties, e.g. keep {"@id","Name"} with query
            // {"Name","Length"} gives the three names "@id", "Name" and "Length".
            var requiredPropertiesList = selectAll
                ? ModelApiFacade.EmptyStringList
                : new HashSet<string>(searchQuery.PropertiesToKeep).Apply(hashSet => hashSet.UnionWith(searchQuery.GetProperties())).ToList();

            if (searchQuery.Count == 0)
            {
                // If there are no searchqueries, we should do a section allitems, no related items
                if (!includeRelatedNodes)
                {

                    // Items are cut into chunks of 100 for parallel encoding; an empty input still
                    // yields one empty chunk.
                    var chunks = new List<List<IOdtDictionary>>();
                    var currentChunk = new List<IOdtDictionary>(100);
                    chunks.Add(currentChunk);

                    foreach (var item in itemsToFilter)
                    {
                        if (currentChunk.Count >= 100)
                        {
                            currentChunk = new List<IOdtDictionary>(100);
                            chunks.Add(currentChunk);
                        }
                        currentChunk.Add(item);
                    }

                    // Nine or more chunks (more than 800 items) run three at a time, fewer run one
                    // at a time; e.g. 850 items make 9 chunks and use 3 workers, 800 items make 8
                    // and use 1.
                    var chunksInParallel = chunks.Count < 9 ? 1 : 3; // We have seen that parallel has positive impact on servers with e.g. 8 cores
                    // The query is deferred, so encoding happens when the caller enumerates the
                    // result. The output order is not guaranteed to follow the input, and items
                    // that fail to encode are dropped.
                    IEnumerable<Dictionary<string, object>> parallelChunksSearch =
                        chunks.AsParallel().WithDegreeOfParallelism(chunksInParallel).Select(chunk =>
                        {
                            var subResult = new List<Dictionary<string, object>>(chunk.Count);
                            foreach (var item in chunk)
                            {
                                var fallibleResource = encoder.Encode(contextController, item, url, provider, status, controllerExtensions, requiredPropertiesList);
                                if (fallibleResource.IsSome)

                                {
                                    subResult.Add(fallibleResource.Value);
                                }
                            }
                            return subResult;
                        }).SelectMany(chunk => chunk);
                    return parallelChunksSearch;
                }
                // but with related items
                foreach (var item in itemsToFilter)
                {
                    var fallibleResource = encoder.Encode(contextController, item, url, provider, status, controllerExtensions, requiredPropertiesList);
                    if (fallibleResource.IsSome)

                    {
                        AddFoundNode(status, searchQuery, foundNodes, fallibleResource.Value);
                        if (includeRelatedNodes)
                        {
                            IncludeRelatedNode(url, status, item, searchQuery, foundNodes, _relatedNodes, encodedObjects,
                                nodeOperation);
                        }
                    }
                }
                return foundNodes.Values;
            }
            // Items are filtered concurrently; the found map is only written inside AddFoundNode
            // under lockFoundNodes.
            Parallel.ForEach(itemsToFilter, item =>
            {
                ApplyFilterMap(searchQuery, url, status, provider, encoder, contextController, item, foundNodes,
                    _relatedNodes, controllerExtensions, includeRelatedNodes, encodedObjects, nodeOperation, requiredPropertiesList);
            });

            return foundNodes.Values;
        }

        /// <summary>
        /// Encodes one item and keeps it only if it passes every key of the query, each key being
        /// tested against all of its values.
        /// </summary>
        private void ApplyFilterMap(SearchQuery searchQuery,
            IUrlHelper url,
            IStatus status,
            IDomainObjectMetadataProvider provider,
            IBasicResourceEncoder encoder,
            IContextController contextController,
            IOdtDictionary item,
            Dictionary<string, Dictionary<string, object>> foundNodes,
            Dictionary<string, Dictionary<string, object>> relatedNodes, IControllerExtensions controllerExtensions, bool includeRelatedNodes, IEnumerable<Dictionary<string, object>> encodedObjects, INodeOperation nodeOperation, List<string> requiredPropertiesList)
        {
            var fallibleResource = encoder.Encode(contextController, item, url, provider, status, controllerExtensions, requiredPropertiesList);
            if (fallibleResource.IsNone)
            {
                return;
            }

            var jsonItem = fallibleResource.Value;

            bool filterPassOnSearch = false;
            // Keys are ANDed: the first key that fails stops the loop. An empty query leaves
            // filterPassOnSearch false, so nothing is added.
            foreach (var kvp in searchQuery)
            {
                var subFilterMapKeyValue = new List<KeyValuePair<string, string>>();
                // Each value of the key becomes its own (key, value) pair, so FilterImpl gets
                // several entries when a key carries several values.
                subFilterMapKeyValue.AddRange(kvp.Value.Select(s => new KeyValuePair<string, string>(kvp.Key, s)));

                filterPassOnSearch = this.FilterImpl(subFilterMapKeyValue, url, status, jsonItem);
                if (!filterPassOnSearch)
                {
                    break;
                }
            }

            if (filterPassOnSearch && item is IDomainObject)
            {
                AddFoundNode(status, searchQuery, foundNodes, jsonItem);
                if (!includeRelatedNodes)
                {
                    return;
                }
                IncludeRelatedNode(url, status, item, searchQuery, foundNodes, relatedNodes, encodedObjects, nodeOperation);                
            }
        }

        /// <summary>
        /// Lets the node operation find the item's related nodes, using the full encoded list. It
        /// then copies every node currently in the shared related-node map into the found map.
        /// </summary>
        private void IncludeRelatedNode(IUrlHelper url, IStatus status, IOdtDictionary item, SearchQuery searchQuery,
            Dictionary<string, Dictionary<string, object>> foundNodes, Dictionary<string, Dictionary<string, object>> relatedNodes, IEnumerable<Dictionary<string, object>> encodedObjects, INodeOperation nodeOperation)
        {
            var domainObject = item as IDomainObject;
            nodeOperation.UrlHelper = url;
            nodeOperation.SetEncodedDomainObjects(encodedObjects);
            nodeOperation.FindRelatedNode(domainObject, null);
            lock (_relatedNodes)
            {
                // The map grows across items in one search, so each call re-adds earlier related
                // nodes; AddFoundNode skips ids already present.
                foreach (Dictionary<string, object> node in _relatedNodes.Values)
                {
                    AddFoundNode(status, searchQuery, foundNodes, node);
                }
            }
        }

        private void AddFoundNode(IStatus status, SearchQuery searchQuery,
            Dictionary<string, Dictionary<string, object>> nodesCollection, Dictionary<string, object> nodeToAdd)
        {
            lock (lockFoundNodes)
            {
                var nodeId = nodeToAdd["@id"] as string;
                if (nodesCollection.ContainsKey(nodeId))
                {
                    return;
                }
                if (searchQuery.ModifiedPropertiesFilter.Contains(Asterisk))
                {
                    nodesCollection[nodeId] = nodeToAdd;
                }
                else
                {
                    Dictionary<string, object> keptProperties = ExtractSelectedProperties(status,
                        searchQuery.PropertiesToKeep, nodeToAdd);
                    nodesCollection[nodeId] = keptProperties;
                }
            }
        }

        /// <summary>
        /// Copies only the listed properties that exist on the node. If none exist, an error is
        /// signalled but the empty dictionary is still returned and stored.
        /// </summary>
        private Dictionary<string, object> ExtractSelectedProperties(IStatus status, IEnumerable<string> propertiesTokeep, Dictionary<string, object> foundNode)
        {
            var returnList = new Dictionary<string, object>();
            foreach (string property in propertiesTokeep)
            {
                object value;
                if (foundNode.TryGetValue(property, out value))
                {
                    returnList.Add(property, value);
                }
            }
            if (returnList.Count == 0)
            {
                status.SignalError("Failed to find properties for search");
            }
            return returnList;
        }

        /// <summary>
        /// Tests one query key, with one entry per value, against an encoded item. Entries act as
        /// alternatives, and a key path is matched segment by segment.
        /// </summary>
        internal bool FilterImpl(
            IEnumerable<KeyValuePair<string, string>> filterMap,
            IUrlHelper urlHelper,
            IStatus status,
            Dictionary<string, object> jsonItem)
        {
            var filterMapArray = filterMap as KeyValuePair<string, string>[] ?? filterMap.ToArray();

            // With a single entry, a passing step never returns early; the result is the outcome
            // of the last path step.
            bool oneDepthKey = filterMapArray.Count() == 1;
            var isFilterPassOnDomainObject = true;

            foreach (var kvp in filterMapArray)
            {
                var key = kvp.Key;
                var value = kvp.Value;
                List<string> splitKeys = this.SplitKey(key).ToList();

                // put the first string into a list of loose strings
                // then add remaining pieces of key	
                // then splice the remaining pieces of the value onto the end.	
                var valueList = new List<string> { value };
                // Any key with two or more segments takes this route, not only keys that start
                // with "*".
                var isStarWildcardPath = splitKeys.Count > 1;
                if (isStarWildcardPath)
                {
                    valueList.Insert(0, ModelApiFacade.Asterisk);
                    for (int pathIndex = 1; pathIndex < splitKeys.Count; pathIndex++)
                    {
                        valueList.Add(value);
                    }
                }

                object itemValue = null;
                for (int pathIndex = 0; pathIndex < splitKeys.Count; pathIndex++)
                {
                    isFilterPassOnDomainObject = IsDomainObjectValidForFilter(
                        jsonItem, splitKeys[pathIndex], valueList[pathIndex], pathIndex + 1, ref itemValue);

                    if (isFilterPassOnDomainObject)
                    {
                        // return filter passing case
                        // no need to do this if the path is of linkdepth > 1 && if it is the case then check only when the
                        // first part of the path is satisfied
                        // for example if the path is /*/link.basename=abc then check for link.basename = abc only if there is a * 
                        //and if * is satisfied 
                        if (!oneDepthKey && (!isStarWildcardPath || pathIndex != 0))
                        {
                            return true;
                        }
                    }
                    // no need for status message. Last step of the path doesn't have to match Status depends on it
                    else if (pathIndex > 0 & isStarWildcardPath && splitKeys[0] == ModelApiFacade.Asterisk)
                    {
                        isFilterPassOnDomainObject = IsDomainObjectValidForFilterLinksOnly(jsonItem, splitKeys[pathIndex], valueList[pathIndex]);
                        if (isFilterPassOnDomainObject)
                        {
                            return true;
                        }
                    }
                }
            }
            // Without an early return, the result of the last step of the last entry decides.
            return isFilterPassOnDomainObject;
        }

        /// <summary>
        /// Encodes every object from AllDomainObjects with the basic encoder and leaves out the
        /// ones that fail. It bypasses the _allItems cache and the GetAllItemsFunc hook.
        /// </summary>
        public IFallibleOption<SearchResource> GetTopNodes(IDomainObjectGetter<Model> modelGetter,
            IBasicEncoder basicEncoder,
            IUrlHelper urlHelper, IStatus status, IDomainObjectMetadataProvider provider)
        {
            var domainObjects = AllDomainObjects(modelGetter);
            var jsonItems = new List<Dictionary<string, object>>();
            foreach (var domainObject in domainObjects)
            {
                var fallibleResource = basicEncoder.Encode(domainObject, urlHelper, status, provider);

                if (fallibleResource.IsSome)
                {
                    jsonItems.Add(fallibleResource.Value);
                }
            }

            return FallibleOption.Some(new SearchResource(jsonItems));
        }

        /// <summary>
        /// Collects ModelItem objects first, then Study, WorkspaceDataRoot, ItemView and
        /// GlobalCatalog objects, keeping only those reporting IsGood.
        /// </summary>
        private IEnumerable<IDomainObject> AllDomainObjects(IDomainObjectGetter<Model> modelGetter)
        {
            var types =
                new[] { typeof(Study), typeof(WorkspaceDataRoot), typeof(ItemView), typeof(GlobalCatalog) };
            var classItems = new List<IDomainObject>();

            classItems.AddRange(FacadeAccessor.GetAll(typeof(ModelItem), modelGetter.Get().DataSource).Where(d => d.IsGood).ToList()); // to ensure that the Modelitem gets counted first 
            foreach (var type in types)
            {
                classItems.AddRange(FacadeAccessor.GetAll(type, modelGetter.Get().DataSource).Where(d => d.IsGood));
            }

            // Re-usable primeProperties via static keeps references across requests
            _primedObjects = classItems;
            // Primes properties for the ModelItem objects in the collected list and stores the
            // returned handle in the static field, replacing any handle from an earlier call.
            _primedProperties = FacadeAccessor.PrimeProperties<ModelItem>(classItems.OfType<ModelItem>(), null);

            return classItems;
        }

        private IStrictOption<object> EncodeInternal(IOdtDictionary domainObject,
            IUrlHelper urlHelper, IStatus status, SearchQuery searchQuery,
            IDomainObjectMetadataProvider provider, IBasicResourceEncoder encoder, IContextController contextController,
            IControllerExtensions controllerExtensions, List<string> queryProperties)
        {
            var jsonItem = new Dictionary<string, object>();

            // Objects without a durable identity get no @id. For those that have one, failing to
            // encode the id drops the whole object.
            var idAsDomainObject = domainObject as INuIdentifiable;
            if (idAsDomainObject != null)
            {
                var fallibleResource = IdentityEncoder.Encode(urlHelper, idAsDomainObject.DurableId, provider, status);
                if (fallibleResource.IsNone)
                {
                    return StrictOption.None<object>();
                }

                jsonItem.Add("@id", fallibleResource.Value);
            }
            // @type is the metadata class name looked up from the object's type, not the raw
            // ObjectType.
            var domainObjectInfoString = provider.GetDomainObject(domainObject.ObjectType);
            jsonItem.Add("@type", domainObjectInfoString.ClassMetaName);

            if (searchQuery.Select == SearchQuery.ProertiesSelect.None)
            {
                return StrictOption.Apply<object>(jsonItem);
            }

            var tempResult = encoder.Encode(contextController,
                domainObject,
                urlHelper,
                provider,
                status,
                controllerExtensions,
                queryProperties);

            if (tempResult.IsNone)
            {
                return StrictOption.None<object>();
            }
            var tmpJsonItem = tempResult.Value;


            // The full encoding replaces the @id/@type dictionary built above rather than being
            // merged into it.
            if (searchQuery.Select == SearchQuery.ProertiesSelect.All)
            {
                return StrictOption.Apply<object>(tmpJsonItem);
            }


            {
                var searchResult = new Dictionary<string, object>();
                foreach (string property in searchQuery.PropertiesToKeep)
                {
                    object value;
                    if (tmpJsonItem.TryGetValue(property, out value))
                    {
                        searchResult.Add(property, value);
                    }
                }
                // An empty projection is reported on status but still returned as a result.
                if (searchResult.Count == 0)
                {
                    status.SignalError("Failed to find properties for search");
                }

                return StrictOption.Apply<object>(searchResult);
            }
        }

        #region MockObjects

        /// <summary>
        /// When set, GetAllItems takes its candidate objects from this delegate instead of reading
        /// them from the model.
        /// </summary>
        internal Func<IDomainObjectGetter<Model>, IEnumerable<IDomainObject>> GetAllItemsFunc { get; set; }

        /// <summary>
        /// Boundary value names accepted by GetNetworkOperationBoundaries; pair keys that are not
        /// among these names are skipped.
        /// </summary>
        private enum Boundaries
        {
            UsePQCurve,
            UseGasRatio,
            UseWaterRatio,
            IsSurfacecondition,
            Temperature,
            Pressure,
            GasFlowRate,
            LiquidFlowRate,
            MassFlowRate,
            GOR,
            OGR,
            GLR,
            LGR,
            WaterCut,
            GWR,
            WGR,
            FlowRateType,
            CompletionName,
            IsBottomCompletion,
            Name
        }

        private enum ProertiesSelect
        {
            None,
            All,
            Some
        }

        #endregion MockObjects
    }
}
