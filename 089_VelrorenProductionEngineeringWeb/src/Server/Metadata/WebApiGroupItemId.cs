/*
 * Models the metadata type for a group item id with two handles, GroupEntity and Value. Both are
 * obtained by name from the inherited GetProperty each time they are read. Setup and state come
 * from WebApiType through the constructor.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiGroupItemId : WebApiType, IWebApiGroupItemId
    {
        public const string ClassName = "metadata#GroupItemId_2018.1";

        /// <summary>
        /// Renaming this member alone leaves the looked-up name "GroupEntity" unchanged.
        /// </summary>
        public IWebApiProperty GroupEntity { get { return this.GetProperty("GroupEntity"); } }
        public IWebApiProperty Value { get { return this.GetProperty("Value"); } }

        /// <summary>
        /// Passes everything through to WebApiType.
        /// </summary>
        public WebApiGroupItemId(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
