namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a check valve.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiCheckValve : WebApiType, IWebApiCheckValve, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#CheckValve_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiCheckValve"/> class.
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
        public WebApiCheckValve(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the CheckValveSetting property description.
        /// </summary>
        public IWebApiProperty CheckValveSetting
        {
            get
            {
                // CheckValveSetting is the only member of this class that is not among the shared
                // Name, IsActive, WellString, Location and Network keys.
                return GetProperty("CheckValveSetting");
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
                // Network is looked up again on every read, without being cached.
                return GetProperty("Network");
            }
        }
    }
}
