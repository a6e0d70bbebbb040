/*
 * Presents the zone metadata type as typed property accessors over WebApiType. It holds depth,
 * temperature, pressure and material keys, the three fluid links, and Name, IsActive and Network.
 * Each getter resolves its key through GetProperty on every read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiZone: WebApiType, IWebApiZone
    {
        public const string ClassName = "metadata#Zone_2017.1";
        /// <summary>
        /// DefaultTopDepth and DefaultBottomDepth are separate keys; nothing in this class checks
        /// how their values relate.
        /// </summary>
        public IWebApiProperty DefaultTopDepth => this.GetProperty("DefaultTopDepth");

        public IWebApiProperty DefaultBottomDepth => this.GetProperty("DefaultBottomDepth");

        public IWebApiProperty Temperature => this.GetProperty("Temperature");

        public IWebApiProperty Pressure => this.GetProperty("Pressure");

        public IWebApiProperty Material => this.GetProperty("Material");

        public IWebApiProperty Network => this.GetProperty("Network");

        /// <summary>
        /// The same Associated*Fluid triple appears in WebApiInjector and WebApiUserEquipment.
        /// </summary>
        public IWebApiProperty AssociatedBlackOilFluid => this.GetProperty("AssociatedBlackOilFluid");

        public IWebApiProperty AssociatedCompositionalFluid => this.GetProperty("AssociatedCompositionalFluid");

        public IWebApiProperty AssociatedMFLFluid => this.GetProperty("AssociatedMFLFluid");

        /// <summary>
        /// Name and IsActive match the keys in the equipment classes, but this class has no
        /// WellString or Location key.
        /// </summary>
        public IWebApiProperty Name => this.GetProperty("Name");

        public IWebApiProperty IsActive => this.GetProperty("IsActive");

        /// <summary>
        /// Forwards all arguments to WebApiType unchanged.
        /// </summary>
        public WebApiZone(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
