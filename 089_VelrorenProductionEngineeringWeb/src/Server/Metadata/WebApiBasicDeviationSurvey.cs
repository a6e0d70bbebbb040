namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API BasicDeviationSurvey type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiBasicDeviationSurvey : WebApiType, IWebApiBasicDeviationSurvey
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#BasicDeviationSurvey_2017.1";
    
        /// <summary>
        /// Gets the Flowline.
        /// </summary>
        public IWebApiProperty Flowline
        {
            get
            {
                // The Flowline key is shared with WebApiSimpleGeographicSurvey. This type has no
                // Latitude, Longitude or IsVertex getters.
                return this.GetProperty("Flowline");
            }
        }

        /// <summary>
        /// Gets the MeasuredDistance.
        /// </summary>
        public IWebApiProperty MeasuredDistance
        {
            get
            {
                // The key must stay identical to the same getter in the geographic survey types.
                return this.GetProperty("MeasuredDistance");
            }
        }

        /// <summary>
        /// Gets the HorizontalDistance.
        /// </summary>
        public IWebApiProperty HorizontalDistance
        {
            get
            {
                return this.GetProperty("HorizontalDistance");
            }
        }

        /// <summary>
        /// Gets the Elevation.
        /// </summary>
        public IWebApiProperty Elevation
        {
            get
            {
                return this.GetProperty("Elevation");
            }
        }


         /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="WebApiBasicDeviationSurvey"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiBasicDeviationSurvey(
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
