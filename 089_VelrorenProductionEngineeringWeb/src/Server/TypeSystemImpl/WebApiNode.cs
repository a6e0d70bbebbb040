namespace Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl
{
    #region Using Directives

    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;

    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Json;
    using Velroren.Production.Engineering.WebApiClient.Resources;
    using Velroren.Production.Engineering.WebApiClient.Resources.Node;
    using Velroren.Production.Engineering.WebApiClient.Resources.Node.Union;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

    #endregion

    /// <summary>
    /// An implementation of <see cref="IWebApiNode" />.
    /// </summary>
    internal class WebApiNode : IWebApiNode, IWebApiLink
    {
        #region Fields

        /// <summary>
        /// A map from Link Type Id to the action the link performs.
        /// </summary>
        private readonly Dictionary<Uri, Func<IPipesimWebService, Uri, IStatus, IISJsonLdSerializable, IStrictOption<object>>> _linkActionMap =
            new Dictionary<Uri, Func<IPipesimWebService, Uri, IStatus, IISJsonLdSerializable, IStrictOption<object>>>
        {
            { ServerProtocol.NetKeywordsLinkId, LinkParameterHelper.GetNetworKeywords },
            { ServerProtocol.OptimizerRequestMessageLinkId, LinkParameterHelper.GetOptimizerRequestMessage },
            { ServerProtocol.OptimizerDualStringLinkId, LinkParameterHelper.GetOptimizerDualString },
            { ServerProtocol.OperationApplyResultsLinkId, LinkParameterHelper.OperationApplyResults },
            { ServerProtocol.ExistingResultsLinkId, LinkParameterHelper.ExistingResults },
            { ServerProtocol.SimulateLinktId, LinkParameterHelper.RunSimulation },
            { ServerProtocol.BoundaryPairFactoryLinktId, LinkParameterHelper.BoundaryPairFactory },
            { ServerProtocol.NetworkBranchNamesLinkId, LinkParameterHelper.NetworkBranchNames },
            { ServerProtocol.WellheadImportLinktId, LinkParameterHelper.WellImport },
            { ServerProtocol.WellheadExportLinktId, LinkParameterHelper.WellExport },
            { ServerProtocol.SensitivityVariablesLinkId, LinkParameterHelper.SensitivityVariables },
            { ServerProtocol.CalculatedVariablesLinkId, LinkParameterHelper.CalculatedVariables },
            { ServerProtocol.ResetBoundaryConditionsLinkId, LinkParameterHelper.ResetBoundaryConditions },
            { ServerProtocol.ConvertToWellHeadLinkId, LinkParameterHelper.NodeConvert },
            { ServerProtocol.ConvertToSourceLinkId, LinkParameterHelper.NodeConvert },
            { ServerProtocol.ConvertToSinkLinkId, LinkParameterHelper.NodeConvert },
            { ServerProtocol.GFALinkId, LinkParameterHelper.Gfa },
            { ServerProtocol.LoadFromCatalogLinkId, LinkParameterHelper.LoadFromCatalog },
            { ServerProtocol.PerforationIprPointsLinkId, LinkParameterHelper.GetPerforationIprPoints},
            { ServerProtocol.WellCalibrationResultsLinkId, LinkParameterHelper.GetWellCalibrationResults },
        };

        /// <summary>
        /// Tool/Model/asset-wide service.
        /// </summary>
        private readonly IPipesimWebService service;

        /// <summary>
        /// All the links associated to the node.
        /// </summary>
        private readonly List<ILinkDescription> _links = new List<ILinkDescription>();

        /// <summary>
        /// Intermediary type used for serialization and deserialization.
        /// </summary>
        private readonly List<WebApiPropertyValue> propertyBag;

        /// <summary>
        /// Hash code computed upon construction.
        /// </summary>
        private readonly int _hashCode;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiNode"/> class.
        /// </summary>
        /// <param name="service">
        /// The service.
        /// </param>
        /// <param name="payload">
        /// The payload.
        /// </param>
        /// <param name="status">
        /// The status.
        /// </param>
        public WebApiNode(
            IPipesimWebService service,
            IJsonMapFacade payload,
            IStatus status)
        {
    
            this.service = service;

            var id = payload.Get<string>("@id");
            var type = payload.Get<string>("@type");

            // The id must be a relative URI. An absolute or malformed one throws
            // UriFormatException, which is outside the per-property try block and so is not
            // rewrapped.
            this.Id = new Uri(id, UriKind.Relative);
            this.Type = this.service.Metadata.TypeStore.GetWebApiType(new Uri(type, UriKind.Relative));

            // Computed once from Id, so the hash stays stable while the node sits in a hashed
            // collection. Equals also compares by Id.
            this._hashCode = this.Id.GetHashCode();
            this.propertyBag = new List<WebApiPropertyValue>();
            // The payload is read by each property's FieldName. Payload keys without a matching
            // property are ignored.
            var properties = this.Type.FlattenAllProperties().ToList();
            foreach (var webApiProperty in properties)
            {
                try
                {
                    if(webApiProperty.FieldName.IsNone)
                    {
                        status.SignalWarning("Can't find the FiledName for property");
                        continue;
                    }

                    var key = webApiProperty.FieldName.Value;
                    var value = payload.Get<object>(key);

                    var discriminatedValue = DiscriminatedValue.FromObject(
                        this.service,
                        webApiProperty.ValueType.Tag,
                        value,
                        status);
                    var webApiPropValue = new WebApiPropertyValue(this.Id, webApiProperty, discriminatedValue);

                    // A link property whose payload value is null is kept in the property bag as
                    // an ordinary value instead of becoming a link.
                    if (this.IsUrlLinkProperty(webApiProperty) && value != null)
                    {
                        var operationSucceeded = this.AddLink(webApiPropValue, status);
                        if (!operationSucceeded)
                        {
                            status.SignalError("Link value expected");
                            // This throw is caught below and rethrown with the property name
                            // appended, so callers see "WebApiNode constructor failed: Link value
                            // expected Property: <field>".
                            throw new ArgumentException("Link value expected");
                        }
                    }
                    else
                    {
                        this.propertyBag.Add(webApiPropValue);
                    }
                }
                catch (Exception e)
                {
                    // FieldName is set at this point because properties without one are skipped
                    // before anything in the try block can throw.
                    var message = "WebApiNode constructor failed: " + e.Message + " Property: " + webApiProperty.FieldName.Value;
                    status.SignalError(message);
                    throw new ArgumentException(message);
                }
            }
        }

        /// <summary>
        /// Used on the request made with type nodeId.
        /// </summary>
        /// <param name="service"></param>
        /// <param name="id"></param>
        /// <param name="payload"></param>
        /// <param name="status"></param>
        /// <param name="metadata"></param>
        public WebApiNode(IPipesimWebService service, Uri id, IJsonMapFacade payload, IStatus status, IWebApiInternalMetadata metadata)
        {
            this.service = service;

            var localMetadata = MetadataManipulator.ExtractMetadata(this.service.RootUrl, payload);

            //// Find identity subject
            var identitySubject = GetPrimarySubject(status, localMetadata);

            //// Check identity subject
            if (identitySubject == null)
            {
                // On this early return, and the one below, Id, Type and the property bag stay null
                // and the hash code stays zero. The reason has already been signalled on status.
                return;
            }
            else
            {
                this.Id = id;
                this._hashCode = this.Id.GetHashCode();
            }

            //// Get type InnerNode with value of "type".
            var typeNodeSubject = GetNodeType(identitySubject, localMetadata, status);
            if (typeNodeSubject == null)
            {
                return;
            }

            //// Create abstract type
            var relativeUri = MetadataManipulator.ToRelativeUri(this.service.RootUrl, typeNodeSubject.Value());
            // The type comes from the metadata argument, while IsUrlLinkProperty checks domain
            // object types through service.Metadata.
            this.Type = metadata.TypeStore.GetWebApiType(relativeUri);

            //// Create all property
            this.propertyBag = new List<WebApiPropertyValue>();
            // Only Type.Properties is walked here, whereas the JSON constructor walks
            // FlattenAllProperties.
            foreach (var webApiProperty in this.Type.Properties.Values)
            {
                // Property ids in the type store are relative, while the graph holds absolute
                // IRIs, so the id is made absolute before lookup.
                var localPropertyId =
                    MetadataManipulator.ToAbsoluteIRI(this.service.RootUrl, webApiProperty.Id.ToString());
                // SingleOrDefault yields null when the property is absent from the graph and
                // throws when it has several values.
                var localPropertyValueNode = localMetadata.GetRelatedNodes(identitySubject, localPropertyId).SingleOrDefault();

                var discriminatedValue = ToDiscriminatedValue(service, status, localPropertyValueNode, webApiProperty, localMetadata);
                var webApiPropertyValue = new WebApiPropertyValue(this.Id, webApiProperty, discriminatedValue);

                if (this.IsUrlLinkProperty(webApiProperty) && localPropertyValueNode != null)
                {
                    var addLinkSucceed = this.AddLink(webApiPropertyValue, status);
                    if (!addLinkSucceed)
                    {
                        status.SignalError("Link value expected");
                        throw new ArgumentException("Link value expected");
                    }
                }
                else
                {
                    this.propertyBag.Add(webApiPropertyValue);
                }
            }
        }

        /// <summary>
        /// Check if the webApiProperty is a link.
        /// </summary>
        /// <param name="webApiProperty"></param>
        /// <returns></returns>
        private bool IsUrlLinkProperty(IWebApiProperty webApiProperty)
        {
            // Only Link-tagged properties whose target is not a domain object type become actions.
            // Links to domain objects stay in the property bag.
            return webApiProperty.ValueType.Tag == DiscriminatedValueTag.Link && !service.Metadata.TypeStore.IsWebApiDomainObjectType(webApiProperty.ValueType.Id);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Id.
        /// </summary>
        public Uri Id { get; private set; }

        /// <summary>
        /// Gets the Type.
        /// </summary>
        public IWebApiType Type { get; private set; }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The resolve.
        /// </summary>
        /// <param name="status">
        /// The status.
        /// </param>
        /// <returns>
        /// The <see cref="IStrictOption"/>.
        /// </returns>
        public IStrictOption<IWebApiNode> Resolve(IStatus status)
        {
            // The node is already materialised, so resolving it returns itself.
            return StrictOption.Some(this as IWebApiNode);
        }

        /// <summary>
        /// Gets the PropertyValues.
        /// </summary>
        public IEnumerable<IWebApiPropertyValue> PropertyValues
        {
            get
            {
                // Callers get a read-only wrapper, so they cannot add or remove values. Reload
                // still changes what they see.
                return this.propertyBag.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets the Links.
        /// </summary>
        public IEnumerable<ILinkDescription> Links
        {
            get
            {
                // Links are filled only during construction.
                return _links;
            }
        }

        /// <summary>
        /// This method will reload the properties of the Node.  It is important to note that it will not load any new property (coming from sources other than
        /// the web service).
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>If the Node could not be refreshed it would return false (ie node does not exist in the server anymore), and true otherwise</returns>
        public bool Reload(IStatus status)
        {
            var loadedNode = this.service.GetNodeProperties(this.Id, status);
            if (loadedNode.IsNone)
            {
                return false;
            }

            // The node returned by GetNodeProperties is expected to be a WebApiNode, since its
            // private property bag is read directly.
            var serverResponseNode = loadedNode.Value as WebApiNode;

            var newPropsValues = new List<WebApiPropertyValue>();
            foreach (var prop in serverResponseNode.propertyBag)
            {
                // Only properties this node already holds are taken from the server copy, matched
                // by Id string. New server properties are dropped, and properties absent from the
                // response disappear after the reload. Links are never refreshed here.
                if (propertyBag.Any(p => p.Property.Id.ToString() == prop.Property.Id.ToString()))
                {
                      newPropsValues.Add(prop);
                }
                
            }

            // The list is cleared and refilled rather than replaced, so read-only views already
            // handed out by PropertyValues wrap this same list and show the reloaded values.
            this.propertyBag.Clear();
            this.propertyBag.AddRange(newPropsValues);

            return true;
        }

        /// <summary>
        /// Collect the subject associated to the URI.
        /// The criteria are: 
        /// (1) if there is exactly one IRI subject, we pick it. 
        /// (2) Otherwise, we pick the subject with the most related nodes, if it is unique.
        /// </summary>
        /// <param name="status">The status of the operation.</param>
        /// <param name="localMetadata"></param>
        /// <returns>The main RDF Node of this serialization.</returns>
        private static IRdfNodeFacade GetPrimarySubject(
            IStatus status,
            IRdfTriples localMetadata)
        {
            status.EnterNestedRegion("Uniqueness search", "Looking for one unique subject");
            var orderedAllSubject = localMetadata.GetAllSubjects().ToList();
            var uniqueIriSubjects = orderedAllSubject.Where(e => e.RdfType == RdfNodeType.IRI).ToList();

            // Blank-node subjects are ignored in this first pass, so one IRI subject wins even
            // when blank nodes carry more triples.
            if (uniqueIriSubjects.Count == 1)
            {
                return uniqueIriSubjects.Single();
            }

            status.EnterNestedRegion("Plurality search", "Looking for one unique subject with the most related objects");

            // Used when the IRI subjects are not exactly one. Example: IRI A with 5 related nodes,
            // IRI B with 3 and a blank node with 2 gives A. If A and B both had 5, no subject is
            // chosen. Max throws on an empty sequence, so a payload without subjects raises an
            // exception rather than returning null.
            var countByNode = orderedAllSubject.ToDictionary(e => e, e => localMetadata.GetRelatedNodes(e).Count());
            var maxCount = countByNode.Values.Max();

            var uniquePerspectiveSubject = countByNode.Where(e => e.Value == maxCount).Select(e => e.Key).ToList();
            if (uniquePerspectiveSubject.Count == 1)
            {
                return uniquePerspectiveSubject.Single();
            }

            status.SignalError("Unable to determine uniquely the main subject of this payload.");
            return null;
        }

        /// <summary>
        /// Add the Link.
        /// </summary>
        /// <param name="propertyValue">THe property value.</param>
        /// <param name="status">The status.</param>
        /// <returns>True if the link was added.</returns>
        private bool AddLink(IWebApiPropertyValue propertyValue,  IStatus status)
        {
            var dv = propertyValue.ValueAccessor.Get();
            // A link is registered only when its type Id has both an action in _linkActionMap and
            // a response type in ResourceResponseMap. With no action, this returns false after two
            // errors. With an action but no response type, it throws.
            if (dv.IsLink && dv.LinkValue.IsSome)
            {
                var type = dv.LinkValue.Value.Type;
                if (_linkActionMap.ContainsKey(type.Id))
                {
                    var disVal = propertyValue.ValueAccessor.Get();
                    if (disVal.IsLink && disVal.LinkValue.IsSome)
                    {
                        if (Resources.ResourceResponseHelper.ResourceResponseMap.ContainsKey(type.Id))
                        {
                            var responseType = Resources.ResourceResponseHelper.ResourceResponseMap[type.Id];
                            var linkId = disVal.LinkValue.Value.Id;
                            var linkDescription = new LinkDescription(
                                this.service,
                                type.Label,
                                responseType,
                                linkId,
                                _linkActionMap[type.Id]);

                            _links.Add(linkDescription);

                            return true;
                        }
                        else
                        {
                            status.SignalError(string.Format("ResourceResponseHelper.ResourceResponseMap must contain {0}", type.Id));
                            throw new ArgumentException("Type missing from ResourceResponseHelper.ResourceResponseMap");
                        }
                    }
                }

                status.SignalError(string.Format("No action defined for the type {0}", type.Id));
            }

            status.SignalError("Link value expected in Addlink(WebApiNode");
            return false;
        }

        /// <summary>
        /// Parse the payload and return the local node representing the type node.
        /// </summary>
        /// <param name="identitySubject">The identity of the node, as a subject in the internal metadata graph.</param>
        /// <param name="localMetadata">The internal metadata graph.</param>
        /// <param name="status">The status of the operation.</param>
        /// <returns>The local <see cref="IRdfNodeFacade"/> representing the type.</returns>
        /// <remarks>This method is tightly coupled with the actual graph structure, and is prone to change</remarks>
        private static IRdfNodeFacade GetNodeType(IRdfNodeFacade identitySubject, IRdfTriples localMetadata, IStatus status)
        {
            var allPredicates = localMetadata.GetAllPredicates(identitySubject);
            var localTypePredicate = allPredicates.SingleOrDefault(e => e.RdfType == RdfNodeType.IRI && e.Value() == "http://www.w3.org/1999/02/22-rdf-syntax-ns#type");

            if (localTypePredicate == null)
            {
                status.SignalError("Did not find one unique type predicate in the server response.");
                return null;
            }

            // SingleOrDefault throws when the subject has more than one rdf:type value. A literal
            // type value is rejected like a missing one.
            var singleOrDefault = localMetadata.GetRelatedNodes(identitySubject, localTypePredicate).SingleOrDefault();
            if(singleOrDefault == null || singleOrDefault.RdfType != RdfNodeType.IRI)
            {
                status.SignalError("Did not find one unique @type IRI in the server response.");
                return null;
            }

            return singleOrDefault;
        }
        
        /// <summary>
        /// The hash code.
        /// </summary>
        /// <returns>
        /// The <see cref="int"/>.
        /// </returns>
        public override int GetHashCode()
        {
            return _hashCode;
        }

        /// <summary>
        /// Node deletion.
        /// </summary>
        /// <param name="status">The status.</param>
        /// <returns>The result, if it ran successfully.</returns>
        public IStrictOption<UnitType> DeleteNode(IStatus status)
        {
            status.SignalMessage("Deleting node");
            var deleteResource = new NodeDeleteResource(this.Id, service.GetNetworkFacade());
            var result = deleteResource.Execute(this.service.Metadata as IWebApiInternalMetadata, status);
            return result;
        }

        /// <summary>
        /// Used for comparison.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Of the type equals.</returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IWebApiLink);
        }

        /// <summary>
        /// Used for comparison.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>Of the type equals.</returns>
        public bool Equals(IWebApiLink obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Any IWebApiLink with the same Id string is equal, including one that is not a
            // WebApiNode.
            return this.Id.ToString() == obj.Id.ToString();
        }

        #endregion

        #region Methods

        private static DiscriminatedValue ToDiscriminatedValue(IPipesimWebService service, IStatus status, IRdfNodeFacade localPropertyValueNode, IWebApiProperty webApiProperty, IRdfTriples localMetadata)
        {
            // A property missing from the graph reaches the converters as a null string.
            var value = localPropertyValueNode != null ? localPropertyValueNode.Value() : null;

            if (webApiProperty.ValueType.Tag == DiscriminatedValueTag.Link)
            {
                return ToHydraLinkObject(service, value, localMetadata, status);
            }

            return DiscriminatedValue.CreatePrimitive(webApiProperty.ValueType.Tag, value);
        }

        private static HydraLinkObject ToHydraLinkObject(IPipesimWebService service, string id, IRdfTriples localMetadata, IStatus status)
        {
            // A link without an id becomes HydraLinkObject.Empty, which AddLink later rejects
            // because it carries no link value.
            if (string.IsNullOrEmpty(id))
            {
                return HydraLinkObject.Empty;
            }

            var typeTriples = localMetadata.GetRelatedNodes(id, "http://www.w3.org/1999/02/22-rdf-syntax-ns#type").ToList();
            // Exactly one rdf:type triple is required for the link node. Zero or several give an
            // empty link with only a warning.
            if (typeTriples.Count != 1)
            {
                status.SignalWarning("Unable to find type information for a Link property node. ");
                return HydraLinkObject.Empty;
            }

            var predicateValue = typeTriples.Single().Value();
            var uri = MetadataManipulator.ToRelativeUri(service.RootUrl, id);
            // The type IRI is used as an absolute Uri, and new Uri throws UriFormatException if it
            // is relative. The link id itself is made relative to RootUrl.
            var hydraLinkObject = new HydraLinkObject(service, uri, service.Metadata.TypeStore.GetWebApiType(new Uri(predicateValue)));
            return hydraLinkObject;
        }

        #endregion
    }

}
