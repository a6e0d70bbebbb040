/*
 * Wraps a collection of calculated variable entries as a json resource and describes the matching
 * schema. The constructor stores the entries under the CalculatedVariables key. MetaData lazily
 * builds one shared description with a POST operation that takes an empty request, a
 * CalculatedVariables property typed by the entry resource's metadata, and a Warnings property.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Class defining the json for properties of type calculated Variables.
    /// </summary>
    public class CalculatedVariablesResource : ResourceBase
    {
        private const string ClassName = "CalculatedVariables";
        /// <summary>
        /// ClassName and the json key share the value CalculatedVariables but are separate
        /// constants, so changing one leaves the other as it is.
        /// </summary>
        private const string Variables = "CalculatedVariables";

        /// <summary>
        /// Name for links to a calculated variables collection.
        /// </summary>
        public const string VariablesLinkName = "$CalculatedVariables";

        private const string QueryString = "operation=Node?id={id}";

        /// <summary>
        /// Static cache filled on the first MetaData read and shared by every instance.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="variables">CalculatedVariables</param>
        public CalculatedVariablesResource(IEnumerable<CalculatedVariableEntryResource> variables)
        {
            Add(Variables, variables);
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

                var supportedOperations = new[]
                 {
                    new SupportedOperationMetadata(ClassName,  "Gets the calculated variables", SupportedOperationMetadata.OperationType.POST, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                        {
                          // The operation is a POST, and its input is the empty request type
                          // rather than a payload of variables.
                          InputType = EmptyRequestResource.MetaData.ClassMetaName
                        },
                 };

                _metaData = new DomainObjectMetadata(ClassName, typeof(CalculatedVariablesResource).FullName, supportedOperations)
                {
                    Description = "Calculated variable"
                };

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty
                    {
                        Name = Variables,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = CalculatedVariableEntryResource.MetaData.ClassMetaName,
                        Target = typeof(CalculatedVariableEntryResource).Name,
                        Description = "Collection of calculated variables.",
                        ParentName = ClassName
                    }, string.Empty);

                _metaData.AddProperty(
                    new DomainObjectMetadataProperty()
                    {
                        Name = Warnings,
                        Type = DomainObjectPropertyType.Object,
                        CustomType = "http://www.w3.org/2001/XMLSchema#string",
                        Description = "Calculated variables warnings.",
                        ParentName = _metaData.Name
                    }, string.Empty);

                return _metaData;
            }
        }
    }
}
