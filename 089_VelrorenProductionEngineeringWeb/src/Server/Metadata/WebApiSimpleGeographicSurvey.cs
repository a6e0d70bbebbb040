namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Web API SimpleGeographicSurvey type.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiSimpleGeographicSurvey : WebApiType, IWebApiSimpleGeographicSurvey
    {
        /// <summary>
        /// The local class name.
        /// </summary>
        public new const string ClassName = "metadata#SimpleGeographicSurvey_2017.1";
    
        /// <summary>
        /// Gets the Flowline.
        /// </summary>
        public IWebApiProperty Flowline
        {
            get
            {
                // This type combines the Flowline and distance keys of WebApiBasicDeviationSurvey
                // with the coordinate keys of WebApiGeographicSurvey. Keep the spellings in step
                // with both.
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
        /// Gets the Latitude.
        /// </summary>
        public IWebApiProperty Latitude
        {
            get
            {
                // The coordinate keys must match those in WebApiGeographicSurvey exactly.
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
                // The key string must match the property name exactly.
                return this.GetProperty("IsVertex");
            }
        }


         /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="WebApiSimpleGeographicSurvey"/> class.
        /// </summary>
        /// <param name="typeStore">The type store.</param>
        /// <param name="globalMetadata">Global metadata in which this
        /// value is defined.</param>
        /// <param name="absoluteNodeType">Absolute first node type.</param>
        /// <param name="id">The instance URI.</param>
        /// <param name="tag">The web API tag of this type.</param>
        public WebApiSimpleGeographicSurvey(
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
