/*
 * Describes a group entity metadata type through three read-only handles: Operation, Name and
 * ConstraintType. Each handle is resolved on every access by handing its member name as a string
 * to the inherited GetProperty. Construction and any stored state belong to WebApiType.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiGroupEntity : WebApiType, IWebApiGroupEntity
    {
        /// <summary>
        /// As a const, this value is copied into each use at compile time.
        /// </summary>
        public const string ClassName = "metadata#GroupEntity_2018.1";

        public IWebApiProperty Operation { get { return this.GetProperty("Operation"); } }
        public IWebApiProperty Name { get { return this.GetProperty("Name"); } }
        /// <summary>
        /// The string literal, not the C# member name, decides which property is looked up.
        /// </summary>
        public IWebApiProperty ConstraintType { get { return this.GetProperty("ConstraintType"); } }

        /// <summary>
        /// Adds no state; it only passes its arguments to the base constructor.
        /// </summary>
        public WebApiGroupEntity(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
