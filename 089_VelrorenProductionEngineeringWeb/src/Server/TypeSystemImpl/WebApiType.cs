using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.WebApiClient.DataModels.Private;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl
{
    /// <summary>
    /// Provides an implementation of the IWebApiType Type definition.
    /// This implementation represents a "jdm:transitionObject" type in the Hydra specification.
    /// In addition it also represents the jdm:WebApiroot class, the entrypoint into the API
    /// </summary>
    class WebApiType : IWebApiType
    {
        private ReadOnlyDictionaryWithDerivedKey<string, IWebApiProperty> _propertyDictionary;
        private readonly ITypeStore _typeStore;

        /// <summary>
        /// The label falls back to the absolute type URI when there is no rdfs:label.
        /// SingleOrDefault throws when the type has more than one label.
        /// </summary>
        public WebApiType(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
        {
            this._typeStore = typeStore;
            this.Id = id;
            this.Tag = tag;
            var typeNode = globalMetadata.GetRelatedNodes(absoluteNodeType.ToString(), "http://www.w3.org/2000/01/rdf-schema#label");
            var theNode = typeNode.SingleOrDefault();
            this.Label = absoluteNodeType.ToString();
            if (theNode != null)
            {
                this.Label = theNode.Value();
            }
        }

        /// <summary>
        /// Injects the properties contained in a type into the type itself.
        /// This cannot be (easily) done in the constructor because the types are linked in a cyclick graph
        /// </summary>
        /// <param name="properties"></param>
        public virtual void InjectProperties(IEnumerable<IWebApiProperty> properties)
        {
            // Properties are keyed by display name. Until this runs, Properties and GetProperty
            // have no dictionary to read.
            _propertyDictionary = new ReadOnlyDictionaryWithDerivedKey<string, IWebApiProperty>(prop => prop.DisplayName, properties);

        }

        public IReadOnlyDictionary<string, IWebApiProperty> Properties
        {
            get { return _propertyDictionary; }
        }

        public Uri Id { get; private set; }

        public DiscriminatedValueTag Tag { get; private set; }

        public string Label { get; private set; }

        /// <summary>
        /// Parents are looked up in the type store on every enumeration, not cached.
        /// </summary>
        public IEnumerable<IWebApiType> ImmediateParents => _typeStore.GetImmediateParents(Id).Select(p => _typeStore.GetWebApiType(p));

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Equality uses only Id, matching GetHashCode.
            return obj is IWebApiType castedObj && castedObj.Id == this.Id;
        }

        #region Helper functions

        protected IWebApiProperty GetProperty(string key)
        {
            // Returns null when no property has this display name.
            return !Properties.TryGetValue(key, out var result) ? null : result;
        }


        #endregion
    }
}
