/*
 * Collects the set of nodes related to a starting domain object in the current project.
 * FindRelatedNode first makes sure every project object is encoded into a property dictionary. It
 * then walks the graph depth-first from the start object, following node links held in its
 * properties and the items held in its collections, and records each newly reached node.
 * Connection objects met on the way are set aside in connectionTypeNodes and added afterwards by
 * their two equipment ends. Last, the project's model object and its fluid components are added;
 * the encoded list and the connection list are instance state shared by these steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Controllers.Interfaces;
using Velroren.Production.Engineering.WebApi.Encoding;
using Velroren.Production.Engineering.WebApi.Stingray.Interfaces;

namespace Velroren.Production.Engineering.WebApi.Stingray
{
    using Model = Velroren.Production.Engineering.Model.StandardDomain.Model;

    public class NodeOperation : ModelApiFacade, INodeOperation
    {
        private readonly IDomainObjectMetadataProvider _provider;
        private readonly IContextController _contextController;
        private readonly IBasicResourceEncoder _basicResourceEncoder;
        private readonly IDomainObjectGetter<Model> _modelGetter;
        private readonly IStatus _status;
        private readonly IControllerExtensions _controllerExtensions;
        /// <summary>
        /// Connection dictionaries that EvaluateNode sets aside during traversal; they are never
        /// walked themselves and are read later by AddDirectlyRelatedConnectionTypeNodes. The list
        /// lives as long as the instance.
        /// </summary>
        private readonly List<Dictionary<string, object>> connectionTypeNodes;
        /// <summary>
        /// Encoded property dictionaries of the project's objects. While it holds any element,
        /// ProcessAllDomainObject leaves it untouched, so a list given through
        /// SetEncodedDomainObjects takes the place of the encoding pass.
        /// </summary>
        private List<Dictionary<string, object>> allDomainObjectsProperties;

        /// <summary>
        /// Handed to the resource encoder on every call to GetDomainObjectProperties.
        /// </summary>
        public IUrlHelper UrlHelper { get; set; }

        private const string startEquipmentKey = "StartEquipment";
        private const string endEquipmentKey = "EndEquipment";

        public NodeOperation(IDomainObjectMetadataProvider provider, IContextController contextController, 
                             IBasicResourceEncoder basicResourceEncoder, IDomainObjectGetter<Model> modelGetter,
                             IStatus status, IControllerExtensions controllerExtensions)
        {
            _provider = provider;
            _contextController = contextController;
            _basicResourceEncoder = basicResourceEncoder;
            _modelGetter = modelGetter;
            _status = status;
            _controllerExtensions = controllerExtensions;
            connectionTypeNodes = new List<Dictionary<string, object>>();
            allDomainObjectsProperties = new List<Dictionary<string, object>>();
        }

        /// <summary>
        /// Supplying pre-encoded objects before FindRelatedNode skips the project-wide encoding; an
        /// empty sequence does not skip it, because ProcessAllDomainObject only tests for any
        /// element.
        /// </summary>
        public void SetEncodedDomainObjects(IEnumerable<Dictionary<string, object>> encodedObjects)
        {
            allDomainObjectsProperties = encodedObjects.ToList();
        }

        /// <summary>
        /// A null compiledRelatedNodes keeps the inherited _relatedNodes as it is. The order of
        /// steps matters: connections can only be added after the walk has collected them, and the
        /// project list must be filled before AddDomainObjectsFromProject reads it.
        /// </summary>
        public void FindRelatedNode(IDomainObject domainObject, Dictionary<string, Dictionary<string, object>> compiledRelatedNodes)
        {
            if(compiledRelatedNodes != null)
            {
                _relatedNodes = compiledRelatedNodes;
            }
            _status.AddStatusEntry(StatusEntryKind.Info, DateTime.UtcNow, Guid.Empty,
                                         "Starting operation to find related node",
                                         string.Empty);
            ProcessAllDomainObject();

            // The walk has to finish first, because AddDirectlyRelatedConnectionTypeNodes sees
            // only the connections that EvaluateNode collected during it.
            TraverseNode(domainObject);
            AddDirectlyRelatedConnectionTypeNodes();

            // Adds project objects chosen by type, whether or not the walk reached them.
            AddDomainObjectsFromProject();
            _status.AddStatusEntry(StatusEntryKind.Info, DateTime.UtcNow, Guid.Empty,
                                         "Ending operation to find related node",
                                         string.Empty);

        }

        /// <summary>
        /// Inbound neighbours are the items held in the object's collections. Each one that passes
        /// EvaluateNode is resolved back to a domain object by its id and walked in turn, so this
        /// method and TraverseNode recurse into each other.
        /// </summary>
        private void SearchInboundNodes(IDomainObject domainObject)
        {
            var inboundNodes = FilterDomainObject(domainObject);
            foreach (var inboundNode in inboundNodes)
            {
                string nodeLink;
                var isNode = EvaluateNode(inboundNode, out nodeLink);
                if(isNode)
                {
                    var nodeDomainObject = GetDomainObjectFromNodeLink(nodeLink);
                    TraverseNode(nodeDomainObject);
                }
            }
        }

        private void ProcessAllDomainObject()
        {
            if (allDomainObjectsProperties.Any())
            {
                return;
            }
            _status.AddStatusEntry(StatusEntryKind.Info, DateTime.UtcNow, Guid.Empty,
                                         "Getting all nodes in current project",
                                         string.Empty);
            // Every item is encoded, and ThrowIfFailed inside GetDomainObjectProperties makes a
            // single failing item abort the whole call.
            var domainObjects = GetAllItems(_modelGetter).ToList();
            foreach (var domainObject in domainObjects)
            {
                var domainObjectProperties = GetDomainObjectProperties(domainObject);
                allDomainObjectsProperties.Add(domainObjectProperties.Value);
            }
        }

        /// <summary>
        /// Returns an empty list when the object is not an IOdtDictionary. Otherwise each entry
        /// goes to ParseDomainObjectCollection, which appends the encoded items of entries that are
        /// ModelItem collections.
        /// </summary>
        private IEnumerable<Dictionary<string, object>> FilterDomainObject(IDomainObject domainObject)
        {
            List<Dictionary<string, object>> filterResult = new List<Dictionary<string, object>>();
            var odtDictionary = domainObject as IOdtDictionary;
            if(odtDictionary == null)
            {
                return filterResult;
            }
            foreach (var domainObjectDictionary in odtDictionary)
            {
                ParseDomainObjectCollection(domainObjectDictionary, filterResult);
            }

            return filterResult;
        }

        /// <summary>
        /// Entries whose value is not an IDomainObjectCollection&lt;ModelItem&gt; add nothing.
        /// Because the method is virtual, a subclass can change what counts as an inbound
        /// collection.
        /// </summary>
        protected virtual void ParseDomainObjectCollection(KeyValuePair<string, object> domainObjectDictionary, List<Dictionary<string, object>> filterResult )
        {
            var dictionary = domainObjectDictionary.Value as IDomainObjectCollection<ModelItem>;
            if (dictionary == null)
            {
                return;
            }

            filterResult.AddRange(dictionary.Select(x => GetDomainObjectProperties((IDomainObject)x).Value));
        }

        /// <summary>
        /// Depth-first step: the object is encoded and rejected if EvaluateNode does not accept it
        /// as a new node. Otherwise it is recorded, each property holding a link to a new node is
        /// followed, and only then are its inbound collections searched.
        /// </summary>
        private void TraverseNode(IDomainObject domainObject)
        {
            var properties = GetDomainObjectProperties(domainObject).Value;
            string nodeLink;
            if (!EvaluateNode(properties, out nodeLink))
            {
                return;
            }

            // Recording comes before any neighbour is followed, so the node is already recorded
            // when a cycle leads back to it and EvaluateNode's RelatedNodeExists check is made.
            RecordVisitedNodes(properties);

            // Metadata is looked up by the runtime type's full name. Properties the metadata does
            // not know, parent links and names starting with "$" are skipped, so the walk does not
            // climb back to owners.
            var metadata = _provider.GetDomainObject(domainObject.GetType().FullName);
            foreach (var domainObjectPropertyDictionary in properties)
            {
                var property = metadata.GetProperty(domainObjectPropertyDictionary.Key);
                if (property == null || property.IsParentLink)
                {
                    continue;
                }
                if (property.Name.StartsWith("$"))
                {
                    continue;
                }
                
                // Only dictionary-valued properties can carry a link; plain values fall through.
                Dictionary<string, object> propertyDictionaryValue = domainObjectPropertyDictionary.Value as Dictionary<string, object>;
                
                if (propertyDictionaryValue == null)
                {
                    continue;
                }

                string nodeLinkProperty;
                var isNode = EvaluateNode(propertyDictionaryValue, out nodeLinkProperty);
                if(!isNode)
                {
                    continue;
                }
                var nodeDomainObject = GetDomainObjectFromNodeLink(nodeLinkProperty);
                TraverseNode(nodeDomainObject);
            }
            SearchInboundNodes(domainObject);
        }

        private void RecordVisitedNodes(Dictionary<string, object> node)
        {
            AddToRelatedNodes(node);
        }

        /// <summary>
        /// Runs after the walk over every collected connection. A connection is passed to
        /// AddConnectionToRelatedNodes only when both end ids are non-empty.
        /// </summary>
        private void AddDirectlyRelatedConnectionTypeNodes()
        {
            _status.AddStatusEntry(StatusEntryKind.Info, DateTime.UtcNow, Guid.Empty,
                                         "Adding related connection",
                                         string.Empty);
            foreach (var node in connectionTypeNodes)
            {
                // Each connection dictionary is expected to carry both ends as dictionaries with
                // "@id". If either key or end is missing, the connection is skipped.
                var start = node.ContainsKey(startEquipmentKey) ? node[startEquipmentKey] as Dictionary<string, object> : null;
                var end = node.ContainsKey(endEquipmentKey) ? node[endEquipmentKey] as Dictionary<string, object> : null;
                if (start == null || end == null)
                {
                    continue;
                }

                var startNodeId = start["@id"].ToString();
                var endNodeId = end["@id"].ToString();
                if (!string.IsNullOrEmpty(startNodeId) && !string.IsNullOrEmpty(endNodeId))
                {
                    AddConnectionToRelatedNodes(startNodeId, endNodeId, node);
                }
            }
        }

        private void AddDomainObjectsFromProject()
        {
            _status.AddStatusEntry(StatusEntryKind.Info, DateTime.UtcNow, Guid.Empty,
                                         "Adding model class",
                                         string.Empty);
            // Only the first object of the model type is added. All fluid components are added as
            // one range, and nothing is added when none match.
            var model = allDomainObjectsProperties.FirstOrDefault(x => x.ContainsKey("@type") && x["@type"].Equals("metadata#Model_2017.1"));
            if (model != null)
            {
                AddToRelatedNodes(model);
            }
            var equipments = allDomainObjectsProperties.Where(x => x.ContainsKey("@type") && x["@type"].Equals("metadata#FluidComponent_2017.1")).ToList();
            if (equipments.Any())
            {
                AddRangeToRelatedNodes(equipments);
            }
        }

        private bool EvaluateNode<TValue>(Dictionary<string, TValue> node, out string nodeLink)
        {
            nodeLink = string.Empty;
            if (!node.ContainsKey("@id"))
            {
                return false;
            }
           
            var nodeId = node["@id"] as string;
            
            if (nodeId == null)
            {
                return false;
            }
            if(!nodeId.ToLower().Contains("node"))
            {
                return false;
            }
            // The connection test runs before the related check, so a connection reached by two
            // paths is appended twice.
            var type = node["@type"] as string;
            if (!string.IsNullOrEmpty(type) && type.Equals("metadata#Connection_2017.1"))
            {
                connectionTypeNodes.Add(node as Dictionary<string, object>);
                return false;
            }
            if (RelatedNodeExists(nodeId))
            {
                return false;
            }
            
            nodeLink = nodeId;

            return true;
        }

        /// <summary>
        /// ThrowIfFailed turns an encoder failure into an exception, so callers read Value
        /// directly, and one object that cannot be encoded stops the whole FindRelatedNode call.
        /// </summary>
        private IFallibleOption<Dictionary<string, object>> GetDomainObjectProperties(IOdtDictionary domainObject)
        {
            var domainObjectProperties = _basicResourceEncoder.Encode(_contextController, domainObject, UrlHelper,
                                                                      _provider, _status, _controllerExtensions, null);
            domainObjectProperties.ThrowIfFailed();

            return domainObjectProperties;
        }

        /// <summary>
        /// Bridges IDomainObject to the encoder's IOdtDictionary input with an as-cast.
        /// </summary>
        private IFallibleOption<Dictionary<string, object>> GetDomainObjectProperties(IDomainObject domainObject)
        {
            var domainObjectDictionary = domainObject as IOdtDictionary;

            return GetDomainObjectProperties(domainObjectDictionary);
        }

        /// <summary>
        /// Turns a node id into a domain object by parsing it as a request path. The link is
        /// appended to a fixed absolute base so that it forms a Uri the request helpers can read.
        /// </summary>
        private IDomainObject GetDomainObjectFromNodeLink(string link)
        {
            string[] allowedResourceNames = new string[] { "wellhead=", "fluid=" };

            var httpRequestMessage = new HttpRequestMessage
            {
                RequestUri = new Uri("http://localhost:11/hello/" + link),
            };
            bool isFoundDomainObject = false;
            var idTypePair = new IdTypePair();
            
            // Only resource names that appear in the link are tried, in array order; a link
            // containing "fluid=" is parsed with the name "fluid". The first result with a value
            // wins, and a failed result throws.
            foreach (string resourceName in allowedResourceNames.Where(link.Contains))
            {
                IFallibleOption<IdTypePair> result = Controllers.Helpers.Utility.ExtractDomainObjectFromHttpRequest(_status, httpRequestMessage, resourceName.Replace("=", ""), HttpStatusCode.NotFound);
                result.ThrowIfFailed();
                if (result.IsSome)
                {
                    idTypePair = result.Value;
                    isFoundDomainObject = true;
                    break;
                }
            }

            // When no named resource matched, the generic identifier extraction is used, and its
            // failure also throws.
            if (!isFoundDomainObject)
            {
                IFallibleOption<IdTypePair> identifierResult = Controllers.Helpers.Utility.ExtractIdentifierFromHttpRequest(_status, httpRequestMessage);
                identifierResult.ThrowIfFailed();
                idTypePair = identifierResult.Value;
            }

            // A type and id pair that the provider cannot resolve yields null.
            IStrictOption<IOdtDictionary> strictOption = _provider.GetModelDomainObject(idTypePair.Type, idTypePair.Id);

            if (!strictOption.IsSome)
            {
                return null;
            }

            return  strictOption.Value as IDomainObject;
        }
    }
}
