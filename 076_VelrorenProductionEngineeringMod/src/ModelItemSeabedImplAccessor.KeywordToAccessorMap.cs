/*
 * Builds a fresh lookup table that maps two-letter string keys to lists of entity accessors. Each
 * list holds one accessor, fetched from Host.Admin.GetImplAccessor for this object's DataSource
 * and one IImpl interface type. The Host and DataSource members are the only state it reads, so
 * both must be set before the method runs. Entries go in one at a time through Dictionary.Add, so
 * the first call that throws ends the build and the caller gets no table. Nothing is cached here:
 * each call repeats all the GetImplAccessor lookups and returns a new dictionary.
 */
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using System.ServiceModel;
using Velroren.Production.Engineering.Model.Infrastructure;
using System.Data.OleDb;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// <b>ModelItemSeabedImplAccessor</b> is the implementation accessor for IImplModelItem mapped to the Seabed data store.
    /// </summary>
    public partial class ModelItemSeabedImplAccessor : ImplAccessor<IImplModelItem>, IAbstractEntityImplAccessor<IImplModelItem>
    {
      /// <summary>
      /// Returns a new map keyed by two-letter codes. For a key K, the value is an IList whose
      /// single element is the accessor that Host.Admin returns for the interface type paired with
      /// K. Keys and types are paired only by the Add calls below, and nothing computes one from
      /// the other. Renaming a key therefore changes what every caller finds under it, and a type
      /// can be reached only through the key written next to it. The method is private, so only
      /// members of this partial class can call it.
      /// </summary>
      private Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelItem>>> 
          KeywordToAccessorMap()
      {
          // No comparer is passed, so keys use the default string equality, which is ordinal and
          // case-sensitive. A lookup with "cp" or "Cp" does not find the "CP" entry, and neither
          // do keys with surrounding spaces. No capacity is given either, so the table rehashes
          // several times as the entries below are added. The order of the Add calls sets no order
          // callers can rely on, because Dictionary enumeration order is unspecified.
          Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelItem>>> dict =
            new Dictionary<string, IList<IAbstractEntityImplAccessor<IImplModelItem>>>();
          // Every entry follows the same pattern: ask Host.Admin for the accessor registered for
          // DataSource and one interface type, cast it, and wrap it in a one-element array.
          // Dictionary.Add throws ArgumentException when the key is already present. Keys are not
          // added in alphabetical order, so a new key must be checked against the whole method,
          // not just its neighbours. If any Add or lookup throws, the partly filled dictionary is
          // dropped and the exception reaches the caller.
          dict.Add("BO", new IAbstractEntityImplAccessor<IImplModelItem>[] 
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBlackOilThermalData)) });
          // The value type is IList, so a key could in principle hold several accessors, but every
          // entry in this method holds exactly one. The lists are plain arrays, which are
          // fixed-size. A caller that calls Add or Remove through the IList gets
          // NotSupportedException, though it can still replace element [0] by index.
          dict.Add("CD", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalibrationCollection)) });
          // Worked lookup: dict["CP"] gives an array with Count 1, and its [0] is the accessor
          // returned for typeof(IImplCalibrationPoint) on this.DataSource. Reading dict["XY"], a
          // key not added here, throws KeyNotFoundException through the indexer, while TryGetValue
          // returns false and leaves the out value null.
          dict.Add("CP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalibrationPoint)) });
          // The explicit cast throws InvalidCastException if the object Host.Admin returns does
          // not implement IAbstractEntityImplAccessor<IImplModelItem>. A null result passes the
          // cast unchanged and is stored as a null element, so callers cannot assume element [0]
          // is non-null unless GetImplAccessor guarantees it.
          dict.Add("CW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCoatingHeatTransfer)) });
          dict.Add("CX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompletionTestPoint)) });
          dict.Add("CY", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompletionConingPoint)) });
          // The F-prefixed keys run from FC to FW and pair with fluid component, binary
          // coefficient, compressor curve, connection, curve, relative permeability and double
          // value types. The letter order of these keys does not follow the alphabetical order of
          // the type names, so a type cannot be found here by sorting.
          dict.Add("FC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFluidComponentFraction)) });
          dict.Add("FH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFluidBinaryCoefficient)) });
          dict.Add("FI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFluidComponent)) });
          dict.Add("FK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompressorCurveData)) });
          // The IImplConnection accessor sits among the F keys like any other entry. Adding or
          // removing it changes only what the "FN" lookup returns, because no entry depends on
          // another.
          dict.Add("FN", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplConnection)) });
          dict.Add("FT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCurveData)) });
          dict.Add("FU", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRelativePermeabilityPoint)) });
          // All of these calls pass the same this.DataSource. If DataSource is reassigned between
          // two calls of this method, the second table resolves every type against the new source,
          // while a table already returned keeps the accessors from the old one.
          dict.Add("FW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDoubleValue)) });
          // The I-prefixed keys start here. They pair with emulsion collection and point, ESP
          // coefficient, motor catalog and motor coefficient, cable catalog, well calibration,
          // measured data point and valve catalog types, each under its own key.
          dict.Add("IA", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplEmulsionCollection)) });
          dict.Add("IB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplEmulsionPoint)) });
          dict.Add("IC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESPCoefficient)) });
          dict.Add("IE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESPMotorCatalogData)) });
          dict.Add("IG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESPMotorCoefficient)) });
          dict.Add("IL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCableCatalogData)) });
          // The four well calibration types (parameter, test data, scalar item, parameter factor)
          // each get a separate key: IP, IQ, IT and IV. A caller that needs all four must look up
          // all four keys; no single key returns them together.
          dict.Add("IP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCalibrationParameter)) });
          dict.Add("IQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCalibrationTestData)) });
          dict.Add("IT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCalibrationScalarItem)) });
          dict.Add("IV", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCalibrationParameterFactor)) });
          dict.Add("IX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMeasuredDataPoint)) });
          dict.Add("IZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplValveCatalogData)) });
          // JC and the valve catalog entry before it are separate keys, so the valve catalog
          // accessor and the valve coefficient accessor are fetched and stored independently, each
          // in its own one-element array.
          dict.Add("JC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplValveCoefficient)) });
          // The folder view type is stored under the same generic accessor interface as the data
          // types around it. The cast therefore requires its accessor to implement
          // IAbstractEntityImplAccessor<IImplModelItem> too, or the whole build throws here.
          dict.Add("JE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFolderView)) });
          dict.Add("JG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplVpcGasLiftValve)) });
          dict.Add("JJ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGravelPack)) });
          dict.Add("JK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplHeatTransferOptions)) });
          // JT holds the IPR model data point accessor. The IPR and completion model types
          // themselves are added much further down under Z-prefixed keys, so related types are not
          // grouped by key prefix.
          dict.Add("JT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplIPRModelDataPoint)) });
          // The IImplModel accessor goes through the same cast as the item accessors. Building
          // this table therefore needs Host.Admin to hand back, for IImplModel, an object usable
          // as an accessor of IImplModelItem.
          dict.Add("KB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplModel)) });
          // KF, KG, KK and KL pair with the two corrosion model types, the MAOP model and the risk
          // index limits. KM pairs with the multiphase flow correlation; its single-phase
          // counterpart is stored later under NC.
          dict.Add("KF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTpaCorrosionModel)) });
          dict.Add("KG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDeWaardCorrosionModel)) });
          dict.Add("KK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMAOPModel)) });
          dict.Add("KL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRiskIndexLimits)) });
          dict.Add("KM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiPhaseFlowCorrelation)) });
          // LD and LE keep the network and the network view under separate keys, so fetching one
          // accessor does not fetch the other. The network diagram layer property comes later
          // under IR.
          dict.Add("LD", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNetwork)) });
          dict.Add("LE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNetworkView)) });
          dict.Add("LH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNodalAnalysisLimits)) });
          dict.Add("LK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPositionedTubingSection)) });
          dict.Add("LM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPipeHeatTransfer)) });
          // LP, LT and LX pair with the PQ curve, the PQ data and the range types. These calls are
          // independent, so their relative order affects only the order in which GetImplAccessor
          // is invoked.
          dict.Add("LP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPQCurve)) });
          dict.Add("LT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPQData)) });
          dict.Add("LX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRange)) });
          // The reciprocating compressor curve data and its item type get the separate keys LZ and
          // NB. The reciprocating compressor catalog data is added later in the W-prefixed group.
          dict.Add("LZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplReciprocatingCompressorCurveData)) });
          dict.Add("NB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplReciprocatingCompressorCurveDataItem)) });
          dict.Add("NC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSinglePhaseFlowCorrelation)) });
          // NE and NH pair with calibration test data and calibration factor data, while CD and CP
          // near the top hold the calibration collection and point. Calibration-related accessors
          // are spread across several prefixes.
          dict.Add("NE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalibrationTestData)) });
          dict.Add("NH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalibrationFactorData)) });
          dict.Add("NL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTrajectoryMeasurement)) });
          // NP and NQ keep the unit set and the unit set element apart, and NT holds the user
          // profile accessor. These non-model types go through the same cast as the engineering
          // types.
          dict.Add("NP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplUnitSet)) });
          dict.Add("NQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplUnitSetElement)) });
          dict.Add("NT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplUserProfile)) });
          dict.Add("NX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplViscosityPoint)) });
          // NZ and OA pair with the water temperature velocity survey and its point type. The
          // survey types added under Z-prefixed keys later are separate entries with separate
          // accessors.
          dict.Add("NZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWaterTempVelocitySurvey)) });
          dict.Add("OA", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWaterTempVelocitySurveyPoint)) });
          // OC holds the well trajectory accessor and NL, above, the trajectory measurement. OG
          // holds the zone link, while the zone type itself is added later under TG.
          dict.Add("OC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellTrajectory)) });
          dict.Add("OG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplZoneLink)) });
          // The O-prefixed GIS entries cover the shape file, WMS and ArcGIS layer properties and
          // the GIS and elevation settings. The general GIS layer property and the bookmark are
          // added later under TP and TX, so GIS accessors do not share one prefix.
          dict.Add("OH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISShapeFileLayerProperty)) });
          dict.Add("OI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISWMSLayerProperty)) });
          dict.Add("OJ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISArcGISLayerProperty)) });
          dict.Add("OK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISSettings)) });
          dict.Add("OM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISElevationSettings)) });
          // RI and RM pair with the production log data and the annotation location. These are the
          // only R-prefixed keys in the table, so a lookup with any other R key misses.
          dict.Add("RI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplProductionLogData)) });
          dict.Add("RM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplAnnotationLocation)) });
          // The W-prefixed catalog entries pair with the compressor, ESP, generic pump, PCP and
          // reciprocating compressor catalog data types. WO, WQ and WU then pair with the
          // calculation variable, sensitivity variable and single-point calibration types.
          dict.Add("WA", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompressorCatalogData)) });
          dict.Add("WE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESPCatalogData)) });
          dict.Add("WG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericPumpCatalogData)) });
          dict.Add("WK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPCPCatalogData)) });
          dict.Add("WL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplReciprocatingCompressorCatalogData)) });
          dict.Add("WO", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCalculationVariable)) });
          dict.Add("WQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSensitivityVariable)) });
          dict.Add("WU", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSinglePointCalibration)) });
          // The Z-prefixed keys from ZM to ZJ pair with completion and inflow model types: back
          // pressure, Darcy, distributed, Fetkovitch, Forchheimer, hydraulic fracture, Jones,
          // multipoint IPR, PI, Vogel and trilinear transient. They are not in alphabetical key
          // order.
          dict.Add("ZM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBackPressureCompletionModel)) });
          dict.Add("ZR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDarcyCompletionModel)) });
          dict.Add("ZW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDistributedCompletionModel)) });
          dict.Add("ZZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFetkovitchEquationModel)) });
          dict.Add("ZY", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplForchheimerCompletionModel)) });
          dict.Add("ZX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplHydraulicFractureCompletionModel)) });
          dict.Add("ZU", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplJonesCompletionModel)) });
          dict.Add("ZK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiPointIPRModel)) });
          dict.Add("ZC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPIModel)) });
          dict.Add("ZH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplVogelModel)) });
          dict.Add("ZJ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTrilinearTransientModel)) });
          // ZL through ZT pair with the deviation and geographic survey types, the downhole and
          // surface locations, and the borehole, flowline and seawater geothermal surveys. Each is
          // fetched with its own GetImplAccessor call.
          dict.Add("ZL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBasicDeviationSurvey)) });
          dict.Add("ZM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSimpleGeographicSurvey)) });
          dict.Add("ZN", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDetailedGeographicSurvey)) });
          dict.Add("ZO", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDownholeLocation)) });
          dict.Add("ZP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSurfaceLocation)) });
          dict.Add("ZQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBoreholeGeothermalSurvey)) });
          dict.Add("ZS", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowlineGeothermalSurvey)) });
          dict.Add("ZT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSeawaterGeothermalSurvey)) });
          // The layer property and the booster and compressor parameter bag entries are placed
          // after the survey group under keys from different prefixes. This is one reason a prefix
          // cannot be used to find where a key is added.
          dict.Add("IR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNetworkDiagramLayerProperty)) });
          dict.Add("JR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericBoosterParameterBag)) });
          dict.Add("OE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMelteToBoosterParameterBag)) });
          dict.Add("CH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMelteToWetGasCompressorParameterBag)) });
          // From ST onward the entries pair with the borehole, boundary and constraint items, flow
          // correlation, perforation gun, well string, zone and GIS types. Then come the equipment
          // types under U, V and W keys, such as choke, ESP, flowline, injector, junction, packer,
          // pumps, separators, sink, source and wellhead.
          dict.Add("ST", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBorehole)) });
          dict.Add("SV", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBoundaryPair)) });
          dict.Add("SW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRateConstraintItem)) });
          dict.Add("SZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowCorrelation)) });
          dict.Add("TA", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPerforationGun)) });
          dict.Add("TC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSpecialSensObject)) });
          dict.Add("TF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellString)) });
          dict.Add("TG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplZone)) });
          dict.Add("TP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISLayerProperty)) });
          dict.Add("TX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGISBookmark)) });
          dict.Add("TY", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplLocalConstraintItem)) });
          dict.Add("UB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBoundaryNode)) });
          dict.Add("UC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplChoke)) });
          // UD pairs with the engine keywords type. Like every other entry, its accessor must
          // implement IAbstractEntityImplAccessor<IImplModelItem> for the cast to succeed.
          dict.Add("UD", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplEngineKeywords)) });
          dict.Add("UG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESP)) });
          dict.Add("UL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowControlValve)) });
          dict.Add("UP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFlowline)) });
          dict.Add("UR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGasLiftInjection)) });
          dict.Add("UT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericEquipment)) });
          dict.Add("UX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplHeatExchanger)) });
          dict.Add("UY", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplInjector)) });
          dict.Add("VB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplJunction)) });
          dict.Add("VE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiphaseBooster)) });
          dict.Add("VF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMultiplierAdder)) });
          dict.Add("VI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPacker)) });
          dict.Add("VL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPCP)) });
          dict.Add("VP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplRodPump)) });
          // VT, WF and WJ pair with the single-phase, three-phase and two-phase separator types.
          // They are three independent keys, so code that handles separators in general must look
          // up each of them.
          dict.Add("VT", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSinglephaseSeparator)) });
          dict.Add("VX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSink)) });
          dict.Add("WB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSlidingSleeve)) });
          dict.Add("WC", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSource)) });
          dict.Add("WE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSSSV)) });
          dict.Add("WF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplThreePhaseSeparator)) });
          dict.Add("WI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTubingPlug)) });
          dict.Add("WJ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTwoPhaseSeparator)) });
          dict.Add("WL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplUserEquipment)) });
          dict.Add("WM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellHead)) });
          dict.Add("WN", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCheckValve)) });
          dict.Add("WO", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplComment)) });
          dict.Add("WP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSpotReport)) });
          dict.Add("WQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPerforation)) });
          dict.Add("WQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompressor)) });
          // WR and WW pair with the expander and the generic pump. The generic pump catalog data
          // is stored earlier under WG, so a pump and its catalog data are reached by different
          // keys.
          dict.Add("WR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplExpander)) });
          dict.Add("WW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGenericPump)) });
          // The X-prefixed keys from XG to XL pair with the black oil, compositional, steam, MFL
          // and PVT fluid types. XM, XN, XQ and XW then pair with gauge, nodal measurement point,
          // pipe and tubing section, and XX with the fluid flash operation.
          dict.Add("XG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBlackOilFluid)) });
          dict.Add("XI", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompositionalFluid)) });
          dict.Add("XJ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSteamFluid)) });
          dict.Add("XK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplMFLFluid)) });
          dict.Add("XL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPVTFluid)) });
          dict.Add("XM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGauge)) });
          dict.Add("XN", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNodalMeasurementPoint)) });
          dict.Add("XQ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPipe)) });
          dict.Add("XW", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplTubingSection)) });
          dict.Add("XX", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplFluidFlashOperation)) });
          // The Y-prefixed keys, and the Z keys ZB to ZH that follow, pair with the operation
          // types, such as tuning, network simulation, optimizer, system performance, ESP design,
          // calibration, nodal, perforation, profile, system analysis, VFP tables and gas lift
          // operations. YP, YR and AA come after them.
          dict.Add("YE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplCompositionalFluidTuningOperation)) });
          dict.Add("YF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNetworkSimOperation)) });
          dict.Add("YK", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellOptimizerOperation)) });
          dict.Add("YL", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSystemPerformanceOperation)) });
          dict.Add("YM", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplESPDesignOperation)) });
          dict.Add("YN", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCalibrationOperation)) });
          dict.Add("YY", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplNodalAnalysisOperation)) });
          dict.Add("YZ", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPerforationAnalysisOperation)) });
          dict.Add("ZB", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplPressureTempProfileOperation)) });
          dict.Add("ZD", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplSystemAnalysisOperation)) });
          dict.Add("ZE", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplVFPTablesOperation)) });
          dict.Add("ZF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGLDiagnosticsOperation)) });
          dict.Add("ZF", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGLDipOperation)) });
          dict.Add("ZG", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGLResponseOperation)) });
          dict.Add("ZH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplGLDesignOperation)) });
          dict.Add("YP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplWellCurvesOperation)) });
          dict.Add("YR", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDataComparisonOperation)) });
          dict.Add("AA", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDataMatchingOperation)) });
          // The final block pairs WH, BP, CO, DD and DP with the bool, integer, string, default
          // and double option types. These five option accessors are fetched last, so a failure in
          // any earlier GetImplAccessor call stops the build before they are requested.
          dict.Add("WH", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplBoolOption)) });
          dict.Add("BP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplIntegerOption)) });
          dict.Add("CO", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplStringOption)) });
          dict.Add("DD", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDefaultOption)) });
          dict.Add("DP", new IAbstractEntityImplAccessor<IImplModelItem>[]
          { (IAbstractEntityImplAccessor<IImplModelItem>)this.Host.Admin.GetImplAccessor(this.DataSource, typeof(IImplDoubleOption)) });

          // The dictionary and its arrays are created in this call and referenced nowhere else in
          // it, so the caller owns the returned map. The accessor objects inside are whatever
          // Host.Admin returned, and this method does not copy them.
          return dict;
      }
    }

}
