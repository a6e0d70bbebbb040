/*
 * Builds, once, the schema metadata for the DualStringRequest request body: two array properties,
 * Pairs and UnPairs, whose items take their type from the NodeBaseClassResource metadata, and one
 * Boolean property, ResetAll. The first read of MetaData fills a class-own static cache and later
 * reads return that same object. Because of this, the three properties are added only on the build
 * pass and are never duplicated. Building this metadata also forces NodeBaseClassResource.MetaData
 * to be built. OperationApplyResultsLinkResource reads this object's ClassMetaName as the input
 * type of its POST operation.
 */
using System.Linq;

using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    public class DualStringRequestResource : ResourceBase
    {

        // The name of the class
        private const string ClassName = "DualStringRequest";

        // parameter list
        public const string Pairs = "Pairs";
        /// <summary>
        /// These names are public, so code outside the class can refer to the same property names
        /// the schema uses; each one is passed as Name to AddProperty below.
        /// </summary>
        public const string UnPairs = "UnPairs";
        public const string ResetAll = "ResetAll";
        /// <summary>
        /// This value is appended to ClassName to form the ApiId, giving
        /// "DualStringRequest_2019.2".
        /// </summary>
        private const string Version = "_2019.2";

        // The parent metadata will be initialzied when refering any property in this
        // class. The parent metadata is initialized after its first use.
        protected new static DomainObjectMetadata _metaData;

        /// <summary>
        /// The null check is the only guard, so the object built on the first read is the one every
        /// later caller gets.
        /// </summary>
        public static new DomainObjectMetadata MetaData {
            get {
                if (_metaData != null) {
                    return _metaData;
                }

                _metaData = new DomainObjectMetadata(DualStringRequestResource.ClassName, typeof(DualStringRequestResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                _metaData.ApiId = $"{ClassName}{Version}";
                // Both array properties take their item type from NodeBaseClassResource's
                // ClassMetaName. Target names this resource class, and ParentName ties each
                // property to DualStringRequest.
                _metaData.AddProperty(new DomainObjectMetadataProperty {
                    Name = DualStringRequestResource.Pairs,
                    Type = DomainObjectPropertyType.Array,
                    CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                    Target = typeof(DualStringRequestResource).Name,
                    Description = "list of objects.",
                    ParentName = DualStringRequestResource.ClassName
                }, "");

                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = DualStringRequestResource.UnPairs,
                    Type = DomainObjectPropertyType.Array,
                    CustomType = NodeBaseClassResource.MetaData.ClassMetaName,
                    Target = typeof(DualStringRequestResource).Name,
                    Description = "list of objects.",
                    ParentName = DualStringRequestResource.ClassName
                }, "");

                // ResetAll is a plain Boolean, so unlike the two arrays it sets no CustomType.
                _metaData.AddProperty(new DomainObjectMetadataProperty
                {
                    Name = DualStringRequestResource.ResetAll,
                    ParentName = DualStringRequestResource.ClassName,
                    Type = DomainObjectPropertyType.Boolean,
                    Target = typeof(DualStringRequestResource).Name,
                    Description = "Whether or not to remove all dual strings"
                }, "");
                return _metaData;
            }
        }
    }
}
