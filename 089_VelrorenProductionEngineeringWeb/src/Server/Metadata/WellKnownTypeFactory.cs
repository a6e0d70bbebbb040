/*
 * Maps metadata type keys, strings such as "metadata#Pipe_2017.1", to delegates that each build
 * one WebApiType subclass from an ITypeStore, an IRdfTriples metadata object, two Uris and a
 * DiscriminatedValueTag. The constructor fills the map once by calling the virtual
 * PopulateFactory, which makes 143 indexer assignments into the instance's dictionary. The
 * WellKnowTypeFactoryMap property then hands out that same dictionary for lookups. Each delegate
 * constructs a new object on every call, passing its last four arguments straight through along
 * with the typeStore captured when the map was filled. Keys match only as exact strings, so the
 * version suffix is part of every match.
 */
namespace Velroren.Production.Engineering.WebApiClient.Server.Metadata
{
  using global::System;
  using global::System.Collections.Generic;
  using global::System.Diagnostics.CodeAnalysis;
  using DataModels.Public.TypeSystem;
  using TypeSystemImpl;

  /// <summary>Propogatge a factory with class instances</summary>
  [ExcludeFromCodeCoverage]
  internal class WellKnownTypeFactory
  {
    /// <summary>Get the map from string to type factory</summary>
    /// <value>The map from string to type factory</value>
    public Dictionary<string, Func<ITypeStore, IRdfTriples, Uri, Uri, DataModels.Public.DiscriminatedValueTag, WebApiType>> WellKnowTypeFactoryMap
    {
      // Returns the field itself, not a copy, so an entry a caller adds or replaces through this
      // property changes what every later user of this factory instance sees. An override of
      // PopulateFactory and outside code therefore edit one shared dictionary, and no change made
      // through either is private to its author.
      get
      {
        // Nothing in this class reassigns the field after its initializer, so this never yields
        // null; it can still yield a map with fewer entries than PopulateFactory lists if outside
        // code removed some.
        return _wellKnowTypeFactoryMap;
      }
    }

    /// <summary>The map from string to type factory</summary>
    private Dictionary<string, Func<ITypeStore, IRdfTriples, Uri, Uri, DataModels.Public.DiscriminatedValueTag, WebApiType>> _wellKnowTypeFactoryMap = new Dictionary<string, Func<ITypeStore, IRdfTriples, Uri, Uri, DataModels.Public.DiscriminatedValueTag, WebApiType>>();

    /// <summary>A well-known type factory</summary>
    /// <param name='typeStore'>Type container for building types</param>
    public WellKnownTypeFactory(ITypeStore typeStore)
    {
      // The field initializer has already created the empty dictionary before this body runs, so
      // PopulateFactory writes into a live map. Because PopulateFactory is virtual, a derived
      // override runs here, after the derived class's field initializers but before its
      // constructor body. An override can therefore read fields set by initializers, but not
      // values that the derived constructor body assigns, because those are still at their
      // defaults at this point.
      PopulateFactory(typeStore);
    }

    /// <summary>Populate the factory</summary>
    /// <param name='typeStore'>Type container for building types</param>
    /// <remarks>To enable overriding.</remarks>
    public virtual void PopulateFactory(ITypeStore typeStore)
    {
      // Every entry follows one pattern: the key is "metadata#" plus a type name, an underscore
      // and a version, and the lambda returns a new instance of the class named WebApi plus that
      // same type name. Assigning through the indexer adds the key or replaces an existing value
      // without throwing. A repeated key therefore keeps only its last lambda, and an override
      // that first calls base.PopulateFactory can then replace single entries.
      _wellKnowTypeFactoryMap["metadata#NodalMeasurementPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        // The instance gets the typeStore that was passed to PopulateFactory, captured by this
        // closure, plus metaData, absUri, id and tag in the order the delegate received them.
        // Nothing is cached between calls, so two invocations with identical arguments yield two
        // separate objects.
        return new WebApiNodalMeasurementPoint(typeStore, metaData, absUri, id, tag);
      };
      // Lookups must match the key exactly. The dictionary uses the default string comparer, which
      // is ordinal and case-sensitive, so "metadata#specialsensobject_2017.1", or
      // "SpecialSensObject_2017.1" without the "metadata#" prefix, finds nothing here.
      _wellKnowTypeFactoryMap["metadata#SpecialSensObject_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSpecialSensObject(typeStore, metaData, absUri, id, tag);
      };
      // This key carries version 2020.1 while the entries around it use 2017.1. The built class
      // name has no version, so the suffix lives only in the key, and a request for
      // "metadata#RiskIndexLimits_2017.1" is not found in this map.
      _wellKnowTypeFactoryMap["metadata#RiskIndexLimits_2020.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiRiskIndexLimits(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#NodalAnalysisLimits_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiNodalAnalysisLimits(typeStore, metaData, absUri, id, tag);
      };
      // The lambdas check none of their arguments. A null metaData, absUri, id or tag reaches the
      // constructor unchanged, and whatever that constructor does with it is what the caller gets.
      _wellKnowTypeFactoryMap["metadata#DoubleValue_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDoubleValue(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Connection_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiConnection(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SensitivityVariable_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSensitivityVariable(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CalculationVariable_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCalculationVariable(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#TrajectoryMeasurement_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTrajectoryMeasurement(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FluidComponent_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFluidComponent(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FluidComponentFraction_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFluidComponentFraction(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ItemView_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiItemView(typeStore, metaData, absUri, id, tag);
      };
      // The keys from here through GLResponseOperation all end in "Operation" before the version.
      // Each still has its own line because the map has no prefix, suffix or pattern matching:
      // every key a caller may ask for must be listed here in full.
      _wellKnowTypeFactoryMap["metadata#NetworkSimOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiNetworkSimOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FluidFlashOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFluidFlashOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ESPDesignOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiESPDesignOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ModelCalibrationOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiModelCalibrationOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#NodalAnalysisOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiNodalAnalysisOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PerforationAnalysisOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPerforationAnalysisOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PressureTempProfileOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPressureTempProfileOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SystemAnalysisOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSystemAnalysisOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#VFPTablesOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiVFPTablesOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GLDiagnosticsOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGLDiagnosticsOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GLDipOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGLDipOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GLDesignOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGLDesignOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GLResponseOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGLResponseOperation(typeStore, metaData, absUri, id, tag);
      };
      // The order of these assignments only matters when a key repeats, where the later assignment
      // wins. A lookup by key is unaffected by it, and a Dictionary's enumeration order is not a
      // guaranteed property that code should depend on.
      _wellKnowTypeFactoryMap["metadata#CompletionConingPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompletionConingPoint(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GeographicSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGeographicSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BasicDeviationSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBasicDeviationSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SimpleGeographicSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSimpleGeographicSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#UserEquipment_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiUserEquipment(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Zone_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiZone(typeStore, metaData, absUri, id, tag);
      };
      // If the constructor throws, the exception passes straight out of the delegate call to
      // whoever invoked it. The map itself is not touched by an invocation, so a failed build
      // leaves every entry in place for later calls.
      _wellKnowTypeFactoryMap["metadata#Injector_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiInjector(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GeothermalSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGeothermalSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FlowlineGeothermalSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFlowlineGeothermalSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BoreholeGeothermalSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBoreholeGeothermalSurvey(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellTrajectory_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellTrajectory(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PipeHeatTransfer_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPipeHeatTransfer(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PQData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPQData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PQCurve_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPQCurve(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Study_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiStudy(typeStore, metaData, absUri, id, tag);
      };
      // The delegate's declared result is WebApiType, so code that needs members of a particular
      // class such as WebApiWellHead must cast the result. Testing with is or as avoids an
      // InvalidCastException when the key that was looked up was not the one the caller expected.
      _wellKnowTypeFactoryMap["metadata#WellHead_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellHead(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Flowline_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFlowline(typeStore, metaData, absUri, id, tag);
      };
      // Each lambda captures typeStore, so every PopulateFactory run allocates a fresh delegate
      // object for each of the 143 assignments. The map is an instance field, so two factories
      // built with different stores keep separate maps whose delegates are bound to their own
      // store.
      _wellKnowTypeFactoryMap["metadata#Borehole_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBorehole(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellString_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellString(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Source_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSource(typeStore, metaData, absUri, id, tag);
      };
      // Calling PopulateFactory again, for example with a different store, rebinds every key
      // listed here to that store by overwriting. Entries that outside code added under other keys
      // stay as they were, still bound to whatever those delegates captured.
      _wellKnowTypeFactoryMap["metadata#Sink_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSink(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Junction_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiJunction(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PVTFluid_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPVTFluid(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CompositionalFluid_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompositionalFluid(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BlackOilFluid_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBlackOilFluid(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#MFLFluid_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMFLFluid(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Compressor_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompressor(typeStore, metaData, absUri, id, tag);
      };
      // Because the indexer overwrites, adding a key that already exists replaces its factory
      // without any error. When adding a type, search this method for the key first so that an
      // existing mapping is not replaced by accident.
      _wellKnowTypeFactoryMap["metadata#Pump_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPump(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Perforation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPerforation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GasLiftInjection_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGasLiftInjection(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ESP_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiESP(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PCP_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPCP(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#RodPump_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiRodPump(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Choke_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiChoke(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Packer_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPacker(typeStore, metaData, absUri, id, tag);
      };
      // This key is spelled "Singlephase" with a lowercase p, while the neighbouring keys use
      // "TwoPhase" and "ThreePhase". Because matching is case-sensitive, a lookup has to use this
      // exact spelling to reach WebApiSinglephaseSeparator.
      _wellKnowTypeFactoryMap["metadata#SinglephaseSeparator_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSinglephaseSeparator(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#TwoPhaseSeparator_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTwoPhaseSeparator(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ThreePhaseSeparator_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiThreePhaseSeparator(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SlidingSleeve_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSlidingSleeve(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SSSV_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSSSV(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#TubingPlug_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTubingPlug(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#TubingSection_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTubingSection(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BackPressureCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBackPressureCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#DarcyCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDarcyCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      // This key carries version 2019.1, the only entry here with that suffix. A caller asking for
      // the same type name with a 2017.1 suffix gets no match, since versions are compared as part
      // of the key text, not as numbers.
      _wellKnowTypeFactoryMap["metadata#TrilinearTransientModel_2019.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTrilinearTransientModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#DistributedCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDistributedCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FetkovitchEquationModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFetkovitchEquationModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ForchheimerCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiForchheimerCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#HydraulicFractureCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiHydraulicFractureCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#JonesCompletionModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiJonesCompletionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#MultiPointIPRModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMultiPointIPRModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PIModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPIModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#VogelModel_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiVogelModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BoundaryNode_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBoundaryNode(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BoundaryPair_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBoundaryPair(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#RateConstraintItem_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiRateConstraintItem(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#EngineKeywords_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiEngineKeywords(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#FlowControlValve_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFlowControlValve(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GenericEquipment_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGenericEquipment(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#HeatExchanger_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiHeatExchanger(typeStore, metaData, absUri, id, tag);
      };
      // "Multiphase" here has a lowercase p, while MultiPhaseFlowCorrelation further down uses a
      // capital P. Each key must be looked up exactly as written, or the lookup misses.
      _wellKnowTypeFactoryMap["metadata#MultiphaseBooster_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMultiphaseBooster(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#MultiplierAdder_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMultiplierAdder(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CheckValve_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCheckValve(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SteamFluid_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSteamFluid(typeStore, metaData, absUri, id, tag);
      };
      // A subclass that needs a different class for one type can override PopulateFactory, call
      // base.PopulateFactory(typeStore), and then assign, for example,
      // _wellKnowTypeFactoryMap["metadata#Pipe_2017.1"] through the WellKnowTypeFactoryMap
      // property. The later assignment replaces this lambda, and the other entries stay unchanged.
      _wellKnowTypeFactoryMap["metadata#Pipe_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPipe(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#Expander_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiExpander(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GenericPump_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGenericPump(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SurfaceLocation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSurfaceLocation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#DownholeLocation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDownholeLocation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GenericBoosterParameterBag_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGenericBoosterParameterBag(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#MelteToBoosterParameterBag_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMelteToBoosterParameterBag(typeStore, metaData, absUri, id, tag);
      };
      // This is the only key with minor version 2 (2017.2). A request for
      // "metadata#MelteToWetGasCompressorParameterBag_2017.1" therefore misses, even though the
      // type name is the same as in this key.
      _wellKnowTypeFactoryMap["metadata#MelteToWetGasCompressorParameterBag_2017.2"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMelteToWetGasCompressorParameterBag(typeStore, metaData, absUri, id, tag);
      };
      // "metadata#Model_2017.1" is a short key that is also contained in longer keys such as
      // "metadata#PIModel_2017.1". The dictionary compares whole strings, so each key reaches only
      // its own class, and the order of these lines never lets one key shadow another.
      _wellKnowTypeFactoryMap["metadata#Model_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ReciprocatingCompressorCatalogData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiReciprocatingCompressorCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CompressorCatalogData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompressorCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GenericPumpCatalogData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGenericPumpCatalogData(typeStore, metaData, absUri, id, tag);
      };
      // CurveData, CompressorCurveData and ReciprocatingCompressorCurveData each have a separate
      // key. A missing specific key does not fall back to a more general one: the lookup simply
      // fails, so each type has to be listed on its own.
      _wellKnowTypeFactoryMap["metadata#CurveData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCurveData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CompressorCurveData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompressorCurveData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ReciprocatingCompressorCurveData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiReciprocatingCompressorCurveData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WorkspaceDataRoot_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWorkspaceDataRoot(typeStore, metaData, absUri, id, tag);
      };
      // SpotReport uses version 2018.1. The entries in this method are not sorted by version, so a
      // maintainer looking for every key of one version has to search the whole method, not a
      // single block.
      _wellKnowTypeFactoryMap["metadata#SpotReport_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSpotReport(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ESPCatalogData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiESPCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#PCPCatalogData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiPCPCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BlackOilThermalData_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBlackOilThermalData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#BlackOilCalibration_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiBlackOilCalibration(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SinglePointCalibration_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSinglePointCalibration(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CalibrationPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCalibrationPoint(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ViscosityPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiViscosityPoint(typeStore, metaData, absUri, id, tag);
      };
      // GroupEntity, GroupItemId and the keys that follow up to LocalConstraintItem use 2018.1.
      // Any caller that builds keys from a type name must use the version written here, or the
      // lookup fails.
      _wellKnowTypeFactoryMap["metadata#GroupEntity_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGroupEntity(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#GroupItemId_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiGroupItemId(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellCurvesOperation_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCurvesOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellOptimizerOperation_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellOptimizerOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#LocalConstraintItem_2018.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiLocalConstraintItem(typeStore, metaData, absUri, id, tag);
      };
      // After the 2018.1 group, the keys return to 2017.1. Mixing versions this way is harmless
      // for lookup, because every key is an independent string.
      _wellKnowTypeFactoryMap["metadata#FlowCorrelation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiFlowCorrelation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#HeatTransferOptions_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiHeatTransferOptions(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CoatingHeatTransfer_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCoatingHeatTransfer(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#MultiPhaseFlowCorrelation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMultiPhaseFlowCorrelation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SinglePhaseFlowCorrelation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSinglePhaseFlowCorrelation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#SeawaterGeothermalSurvey_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSeawaterGeothermalSurvey(typeStore, metaData, absUri, id, tag);
      };
      // The three ESPMotor and Cable keys use 2020.1. ESPCatalogData_2017.1 above is a different
      // key that builds a different class, WebApiESPCatalogData, so the two do not overlap.
      _wellKnowTypeFactoryMap["metadata#ESPMotorCatalogData_2020.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiESPMotorCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CableCatalogData_2020.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCableCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ESPMotorCoefficient_2020.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiESPMotorCoefficient(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#CompletionTestPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCompletionTestPoint(typeStore, metaData, absUri, id, tag);
      };
      // Both corrosion model keys use version 2021.1. As with every entry, only this exact string
      // reaches the class.
      _wellKnowTypeFactoryMap["metadata#TpaCorrosionModel_2021.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiTpaCorrosionModel(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#DeWaardCorrosionModel_2021.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDeWaardCorrosionModel(typeStore, metaData, absUri, id, tag);
      };
      // The valve keys use 2023.1. Changing a version means editing the key text, because the
      // class name in the lambda stays the same across versions.
      _wellKnowTypeFactoryMap["metadata#ValveCatalogData_2023.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiValveCatalogData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#ValveCoefficient_2023.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiValveCoefficient(typeStore, metaData, absUri, id, tag);
      };
      // SystemPerformanceOperation uses 2022.1, while SystemAnalysisOperation further up uses
      // 2017.1. Despite the similar names, they are separate keys that build separate classes.
      _wellKnowTypeFactoryMap["metadata#SystemPerformanceOperation_2022.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiSystemPerformanceOperation(typeStore, metaData, absUri, id, tag);
      };
      // CalibrationTestData uses 2025.1, whereas WellCalibrationTestData below uses 2026.1. The
      // two are distinct keys mapped to distinct classes.
      _wellKnowTypeFactoryMap["metadata#CalibrationTestData_2025.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiCalibrationTestData(typeStore, metaData, absUri, id, tag);
      };
      // DataMatchingOperation is a 2017.1 key placed among much later versions. Its position has
      // no effect on lookup, since the dictionary finds it by hash whatever line added it.
      _wellKnowTypeFactoryMap["metadata#DataMatchingOperation_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiDataMatchingOperation(typeStore, metaData, absUri, id, tag);
      };
      // The five WellCalibration keys that start here all use 2026.1 and each builds its own
      // class. A caller asking for any of them with another version gets no match.
      _wellKnowTypeFactoryMap["metadata#WellCalibrationOperation_2026.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCalibrationOperation(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellCalibrationTestData_2026.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCalibrationTestData(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellCalibrationParameter_2026.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCalibrationParameter(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellCalibrationScalarItem_2026.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCalibrationScalarItem(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#WellCalibrationParameterFactor_2026.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiWellCalibrationParameterFactor(typeStore, metaData, absUri, id, tag);
      };
      // The three point types at the end return to 2017.1. Like every other entry, each forwards
      // the same five values to its constructor, so a new class added to this map must offer a
      // constructor taking an ITypeStore, IRdfTriples, Uri, Uri and DiscriminatedValueTag in that
      // order.
      _wellKnowTypeFactoryMap["metadata#MeasuredDataPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiMeasuredDataPoint(typeStore, metaData, absUri, id, tag);
      };
      _wellKnowTypeFactoryMap["metadata#EmulsionPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiEmulsionPoint(typeStore, metaData, absUri, id, tag);
      };
      // This is the last assignment, so when PopulateFactory returns from the constructor, the map
      // holds exactly the entries listed above. Any later additions come only from overrides or
      // from callers writing through WellKnowTypeFactoryMap.
      _wellKnowTypeFactoryMap["metadata#IPRModelDataPoint_2017.1"] = (ITypeStore store, IRdfTriples metaData, Uri absUri, Uri id, DataModels.Public.DiscriminatedValueTag tag) =>
      {
        return new WebApiIPRModelDataPoint(typeStore, metaData, absUri, id, tag);
      };
    }
  }
}
