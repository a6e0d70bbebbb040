using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;
using System.Linq;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources.Expects
{
    /// <summary>
    /// WebApiBoundaryPairsResource resource.
    /// </summary>
    /// <remarks>
    /// Resource for AddOperation entry point.
    /// </remarks>
    public class WebApiBoundaryPairsResource : ResourceBase
    {
        // Private constants
        private const string ClassName = "WebApiBoundaryPairs";

        // Properties
        /// <summary>
        /// Gets the UsePqCurve
        /// </summary>
        /// <value>
        /// The UsePqCurve
        /// </value>
        public const string UsePqCurve = "UsePQCurve";

        /// <summary>
        /// Gets the UseGasRatio
        /// </summary>
        /// <value>
        /// The UseGasRatio
        /// </value>
        public const string UseGasRatio = "UseGasRatio";

        /// <summary>
        /// Gets the UseWaterRatio
        /// </summary>
        /// <value>
        /// The UseWaterRatio
        /// </value>
        public const string UseWaterRatio = "UseWaterRatio";

        /// <summary>
        /// Gets the IsSurfaceCondition
        /// </summary>
        /// <value>
        /// The IsSurfaceCondition
        /// </value>
        public const string IsSurfaceCondition = "IsSurfaceCondition";

        /// <summary>
        /// Gets the Temperature
        /// </summary>
        /// <value>
        /// The Temperature
        /// </value>
        public const string Temperature = "Temperature";

        /// <summary>
        /// Gets the Pressure
        /// </summary>
        /// <value>
        /// The Pressure
        /// </value>
        public const string Pressure = "Pressure";

        /// <summary>
        /// Gets the GasFlowRate
        /// </summary>
        /// <value>
        /// The GasFlowRate
        /// </value>
        public const string GasFlowRate = "GasFlowRate";

        /// <summary>
        /// Gets the LiquidFlowRate
        /// </summary>
        /// <value>
        /// The LiquidFlowRate
        /// </value>
        public const string LiquidFlowRate = "LiquidFlowRate";

        /// <summary>
        /// Gets the MassFlowRate
        /// </summary>
        /// <value>
        /// The MassFlowRate
        /// </value>
        public const string MassFlowRate = "MassFlowRate";

        /// <summary>
        /// Gets the Gor
        /// </summary>
        /// <value>
        /// The Gor
        /// </value>
        public const string Gor = "GOR";

        /// <summary>
        /// Gets the Ogr
        /// </summary>
        /// <value>
        /// The Ogr
        /// </value>
        public const string Ogr = "OGR";

        /// <summary>
        /// Gets the Glr
        /// </summary>
        /// <value>
        /// The Glr
        /// </value>
        public const string Glr = "GLR";

        /// <summary>
        /// Gets the Lgr
        /// </summary>
        /// <value>
        /// The Lgr
        /// </value>
        public const string Lgr = "LGR";

        /// <summary>
        /// Gets the WaterCut
        /// </summary>
        /// <value>
        /// The WaterCut
        /// </value>
        public const string WaterCut = "WaterCut";

        /// <summary>
        /// Gets the Gwr
        /// </summary>
        /// <value>
        /// The Gwr
        /// </value>
        public const string Gwr = "GWR";

        /// <summary>
        /// Gets the Wgr
        /// </summary>
        /// <value>
        /// The Wgr
        /// </value>
        public const string Wgr = "WGR";

        /// <summary>
        /// Gets the FlowRateType
        /// </summary>
        /// <value>
        /// The FlowRateType
        /// </value>
        public const string FlowRateType = "FlowRateType";

        /// <summary>
        /// Gets the CompletionName
        /// </summary>
        /// <value>
        /// The CompletionName
        /// </value>
        public const string CompletionName = "CompletionName";

        /// <summary>
        /// Gets the IsBottomCompletion
        /// </summary>
        /// <value>
        /// The IsBottomCompletion
        /// </value>
        public const string IsBottomCompletion = "IsBottomCompletion";

        /// <summary>
        /// Gets the Node id
        /// </summary>
        /// <value>
        /// The boundary
        /// </value>
        public const string BoundaryNode = "BoundaryNode";

        /// <summary>
        /// Gets the Operation id
        /// </summary>
        /// <value>
        /// The boundary
        /// </value>
        public const string Operation = "Operation";

        // Private fields
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebApiBoundaryPairsResource"/> class.
        /// </summary>
        /// <param name="boundryId">The boundryId</param>
        /// <param name="operationId">The operationId</param>
        public WebApiBoundaryPairsResource(DurableId boundryId, DurableId operationId)
        {
            // Only the boundary node and operation links are set here; every flow and ratio
            // property listed in MetaData is left for the client to supply.
            this.Add(BoundaryNode, boundryId);
            this.Add(Operation, operationId);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            // Built once and cached in a static field shared by all callers, so the first read
            // fixes the property list; later edits to the constants affect only a fresh process.
            // The null check is not locked, so two first reads at the same time may each build a
            // copy and the last write wins.
            get
            {
                if (_metaData != null)
                    return _metaData;

                // ClassName is the short schema name clients see, while the second argument ties
                // the metadata to this CLR type; renaming either changes what discovery reports.
                _metaData = new DomainObjectMetadata(ClassName, typeof(WebApiBoundaryPairsResource).FullName, Enumerable.Empty<SupportedOperationMetadata>());
                // Each property takes its wire name from the matching public constant, so a
                // request body key must equal that constant's string, for example "UsePQCurve"
                // with upper-case PQ rather than the constant's own spelling.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = UsePqCurve, Type = DomainObjectPropertyType.Boolean, ParentName = ClassName, Description = "UsePqCurve value" });
                // UseGasRatio and UseWaterRatio are advertised as Double even though their names
                // read like switches; clients follow this declared type, not the name.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = UseGasRatio, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "UseGasRatio value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = UseWaterRatio, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "UseWaterRatio value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = IsSurfaceCondition, Type = DomainObjectPropertyType.Boolean, ParentName = ClassName, Description = "IsSurfaceCondition value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Temperature, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "Temperature value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Pressure, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "Pressure value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = GasFlowRate, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "GasFlowRate value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = LiquidFlowRate, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "LiquidFlowRate value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = MassFlowRate, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "MassFlowRate value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Gor, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "GOR value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Ogr, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "OGR value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Glr, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "GLR value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Lgr, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "LGR value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = WaterCut, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "WaterCut value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Gwr, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "GWR value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Wgr, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "WGR value" });
                // FlowRateType is advertised as a Double, so clients send a number here rather
                // than a name.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = FlowRateType, Type = DomainObjectPropertyType.Double, ParentName = ClassName, Description = "FlowRateType value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = CompletionName, Type = DomainObjectPropertyType.String, ParentName = ClassName, Description = "CompletionName value" });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = IsBottomCompletion, Type = DomainObjectPropertyType.Boolean, ParentName = ClassName, Description = "IsBottomCompletion value" });
                // The two link properties point at ModelItem and take ParentName from
                // _metaData.Name rather than ClassName; they are the only values the constructor
                // fills in.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = BoundaryNode, Type = DomainObjectPropertyType.Link, Description = "Node id link.", Target = "ModelItem", ParentName = _metaData.Name });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Operation, Type = DomainObjectPropertyType.Link, Description = "Operation id link.", Target = "ModelItem", ParentName = _metaData.Name });

                return _metaData;
            }
        }
    }
}
