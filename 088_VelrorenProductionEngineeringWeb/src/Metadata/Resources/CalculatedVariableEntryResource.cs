using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for properties of type variable calculated in a particular context,
    /// and owned by a particular object.You get a list of this resource when you request properties with $CalculatedVariables or 
    /// request a single property with its id followed by $CalculatedVariables.
    /// </summary>
    public class CalculatedVariableEntryResource : ResourceBase, IResourceIdentifiable
    {
        private const string Name = "Name";
        private const string DisplayName = "DisplayName";
        private const string HydraProperty = "HydraProperty";
        private const string ClassName = "CalculatedVariableEntry";
        private const string BaseObject = "BaseObject";
        private const string PropertyOwner = "PropertyOwner";
        private const string Measurement = "Measurement";

        /// <summary>
        /// Built once on first access to MetaData and then reused.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="id">id of the variable</param>
        /// <param name="name">name of the variable</param>
        /// <param name="displayName">display name of the variable</param>
        /// <param name="hydraProperty">Hydra Property owner</param>
        /// <param name="baseObject">the base object that was used to get the variable</param>
        /// <param name="propOwner">The object that owns the property</param>
        /// <param name="measurementInfo">The measurementInfo</param>
        public CalculatedVariableEntryResource(string id, string name, string displayName, string hydraProperty, DurableId baseObject, DurableId propOwner, MeasurementInfo measurementInfo)
        {
            // The id is exposed through IResourceIdentifiable rather than added as a body key.
            Id = id;
            Add(HydraProperty, hydraProperty);
            Add(Name, name);
            Add(DisplayName, displayName);
            // The base object used for the lookup, and the owner of the property, are both
            // serialized as DurableIds. They are published in MetaData as links to ModelItem.
            Add(BaseObject, baseObject);
            Add(PropertyOwner, propOwner);
           
            // The measurement info is wrapped, so the unit details serialize in the
            // MeasurementResourceMetadata shape.
            var measurement = new MeasurementResourceMetadata(measurementInfo);
            Add(Measurement, measurement);
        }

        /// <summary>
        /// Get the meta data description of the resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations are listed, because this entry only appears inside a
                // CalculatedVariables collection or a $CalculatedVariables request. It is not
                // addressed on its own.
                _metaData = new DomainObjectMetadata(ClassName, typeof(CalculatedVariableEntryResource).FullName, Enumerable.Empty<SupportedOperationMetadata>())
                {
                    Description = "Calculated variable"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = HydraProperty,
                        Type = DomainObjectPropertyType.String,
                        Description = "The hydra property.",
                        ParentName = ClassName
                    }, string.Empty);

                _metaData.AddProperty(
                   new DomainObjectMetadataProperty
                   {
                       Name = Name,
                       Type = DomainObjectPropertyType.String,
                       Description = "the name of the variable.",
                       ParentName = ClassName
                   }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = DisplayName,
                        Type = DomainObjectPropertyType.String,
                        Description = "the display name of the variable.",
                        ParentName = ClassName
                    }, string.Empty);

                // A link to the identity of the base object, not an embedded object.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = BaseObject, Type = DomainObjectPropertyType.Link, Description = "The (Web API) identity of the base object.", Target = "ModelItem", ParentName = _metaData.Name
                }, string.Empty);

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = PropertyOwner, Type = DomainObjectPropertyType.Link, Description = "The (Web API) identity of the property owner.", Target = "ModelItem", ParentName = _metaData.Name
                }, string.Empty);

                // Target uses the Name of the measurement metadata, not its ClassMetaName.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Measurement,
                        Type = DomainObjectPropertyType.Link,
                        Target = MeasurementResourceMetadata.MetaData.Name,
                        Description = "The measurement of the variable.",
                        ParentName = ClassName
                    }, string.Empty);
                return _metaData;
            }
        }

        /// <summary>
        /// Gets or sets the Id of the object
        /// </summary>
        public string Id { get; }
    }
}
