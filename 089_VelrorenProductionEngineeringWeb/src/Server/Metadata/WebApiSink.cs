/*
 * Wraps sink metadata. Flow-rate and pressure entries are followed by the same Name, IsActive,
 * WellString, Location and Network entries the junction class exposes. Every getter repeats its
 * GetProperty lookup on each read.
 */
using System;
using Velroren.Production.Engineering.WebApiClient;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Newtonsoft.Json.Linq;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiSink : WebApiType, IWebApiSink
    {
        /// <summary>
        /// Const identifier of the metadata class, copied into call sites at compile time.
        /// </summary>
        public const string ClassName = "metadata#Sink_2017.1";

        /// <summary>
        /// The three flow-rate entries and FlowrateType are returned independently. Nothing here
        /// selects which rate applies.
        /// </summary>
        public IWebApiProperty GasFlowRate { get { return GetProperty("GasFlowRate"); } }
        public IWebApiProperty LiquidFlowRate { get { return GetProperty("LiquidFlowRate"); } }
        public IWebApiProperty MassFlowRate { get { return GetProperty("MassFlowRate"); } }
        public IWebApiProperty Pressure { get { return GetProperty("Pressure"); } }
        public IWebApiProperty FlowrateType { get { return GetProperty("FlowrateType"); } }
        public IWebApiProperty Name { get { return GetProperty("Name"); } }
        public IWebApiProperty IsActive { get { return GetProperty("IsActive"); } }
        public IWebApiProperty WellString { get { return GetProperty("WellString"); } }
        public IWebApiProperty Location { get { return GetProperty("Location"); } }
        public IWebApiProperty Network { get { return GetProperty("Network"); } }

        /// <summary>
        /// Passes every argument straight to WebApiType, and the body adds nothing.
        /// </summary>
        public WebApiSink(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
