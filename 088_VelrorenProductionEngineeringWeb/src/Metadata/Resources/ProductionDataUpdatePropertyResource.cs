/*
 * Describes one property touched by a production data update as a dictionary-backed resource. The
 * constructor stores five string values under fixed keys. The static MetaData property builds,
 * once, the schema that names those same keys, their types and a single GET operation. Both sides
 * share the private key constants, so renaming a constant changes the stored key and the published
 * property name together.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.OceanServices;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Delfi;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Production data update results.
    /// </summary>
    public class ProductionDataUpdatePropertyResource: ResourceBase
    {        
        /// <summary>
        /// Used as the metadata name, as the parent name of every property and as the path segment
        /// of the operation URI.
        /// </summary>
        private const string ClassName = "ProductionDataUpdateProperty";

	    private const string PropertyName =  "PropertyName";
        private const string Equipment =  "Equipment";
        private const string DisplayName = "DisplayName";
        private const string Status = "Status";
        private const string Type = "Type";

        /// <summary>
        /// GetUri appends this after a '?', which gives
        /// "/api/ProductionDataUpdateProperty?id={id}"; the {id} placeholder is left unfilled here.
        /// </summary>
        private const string QueryString = "id={id}";

        #region Public Overrides
        public ProductionDataUpdatePropertyResource(string propertyName, string equipment, 
            string status, string type, string displayName)
        {
            // Each value goes into the inherited Dictionary under its key constant. Dictionary.Add
            // throws on a repeated key, so every key must be distinct. Null values are stored as
            // they are.
            Add(PropertyName, propertyName);
            Add(Equipment, equipment);
            Add(DisplayName, displayName);
            Add(Status, status);
            Add(Type, type);
        }        
        #endregion

        /// <summary>
        /// Cache for MetaData; it stays null until the first read of MetaData fills it.
        /// </summary>
        private static DomainObjectMetadata _metaData;
        /// <summary>
        /// Provides the definition of the ProductionDataUpdatePropertyResource resource.
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Every later read returns the same cached object without building it again.
                if (_metaData != null)
                    return _metaData;

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName,
                        "ReturnMessage operations",
                        SupportedOperationMetadata.OperationType.GET,
                        DomainObjectMetadata.BuildClassName(ClassName),
                        GetUri(ClassName, QueryString))
                };

                // The cache is assigned before the properties are added, and the type name
                // recorded for this resource is the CLR full name of this class.
                _metaData = new DomainObjectMetadata(ClassName,
                    typeof(ProductionDataUpdatePropertyResource).FullName, supportedOperations)
                {
                    Description=  "Return Equipment Resource"
                };

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = PropertyName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Name of the property being updated."
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Equipment,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Name of the equipment."
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = DisplayName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Display name of the property."
                });

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Type,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Equipment type(source, choke,...)."
                });

                // Status is published as a string but flagged as an enum whose values come from
                // ProductionDataPropertyUpdateStatusTypes, referenced by full type name. The
                // constructor takes it as a plain string and does not check it against that enum.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Status,
                    IsEnum = true,
                    EnumType = typeof (ProductionDataPropertyUpdateStatusTypes).FullName,
                    ParentName = ClassName,
                    Type = DomainObjectPropertyType.String,
                    Description = "Status of the update action."
                });
  
                return _metaData;
            }
        }

    }
}
