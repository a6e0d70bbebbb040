namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a flow control valve.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiFlowControlValve : WebApiType, IWebApiFlowControlValve, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#FlowControlValve_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiFlowControlValve"/> class.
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
        public WebApiFlowControlValve(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the SubCriticalEquation property description.
        /// </summary>
        public IWebApiProperty SubCriticalEquation
        {
            get
            {
                // Each getter passes exactly its own member name to GetProperty. A new member
                // should follow the same pattern so that the member name and the key stay in step.
                return GetProperty("SubCriticalEquation");
            }
        }

        /// <summary>
        /// Gets the EquivalentChokeArea property description.
        /// </summary>
        public IWebApiProperty EquivalentChokeArea
        {
            get
            {
                return GetProperty("EquivalentChokeArea");
            }
        }

        /// <summary>
        /// Gets the GasFlowCoefficient property description.
        /// </summary>
        public IWebApiProperty GasFlowCoefficient
        {
            get
            {
                return GetProperty("GasFlowCoefficient");
            }
        }

        /// <summary>
        /// Gets the IsGeneric property description.
        /// </summary>
        public IWebApiProperty IsGeneric
        {
            get
            {
                return GetProperty("IsGeneric");
            }
        }

        /// <summary>
        /// Gets the LiquidFlowCoefficient property description.
        /// </summary>
        public IWebApiProperty LiquidFlowCoefficient
        {
            get
            {
                return GetProperty("LiquidFlowCoefficient");
            }
        }

        /// <summary>
        /// Gets the MaxFlowRateType property description.
        /// </summary>
        public IWebApiProperty MaxFlowRateType
        {
            get
            {
                // MaxFlowRateType is a separate key from the four MaxXxxFlowThroughValve keys
                // below, and nothing here links their values.
                return GetProperty("MaxFlowRateType");
            }
        }

        /// <summary>
        /// Gets the MaxGasFlowThroughValve property description.
        /// </summary>
        public IWebApiProperty MaxGasFlowThroughValve
        {
            get
            {
                return GetProperty("MaxGasFlowThroughValve");
            }
        }

        /// <summary>
        /// Gets the MaxLiquidFlowThroughValve property description.
        /// </summary>
        public IWebApiProperty MaxLiquidFlowThroughValve
        {
            get
            {
                return GetProperty("MaxLiquidFlowThroughValve");
            }
        }

        /// <summary>
        /// Gets the MaxWaterFlowThroughValve property description.
        /// </summary>
        public IWebApiProperty MaxWaterFlowThroughValve
        {
            get
            {
                return GetProperty("MaxWaterFlowThroughValve");
            }
        }

        /// <summary>
        /// Gets the MaxMassFlowThroughValve property description.
        /// </summary>
        public IWebApiProperty MaxMassFlowThroughValve
        {
            get
            {
                return GetProperty("MaxMassFlowThroughValve");
            }
        }

        /// <summary>
        /// Gets the NumberOfPorts property description.
        /// </summary>
        public IWebApiProperty NumberOfPorts
        {
            get
            {
                // NumberOfPorts and PortDiameter are fetched independently; any check that they
                // agree happens outside this class.
                return GetProperty("NumberOfPorts");
            }
        }

        /// <summary>
        /// Gets the PortDiameter property description.
        /// </summary>
        public IWebApiProperty PortDiameter
        {
            get
            {
                return GetProperty("PortDiameter");
            }
        }

        /// <summary>
        /// Gets the PressureDropRatio property description.
        /// </summary>
        public IWebApiProperty PressureDropRatio
        {
            get
            {
                return GetProperty("PressureDropRatio");
            }
        }

        /// <summary>
        /// Gets the GenericValveOption property description.
        /// </summary>
        public IWebApiProperty GenericValveOption
        {
            get
            {
                return GetProperty("GenericValveOption");
            }
        }

        /// <summary>
        /// Gets the CalculateCriticalPressureRatio property description.
        /// </summary>
        public IWebApiProperty CalculateCriticalPressureRatio
        {
            get
            {
                // CalculateCriticalPressureRatio and CriticalPressureRatio are two separate
                // lookups, and this class does not make one depend on the other.
                return GetProperty("CalculateCriticalPressureRatio");
            }
        }

        /// <summary>
        /// Gets the CriticalPressureRatio property description.
        /// </summary>
        public IWebApiProperty CriticalPressureRatio
        {
            get
            {
                return GetProperty("CriticalPressureRatio");
            }
        }

        /// <summary>
        /// Gets the ValveCatalogData property description.
        /// </summary>
        public IWebApiProperty ValveCatalogData
        {
            get
            {
                // The getter returns only the description of ValveCatalogData, not catalog
                // content.
                return GetProperty("ValveCatalogData");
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
                // The keys shared with the other types (Name, IsActive, WellString, Location,
                // Network) are spelled the same in every file here; a change in one file is not
                // carried to the others.
                return GetProperty("Network");
            }
        }
    }
}
