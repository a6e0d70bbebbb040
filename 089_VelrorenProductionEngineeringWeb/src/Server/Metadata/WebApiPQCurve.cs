/*
 * Exposes the single FlowRateType key of the PQ curve metadata type through GetProperty on
 * WebApiType.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiPQCurve: WebApiType, IWebApiPQCurve
    {
        public const string ClassName = "metadata#PQCurve_2017.1";
        /// <summary>
        /// Note the capital R, which differs from the "FlowrateType" key in WebApiInjector.
        /// </summary>
        public IWebApiProperty FlowRateType => this.GetProperty("FlowRateType");

        public WebApiPQCurve(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
