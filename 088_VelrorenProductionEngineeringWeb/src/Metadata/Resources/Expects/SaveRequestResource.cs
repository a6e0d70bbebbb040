/*
 * Describes the body of a save request and lets callers build one. The constructor puts the file
 * path under Url and the view type under ViewType through ResourceBase.Add, the same keys the
 * schema declares. MetaData builds the schema on first read, with Url as a string and ViewType as
 * a string limited to ViewTypeEnum values, caches it in _metaData and returns that instance on
 * later reads.
 */
namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    using System.Linq;

    using JetBrains.Annotations;

    using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
    using Velroren.Production.Engineering.WebApi.Stingray;

    public class SaveRequestResource : ResourceBase
    {
        private const string ClassName = "SaveRequest";

        public const string Url = "Url";
        public const string ViewType = "ViewType";

        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The keys match the property names in MetaData, so a body built here fits the published
        /// schema; the view type is passed as the enum value itself.
        /// </summary>
        public SaveRequestResource([NotNull] string path, ViewTypeEnum viewType)
        {
            Add(Url, path);
            Add(ViewType, viewType);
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

                _metaData = new DomainObjectMetadata(ClassName, typeof(SaveRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                _metaData.AddProperty(
                                          new DomainObjectMetadataProperty
                                              {
                                                  Name = Url,
                                                  Type = DomainObjectPropertyType.STRING,
                                                  Description = "The path to pips file.",
                                                  ParentName = ClassName
                                              });

                // Declared as a string with IsEnum set and EnumType naming ViewTypeEnum, while the
                // constructor passes the enum value.
                _metaData.AddProperty(
                                      new DomainObjectMetadataProperty
                                          {
                                              Name = ViewType,
                                              IsEnum = true,
                                              EnumType = typeof(ViewTypeEnum).FullName,
                                              Type = DomainObjectPropertyType.STRING,
                                              Description = "The view type(Network/well)",
                                              ParentName = ClassName
                                          });

                return _metaData;
            }
        }
    }
}
