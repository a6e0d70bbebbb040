namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of fluid heat exchanger.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiHeatExchanger : WebApiType, IWebApiHeatExchanger, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#HeatExchanger_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiHeatExchanger"/> class.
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
        public WebApiHeatExchanger(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the DischargePressure property description.
        /// </summary>
        public IWebApiProperty DischargePressure
        {
            get
            {
                // The literal keys here must match the names the type named by ClassName exposes.
                // They are the same strings WebApiGenericEquipment uses for its matching members.
                return GetProperty("DischargePressure");
            }
        }

        /// <summary>
        /// Gets the DischargeTemperature property description.
        /// </summary>
        public IWebApiProperty DischargeTemperature
        {
            get
            {
                return GetProperty("DischargeTemperature");
            }
        }

        /// <summary>
        /// Gets the Duty property description.
        /// </summary>
        public IWebApiProperty Duty
        {
            get
            {
                return GetProperty("Duty");
            }
        }

        /// <summary>
        /// Gets the PressureDrop property description.
        /// </summary>
        public IWebApiProperty PressureDrop
        {
            get
            {
                // This type has no PressureRatio key, unlike WebApiGenericEquipment.
                return GetProperty("PressureDrop");
            }
        }

        /// <summary>
        /// Gets the PressureSpec property description.
        /// </summary>
        public IWebApiProperty PressureSpec
        {
            get
            {
                return GetProperty("PressureSpec");
            }
        }

        /// <summary>
        /// Gets the TemperatureDifferential property description.
        /// </summary>
        public IWebApiProperty TemperatureDifferential
        {
            get
            {
                return GetProperty("TemperatureDifferential");
            }
        }

        /// <summary>
        /// Gets the TemperatureSpec property description.
        /// </summary>
        public IWebApiProperty TemperatureSpec
        {
            get
            {
                // TemperatureSpec is a separate lookup from TemperatureDifferential and
                // DischargeTemperature.
                return GetProperty("TemperatureSpec");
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
                // Network is looked up by name on each read, just like the other members.
                return GetProperty("Network");
            }
        }
    }
}
