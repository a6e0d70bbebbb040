namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a multiphase booster.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiMultiphaseBooster : WebApiType, IWebApiMultiphaseBooster, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#MultiphaseBooster_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiMultiphaseBooster"/> class.
        /// </summary>
        /// <param name="typeStore">
        /// The type store.
        /// </param>
        /// <param name="globalMetadata">
        /// The global metadata.
        /// </param>
        /// <param name="absoluteNodeType">
        /// The absolute node type.
        /// </param>
        /// <param name="id">
        /// The id.
        /// </param>
        [ExcludeFromCodeCoverage]
        public WebApiMultiphaseBooster(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the Power property description.
        /// </summary>
        public IWebApiProperty Power
        {
            get
            {
                // Power, Pressure, PressureDifferential and PressureRatio are four independent
                // lookups; this class does not pick one of them.
                return GetProperty("Power");
            }
        }

        /// <summary>
        /// Gets the Pressure property description.
        /// </summary>
        public IWebApiProperty Pressure
        {
            get
            {
                return GetProperty("Pressure");
            }
        }

        /// <summary>
        /// Gets the PressureDifferential property description.
        /// </summary>
        public IWebApiProperty PressureDifferential
        {
            get
            {
                // PressureDifferential is spelled differently from the PressureDrop key the
                // exchanger types use, so the two cannot be swapped.
                return GetProperty("PressureDifferential");
            }
        }

        /// <summary>
        /// Gets the PressureRatio property description.
        /// </summary>
        public IWebApiProperty PressureRatio
        {
            get
            {
                return GetProperty("PressureRatio");
            }
        }

        /// <summary>
        /// Gets the SelectedParameterBag property description.
        /// </summary>
        public IWebApiProperty SelectedParameterBag
        {
            get
            {
                // SelectedParameterBag returns only the description of that property, fetched
                // under its own name.
                return GetProperty("SelectedParameterBag");
            }
        }

        /// <summary>
        /// Gets the Name property description.
        /// </summary>
        public IWebApiProperty Name
        {
            get
            {
                return GetProperty("Name");
            }
        }

        /// <summary>
        /// Gets the IsActive property description.
        /// </summary>
        public IWebApiProperty IsActive
        {
            get
            {
                return GetProperty("IsActive");
            }
        }

        /// <summary>
        /// Gets the WellString property description.
        /// </summary>
        public IWebApiProperty WellString
        {
            get
            {
                return GetProperty("WellString");
            }
        }

        /// <summary>
        /// Gets the Location property description.
        /// </summary>
        public IWebApiProperty Location
        {
            get
            {
                return GetProperty("Location");
            }
        }

        /// <summary>
        /// Gets the Network property description.
        /// </summary>
        public IWebApiProperty Network
        {
            get
            {
                // The common members at the end use the same keys as in the other equipment types.
                return GetProperty("Network");
            }
        }
    }
}
