namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API GeographicSurvey type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiGeographicSurvey : WebApiType, IWebApiGeographicSurvey
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#GeographicSurvey_2017.1";
    
        /// <summary>
        /// Gets the Latitude.
        /// </summary>
        public IWebApiProperty Latitude
        {
            get
            {
                // The Latitude, Longitude and IsVertex keys are also used by
                // WebApiSimpleGeographicSurvey, so both classes must use the same spelling.
                return this.GetProperty("Latitude");
            }
        }

        /// <summary>
        /// Gets the Longitude.
        /// </summary>
        public IWebApiProperty Longitude
        {
            get
            {
                return this.GetProperty("Longitude");
            }
        }

        /// <summary>
        /// Gets the IsVertex.
        /// </summary>
        public IWebApiProperty IsVertex
        {
            get
            {
                return this.GetProperty("IsVertex");
            }
        }

        /// <summary>
        /// Gets the MeasuredDistance.
        /// </summary>
        public IWebApiProperty MeasuredDistance
        {
            get
            {
                // The MeasuredDistance, HorizontalDistance and Elevation keys are shared with both
                // deviation and simple geographic survey types.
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
        /// <see cref="WebApiGeographicSurvey"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiGeographicSurvey(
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
