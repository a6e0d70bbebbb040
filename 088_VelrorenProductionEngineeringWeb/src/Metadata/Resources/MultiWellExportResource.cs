/*
 * Wraps the outcome of exporting several wells and publishes its schema. The constructor stores
 * the given exported-well entries under the "members" key. The static MetaData property builds a
 * description on first read. That description has one POST operation, whose input is the well
 * export request type, and one list property whose items are described by the exported-well
 * metadata. The built description is kept in a static field and returned on later reads.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Common.Radix;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// Resource to support multiple well export operation.
    /// </summary>
    public class MultiWellExportResource : ResourceBase
    {
        /// <summary>
        /// Static cache shared by all instances; it stays null until MetaData first builds it.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        private const string Members = "members";
        private const string ClassName = "MultiWellExport";

        /// <summary>
        /// Constructor with parameter for list of export result.
        /// </summary>
        /// <param name="exportedResources"></param>
        public MultiWellExportResource(IEnumerable<ExportedWellInfoResource> exportedResources)
        {
            // Stored under the same key that MetaData declares as the list property, so the
            // payload and the schema use one name.
            Add(Members, exportedResources);
        }

        /// <summary>
        /// Creates the multiple well export meta data
        /// </summary>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                    return _metaData;

                // The result type name comes from BuildClassName(ClassName), and the request shape
                // comes from the well export request's own metadata.
                var operations = new[] { new SupportedOperationMetadata(ClassName,
                                                                        "Exports a well",
                                                                        SupportedOperationMetadata.OperationType.POST,
                                                                        DomainObjectMetadata.BuildClassName(ClassName),
                                                                        GetUri(ClassName))
                {InputType = WellExportRequestResource.MetaData.ClassMetaName}
                ,};

                _metaData = new DomainObjectMetadata(ClassName, typeof(MultiWellExportResource).FullName, operations)
                {
                    Description = "Export multiple wells."
                };
                
                // List items are typed by the exported-well metadata's class meta name, and Target
                // names that type by its short type name. ParentName reads _metaData.Name, so this
                // call must run after _metaData is assigned.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = Members,
                    Type = DomainObjectPropertyType.ObjectList,
                    CustomType = ExportedWellInfoResource.MetaData.ClassMetaName,
                    Target = typeof(ExportedWellInfoResource).Name,
                    Description = "List of well names, exported file names and file size in the payload.",
                    ParentName = _metaData.Name
                }, "");
                return _metaData;
            }
        }
    }
}
