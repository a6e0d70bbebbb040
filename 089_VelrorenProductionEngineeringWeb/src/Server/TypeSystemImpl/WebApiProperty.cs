/*
 * Builds one property definition of the web API type system from RDF metadata. It starts at a
 * property node, follows hydra:property to the property resource, and reads that resource's label,
 * unit, measurement, value type, allowed values and field name. Unit and measurement IDs are
 * resolved through the service's unit catalogue, and the value type through the type store.
 * Everything is set in the constructor, and equality and hashing use only the relative Id.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Json;
using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

namespace Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl
{
    /// <summary>
    /// Default implementation for the WebApiProperty service type.
    /// </summary>
    class WebApiProperty : IWebApiProperty
    {
        private readonly Uri id;
        private readonly IStrictOption<string> fieldNameOption;
        /// <summary>
        /// Holds "/" followed by the field name, or stays null when the field name predicate is
        /// absent.
        /// </summary>
        private string actualPropertyPath;
        private readonly IStrictOption<string> displayNameOption;
        private readonly IStrictOption<string> descriptionOption;
        private readonly IStrictOption<string> unitIdOption;
        private readonly IStrictOption<string> measurementIdOption;
        private readonly IStrictOption<IEnumerable<string>> restrictedValues;
        /// <summary>
        /// Stays None unless both a unit ID and a unit catalogue are available in the constructor.
        /// </summary>
        private readonly IStrictOption<IUnitInfo> _unitInfo = StrictOption.None<IUnitInfo>();
        private readonly IStrictOption<IMeasurementInfo> _measurementInfo = StrictOption.None<IMeasurementInfo>();

        public WebApiProperty(Uri rootResourceUri, IRdfNodeFacade propertyNode, IRdfTriples globalMetadata, ITypeStore typeStore, IPipesimWebService service)
        {
            // SingleOrDefault throws if the node links to more than one hydra:property object.
            var propertyItself = globalMetadata.GetRelatedNodes(propertyNode, "http://www.w3.org/ns/hydra/core#property").SingleOrDefault();
            id = MetadataManipulator.ToRelativeUri(rootResourceUri.AbsoluteUri, propertyItself.Value());
            displayNameOption = MakeOptionForPredicate(propertyItself, "http://www.w3.org/2000/01/rdf-schema#label", globalMetadata);
            unitIdOption = MakeOptionForPredicate(propertyItself, new Uri(rootResourceUri, ServerProtocol.UnitPropertyPredicte).ToString(), globalMetadata);
            // The unit catalogue is fetched once here and shared by both the unit lookup and the
            // measurement lookup below.
            var unitResponse = service.Units(Status.Any());
            if (this.unitIdOption.IsSome && unitResponse.IsSome)
            {
                _unitInfo = unitResponse.Value.GetUnitById(this.unitIdOption.Value);
            }
            measurementIdOption = MakeOptionForPredicate(propertyItself, new Uri(rootResourceUri, ServerProtocol.MeasurementPropertyPredicte).ToString(), globalMetadata);
            if (this.measurementIdOption.IsSome && unitResponse.IsSome)
            {
                _measurementInfo = unitResponse.Value.GetMeasurementById(this.measurementIdOption.Value);
            }

            // The description is read from propertyNode itself, not from the property resource as
            // the other predicates are.
            descriptionOption = MakeOptionForPredicate(propertyNode, "http://www.w3.org/ns/hydra/core#description", globalMetadata);

            // rdfs:range gives an absolute type URI, which is made relative before the type store
            // is queried, the same form used for Id.
            string valueTypeNode = GetPredicatedObject(propertyItself, "http://www.w3.org/2000/01/rdf-schema#range", globalMetadata);
            var relativeValueTypeNode = MetadataManipulator.ToRelativeUri(rootResourceUri.AbsoluteUri, valueTypeNode);
            ValueType = typeStore.GetWebApiType(relativeValueTypeNode);

            var restrictedV = globalMetadata.GetRelatedNodes(propertyItself, "http://www.w3.org/2002/07/owl#oneOf").ToList();
            if (restrictedV.Count > 0)
            {
                // Values are the owl:oneOf objects; Select is deferred, so each value is read from
                // the list only when enumerated.
                restrictedValues = StrictOption.Some(restrictedV.Select(e => e.Value()));
            }
            else
            {
                restrictedValues = StrictOption.None<IEnumerable<string>>();
            }
            fieldNameOption = MakeOptionForPredicate(propertyItself, new Uri(rootResourceUri, ServerProtocol.ActualPropertyNamePredicate).ToString(), globalMetadata);
            if (fieldNameOption.IsSome)
            {
                // E.g. field name "Pressure" gives the path "/Pressure".
                actualPropertyPath = "/" + fieldNameOption.Value;
            }
        }

        public Uri Id => id;

        public IStrictOption<string> FieldName
        {
            get { return fieldNameOption; }
        }

        public string ActualPropertyPath
        {
            get { return actualPropertyPath; }
        }

        public IStrictOption<string> DisplayName
        {
            get { return displayNameOption; }
        }

        public IStrictOption<string> Description
        {
            get { return descriptionOption; }
        }

        public IStrictOption<IUnitInfo> Unit
        {
            get { return _unitInfo; }
        }

        public IStrictOption<IMeasurementInfo> Measurement
        {
            get { return _measurementInfo; }
        }

        public IWebApiType ValueType { get; private set; }

        public IStrictOption<IEnumerable<string>> RestrictedValues
        {
            get { return restrictedValues; }
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Two properties are equal when their Ids compare equal, whatever their other fields hold.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is IWebApiProperty castedObj && castedObj.Id == this.Id;
        }

        #region Helper functions

        /// <summary>
        /// Returns the value of the single object for the predicate, or null when there is none;
        /// more than one match throws.
        /// </summary>
        private static string GetPredicatedObject(IRdfNodeFacade idNode, string predicate, IRdfTriples metadata)
        {
            var resultNode = metadata.GetRelatedNodes(idNode, predicate).SingleOrDefault();
            if (resultNode == null)
            {
                return null;
            }

            return resultNode.Value();
        }

        /// <summary>
        /// Wraps the possibly null object value in an option through StrictOption.Apply.
        /// </summary>
        private static IStrictOption<string> MakeOptionForPredicate(IRdfNodeFacade idNode, string predicate, IRdfTriples metadata)
        {
            string objt = GetPredicatedObject(idNode, predicate, metadata);

            return StrictOption.Apply(objt);
        }
        #endregion
    }
}
