/*
 * Exposes a viscosity point metadata type through three handles: BlackOilFluid, Temperature and
 * Viscosity. Each handle is looked up by its own name via the inherited GetProperty on every read.
 * The class keeps no state beyond what WebApiType receives from the constructor.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class WebApiViscosityPoint : WebApiType, IWebApiViscosityPoint
    {
        public const string ClassName = "metadata#ViscosityPoint_2017.1";

        /// <summary>
        /// Because each getter calls GetProperty afresh, reading a handle twice performs two
        /// lookups.
        /// </summary>
        public IWebApiProperty BlackOilFluid { get { return this.GetProperty("BlackOilFluid"); } }
        public IWebApiProperty Temperature { get { return this.GetProperty("Temperature"); } }
        public IWebApiProperty Viscosity { get { return this.GetProperty("Viscosity"); } }

        /// <summary>
        /// Only forwards its arguments to the base.
        /// </summary>
        public WebApiViscosityPoint(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
