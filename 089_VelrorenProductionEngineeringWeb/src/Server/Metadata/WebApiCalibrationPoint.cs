/*
 * Exposes a calibration point metadata type as four property handles: Collection, Value, Pressure
 * and Temperature. Each handle is fetched on every read by passing its own name to the inherited
 * GetProperty. The class keeps no fields, so all state and lookup behaviour come from WebApiType.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiCalibrationPoint : WebApiType, IWebApiCalibrationPoint
    {
        /// <summary>
        /// Being const, this string is compiled into each place that uses it, so those places must
        /// be rebuilt after an edit.
        /// </summary>
        public const string ClassName = "metadata#CalibrationPoint_2017.1";

        public IWebApiProperty Collection { get { return this.GetProperty("Collection"); } }
        public IWebApiProperty Value { get { return this.GetProperty("Value"); } }
        public IWebApiProperty Pressure { get { return this.GetProperty("Pressure"); } }
        public IWebApiProperty Temperature { get { return this.GetProperty("Temperature"); } }

        /// <summary>
        /// Forwards all five arguments unchanged to WebApiType.
        /// </summary>
        public WebApiCalibrationPoint(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
