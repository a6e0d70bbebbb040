namespace Velroren.Production.Engineering.Model.StandardDomain
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;

    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
    using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
    using Velroren.Production.Engineering.Model.Infrastructure.System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

    #endregion

    /// <summary>Facade accessor for WellHead</summary>
    [Description("Facade accessor for WellHead")]
    [ExcludeFromCodeCoverage]
    public partial class WellHeadAccessor : Accessor<WellHead, IImplWellHead>
    {
        #region Query Criteria

        /// <summary>
        /// Class that encapsulates the query criteria for WellHead object. This class
        /// should be used for querying objects of WellHead type. 
        /// Do not use the base QueryCriteria class explicitly.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public partial class QueryCriteria : EquipmentAccessor.QueryCriteria
        {
            /// <summary>
            /// Constraint used on GasFlowRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute GasFlowRate is cu.m/d. 
            /// The unit associated with the GasFlowRate depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the GasFlowRate could be (refer to the list at: ProductionVolumeRateChoice): ft3/d, cu.m/d
            /// - When Unit is 'ft3/d', the unit of the property GasFlowRate is 'MSCF/day'.
            /// - When Unit is 'cu.m/d', the unit of the property GasFlowRate is 'cu.m/d'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: cu.m/d
            /// </remarks>
            public QueryConstraint<Double> GasFlowRate;

            /// <summary>
            /// Constraint used on LiquidFlowRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute LiquidFlowRate is cu.m/d. 
            /// The unit associated with the LiquidFlowRate depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the LiquidFlowRate could be (refer to the list at: ProductionVolumeRateChoice): bbl/d,  cu.m/d
            /// - When Unit is 'bbl/d', the unit of the property LiquidFlowRate is 'bbl/d'.
            /// - When Unit is 'cu.m/d', the unit of the property LiquidFlowRate is 'cu.m/d'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: cu.m/d
            /// </remarks>
            public QueryConstraint<Double> LiquidFlowRate;

            /// <summary>
            /// Constraint used on MassFlowRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute MassFlowRate is kilogram / second. 
            /// The unit associated with the MassFlowRate depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the MassFlowRate could be (refer to the list at: ProductionVolumeRateChoice): lbm / second,  kilogram / second.
            /// - When Unit is 'lbm / second', the unit of the property MassFlowRate is 'lbm / second'.
            /// - When Unit is 'kilogram / second', the unit of the property MassFlowRate is 'kilogram / second'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: kilogram / second.
            /// </remarks>
            public QueryConstraint<Double> MassFlowRate;

            /// <summary>
            /// Constraint used on FlowRateType attribute
            /// </summary>
            public QueryConstraint<FlowRateType> FlowRateType;

            /// <summary>
            /// Constraint used on CheckValveSetting attribute
            /// </summary>
            public QueryConstraint<CheckValveOptions> CheckValveSetting;

            /// <summary>
            /// Constraint used on WellheadDepth attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute WellheadDepth is meters. 
            /// The unit associated with the WellheadDepth depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the WellheadDepth could be (refer to the list at: depthChoice): m,  ft.
            /// - When Unit is 'm', the unit of the property WellheadDepth is 'm'.
            /// - When Unit is 'ft', the unit of the property WellheadDepth is 'ft'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: m
            /// </remarks>
            public QueryConstraint<Double> WellheadDepth;

            /// <summary>
            /// Constraint used on AmbientTemperature attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute AmbientTemperature is celsius. 
            /// The unit associated with the AmbientTemperature depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the AmbientTemperature could be (refer to the list at: temperatureChoice): Celsius, Fahrenheit.
            /// - When Unit is 'Celsius', the unit of the property AmbientTemperature is 'Celsius'.
            /// - When Unit is 'Fahrenheit', the unit of the property AmbientTemperature is 'Fahrenheit'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: Celsius
            /// </remarks>
            public QueryConstraint<Double> AmbientTemperature;

            /// <summary>
            /// Constraint used on IsBuiltinTemplate attribute
            /// </summary>
            public QueryConstraint<Boolean> IsBuiltinTemplate;

            /// <summary>
            /// Constraint used on OverrideCorrosion attribute
            /// </summary>
            public QueryConstraint<Boolean> OverrideCorrosion;

            /// <summary>
            /// Constraint used on UseGasliftValve attribute
            /// </summary>
            public QueryConstraint<Boolean> UseGasliftValve;

            /// <summary>
            /// Constraint used on AlhanatiCheck attribute
            /// </summary>
            public QueryConstraint<Boolean> AlhanatiCheck;

            /// <summary>
            /// Constraint used on TemperatureCorrection attribute
            /// </summary>
            public QueryConstraint<Boolean> TemperatureCorrection;

            /// <summary>
            /// Constraint used on TempCorrectionStartingDepth attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute TempCorrectionStartingDepth is meters. 
            /// The unit associated with the TempCorrectionStartingDepth depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the TempCorrectionStartingDepth could be (refer to the list at: depthChoice): m,  ft.
            /// - When Unit is 'm', the unit of the property TempCorrectionStartingDepth is 'm'.
            /// - When Unit is 'ft', the unit of the property TempCorrectionStartingDepth is 'ft'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: m
            /// </remarks>
            public QueryConstraint<Double> TempCorrectionStartingDepth;

            /// <summary>
            /// Constraint used on SurfaceGasTemperature attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute SurfaceGasTemperature is celsius. 
            /// The unit associated with the SurfaceGasTemperature depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the SurfaceGasTemperature could be (refer to the list at: temperatureChoice): Celsius, Fahrenheit.
            /// - When Unit is 'Celsius', the unit of the property SurfaceGasTemperature is 'Celsius'.
            /// - When Unit is 'Fahrenheit', the unit of the property SurfaceGasTemperature is 'Fahrenheit'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: Celsius
            /// </remarks>
            public QueryConstraint<Double> SurfaceGasTemperature;

            /// <summary>
            /// Constraint used on SurfaceGasPressure attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute SurfaceGasPressure is bar. 
            /// The unit associated with the SurfaceGasPressure depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the SurfaceGasPressure could be (refer to the list at: pressureDisplayChoice): bar, psia.
            /// - When Unit is 'bar', the unit of the property SurfaceGasPressure is 'bar'.
            /// - When Unit is 'psia', the unit of the property SurfaceGasPressure is 'psia'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: bar
            /// </remarks>
            public QueryConstraint<Double> SurfaceGasPressure;

            /// <summary>
            /// Constraint used on TargetInjectionRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute TargetInjectionRate is cu.m/d. 
            /// The unit associated with the TargetInjectionRate depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the TargetInjectionRate could be (refer to the list at: ProductionVolumeRateChoice): ft3/d, cu.m/d
            /// - When Unit is 'ft3/d', the unit of the property TargetInjectionRate is 'MSCF/day'.
            /// - When Unit is 'cu.m/d', the unit of the property TargetInjectionRate is 'cu.m/d'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: cu.m/d
            /// </remarks>
            public QueryConstraint<Double> TargetInjectionRate;

            /// <summary>
            /// Constraint used on MinValveInjectionDP attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute MinValveInjectionDP is kilopascal. 
            /// The unit associated with the MinValveInjectionDP depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the MinValveInjectionDP could be (refer to the list at: gasLiftValveDPChoice): psi, kPa.
            /// - When Unit is 'psi', the unit of the property MinValveInjectionDP is 'psi'.
            /// - When Unit is 'kPa', the unit of the property MinValveInjectionDP is 'kPa'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: kPa
            /// </remarks>
            public QueryConstraint<Double> MinValveInjectionDP;

            /// <summary>
            /// Constraint used on GasLiftInputOption attribute
            /// </summary>
            public QueryConstraint<GasLiftInputOption> GasLiftInputOption;

            /// <summary>
            /// Constraint used on GasSpecificGravity attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute GasSpecificGravity is Dimensionless (unity). 
            /// The unit associated with the GasSpecificGravity depends on usage scenario when retrieve value of this property.
            /// i.e: -- When no unit (blank) is available, the unit of the property GasSpecificGravity is 'Dimensionless (unity)'
            /// i.e: -- When unit: none is available, the unit of the property GasSpecificGravity is 'none'
            /// i.e: -- When unit: texaco (60°F/60°F) is available, the unit of the property GasSpecificGravity is 'texaco (60°F/60°F)'
            /// i.e: -- When unit: IAPWS is available, the unit of the property GasSpecificGravity is 'IAPWS'.
            /// </remarks>
            public QueryConstraint<Double> GasSpecificGravity;

            /// <summary>
            /// Constraint used on TuningFactor attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute TuningFactor is Dimensionless (unity). 
            /// The unit associated with the TuningFactor depends on usage scenario when retrieve value of this property.
            /// i.e: -- When no unit (blank) is available, the unit of the property TuningFactor is 'Dimensionless (unity)'
            /// i.e: -- When unit: none is available, the unit of the property TuningFactor is 'none'
            /// i.e: -- When unit: texaco (60°F/60°F) is available, the unit of the property TuningFactor is 'texaco (60°F/60°F)'
            /// i.e: -- When unit: IAPWS is available, the unit of the property TuningFactor is 'IAPWS'.
            /// </remarks>
            public QueryConstraint<Double> TuningFactor;

            /// <summary>
            /// Constraint used on TestRackTemperature attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute TestRackTemperature is celsius. 
            /// The unit associated with the TestRackTemperature depends on usage scenario when retrieve value of this property.
            /// Below are the details (Unit is retrieved from the user setting):
            /// 
            /// --- From UI: ---
            /// From UI, the unit of the TestRackTemperature could be (refer to the list at: temperatureChoice): Celsius, Fahrenheit.
            /// - When Unit is 'Celsius', the unit of the property TestRackTemperature is 'Celsius'.
            /// - When Unit is 'Fahrenheit', the unit of the property TestRackTemperature is 'Fahrenheit'.
            /// 
            /// --- From User Object Model: ---
            /// The unit of the property should be the metric unit: Celsius
            /// </remarks>
            public QueryConstraint<Double> TestRackTemperature;

            /// <summary>
            /// Constraint used on NitrogenCorrectionType attribute
            /// </summary>
            public QueryConstraint<NitrogenTemperatureCorrectionType> NitrogenCorrectionType;

            /// <summary>
            /// Constraint used on IsTemplate attribute
            /// </summary>
            public QueryConstraint<Boolean> IsTemplate;

            /// <summary>
            /// Constraint used on Comments attribute
            /// </summary>
            public QueryConstraint<String> Comments;

            /// <summary>
            /// Constraint used on IsMultiPointing attribute
            /// </summary>
            public QueryConstraint<Boolean> IsMultiPointing;

            /// <summary>
            /// Constraint used on DiagnosticsType attribute
            /// </summary>
            public QueryConstraint<GLDiagnosticType> DiagnosticsType;

            /// <summary>
            /// Constraint used on ThrottlingOption attribute
            /// </summary>
            public QueryConstraint<Throttling> ThrottlingOption;

            /// <summary>
            /// Constraint used on PressureGradientType attribute
            /// </summary>
            public QueryConstraint<PressureGradientType> PressureGradientType;

            /// <summary>
            /// Constraint used on MinimumInjectionRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute MinimumInjectionRate is tonne/day (metric). 
            /// The unit associated with the MinimumInjectionRate depends on usage scenario when retrieve value of this property.
            /// i.e: -- When no unit (blank) is available, the unit of the property MinimumInjectionRate is 'tonne/day (metric)'
            /// i.e: -- When unit: ft3/d is available, the unit of the property MinimumInjectionRate is 'MSCF/day'
            /// i.e: -- When unit: ton/d (long) is available, the unit of the property MinimumInjectionRate is 'ton/d (long)'
            /// i.e: -- When unit: ton/d (short) is available, the unit of the property MinimumInjectionRate is 'short ton/day'.
            /// </remarks>
            public QueryConstraint<Double> MinimumInjectionRate;

            /// <summary>
            /// Constraint used on MaximumInjectionRate attribute
            /// </summary>
            /// <remarks>
            /// The metric unit for the attribute MaximumInjectionRate is tonne/day (metric). 
            /// The unit associated with the MaximumInjectionRate depends on usage scenario when retrieve value of this property.
            /// i.e: -- When no unit (blank) is available, the unit of the property MaximumInjectionRate is 'tonne/day (metric)'
            /// i.e: -- When unit: ft3/d is available, the unit of the property MaximumInjectionRate is 'MSCF/day'
            /// i.e: -- When unit: ton/d (long) is available, the unit of the property MaximumInjectionRate is 'ton/d (long)'
            /// i.e: -- When unit: ton/d (short) is available, the unit of the property MaximumInjectionRate is 'short ton/day'.
            /// </remarks>
            public QueryConstraint<Double> MaximumInjectionRate;

            /// <summary>
            /// Constraint used on WellType attribute
            /// </summary>
            public QueryConstraint<WellType> WellType;

            /// <summary>
            /// Constraint used on TubingConfig attribute
            /// </summary>
            public QueryConstraint<TubingConfigType> TubingConfig;

            /// <summary>
            /// Constraint used on IsInjectionThroughOuterTubing attribute
            /// </summary>
            public QueryConstraint<Boolean> IsInjectionThroughOuterTubing;

            /// <summary>
            /// Constraint used on OverrideCorrelation attribute
            /// </summary>
            public QueryConstraint<FlowCorrelation> OverrideCorrelation;

            /// <summary>
            /// Constraint used on OverrideTransferOptions attribute
            /// </summary>
            public QueryConstraint<HeatTransferOptions> OverrideTransferOptions;

            /// <summary>
            /// Constraint used on OverrideTpaCorrosionModel attribute
            /// </summary>
            public QueryConstraint<TpaCorrosionModel> OverrideTpaCorrosionModel;

            /// <summary>
            /// Constraint used on OverrideDeWaardCorrosionModel attribute
            /// </summary>
            public QueryConstraint<DeWaardCorrosionModel> OverrideDeWaardCorrosionModel;

            /// <summary>
            /// Constraint used on WellStreamOutlet attribute
            /// </summary>
            public QueryConstraint<Source> WellStreamOutlet;

            /// <summary>
            /// Constraint used on WellOutletEquipment attribute
            /// </summary>
            public QueryConstraint<Equipment> WellOutletEquipment;

            /// <summary>
            /// Constraint used on Model attribute
            /// </summary>
            public QueryConstraint<Model> Model;

            /// <summary>
            /// Constraint used on AssociatedBlackOilFluid attribute
            /// </summary>
            public QueryConstraint<BlackOilFluid> AssociatedBlackOilFluid;

            /// <summary>
            /// Constraint used on AssociatedCompositionalFluid attribute
            /// </summary>
            public QueryConstraint<CompositionalFluid> AssociatedCompositionalFluid;

            /// <summary>
            /// Constraint used on AssociatedMFLFluid attribute
            /// </summary>
            public QueryConstraint<MFLFluid> AssociatedMFLFluid;

            /// <summary>
            /// Constraint used on Boreholes attribute
            /// </summary>
            public QueryConstraint<Borehole> Boreholes;

            /// <summary>
            /// Constraint used on Fluids attribute
            /// </summary>
            public QueryConstraint<Fluid> Fluids;
        }
        #endregion Query Criteria

        /// <summary>
        /// Create instances of WellHead by priming the required domain objects.
        /// </summary>
        /// <param name="wellHeadCollection">
        /// Collection of WellHead using which you wish to prime the required domain objects.
        /// </param>
        public static new void Prime(IEnumerable<WellHead> wellHeadCollection)
        {
            using (FacadeAccessor.StartPriming())
            {
                wellHeadCollection = wellHeadCollection.ToList();
                IEnumerable<Source> wellStreamOutletSources = PrimeWellStreamOutlets(wellHeadCollection, null).ToList();
                PrimeOverrideTransferOptions(wellHeadCollection, null);
                List<Borehole> boreholesList = PrimeBoreholes(wellHeadCollection, null).ToList();
                
                BoreholeAccessor.PrimeZoneLinks(boreholesList, null);
                IEnumerable<WellTrajectory> trajectoryList = BoreholeAccessor.PrimeTrajectory(boreholesList, null);
                WellTrajectoryAccessor.PrimeMeasurements(trajectoryList, null);
                BoreholeAccessor.PrimeGeoSurveys(boreholesList, null);
                
                List<WellString> wellstringList = BoreholeAccessor.PrimeWellStrings(boreholesList, null).ToList();
                List<Equipment> dnEquipmentList = WellStringAccessor.PrimeDownholeEquipment(wellstringList, null).ToList();
                IEnumerable<MeasurementPoint> measurementList = WellStringAccessor.PrimeMeasurements(wellstringList, null);
                IEnumerable<TubingSection> sections = WellStringAccessor.PrimeSections(wellstringList, null);
                PipeBaseAccessor.PrimeHeatTransfer(sections, null);
                EquipmentAccessor.PrimeLocation(dnEquipmentList, null);
                
                IEnumerable<PQCurve> pqCurveList = SourceAccessor.PrimePQCurve(wellStreamOutletSources, null);
                PQCurveAccessor.PrimePQList(pqCurveList, null);

                IEnumerable<FluidLink> fluidLinkList = dnEquipmentList.OfType<FluidLink>().ToList();
                FluidLinkAccessor.PrimeFluids(fluidLinkList, null);
                FluidLinkAccessor.PrimeCompModel(fluidLinkList, null);
                
                MeasurementPointAccessor.PrimeLocation(measurementList, null);
            }
        }

        /// <summary>
        /// Returns all the instances of Borehole that are linked to a collection of objects
        /// via the Boreholes relationship .
        /// </summary>
        /// <param name="objects">
        /// The collection of objects through which the relationship needs to be navigated.
        /// </param>
        /// <param name="propertyNames">
        /// The names of properties of the Borehole that need to be preserved.
        /// Pass a value of 'null' to indicate that all the properties are to be preserved.
        /// </param>
        public static IEnumerable<Borehole> PrimeBoreholes(IEnumerable<WellHead> objects, String[] propertyNames = null)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(
                objects,
                "Boreholes",
                propertyNames).Cast<Borehole>();
        }

        /// <summary>
        /// Returns all the instances of Source that are linked to a collection of objects
        /// via the WellStreamOutlet relationship .
        /// </summary>
        /// <param name="objects">
        /// The collection of objects through which the relationship needs to be navigated.
        /// </param>
        /// <param name="propertyNames">
        /// The names of properties of the Source that need to be preserved.
        /// Pass a value of 'null' to indicate that all the properties are to be preserved.
        /// </param>
        public static IEnumerable<Source> PrimeWellStreamOutlets(IEnumerable<WellHead> objects, String[] propertyNames = null)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(
                objects,
                "WellStreamOutlet",
                propertyNames).Cast<Source>();
        }

        /// <summary>
        /// Returns all the instances of HeatTransferOption that are linked to a collection of objects
        /// via the OverrideTransferOptions relationship .
        /// </summary>
        /// <param name="objects">
        /// The collection of objects through which the relationship needs to be navigated.
        /// </param>
        /// <param name="propertyNames">
        /// The names of properties of the HeatTransferOption that need to be preserved.
        /// Pass a value of 'null' to indicate that all the properties are to be preserved.
        /// </param>
        public static IEnumerable<HeatTransferOption> PrimeOverrideTransferOptions(IEnumerable<WellHead> objects, String[] propertyNames)
        {
            return GetFacadeAccessor(NuSystem.GetService<IDomainObjectHost>()).PrimeRelationship(
                objects,
                "OverrideTransferOptions",
                propertyNames).Cast<HeatTransferOption>();
        }

        /// <summary>
        /// Deletes the facade instance together with the child data of its active state relationships.
        /// </summary>
        /// <param name="obj">The instance to delete.</param>
        public override bool Delete(WellHead obj)
        {
            DeleteActiveStateChildren(obj);
            return base.Delete(obj);
        }

        private void DeleteActiveStateChildren(WellHead wellHead)
        {
            // Delete all children in all relationships marked as part of active state
            // Handle relationship ESPs
            foreach (ESP esp in wellHead.AllEquipments<ESP>())
            {
                ESPAccessor.DeleteChildData(esp);
            }
        }

        /// <summary>
        /// Get the accessor to access all instances of <see cref="WellHead"/> from the specified host object.
        /// </summary>
        /// <param name="host">The <see cref="IDomainObjectHost"/> class backing the facade accessor.</param>
        public static WellHeadAccessor GetFacadeAccessor(IDomainObjectHost host)
        {
            return (WellHeadAccessor)Accessor<WellHead, IImplWellHead>.GetFacadeAccessor(host);
        }

        /// <summary>Gets the object graph for a specific query</summary>
        /// <param name="dataSource">Data models from which the objects are being read</param>
        /// <param name="criteria">The criteria to select<see cref="WellHead"/>.</param>
        /// <param name="parameterBindings">Returns the parameter bindings for the query</param>
        /// <returns>
        /// The query corresponding to the criteria that has been specified
        /// via the object retrieval criteria.
        /// </returns>
        public ISelectQuery GetQuery(
            INuDataSource dataSource, WellHeadAccessor.QueryCriteria criteria, out IValueOperand[] parameterBindings)
        {
            return base.GetQuery(dataSource, criteria, out parameterBindings);
        }

        /// <summary>Gets a facade object from a domain object implementation</summary>
        /// <param name="domainObjectImpl">The domain object implementation object</param>
        public override WellHead Materialize(IImplWellHead domainObjectImpl)
        {
            return new WellHead(this, domainObjectImpl);
        }

        /// <summary>Retrieve a collection of <see cref="WellHead"/>. the objects from the specified
        /// data source models.</summary>
        /// <param name="dataSource">Data source from which the objects are being read</param>
        /// <param name="criteria">The criteria to select<see cref="WellHead"/>.</param>
        /// <returns>
        /// Collection of <see cref="WellHead"/>. that satisfies the specified criteria.
        /// </returns>
        public new ICollection<WellHead> Query(INuDataSource dataSource, WellHeadAccessor.QueryCriteria criteria)
        {
            return base.Query(dataSource, criteria);
        }

        /// <summary>Retrieve a collection of <see cref="WellHead"/>. the objects from the specified
        /// data source models.</summary>
        /// <param name="dataSource">Data model(s) from which the objects are being read</param>
        /// <param name="criteria">The criteria to select<see cref="WellHead"/>.</param>
        /// <param name="propertyNames">
        /// Names of the properties to be preserved
        /// </param>
        /// <returns>
        /// Collection of <see cref="WellHead"/>. that satisfies the specified criteria.
        /// </returns>
        public new ICollection<WellHead> Query(INuDataSource dataSource, WellHeadAccessor.QueryCriteria criteria, String[] propertyNames)
        {
            return base.Query(dataSource, criteria, propertyNames);
        }

        /// <summary>Get the count of objects from the specified
        /// data source models.</summary>
        /// <param name="dataSource">Data source from which the objects are being read</param>
        /// <param name="criteria">The criteria to select<see cref="WellHead"/>.</param>
        /// <returns>
        /// Count of objects that satisfy the specified criteria.
        /// </returns>
        public int QueryCount(INuDataSource dataSource, WellHeadAccessor.QueryCriteria criteria)
        {
            return base.QueryCount(dataSource, criteria);
        }

        #region Events

        /// <summary>
        /// The event is raised whenever an instance of WellHead
        /// class is created.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Created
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

        /// <summary>
        /// The event is raised whenever an instance of WellHead
        /// class is deleted.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Deleted 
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

        /// <summary>
        /// The event is raised whenever an instance of WellHead
        /// class is changed.
        /// </summary>
        public new event EventHandler<DomainObjectEventGroup> Changed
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

        #region Private Constructors

        private WellHeadAccessor(IDomainObjectHost host)
            : base(host)
        {
        }
        #endregion Private Constructors

        /// <summary>
        /// Creates a new accessor backed by the specified host object.
        /// </summary>
        /// <param name="host">The <see cref="IDomainObjectHost"/> class backing the facade accessor.</param>
        internal static WellHeadAccessor CreateAccessor(IDomainObjectHost host)
        {
            return new WellHeadAccessor(host);
        }

        #region Private Properties

        /// <summary>
        /// Gets the list of immediate subtypes of this type.
        /// </summary>
        protected override IList<Type> ImmediateSubtypes
        {
            get
            {
                Type[] subTypes = {
                };

                return subTypes;
            }
        }
        #endregion Private Properties
    }

}
