namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
    using global::System;
    using global::System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.WebApiClient.Server.TypeSystemImpl;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public.TypeSystem;

    /// <summary>
    /// Defines properties of a particular rate constraint item associated with a rate constraint output.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class WebApiRateConstraintItem : WebApiType, IWebApiRateConstraintItem, IWebApiType
    {
        //------------------------------------------------------------ Constants
        
        /// <summary>
        /// The type system URI for the stored JSON type.
        /// </summary>
        public const string ClassName = "metadata#RateConstraintItem_2017.1";

        //--------------------------------------------------------- Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiRateConstraintItem"/> class.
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
        public WebApiRateConstraintItem(ITypeStore typeStore, IRdfTriples globalMetadata, Uri absoluteNodeType, Uri id, DiscriminatedValueTag tag)
            : base(typeStore, globalMetadata, absoluteNodeType, id, tag)
        {
        }

        //------------------------------------------------------------- Properties

        /// <summary>
        /// Gets the Operation property description.
        /// </summary>
        public IWebApiProperty Operation
        {
            get
            {
                // The string literal, not the C# member name, is the key passed to GetProperty, so
                // renaming this property leaves the lookup unchanged while editing the literal
                // changes which property is looked up.
                return GetProperty("Operation");
            }
        }

        /// <summary>
        /// Gets the BoundaryNode property description.
        /// </summary>
        public IWebApiProperty BoundaryNode
        {
            get
            {
                // The getter keeps no result, so every read calls GetProperty again.
                return GetProperty("BoundaryNode");
            }
        }

        /// <summary>
        /// Gets the OilFlowRate property description.
        /// </summary>
        public IWebApiProperty OilFlowRate
        {
            get
            {
                return GetProperty("OilFlowRate");
            }
        }

        /// <summary>
        /// Gets the WaterFlowRate property description.
        /// </summary>
        public IWebApiProperty WaterFlowRate
        {
            get
            {
                return GetProperty("WaterFlowRate");
            }
        }

        /// <summary>
        /// Gets the GasFlowRate property description.
        /// </summary>
        public IWebApiProperty GasFlowRate
        {
            get
            {
                return GetProperty("GasFlowRate");
            }
        }

        /// <summary>
        /// Gets the LiquidFlowRate property description.
        /// </summary>
        public IWebApiProperty LiquidFlowRate
        {
            get
            {
                // LiquidFlowRate, OilFlowRate, WaterFlowRate, GasFlowRate and MassFlowRate are
                // each looked up under their own name; none is derived from another here.
                return GetProperty("LiquidFlowRate");
            }
        }

        /// <summary>
        /// Gets the MassFlowRate property description.
        /// </summary>
        public IWebApiProperty MassFlowRate
        {
            get
            {
                return GetProperty("MassFlowRate");
            }
        }

        /// <summary>
        /// Gets the ConstraintName property description.
        /// </summary>
        public IWebApiProperty ConstraintName
        {
            get
            {
                // ConstraintName and Name are looked up under two separate keys, so the two
                // members return separate descriptions.
                return GetProperty("ConstraintName");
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
    }
}
