/*
 * Exposes the Name, Description and Workspace keys of the study metadata type, each fetched
 * through the inherited GetProperty whenever it is read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiStudy: WebApiType, IWebApiStudy
    {
        public const string ClassName = "metadata#Study_2017.1";
        public IWebApiProperty Name => this.GetProperty("Name");

        public IWebApiProperty Description => this.GetProperty("Description");

        public IWebApiProperty Workspace => this.GetProperty("Workspace");

        /// <summary>
        /// Passes every argument straight to WebApiType.
        /// </summary>
        public WebApiStudy(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
