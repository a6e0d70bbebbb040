/*
 * Describes the body of an optimizer export request and lets callers build one. The constructor
 * stores the given path under the Url key through ResourceBase.Add. The static MetaData getter
 * builds the schema once, with a string Url and an enum-valued ExportOptions, caches it in
 * _metaData and returns the cached instance on every later read.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using static Velroren.Production.Engineering.Model.StandardDomain.WellOptimizerOperation;
    using Velroren.Production.Engineering.WebApi.Stingray;

    public class OptimizerRequestMessageRequestResource : ResourceBase
    {
        private const string ClassName = "OptimizerRequestMessageRequest";

        public const string Url = "Url";

        public const string ExportOptions = "ExportOptions";

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Only the path is stored, under the same Url key the schema declares; the body has no
        /// ExportOptions entry unless one is added afterwards.
        /// </summary>
        public OptimizerRequestMessageRequestResource([NotNull] string path, ViewTypeEnum viewType)
        {
             Add(Url, path);
        }

        public static DomainObjectMetadata MetaData
        {
            get
            {
                // Already built: return the cached schema so properties are not added twice.
                if (_metaData != null)
                {
                    return _metaData;
                }

                // No operations and no Description are given, so the schema lists only the two
                // fields below.
                _metaData = new DomainObjectMetadata(ClassName, typeof(OptimizerRequestMessageRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = Url,
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "The path to export folder.",
                                          ParentName = ClassName
                                      });

                // ExportOptionsTypes is reached through the static import of
                // WellOptimizerOperation, so EnumType is the full name of a nested type, written
                // with a plus sign between the outer and inner type names.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                      {
                                          Name = ExportOptions,
                                          IsEnum = true,
                                          EnumType = typeof(ExportOptionsTypes).FullName,
                                          Type = DomainObjectPropertyType.STRING,
                                          Description = "optimizer export type.",
                                          ParentName = ClassName
                                      });

                return _metaData;
            }
        }

    }
}
