/*
 * Builds versioned metadata for a link that advertises a GET operation returning the IPR points
 * resource. The metadata is cached statically on the first read, chained to the base link record,
 * and gets an ApiId made from the class name plus the public Version suffix.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Links
{
    /// <summary>
    /// IPR points link resource class.
    /// </summary>
    public class IprPointsLinkResource : BaseLinkResource
    {
        private const string ClassName = "IprPointsLink";
        /// <summary>
        /// Version to be used for defined chart single point name functionality.
        /// </summary>
        public const string Version = "_2017.3";
        private static DomainObjectMetadata _metaData;


        /// <summary>
        /// Gets the metadata.
        /// </summary>
        public static new DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData == null)
                {
                    // This is the only GET link shown here. The return class is derived from
                    // IprPointsResource.MetaData.Name, which builds that metadata first if needed.
                    // No query string is passed.
                    var operations = new[]
                    {
                        new SupportedOperationMetadata(
                            ClassName, "Get",SupportedOperationMetadata.OperationType.GET,
                            DomainObjectMetadata.BuildClassName(IprPointsResource.MetaData.Name),
                            GetUri(ClassName, null))
                    };

                    // Unlike the conversion links, this record carries no placeholder query
                    // template.
                    _metaData = new DomainObjectMetadata(ClassName, typeof(IprPointsLinkResource).FullName, operations)
                    {
                        ReturnType = "hydra:Link",
                        Parent = MetaDataBase
                    };
                    // ApiId is the class name followed directly by Version. The return class name
                    // does not include the suffix, because the single-argument BuildClassName is
                    // used.
                    _metaData.ApiId = $"{ClassName}{Version}";
                }
                return _metaData;
            }
        }
    }
}
