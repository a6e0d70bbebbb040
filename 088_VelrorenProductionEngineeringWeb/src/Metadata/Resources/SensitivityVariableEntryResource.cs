/*
 * Carries one sensitivity variable: its name, display name, hydra property, variable type, the
 * identities of its base object and property owner, and its measurement details. The constructor
 * stores each value under a key constant and wraps the MeasurementInfo in a
 * MeasurementResourceMetadata first. The id is kept apart, as the Id that IResourceIdentifiable
 * asks for. The static MetaData describes the same keys but declares no operations, so it names no
 * URI of its own. SensitivityVariablesResource reads its ClassMetaName as the item type of its
 * list.
 */
#region

using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Stingray.Units;

#endregion

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Sensitivity variable meta data.
    /// </summary>
    public class SensitivityVariableEntryResource : ResourceBase, IResourceIdentifiable
    {
        #region Constants

        /// <summary>
        /// These constants serve as both payload keys and metadata property names. In the
        /// DomainObjectMetadataProperty initializers below, Name = Name sets the new object's Name
        /// member from this constant, because the left side of an object initializer binds to the
        /// members of the object being built.
        /// </summary>
        private const string Name = "Name";

        private const string DisplayName = "DisplayName";

        private const string HydraProperty = "HydraProperty";
        
        private const string ClassName = "SensitivityVariableEntry";

        private const string BaseObject = "BaseObject";

        private const string Measurement = "Measurement";

        private const string PropertyOwner = "PropertyOwner";

        private const string VariableType = "VariableType";

        #endregion

        #region Static Fields

        /// <summary>
        /// Shared by all instances; filled on the first read of MetaData and returned on every
        /// later read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SensitivityVariableEntryResource" /> class. 
        /// </summary>
        /// <param name="id">Identifier of the source</param>
        /// <param name="name">Name of the variable.</param>
        /// <param name="displayName">The display name.</param>
        /// <param name="hydraProperty">The hydra property.</param>
        /// <param name="baseObject">The base object.</param>
        /// <param name="propOwner">The property owner.</param>
        /// <param name="measurementInfo">Details of the measurement.</param>
        /// <param name="varType">Type of the variable.</param>
        public SensitivityVariableEntryResource(
            string id, 
            string name, 
            string displayName, 
            string hydraProperty, 
            DurableId baseObject, 
            DurableId propOwner, 
            MeasurementInfo measurementInfo, 
            SensitivityVariableType varType)
        {
            // Id is held as a property and not passed to Add, so it is not one of the keys that
            // MetaData declares.
            this.Id = id;
            this.Add(HydraProperty, hydraProperty);
            this.Add(Name, name);
            this.Add(DisplayName, displayName);
            // Both DurableId values are passed as given. MetaData declares each of them as a
            // reference whose target is ModelItem.
            this.Add(BaseObject, baseObject);
            this.Add(PropertyOwner, propOwner);
            this.Add(VariableType, varType);

            // The MeasurementInfo is wrapped in MeasurementResourceMetadata. The Name of that
            // class's MetaData is the target declared for the Measurement property below.
            var measurement = new MeasurementResourceMetadata(measurementInfo);
            this.Add(Measurement, measurement);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Meta data for the <see cref="SensitivityVariableEntryResource"/> .
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // Enumerable.Empty supplies an operation list with no entries, so this description
                // advertises no verb or URI.
                _metaData = new DomainObjectMetadata(
                    ClassName, 
                    typeof(SensitivityVariableEntryResource).FullName, 
                    Enumerable.Empty<SupportedOperationMetadata>()) { Description = "Sensitivity variable" };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = HydraProperty, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "The hydra property.", 
                            ParentName = ClassName
                        });
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = Name, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "the name of the variable.", 
                            ParentName = ClassName
                        });
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = DisplayName, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "the display name of the variable.", 
                            ParentName = ClassName
                        });
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                        {
                            Name = VariableType, 
                            Type = DomainObjectPropertyType.@string, 
                            Description = "the display name of the variable.", 
                            ParentName = ClassName
                        });

                // Reference properties name a Target instead of a CustomType. Here ParentName is
                // read from the built object's Name, while the string properties above use
                // ClassName.
                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                                {
                                    Name = BaseObject, 
                                    Type = DomainObjectPropertyType.reference, 
                                    Description =
                                        "The (Web API) identity of the base object.", 
                                    Target = "ModelItem",
                                    ParentName = _metaData.Name
                                });


                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                                {
                                    Name = PropertyOwner, 
                                    Type = DomainObjectPropertyType.reference,
                                    Description =
                                        "The (Web API) identity of the property owner.", 
                                    Target = "ModelItem",
                                    ParentName = _metaData.Name
                                });
                // Reading MeasurementResourceMetadata.MetaData runs that getter at this point, so
                // any exception it raises comes out of the first read of this MetaData.
                _metaData.AddProperty(
                   new DomainObjectMetadataProperty
                       {
                           Name = Measurement,
                           Type = DomainObjectPropertyType.reference,
                           Target = MeasurementResourceMetadata.MetaData.Name,
                           Description = "The measurement of the variable.",
                           ParentName = ClassName
                       });

                // Later reads skip everything above and return this cached instance.
                return _metaData;
            }
        }

        #endregion

        #region Public methods and operators

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        public string Id { get; private set; }

        #endregion
    }
}
