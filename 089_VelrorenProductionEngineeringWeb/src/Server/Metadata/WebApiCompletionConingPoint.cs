namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API CompletionConingPoint type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiCompletionConingPoint : WebApiType, IWebApiCompletionConingPoint
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#CompletionConingPoint_2017.1";
    
        /// <summary>
        /// Gets the FluidLink.
        /// </summary>
        public IWebApiProperty FluidLink
        {
            get
            {
                // The key string must match the property name exactly, because lookup is by this
                // literal string.
                return this.GetProperty("FluidLink");
            }
        }

        /// <summary>
        /// Gets the LiquidFlowRate.
        /// </summary>
        public IWebApiProperty LiquidFlowRate
        {
            get
            {
                return this.GetProperty("LiquidFlowRate");
            }
        }

        /// <summary>
        /// Gets the GOR.
        /// </summary>
        public IWebApiProperty GOR
        {
            get
            {
                // "GOR" is used as it stands, in upper case, both as the property name and as the
                // key.
                return this.GetProperty("GOR");
            }
        }

        /// <summary>
        /// Gets the WaterCut.
        /// </summary>
        public IWebApiProperty WaterCut
        {
            get
            {
                return this.GetProperty("WaterCut");
            }
        }


         /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="WebApiCompletionConingPoint"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiCompletionConingPoint(
            ITypeStore typeStore,
            IRdfTriples globalMetadata,
            Uri absoluteNodeType,
            Uri id,
            DiscriminatedValueTag tag) 
            : 
                           base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }
    }
}
