/*
 * Wraps the wells produced by a multiple-well import and publishes the matching schema. The
 * constructor stores the imported well heads under the "members" key. On first read, the static
 * MetaData property builds a description with one POST operation, whose input is the well import
 * request type, plus a "members" list property. Later reads return the cached description from the
 * static field.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Resource to support multiple well import operation.
    /// </summary>
    public class MultiWellImportResource : ResourceBase
    {
        /// <summary>
        /// Cached description; it stays null until the first MetaData read.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string Members = "members";
        private const string ClassName = "MultiWellImport";

        /// <summary>
        /// Constructor with parameter for list of imported wells.
        /// </summary>
        /// <param name="importedWells"></param>
        public MultiWellImportResource(IEnumerable<WellHead> importedWells)
        {
            // The key matches the list property declared in MetaData, so clients find the wells
            // under "members".
            Add(Members, importedWells);
        }

        /// <summary>
        /// Creates the multiple well import meta data
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Once the description is built, the same instance is returned instead of a new
                // one.
                if (_metaData != null)
                    return _metaData;

                var operations = new[] { new SupportedOperationMetadata(ClassName,
                                                                        "Imports multiple wells",
                                                                        SupportedOperationMetadata.OperationType.POST,
                                                                        DomainObjectMetadata.BuildClassName(ClassName),
                                                                        GetUri(ClassName))
                {InputType = WellImportRequestResource.MetaData.ClassMetaName}
                ,};

                _metaData = new DomainObjectMetadata(ClassName, typeof(MultiWellImportResource).FullName, operations)
                {
                    Description = "Import multiple wells."
                };

                // List items are described by the NodeBase metadata rather than a well-specific
                // type. ParentName uses ClassName directly.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Members,
                    Type = DomainObjectPropertyType.ObjectList,
                    CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                    Target = typeof(MultiWellImportResource).Name,
                    Description = "list of objects.",
                    ParentName = ClassName
                }, "");
                return _metaData;
            }
        }
    }
}
