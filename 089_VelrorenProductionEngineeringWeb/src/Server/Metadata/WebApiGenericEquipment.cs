namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a generic equipment.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiGenericEquipment : WebApiType, IWebApiGenericEquipment, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#GenericEquipment_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiGenericEquipment"/> class.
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
        public WebApiGenericEquipment(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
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
                // This class has the same key strings as WebApiHeatExchanger for the discharge,
                // duty, drop and spec members, plus PressureRatio and Route.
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
                return GetProperty("PressureDrop");
            }
        }

        /// <summary>
        /// Gets the PressureRatio property description.
        /// </summary>
        public IWebApiProperty PressureRatio
        {
            get
            {
                // PressureRatio and PressureDrop are separate keys, and nothing here works one out
                // from the other.
                return GetProperty("PressureRatio");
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
        /// Gets the Route property description.
        /// </summary>
        public IWebApiProperty Route
        {
            get
            {
                // Route is a key of this type only; WebApiHeatExchanger has no matching member.
                return GetProperty("Route");
            }
        }

        /// <summary>
        /// Gets the TemperatureDifferential property description.
        /// </summary>
        public IWebApiProperty TemperatureDifferential
        {
            get
            {
                // TemperatureDifferential and TemperatureSpec are fetched separately, as are
                // PressureDrop and PressureSpec.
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
                // Each read calls GetProperty again, with no state held in this class beyond what
                // the base constructor receives.
                return GetProperty("Network");
            }
        }
    }
}
