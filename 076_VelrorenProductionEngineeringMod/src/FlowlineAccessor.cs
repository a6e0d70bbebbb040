/*
 * Declares the Flowline accessor as an Accessor<Flowline, IImplFlowline> and nests a QueryCriteria
 * type that extends EquipmentAccessor.QueryCriteria with one public QueryConstraint field per
 * queryable Flowline property. A caller builds a QueryCriteria, sets the fields it wants to filter
 * on, and passes it to the accessor's Query, QueryCount or GetQuery methods, which hand it to the
 * base Accessor. Because the criteria inherits from the equipment criteria, equipment-level
 * constraints can be combined with the Flowline-specific ones in a single criteria object.
 */
#region Auto-generated facade classes

namespace Velroren.Production.Engineering.Model.StandardDomain {
    using System;
    using System.CodeDom.Compiler;
    using Velroren.Production.Engineering.Model.Infrastructure;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit;
    using System.Diagnostics.CodeAnalysis;
    using JetBrains.Annotations;

    public partial class FlowlineAccessor : Accessor<Flowline, IImplFlowline> {
        

        
        
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria {
            
            /// <summary>
            /// Each field's generic argument fixes the value type the constraint compares against;
            /// Boolean fields such as this one constrain on/off flags.
            /// </summary>
            public QueryConstraint<System.Boolean> ShowAsRiser;
            
            public QueryConstraint<System.Boolean> DetailedModel;
            
            public QueryConstraint<System.Boolean> UseGISData;
            
            /// <summary>
            /// Double-typed constraints such as this one and the distance, depth and temperature
            /// fields below compare numeric property values.
            /// </summary>
            public QueryConstraint<System.Double> UndulationRate;
            
            public QueryConstraint<System.Boolean> EnterSurveyLength;
            
            public QueryConstraint<System.Double> MeasuredDistance;
            
            public QueryConstraint<System.Double> HorizontalDistance;
            
            public QueryConstraint<System.Double> ElevationDifference;
            
            public QueryConstraint<System.Double> SeabedDepth;
            
            public QueryConstraint<System.Double> PlatformHeight;
            
            public QueryConstraint<System.Double> AmbientTemperature;
            
            public QueryConstraint<System.Double> AmbientAirTemperature;
            
            public QueryConstraint<System.Double> AmbientWaterTemperature;
            
            /// <summary>
            /// Constraints typed by a StandardDomain enum, like this one and the next two, filter
            /// on one of that enum's named options.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.AmbientTemperatureOptions> AmbientTemperatureOptions;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.AmbientFluidType> AmbientFluidType;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.WaterInterpolationMethod> WaterInterpolationMethod;
            
            /// <summary>
            /// Shares the DistanceType enum with GeothermalSurveyIndex, so one enum value set
            /// serves both constraints.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.DistanceType> DeviationSurveyCalc;
            
            public QueryConstraint<System.Boolean> IsFlipped;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.DistanceType> GeothermalSurveyIndex;
            
            public QueryConstraint<System.Boolean> UseGlobalSettings;
            
            public QueryConstraint<System.Boolean> IsDowncomer;
            
            public QueryConstraint<System.Boolean> UseEnvironmentalData;
            
            /// <summary>
            /// Typed as Boolean, unlike the Double-typed temperature constraints above, so it
            /// filters on a flag rather than a temperature value.
            /// </summary>
            public QueryConstraint<System.Boolean> SurfaceTemperature;
            
            public QueryConstraint<System.Double> DepthAtStart;
            
            public QueryConstraint<System.Boolean> UseDepth;
            
            public QueryConstraint<System.Boolean> OverrideCorrosion;
            
            public QueryConstraint<System.Boolean> OverrideMAOP;
            
            /// <summary>
            /// Typed by the related Pipe object rather than a scalar; the same relationship can be
            /// loaded in bulk through PrimeSection.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.Pipe> Section;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.FlowCorrelation> OverrideCorrelation;
            
            /// <summary>
            /// Constrains the related HeatTransferOptions object, which
            /// PrimeOverrideTransferOptions can also prime for a batch of flowlines.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.HeatTransferOptions> OverrideTransferOptions;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.TpaCorrosionModel> OverrideTpaCorrosionModel;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.DeWaardCorrosionModel> OverrideDeWaardCorrosionModel;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.MAOPModel> OverrideMAOPModel;
            
            /// <summary>
            /// This and the following survey constraints target related survey objects;
            /// PrimeDeviationSurveys, PrimeSimpleGeographicSurveys and PrimeGeoSurveys load three
            /// of these relationships in bulk.
            /// </summary>
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.BasicDeviationSurvey> DeviationSurveys;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.SimpleGeographicSurvey> SimpleGeographicSurveys;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.DetailedGeographicSurvey> DetailedGeographicSurveys;
            
            public QueryConstraint<Velroren.Production.Engineering.Model.StandardDomain.FlowlineGeothermalSurvey> GeoSurveys;
            
            /// <summary>
            /// The constructor sets nothing, so every constraint field keeps its default value
            /// until the caller assigns it.
            /// </summary>
            public QueryCriteria() {
            }
        }
    }
}
#endregion
