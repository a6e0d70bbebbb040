namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a multiplier adder.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiMultiplierAdder : WebApiType, IWebApiMultiplierAdder, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#MultiplierAdder_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiMultiplierAdder"/> class.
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
        public WebApiMultiplierAdder(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the Adder property description.
        /// </summary>
        public IWebApiProperty Adder
        {
            get
            {
                // Adder and Scaler are separate keys. UseAsMultiplier and AdderRateType are
                // separate lookups too, and nothing in this class ties them together.
                return GetProperty("Adder");
            }
        }

        /// <summary>
        /// Gets the Scaler property description.
        /// </summary>
        public IWebApiProperty Scaler
        {
            get
            {
                return GetProperty("Scaler");
            }
        }

        /// <summary>
        /// Gets the UseAsMultiplier property description.
        /// </summary>
        public IWebApiProperty UseAsMultiplier
        {
            get
            {
                // UseAsMultiplier is returned as a description like every other member; this class
                // does not read its value.
                return GetProperty("UseAsMultiplier");
            }
        }

        /// <summary>
        /// Gets the AdderRateType property description.
        /// </summary>
        public IWebApiProperty AdderRateType
        {
            get
            {
                // AdderRateType stands apart from the AddedLiquid, AddedGas and AddedMass keys
                // that follow.
                return GetProperty("AdderRateType");
            }
        }

        /// <summary>
        /// Gets the AddedLiquid property description.
        /// </summary>
        public IWebApiProperty AddedLiquid
        {
            get
            {
                return GetProperty("AddedLiquid");
            }
        }

        /// <summary>
        /// Gets the AddedGas property description.
        /// </summary>
        public IWebApiProperty AddedGas
        {
            get
            {
                return GetProperty("AddedGas");
            }
        }

        /// <summary>
        /// Gets the AddedMass property description.
        /// </summary>
        public IWebApiProperty AddedMass
        {
            get
            {
                // AddedMass is a key of its own here; it is not worked out from AddedLiquid or
                // AddedGas.
                return GetProperty("AddedMass");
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
                // Every getter returns IWebApiProperty, so a misspelled key still compiles.
                return GetProperty("Network");
            }
        }
    }
}
