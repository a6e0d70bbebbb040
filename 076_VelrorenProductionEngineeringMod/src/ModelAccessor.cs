namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using System.Collections.Generic;
    using JetBrains.Annotations;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;

    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.System;

    /// <summary>Facade accessor for <see cref="Model" />
    /// </summary>
    [Description("Facade accessor for Model")]
    [ExcludeFromCodeCoverage]
    public class ModelAccessor : Accessor<Model, IImplModel>
    {
        #region Fields

        #endregion

        #region Constructors

        /// <summary>Ctor</summary>
        /// <param name='host'>The IDomainObjectHost instance</param>
        private ModelAccessor([NotNull] IDomainObjectHost host)
            : base(host)
        {
        }

        #endregion

        /// <summary>Primes its many-to-one and one-to-one attributes for specified objects.
        /// </summary>
        /// <param name="objects">Collection of Model instances to prime attributes for.</param>
        /// <param name="propertyNames">List of property names of many-to-one and one-to-one attributes to prime</param>
        /// <returns>Enumerable of materialized and primed Fluid facades</returns>
        public static IEnumerable<Fluid> PrimeFluids(IEnumerable<Model> objects, params string[] propertyNames)
        {
            return ((IEnumerable)GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>())
                      .PrimeRelationship(objects, "Fluids", propertyNames)).Cast<Fluid>();
        }

        #region Events

        /// <summary>Occurs when a new entity is created
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Created
        {
            add
            {
                base.Created += value;
            }

            remove
            {
                base.Created -= value;
            }
        }

        /// <summary>Occurs when an existing entity is deleted
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Deleted
        {
            add
            {
                base.Deleted += value;
            }

            remove
            {
                base.Deleted -= value;
            }
        }

        /// <summary>Occurs when an existing entity has changed
        /// </summary>
        public event EventHandler<DomainObjectEventGroup> Changed
        {
            add
            {
                base.Changed += value;
            }

            remove
            {
                base.Changed -= value;
            }
        }

        #endregion

        #region Properties

        /// <summary>ImmediateSubtypes
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get { return new Type[] { }; }
        }

        #endregion

        #region QueryCriteria

        /// <summary>QueryCriteria class for Model
        /// </summary>
        [ExcludeFromCodeCoverage]
        public new partial class QueryCriteria : ModelItemAccessor.QueryCriteria
        {
            /// <summary>Ctor</summary>
            public QueryCriteria()
            {
            }

            /// <summary>Query by relationship AirTemperature
            /// </summary>
            public QueryConstraint<double>   AirTemperature;

            /// <summary>Query by relationship FluidType
            /// </summary>
            public QueryConstraint<FluidMode>   FluidType;

            /// <summary>Query by primitive property Name
            /// </summary>
            public QueryConstraint<string>   Name;

            /// <summary>Query by primitive property NetTopKeywords
            /// </summary>
            public QueryConstraint<string>   NetTopKeywords;

            /// <summary>Query by primitive property NetBottomKeywords
            /// </summary>
            public QueryConstraint<string>   NetBottomKeywords;

            /// <summary>Query by primitive property NetMaxIterations
            /// </summary>
            public QueryConstraint<int>   NetMaxIterations;

            /// <summary>Query by primitive property NetTolerance
            /// </summary>
            public QueryConstraint<double>   NetTolerance;

            /// <summary>Query by primitive property AdvancedWellTolerance
            /// </summary>
            public QueryConstraint<double>   AdvancedWellTolerance;

            /// <summary>Query by primitive property NetSolver
            /// </summary>
            public QueryConstraint<NetSolver>   NetSolver;

            /// <summary>Query by primitive property UseWellCurves
            /// </summary>
            public QueryConstraint<UseWellCurves>   UseWellCurves;

            /// <summary>Query by primitive property SingleBranchKeywords
            /// </summary>
            public QueryConstraint<string>   SingleBranchKeywords;

            /// <summary>Query by primitive property AtmosphericPressure
            /// </summary>
            public QueryConstraint<double>   AtmosphericPressure;

            /// <summary>Query by primitive property GeothermalGradient
            /// </summary>
            public QueryConstraint<double>   GeothermalGradient;

            /// <summary>Query by primitive property SeawaterSurfaceTemperature
            /// </summary>
            public QueryConstraint<double>   SeawaterSurfaceTemperature;

            /// <summary>Query by primitive property SeaWaterGradientType
            /// </summary>
            public QueryConstraint<SeaWaterGradient>   SeaWaterGradientType;

            /// <summary>Query by primitive property WindSpeed
            /// </summary>
            public QueryConstraint<double>   WindSpeed;

            /// <summary>Query by primitive property SoilConductivity
            /// </summary>
            public QueryConstraint<double>   SoilConductivity;

            /// <summary>Query by primitive property SoilType
            /// </summary>
            public QueryConstraint<SoilType>   SoilType;

            /// <summary>Query by primitive property FluidPackage
            /// </summary>
            public QueryConstraint<FluidPackageType>   FluidPackage;

            /// <summary>Query by primitive property EoS
            /// </summary>
            public QueryConstraint<EoS>   EoS;

            /// <summary>Query by primitive property ViscosityCorrelation
            /// </summary>
            public QueryConstraint<ViscosityMethod>   ViscosityCorrelation;

            /// <summary>Query by primitive property ShowAllComponents
            /// </summary>
            public QueryConstraint<bool>   ShowAllComponents;

            /// <summary>Query by primitive property CharacterizationSystem
            /// </summary>
            public QueryConstraint<CharacterizationSystem>   CharacterizationSystem;

            /// <summary>Query by primitive property AcfCorrelation
            /// </summary>
            public QueryConstraint<AcentricPropMethod>   AcfCorrelation;

            /// <summary>Query by primitive property CriticalPropCorrelation
            /// </summary>
            public QueryConstraint<CritPropMethod>   CriticalPropCorrelation;

            /// <summary>Query by primitive property VolumeShiftCorrelation
            /// </summary>
            public QueryConstraint<VolShiftPropMethod>   VolumeShiftCorrelation;

            /// <summary>Query by primitive property ThermalCoefficientsCorrelation
            /// </summary>
            public QueryConstraint<ThermalCoefficientsMethod>   ThermalCoefficientsCorrelation;

            /// <summary>Query by primitive property BICsCorrelation
            /// </summary>
            public QueryConstraint<BICsCorrelationType>   BICsCorrelation;

            /// <summary>Query by primitive property UserDefinedBICs
            /// </summary>
            public QueryConstraint<bool>   UserDefinedBICs;

            /// <summary>Query by primitive property DefaultErosionModel
            /// </summary>
            public QueryConstraint<ErosionModel>   DefaultErosionModel;

            /// <summary>Query by primitive property DefaultErosionalVelocityConstant
            /// </summary>
            public QueryConstraint<double>   DefaultErosionalVelocityConstant;

            /// <summary>Query by primitive property AcceptableErosionRate
            /// </summary>
            public QueryConstraint<double>   AcceptableErosionRate;

            /// <summary>Query by primitive property ErosionGeometryConstant
            /// </summary>
            public QueryConstraint<double>   ErosionGeometryConstant;

            /// <summary>Query by primitive property ErosionEfficiency
            /// </summary>
            public QueryConstraint<double>   ErosionEfficiency;

            /// <summary>Query by primitive property CorrosionModel
            /// </summary>
            public QueryConstraint<CorrosionModel>   CorrosionModel;

            /// <summary>Query by primitive property SalinityModelType
            /// </summary>
            public QueryConstraint<SalinityModelType>   SalinityModelType;

            /// <summary>Query by primitive property DefaultCompositionPPMethod
            /// </summary>
            public QueryConstraint<CompositionPPMethod>   DefaultCompositionPPMethod;

            /// <summary>Query by primitive property DefaultCompositionTHMethod
            /// </summary>
            public QueryConstraint<CompositionTHMethod>   DefaultCompositionTHMethod;

            /// <summary>Query by primitive property DefaultCompositionSingle
            /// </summary>
            public QueryConstraint<CompositionSingleComponent>   DefaultCompositionSingle;

            /// <summary>Query by primitive property DisableWellChangeTracking
            /// </summary>
            public QueryConstraint<bool>   DisableWellChangeTracking;

            /// <summary>Query by primitive property UseVPCForGasLift
            /// </summary>
            public QueryConstraint<bool>   UseVPCForGasLift;

            /// <summary>Query by primitive property DefaultFlowCorrelation
            /// </summary>
            public QueryConstraint<FlowCorrelation>   DefaultFlowCorrelation;

            /// <summary>Query by primitive property DefaultHeatTransferOptions
            /// </summary>
            public QueryConstraint<HeatTransferOptions>   DefaultHeatTransferOptions;

            /// <summary>Query by relationship UnitSet
            /// </summary>
            public QueryConstraint<UnitSet>   UnitSet;

            /// <summary>Query by one-to-one relationship Options
            /// </summary>
            public QueryConstraint<OptionCollection>   Options;

            /// <summary>Query by relationship UserProfileObject
            /// </summary>
            public QueryConstraint<UserProfile>   UserProfileObject;

            /// <summary>Query by relationship GISSettings
            /// </summary>
            public QueryConstraint<GISSettings>   GISSettings;

            /// <summary>Query by relationship ErosionLimits
            /// </summary>
            public QueryConstraint<RiskIndexLimits>   ErosionLimits;

            /// <summary>Query by primitive property DefaultDeWaardCorrosionModel
            /// </summary>
            public QueryConstraint<DeWaardCorrosionModel>   DefaultDeWaardCorrosionModel;

            /// <summary>Query by relationship CorrosionLimits
            /// </summary>
            public QueryConstraint<RiskIndexLimits>   CorrosionLimits;

            /// <summary>Query by primitive property DefaultTpaCorrosionModel
            /// </summary>
            public QueryConstraint<TpaCorrosionModel>   DefaultTpaCorrosionModel;

            /// <summary>Query by relationship TpaCorrosionLimits
            /// </summary>
            public QueryConstraint<RiskIndexLimits>   TpaCorrosionLimits;

            /// <summary>Query by primitive property DefaultMAOPModel
            /// </summary>
            public QueryConstraint<MAOPModel>   DefaultMAOPModel;

            /// <summary>Query by relationship MAOPLimits
            /// </summary>
            public QueryConstraint<RiskIndexLimits>   MAOPLimits;

            /// <summary>Query by one-to-many relationship CompositionalBIPs
            /// </summary>
            public QueryConstraint<FluidBinaryCoefficient>   CompositionalBIPs;

            /// <summary>Query by one-to-many relationship FluidComponentLibrary
            /// </summary>
            public QueryConstraint<FluidComponent>   FluidComponentLibrary;

            /// <summary>Query by one-to-many relationship Fluids
            /// </summary>
            public QueryConstraint<Fluid>   Fluids;

            /// <summary>Query by one-to-many relationship SeawaterGeothermalTable
            /// </summary>
            public QueryConstraint<SeawaterGeothermalSurvey>   SeawaterGeothermalTable;

            /// <summary>Query by one-to-many relationship ModelProperties
            /// </summary>
            public QueryConstraint<ModelProperty>   ModelProperties;

            /// <summary>Query by one-to-many relationship Networks
            /// </summary>
            public QueryConstraint<Network>   Networks;

            /// <summary>Query by one-to-many relationship Operations
            /// </summary>
            public QueryConstraint<Operation>   Operations;

            /// <summary>Query by one-to-many relationship TemplateWells
            /// </summary>
            public QueryConstraint<WellHead>   TemplateWells;

            /// <summary>Query by one-to-many relationship GISLayerProperties
            /// </summary>
            public QueryConstraint<GISLayerProperty>   GISLayerProperties;

            /// <summary>Query by one-to-many relationship GISBookmarks
            /// </summary>
            public QueryConstraint<GISBookmark>   GISBookmarks;
        }

        #endregion

        /// <summary>For internal framework use only
        /// Gets an implementation instance.
        /// </summary>    
        /// <param name="host">for internal framework use only</param>
        /// <returns>for internal framework use only</returns>
        internal static ModelAccessor CreateInstance(IDomainObjectHost host)
        {
            return new ModelAccessor(host);
        }

        /// <summary>Gets an instance of the facade accessor
        /// </summary>
        /// <param name="host">The host for the facade accessor</param>
        /// <returns>Facade accessor instance</returns>
        public static new ModelAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (ModelAccessor)Accessor<Model, IImplModel>.GetFacadeAccessor(host);
        }

        /// <summary>Gets the query used to select for the given criteria
        /// <para>
        /// <para>WARNING - dataSource is ignored</para>
        /// </para>
        /// </summary>
        /// <param name="dataSource">The data source where the query would be executed.</param>
        /// <param name="criteria">The IQueryCriteria passed by the client</param>
        /// <param name="parameterBindings">Parameters to bind to the query</param>
        /// <returns>Query to perform select against the data source for given criteria.</returns>
        public ISelectQuery GetQuery(INuDataSource dataSource, QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Closes the query and returns the resultset as collection of materialized Model
        /// </summary>
        /// <param name="dataSource">The data source where the query would be executed.</param>
        /// <param name="criteria">The IQueryCriteria passed by the client</param>
        /// <returns>Collection of Model</returns>
        public ICollection<Model> Query(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>Closes the query and returns the resultset as collection of materialized Model
        /// </summary>
        /// <param name="dataSource">The data source where the query would be executed.</param>
        /// <param name="criteria">The IQueryCriteria passed by the client</param>
        /// <param name="propertyNames">Name of the properties to prime</param>
        /// <returns>Collection of Model</returns>
        public ICollection<Model> Query(INuDataSource dataSource, QueryCriteria criteria, string [] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Gets the number of results of the query for the given criteria
        /// </summary>
        /// <param name="dataSource">The data source where the query would be executed.</param>
        /// <param name="criteria">The IQueryCriteria passed by the client</param>
        /// <returns>Number of query results</returns>
        public int QueryCount(INuDataSource dataSource, QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        /// <summary>Materializes a Model in the accessor domain from given domain object
        /// implementation instance.
        /// </summary>
        /// <param name="domainObjectImpl">Domain object implementation instance</param>
        /// <returns>Newly materialized Model</returns>
        public override Model Materialize(IImplModel domainObjectImpl)
        {
            return new Model(this, domainObjectImpl);
        }
    }
}
