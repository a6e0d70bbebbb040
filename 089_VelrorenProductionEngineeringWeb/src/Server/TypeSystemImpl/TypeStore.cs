/*
 * Builds an in-memory class hierarchy from global RDF metadata and answers type queries against
 * it. The constructor seeds the cache with five XML Schema primitive types, then turns every
 * rdfs:subClassOf relation into a pair of child and parent maps keyed by URIs relative to the base
 * URI. Subtype, ancestry and domain-object queries walk those maps. GetWebApiType creates each
 * type lazily, caches it by absolute URI and attaches its supported properties. ResourceUris
 * fetches the server's root resource on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using JetBrains.Annotations;
using Velroren.Production.Common.Radix;
using Velroren.Production.Common.Diagnostics;
using Newtonsoft.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Resources;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl
{
    internal class TypeStore : ITypeStore
    {
        [NotNull]
        private readonly Uri _baseUri;

        [NotNull]
        private readonly IRdfTriples _globalMetadata;

        /// <summary>
        /// Keyed by absolute URI with UriWithFragmentComparer, unlike the two hierarchy maps below,
        /// which use the default Uri comparer.
        /// </summary>
        [NotNull]
        private readonly Dictionary<Uri, WebApiType> _typeCache;

        [NotNull]
        private readonly Dictionary<Uri, List<Uri>> _immediateChildren;

        [NotNull]
        private readonly Dictionary<Uri, List<Uri>> _immediateParents;

        [NotNull]
        private readonly Uri _topLevelDomainObjectId;

        /// <summary>
        /// Memoises IsWebApiDomainObjectType per type URI, so each type's ancestor walk runs once.
        /// </summary>
        private readonly Dictionary<Uri, bool> _isDomainObjectMap = new Dictionary<Uri, bool>();
        private WellKnownTypeFactory _wellKnownTypeFactory;
        private readonly IPipesimWebService _service;

        /// <summary>
        /// An empty dictionary means not fetched yet, so every read of ResourceUris retries the
        /// request until one returns entries.
        /// </summary>
        private Dictionary<string, Uri> _resourceUris = new Dictionary<string, Uri>();

        public Uri BaseUri
        {
            get { return _baseUri; }
        }
        public TypeStore([NotNull] Uri baseUri,
            [NotNull] IRdfTriples globalMetadata, IPipesimWebService service)
        {
            _service = service;
            _baseUri = baseUri;
            _globalMetadata = globalMetadata;

            var uriComparer = new UriWithFragmentComparer();
            _typeCache = new Dictionary<Uri, WebApiType>(uriComparer);

            // Inject the canned types
            SeedWithPrimitiveType("http://www.w3.org/2001/XMLSchema#double", DiscriminatedValueTag.Double);
            SeedWithPrimitiveType("http://www.w3.org/2001/XMLSchema#integer", DiscriminatedValueTag.Integer);
            SeedWithPrimitiveType("http://www.w3.org/2001/XMLSchema#boolean", DiscriminatedValueTag.Boolean);
            SeedWithPrimitiveType("http://www.w3.org/2001/XMLSchema#string", DiscriminatedValueTag.String);
            SeedWithPrimitiveType("http://www.w3.org/2001/XMLSchema#dateTime", DiscriminatedValueTag.DateTime);

            // Relative form is needed because DefineChildParentRelationships stores every
            // hierarchy node relative to the base URI.
            _topLevelDomainObjectId = new Uri("metadata#NodeBase_2017.1", UriKind.Relative);

            _immediateChildren = new Dictionary<Uri, List<Uri>>();
            _immediateParents = new Dictionary<Uri, List<Uri>>();
            // Must follow creation of both maps, which it fills. The factory is created last
            // because it receives this instance.
            DefineChildParentRelationships();
            _wellKnownTypeFactory = new WellKnownTypeFactory(this);
        }

        public IEnumerable<Uri> GetAllDomainObjectTypes()
        {
            return GetAllSubtypes(_topLevelDomainObjectId);
        }

        /// <summary>
        /// Walks downward one level at a time and includes parentClassType itself. Example: A has
        /// children B and C, and B has child D; the first pass adds B and C and queues D, the
        /// second adds D, giving {A, B, C, D}. A node with no children yields just itself.
        /// </summary>
        public IEnumerable<Uri> GetAllSubtypes(Uri parentClassType)
        {
            var uriComparer = new UriWithFragmentComparer();
            var ret = new HashSet<Uri>(uriComparer);
            ret.Add(parentClassType);
            List<Uri> children;
            if (!_immediateChildren.TryGetValue(parentClassType, out children))
                return ret;

            do
            {
                var nodesWithAChild = new List<Uri>();

                // Add the immediate children and set up second pass for their children's children
                foreach (var child in children)
                {
                    ret.Add(child);

                    List<Uri> useless;
                    if (_immediateChildren.TryGetValue(child, out useless))
                    {
                        // Filter out nodes that have multiple inheritance and we've already touched
                        nodesWithAChild.AddRange(useless.Where(e => !ret.Contains(e, uriComparer)));
                    }
                }

                // Set up for second pass where we add their children
                children = nodesWithAChild;
            } while (children.Count > 0);

            return ret;
        }

        /// <summary>
        /// Only the ancestors of nodeType are collected, not nodeType itself, and the type counts
        /// as a domain object when the top-level id is among them.
        /// </summary>
        public bool IsWebApiDomainObjectType(Uri nodeType)
        {
            if (_isDomainObjectMap.ContainsKey(nodeType))
            {
                return _isDomainObjectMap[nodeType];
            }

            var all = new HashSet<Uri>();
            FlattenAllParents(all, nodeType); // building up a flat list of parent nodes for node type
            var retVal = all.Contains(_topLevelDomainObjectId);

            _isDomainObjectMap[nodeType] = retVal;
            return retVal;
        }

        /// <summary>
        /// Depth-first ancestor walk. HashSet.Add returns false for a parent already seen, which
        /// stops repeat visits through shared ancestors and keeps cycles from recursing forever.
        /// </summary>
        private void FlattenAllParents(HashSet<Uri> visitedTypes, Uri nodeUri)
        {
            List<Uri> parents;
            if (_immediateParents.TryGetValue(nodeUri, out parents))
            {
                foreach (var parent in parents)
                {
                    if (!visitedTypes.Add(parent))
                        continue; // we've already been here

                    FlattenAllParents(visitedTypes, parent); // we haven't been here... so carry on 
                }
            }
        }

        public Dictionary<string, Uri> ResourceUris
        {
            get
            {
                // A failed request returns a new empty dictionary without storing it, so the next
                // read tries again.
                if (!_resourceUris.Any())
                {
                    var networkFacade = _service.GetNetworkFacade();
                    IFallibleOption<HttpStatusCode> statusCode;
                    var responseStream = networkFacade.GetNetworkResponse(new Uri(_baseUri, "root"),
                        "Get", out statusCode, null, Status.Any());
                    if (responseStream.IsNone)
                        return new Dictionary<string, Uri>();
                    var jsonFacade = responseStream.Value;
                    var deserialized = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonFacade.ToString());
                    // Keys containing "@" are dropped. Each value is resolved against the base
                    // URI, so a relative value such as "wells" becomes the base URI followed by
                    // "wells", and an absolute value stays as it is.
                    _resourceUris = deserialized.Where(o=> !o.Key.Contains("@")).ToDictionary(k => k.Key,
                        k => new Uri(_baseUri, k.Value.ToString()));
                }

                return _resourceUris;
            }
        }

        /// <summary>
        /// Breadth-first upward search that compares only the immediate parents of each visited
        /// node with ancestorClassType. Example: with D → B → A, checking D against A looks at D's
        /// parents [B], queues B, then finds A among B's parents and returns true. A type compared
        /// with itself gives false unless it appears among its own ancestors.
        /// </summary>
        public bool IsSubClassOf(Uri childClassType, Uri ancestorClassType)
        {
            var uriComparer = new UriWithFragmentComparer();

            var nodesToBeVisited = new List<Uri>()
            {
                childClassType
            };

            var visitedNodes = new HashSet<Uri>(uriComparer);
            while (nodesToBeVisited.Count > 0)
            {
                var node = nodesToBeVisited.First();
                nodesToBeVisited.Remove(node);
                visitedNodes.Add(node); // unconditionally mark as visited, the whole traveral is idempotent
                List<Uri> immediateParents;
                // Not all classes have a place in the type hierarchy in the metadata.
                if (_immediateParents.TryGetValue(node, out immediateParents))
                {
                    if (immediateParents.Contains(ancestorClassType, uriComparer))
                        return true;

                    var addToQueue =
                        immediateParents.Where(e => !visitedNodes.Contains(e));
                    nodesToBeVisited.AddRange(addToQueue);
                }
            }

            // We've exhausted our search without finding the ancestor class type
            return false;
        }

        /// <summary>
        /// The list held in the map is returned as is, so callers share it rather than receiving a
        /// copy.
        /// </summary>
        public IEnumerable<Uri> GetImmediateParents(Uri classType)
        {
            Preconditions.ArgumentNotNull(classType, "classType");
            List<Uri> ret;
            if (!_immediateParents.TryGetValue(classType, out ret))
                return Enumerable.Empty<Uri>();

            return ret;
        }

        // The stuff below is to augment the type store from metadata about metadataGleaned from
        // the global graph. These relationships are not specified in the schema graphs

        /// <summary>
        /// Builds up child-parent relationship map from global graph
        /// </summary>
        private void DefineChildParentRelationships()
        {
            // Each rdfs:subClassOf edge is recorded in both directions after both ends are made
            // relative to the base URI. Subjects with no parents add nothing, and a repeated
            // triple adds a repeated list entry.
            var allSubjects = _globalMetadata.GetAllSubjects();
            foreach (var subject in allSubjects)
            {
                List<IRdfNodeFacade> parents =
                    _globalMetadata.GetRelatedNodes(subject, 
                        "http://www.w3.org/2000/01/rdf-schema#subClassOf").ToList();
                if (parents.Count <= 0) continue;
                var subjectRelativeUri = MetadataManipulator.ToRelativeUri(_baseUri.ToString(), subject.Value());
                foreach (var parent in parents)
                {
                    var parentRelativeUri = MetadataManipulator.ToRelativeUri(_baseUri.ToString(), parent.Value());
                    if (!_immediateChildren.ContainsKey(parentRelativeUri))
                    {
                        _immediateChildren.Add(parentRelativeUri, new List<Uri>());
                    }
                    _immediateChildren[parentRelativeUri].Add(subjectRelativeUri);

                    if (!_immediateParents.ContainsKey(subjectRelativeUri))
                    {
                        _immediateParents.Add(subjectRelativeUri, new List<Uri>());
                    }
                    _immediateParents[subjectRelativeUri].Add(parentRelativeUri);
                }

            }
        }

        private void SeedWithPrimitiveType(string primitiveTypeUrl, DiscriminatedValueTag tag)
        {
            var dbl = new Uri(primitiveTypeUrl);
            _typeCache.Add(dbl, new WebApiType(this, _globalMetadata, dbl, dbl, tag));
        }

        #region IWebApiTypeSystem
        public IWebApiType GetWebApiType(Uri nodeType)
        {
            Uri realUri;
            Uri relativeUri;
            if (nodeType.IsAbsoluteUri)
            {
                realUri = nodeType;
                relativeUri = MetadataManipulator.ToRelativeUri(_baseUri.ToString(), nodeType.ToString());
            }
            else
            {
                realUri = new Uri(_baseUri, nodeType);
                relativeUri = nodeType;
            }


            WebApiType typeAlreadyCreated;
            if (_typeCache.TryGetValue(realUri, out typeAlreadyCreated))
            {
                return typeAlreadyCreated;
            }
            // A well-known factory registered under the relative string builds the type, and any
            // other type becomes a plain WebApiType tagged Link.
            typeAlreadyCreated = _wellKnownTypeFactory.WellKnowTypeFactoryMap.ContainsKey(relativeUri.ToString()) ? _wellKnownTypeFactory.WellKnowTypeFactoryMap[relativeUri.ToString()](this, _globalMetadata, realUri, relativeUri, DiscriminatedValueTag.Link) : 
                new WebApiType(this, _globalMetadata, realUri, relativeUri, DiscriminatedValueTag.Link);

            // The type is cached before its properties are built, so any lookup of the same URI
            // made while they are built returns this instance instead of adding the key a second
            // time.
            _typeCache.Add(realUri, typeAlreadyCreated);

            IEnumerable<IRdfNodeFacade> supportedProperties =
                _globalMetadata.GetRelatedNodes(realUri.ToString(),
                    "http://www.w3.org/ns/hydra/core#supportedProperty");
            // Select is lazy, so each WebApiProperty is constructed only when InjectProperties
            // enumerates the sequence.
            IEnumerable<WebApiProperty> webApiProperties =
                supportedProperties.Select(e => new WebApiProperty(_baseUri, e, _globalMetadata, this, _service));
            typeAlreadyCreated.InjectProperties(webApiProperties);

            return typeAlreadyCreated;
        }


        #endregion
    }
}
