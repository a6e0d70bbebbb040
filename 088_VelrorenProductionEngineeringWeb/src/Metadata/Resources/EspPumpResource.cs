using System.Collections.Generic;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.SchemaMetadata;

namespace Velroren.Production.Engineering.WebApi.Metadata.Resources
{
    /// <summary>
    /// The esp catalog pumps resource
    /// </summary>
    public class EspCatalogPumpsResource : ResourceBase
    {
        /// <summary>
        /// The meta data.
        /// </summary>
        protected static DomainObjectMetadata _metaData;

        /// <summary>
        /// The esp pumps
        /// </summary>
        private const string EspPumps = "EspPumps";

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "EspPumps";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="EspCatalogPumpsResource" /> class.
        /// </summary>
        /// <param name="espCatalogPumpsResources">The esp catalog pumps resources.</param>
        public EspCatalogPumpsResource(IEnumerable<EspPumpResource> espCatalogPumpsResources)
        {
            // The literal key matches both the EspPumps constant and the property name in the
            // metadata; all three must stay equal or the payload and its description disagree.
            Add("EspPumps", espCatalogPumpsResources);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                // A null QueryString makes the Get URI carry no query part, so the whole catalog
                // is returned without parameters.
                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Gets ESP pump catalog metadata", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                // The class name passed here is the literal "EspPumps", which must stay equal to
                // ClassName so the operation and the object refer to one name.
                _metaData = new DomainObjectMetadata("EspPumps", typeof(EspCatalogPumpsResource).FullName, supportedOperations) {Description = "Payload for returning ESP pumps resource metadata." };
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = "EspPumps", Type = DomainObjectPropertyType.Object, CustomType = EspPumpResource.MetaData.ClassMetaName, ParentName = ClassName, Target="EspPumpResource", Description = "variables." });
                return _metaData;
            }
        }
    }

    /// <summary>
    /// The esp catalog pump resource
    /// </summary>
    public class EspPumpResource : ResourceBase, IResourceIdentifiable
    {
        /// <summary>
        /// The manufacturer name
        /// </summary>
        private const string ManufacturerName = "ManufacturerName";

        /// <summary>
        /// The name
        /// </summary>
        private const string Name = "Name";

        /// <summary>
        /// The series
        /// </summary>
        private const string Series = "Series";

        /// <summary>
        /// The diameter
        /// </summary>
        private const string Diameter = "Diameter";

        /// <summary>
        /// The minimum flowrate
        /// </summary>
        public const string MinFlowrate = "MinFlowrate";

        /// <summary>
        /// The maximum flowrate
        /// </summary>
        private const string MaxFlowrate = "MaxFlowrate";

        /// <summary>
        /// The frequency
        /// </summary>
        private const string Frequency = "Frequency";

        /// <summary>
        /// The base stage
        /// </summary>
        private const string BaseStage = "BaseStage";

        /// <summary>
        /// The is not recommended
        /// </summary>
        private const string IsNotRecommended = "IsNotRecommended";

        /// <summary>
        /// The curve points
        /// </summary>
        private const string CurvePoints = "CurvePoints";

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "EspPumpResource";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EspPumpResource"/> class.
        /// </summary>
        /// <param name="espPump">The esp pump.</param>
        /// <param name="curvePoints">The curve points.</param>
        public EspPumpResource(IImplESPPump espPump, IEnumerable<EspCurvePointResource> curvePoints)
        {
            // Id comes from the catalog PumpID, so two entries with the same PumpID produce
            // resources with the same Id.
            Id = espPump.PumpID.ToString();
            Add(ManufacturerName, espPump.ManufacturerName);
            // The cast to ICatalogEntity selects that interface's Name member, which is what the
            // "Name" field carries.
            Add(Name, ((ICatalogEntity)espPump).Name);
            Add(Series, espPump.Series);
            Add(Diameter, espPump.Diameter);
            Add(MinFlowrate, espPump.MinFlowrate);
            Add(MaxFlowrate, espPump.MaxFlowrate);
            Add(Frequency, espPump.Frequency);
            Add(BaseStage, espPump.BaseStage);
            // IsNotRecommended is written to the payload but has no entry in the metadata, so
            // clients reading the description will not learn of this field.
            Add(IsNotRecommended, espPump.IsNotRecommended);
            // Curve points are stored as the enumerable passed in; if it is lazy it is evaluated
            // when the payload is serialized, not here.
            Add(CurvePoints, curvePoints);
        }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Get ESP pump metadata", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(EspPumpResource).FullName, supportedOperations) {Description="Get ESP pump."};
                // Target names the point type by its class name so the curve points can be
                // resolved as nested objects of EspCurvePointResource.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = CurvePoints, Type = DomainObjectPropertyType.Object, CustomType = EspCurvePointResource.MetaData.ClassMetaName, ParentName = ClassName, Target="EspCurvePointResource", Description = "Curve points." });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = ManufacturerName, Type = DomainObjectPropertyType.String, Description = "The Manufacturer name of the pump.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Name, Type = DomainObjectPropertyType.String, Description = "The model name of the pump.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Series, Type = DomainObjectPropertyType.String, Description = "Series name of the pump", ParentName=ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Diameter, Type = DomainObjectPropertyType.Double, Description = "The Diameter of the pump.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = MinFlowrate, Type = DomainObjectPropertyType.Double, Description = "The minimum flow rate of the pump.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = MaxFlowrate, Type = DomainObjectPropertyType.Double, Description = "The maximum flow rate of the pump.", ParentName = ClassName });
                // Frequency is declared as Double to match the value taken from the catalog pump.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Frequency, Type = DomainObjectPropertyType.Double, Description = "The frequency flow rate of the pump.", ParentName = ClassName });
                // BaseStage is declared as Integer; the payload value must stay a whole number for
                // clients that trust this type.
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = BaseStage, Type = DomainObjectPropertyType.Integer, Description = "The base stage of the pump.", ParentName = ClassName });
                return _metaData;
            }
        }
    }

    /// <summary>
    /// The esp curve point resource with all curve points of a given pump: flowrate, head, efficiency, power
    /// </summary>
    public class EspCurvePointResource : ResourceBase, IResourceIdentifiable
    {
        /// <summary>
        /// The flowrate
        /// </summary>
        public const string Flowrate = "Flowrate";

        /// <summary>
        /// The head
        /// </summary>
        public const string Head = "Head";

        /// <summary>
        /// The efficiency
        /// </summary>
        public const string Efficiency = "Efficiency";

        /// <summary>
        /// The power
        /// </summary>
        public const string Power = "Power";

        /// <summary>
        /// The class name
        /// </summary>
        private const string ClassName = "EspCurvePointResource";

        /// <summary>
        /// The query string.
        /// </summary>
        private const string QueryString = "id={id}";

        /// <summary>
        /// The meta data.
        /// </summary>
        private static DomainObjectMetadata _metaData;

        /// <summary>
        /// Initializes a new instance of the <see cref="EspCurvePointResource"/> class.
        /// </summary>
        /// <param name="curve">The esp curve.</param>
        public EspCurvePointResource(IImplESPCurvePoint curve)
        {
            // Id comes from the catalog curve point ID, so each point can be addressed through the
            // id query string.
            Id = curve.ID.ToString();
            Add(Flowrate, curve.Flowrate);
            Add(Head, curve.Head);
            Add(Efficiency, curve.Efficiency);
            Add(Power, curve.Power);
        }

        /// <summary>
        /// Gets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        public string Id { get; }

        /// <summary>
        /// Gets the meta data.
        /// </summary>
        /// <value>
        /// The meta data.
        /// </value>
        public static DomainObjectMetadata MetaData
        {
            get
            {
                if (_metaData != null)
                {
                    return _metaData;
                }

                var supportedOperations = new[]
                {
                    new SupportedOperationMetadata(ClassName, "Get ESP pump curve points metadata", SupportedOperationMetadata.OperationType.GET, DomainObjectMetadata.BuildClassName(ClassName), GetUri(ClassName, QueryString))
                };

                _metaData = new DomainObjectMetadata(ClassName, typeof(EspCurvePointResource).FullName, supportedOperations) { Description = "Get ESP pump curve points." };
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Flowrate, Type = DomainObjectPropertyType.Double, Description = "The flow rate of the curve.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Head, Type = DomainObjectPropertyType.Double, Description = "The head of the curve", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Efficiency, Type = DomainObjectPropertyType.Double, Description = "The efficiency of the curve.", ParentName = ClassName });
                _metaData.AddProperty(new DomainObjectMetadataProperty { Name = Power, Type = DomainObjectPropertyType.Double, Description = "The power of the curve.", ParentName = ClassName });
                
                return _metaData;
            }
        }
    }
}
