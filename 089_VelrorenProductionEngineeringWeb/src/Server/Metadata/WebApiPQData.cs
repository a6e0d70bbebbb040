/*
 * Wraps the PQ data metadata type as typed property accessors over WebApiType. It holds a link
 * key, three flow-rate keys and a pressure key. Each getter looks its key up through GetProperty
 * on every read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiPQData: WebApiType, IWebApiPQData
    {
        public const string ClassName = "metadata#PQData_2017.1";
        /// <summary>
        /// Returns the property descriptor keyed "PQCurve" as an IWebApiProperty, not a
        /// WebApiPQCurve instance.
        /// </summary>
        public IWebApiProperty PQCurve => this.GetProperty("PQCurve");

        public IWebApiProperty GasFlowRate => this.GetProperty("GasFlowRate");

        public IWebApiProperty LiquidFlowRate => this.GetProperty("LiquidFlowRate");

        public IWebApiProperty MassFlowRate => this.GetProperty("MassFlowRate");

        public IWebApiProperty Pressure => this.GetProperty("Pressure");

        public WebApiPQData(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
