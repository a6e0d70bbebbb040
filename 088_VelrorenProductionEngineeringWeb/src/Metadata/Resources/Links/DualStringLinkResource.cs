/*
 * Builds versioned metadata for a link that advertises a POST operation returning the dual string
 * resource and expecting a DualStringRequestResource body. The version suffix is applied to both
 * the return class name and the ApiId. The record is cached statically on the first read and
 * chained to the base link metadata.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// Dual string link resource class.
    /// </summary>
    public class DualStringLinkResource : BaseLinkResource
    {
        private const string ClassName = "DualStringLink";
        /// <summary>
        /// The suffix is used twice: in the two-argument BuildClassName for the return class, and
        /// appended to ClassName to form ApiId.
        /// </summary>
        private const string Version = "_2019.2";
        protected static DomainObjectMetadata _metaData;


        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // BuildClassName is called unqualified here with a version argument, unlike
                    // the single-argument DomainObjectMetadata.BuildClassName used by the
                    // unversioned links. Reading DualStringResource.MetaData builds that metadata
                    // first if needed.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Post",
                            SupportedOperationMetadata.OperationType.POST,
                            BuildClassName(DualStringResource.MetaData.Name, Version), GetUri(ClassName, null))
                        {
                            // The input type is the request resource's class meta name, so reading
                            // it builds that metadata as well.
                            InputType = Expects.DualStringRequestResource.MetaData.ClassMetaName
                        }

                    };                    
                    // It has no explicit properties because its only a link
                    _metaData = new DomainObjectMetadata(ClassName, typeof(DualStringLinkResource).FullName, operations)
                    {
                        ReturnType = "hydra:Link",
                        Parent = MetaDataBase
                    };
                    // ApiId is assigned after construction and becomes the class name followed
                    // directly by the version suffix.
                    _metaData.ApiId = $"{ClassName}{Version}";
                }
                return _metaData;
            }
        }
    }
}
