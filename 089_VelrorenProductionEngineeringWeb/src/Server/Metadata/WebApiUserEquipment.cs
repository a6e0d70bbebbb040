/*
 * Maps the user equipment metadata type onto typed accessors over WebApiType. Three UserEquipment*
 * keys are specific to it, and the rest match keys in WebApiInjector. Each getter resolves its key
 * through GetProperty on every read.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;
using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;

namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    [ExcludeFromCodeCoverage]
    internal class WebApiUserEquipment: WebApiType, IWebApiUserEquipment
    {
        public const string ClassName = "metadata#UserEquipment_2017.1";
        /// <summary>
        /// The three UserEquipment* keys are the only ones here that WebApiInjector does not also
        /// carry.
        /// </summary>
        public IWebApiProperty UserEquipmentType => this.GetProperty("UserEquipmentType");

        public IWebApiProperty UserEquipmentSource => this.GetProperty("UserEquipmentSource");

        public IWebApiProperty UserEquipmentEntryPoint => this.GetProperty("UserEquipmentEntryPoint");

        /// <summary>
        /// The same Associated*Fluid triple appears in WebApiInjector and WebApiZone.
        /// </summary>
        public IWebApiProperty AssociatedBlackOilFluid => this.GetProperty("AssociatedBlackOilFluid");

        public IWebApiProperty AssociatedCompositionalFluid => this.GetProperty("AssociatedCompositionalFluid");

        public IWebApiProperty AssociatedMFLFluid => this.GetProperty("AssociatedMFLFluid");

        /// <summary>
        /// Name through Network appear in the same order as the last five keys of WebApiInjector.
        /// </summary>
        public IWebApiProperty Name => this.GetProperty("Name");

        public IWebApiProperty IsActive => this.GetProperty("IsActive");

        public IWebApiProperty WellString => this.GetProperty("WellString");

        public IWebApiProperty Location => this.GetProperty("Location");

        public IWebApiProperty Network => this.GetProperty("Network");

        /// <summary>
        /// Forwards its arguments to WebApiType unchanged.
        /// </summary>
        public WebApiUserEquipment(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DataModels.Public.DiscriminatedValueTag tag) : base(typeStore, globalMetadata, absoluteNodeType, id, tag) {}
    }
}
