/*
 * Models a calibration run over one branch of a production network: it starts at a producing or
 * injecting equipment item (Producer), ends at BranchTerminator, and holds the pressures, flow
 * rates, survey data and heat-transfer overrides used for that run. AssignContext binds the
 * operation to a network item inside one locked transaction and then fills in defaults: outlet and
 * inlet pressure, the profile plot choice, boundary conditions and heat-transfer options. The
 * network-path helpers (HasWell, HasFlowline, IsOverrideWellSurvey) read Producer and
 * BranchTerminator, so they give meaningful answers only after a context is assigned. Flow
 * correlations are kept in separate vertical and horizontal collections, and plugin entry points
 * are mapped to display names in lazily built dictionaries. Persisted values live in the Impl
 * object, and every facade setter calls Util.WriteAccess before it writes through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using JetBrains.Annotations;


namespace Velroren.Production.Engineering.Model.StandardDomain {

	[Serializable]
	[Description("")]
	[ExcludeFromCodeCoverageAttribute]
	public  abstract partial class ModelCalibrationOperation : SingleBranchOperation,
		IFlowCorrelationsContext, IOperationOutletPressure, IModelCalibrationOperation {

		#region Constants

		private const string ct_cn = ",";

		#endregion


		#region Data members

		/// <summary>
		/// Filled only by InitializeFlowCorrelationDictionary with vertical entry points, mapping
		/// each entry point's Name to the display name shown for it.
		/// </summary>
		private Dictionary<string, string> _engineNameToDisplayNameDictionary;

		/// <summary>
		/// Despite its name, InitializeFlowCorrelationDictionary fills this with horizontal entry
		/// points keyed by engine Name, with the display name as value. It is the horizontal
		/// counterpart of _engineNameToDisplayNameDictionary.
		/// </summary>
		private Dictionary<string, string> _displayNameToEngineName;

		/// <summary>
		/// Vertical entry points keyed by the display name computed for them, which may carry a
		/// plugin suffix.
		/// </summary>
		private Dictionary<string, FlowCorrelationEntryPoint>  _engineNameToEntryDictionary;

		/// <summary>
		/// Horizontal entry points keyed by the display name computed for them, which may carry a
		/// plugin suffix.
		/// </summary>
		private Dictionary<string, FlowCorrelationEntryPoint>  _displayNameToEntryDictionary;

		/// <summary>
		/// One of the four collection fields that OnUncache resets to null.
		/// </summary>
		private IDomainObjectCollection<MeasuredDataPoint> _flowlineMeasuredData;

		private IDomainObjectCollection<MultiPhaseFlowCorrelation> _horizontalFlowCorrelations;

		private IDomainObjectCollection<MultiPhaseFlowCorrelation> _verticalFlowCorrelations;

		private IDomainObjectCollection<MeasuredDataPoint> _wellLevelMeasuredData;

		#endregion

		#region Serialized properties

		/// <summary>
		/// Maps an entry point type to the collection that holds correlations of that type, so that
		/// Contains and Delete share one lookup. Indexing with a type not listed here throws
		/// KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<FlowCorrelationEntryPointType, Func<ModelCalibrationOperation, IDomainObjectCollection<MultiPhaseFlowCorrelation>>>
			flowCorrelationsGetter = new Dictionary<FlowCorrelationEntryPointType, Func<ModelCalibrationOperation, IDomainObjectCollection<MultiPhaseFlowCorrelation>>> {
				{FlowCorrelationEntryPointType.Vertical, operation => operation.VerticalFlowCorrelations},
				{FlowCorrelationEntryPointType.Horizontal, operation => operation.HorizontalFlowCorrelations}
			};

		/// <summary>
		/// Chooses the gas ratio that goes with the active flow rate: gas and mass rates pair with
		/// LGR, and liquid rate pairs with GOR. A FlowRateType not listed here makes
		/// GetGasOilRatioType throw KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<FlowRateType, GasOilRatioType> flowRateRatiosMapping = new Dictionary<FlowRateType, GasOilRatioType> {
			{FlowRateType.GasFlowRate, GasOilRatioType.LGR},
			{FlowRateType.MassFlowRate, GasOilRatioType.LGR},
			{FlowRateType.LiquidFlowRate, GasOilRatioType.GOR}
		};

		/// <summary>
		/// Each segment counts only when it both has data points and its Use flag is on. For
		/// example, flowline data present with UseFlSurveyData false, and no well data, gives
		/// false.
		/// </summary>
		public bool HasMessuredData {
			get { return (FlowlineMeasuredData.Any() && UseFlSurveyData) || (WellLevelMeasuredData.Any() && UseWellSurveyData); }
		}

		public IEnumerable<string> VerticalFlowCorrelationNames { get { return VerticalFlowCorrelations.Select(x => x.Correlation); } }

		public IEnumerable<string> HorizontalFlowCorrelationNames { get { return HorizontalFlowCorrelations.Select(x => x.Correlation); } }

		/// <summary>
		/// Walks the network path twice, once for flowline and once for well, and also requires
		/// both survey GUIDs to be non-null.
		/// </summary>
		public bool AreBothSurveysUsed {
			get { return HasFlowline() && HasWell() && FlowlineSurveyDataGuid != null && WellLevelSurveyDataGuid != null; }
		}

		public string WellLevelSurveyDataName { get; set; }

		public DateTime WellLevelSurveyDataDateTime { get; set; }

		/// <summary>
		/// Joins the name and the DateTime with an underscore. DateTime's default ToString follows
		/// the current culture, so the text differs between cultures. A blank or whitespace name
		/// gives an empty string whatever the date.
		/// </summary>
		public string WellLevelSurveyDataNameWithDateTime {
			get { return !string.IsNullOrWhiteSpace(WellLevelSurveyDataName) ? WellLevelSurveyDataName + "_" + WellLevelSurveyDataDateTime : string.Empty; }
		}

		public string FlowlineSurveyDataName { get; set; }

		public DateTime FlowlineSurveyDataDateTime { get; set; }

		public string FlowlineSurveyDataNameWithDateTime {
			get { return !string.IsNullOrWhiteSpace(FlowlineSurveyDataName) ? FlowlineSurveyDataName + "_" + FlowlineSurveyDataDateTime : string.Empty; }
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// True only for a WellHead flagged as injection. Any other equipment type, or null, gives
		/// false.
		/// </summary>
		public static bool IsInjection(Equipment item) {
			return item is WellHead && ((WellHead) item).IsInjection;
		}

		/// <summary>
		/// Does nothing when a correlation with the same source and name already exists for this
		/// type, so calling it twice adds only one entry. The new correlation is created in this
		/// operation's DataSource and attached through the horizontal back-reference for
		/// Horizontal, or through the vertical one for every other type.
		/// </summary>
		public void AddFlowCorrelation(string source, string name, FlowCorrelationEntryPointType type) {
			if (ContainsFlowCorrelation(source, name, type)) return;
			var flowCorrelation = Infrastructure.Toolkit.Common.FacadeAccessor.Create<MultiPhaseFlowCorrelation>(DataSource);
			flowCorrelation.CorrelationSource = source;
			flowCorrelation.Correlation = name;
			if (type == FlowCorrelationEntryPointType.Horizontal) {
				flowCorrelation.HModelCalibrationOperation = this;
			} else {
				flowCorrelation.VModelCalibrationOperation = this;
			}
		}

		/// <summary>
		/// Returns false without changing anything when the item is not a valid branch context.
		/// Otherwise every assignment happens under a lock on this operation in a single
		/// transaction, and Commit is reached only if no step throws.
		/// </summary>
		public bool AssignContext(ModelItem item) {
			if(!IsValidContextForBranchOperations(item)) { return false; }

			// A non-Equipment item gives null here, so Producer is set to null.
			var equipment = item as Equipment;
			using (var transaction = NuDataManager.NewTransaction()) {
				transaction.Lock(this);
				Context = item;
				Producer = equipment;
				// Outlet pressure is taken from the task only when none is set (NaN), so a value
				// the user entered survives reassignment.
				if (DataHelper.IsNaN(OutletPressure)) {
					OutletPressure = GetTaskOutletPressure(this);
				}

				// Order matters: the branch end and Producer must be set before the inlet
				// pressure, plot and boundary defaults are derived from them, and heat-transfer
				// defaults come last.
				SetBranchEnd();
				// Passes false, so an inlet pressure that is already set is kept, except for
				// PQ-curve sources as handled in the Set*InletPressure helpers.
				SetDefaultInletPressure(false);
				SetDefaultProfilePlotOption();
				SetDefaultValues(item);
				SetDefaultHeatTransferOptions();
				transaction.Commit();
			}
			return true;
		}

		/// <summary>
		/// Ensures the well and flowline overrides are two distinct objects, each a fresh version
		/// of the model default created under a new GUID-based name.
		/// </summary>
		public void SetDefaultHeatTransferOptions() {
			// When both overrides are the same options object, a change to one would change the
			// other, so both are replaced with separate copies.
			if (OverrideWellTransferOptions == OverrideFlowlineTransferOptions) {
				OverrideWellTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
				OverrideFlowlineTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
			}

			// Covers the case where only one override is null; after the block above, both being
			// null has already been handled.
			if (OverrideWellTransferOptions == null) {
				OverrideWellTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
			}

			if (OverrideFlowlineTransferOptions == null) {
				OverrideFlowlineTransferOptions = Infrastructure.Toolkit.Common.FacadeAccessor.CreateVersion<HeatTransferOptions>(Model.DefaultHeatTransferOptions, Guid.NewGuid().ToString());
			}
		}

		/// <summary>
		/// Looks only in the collection for the given type, so the same source and name may exist
		/// once as vertical and once as horizontal.
		/// </summary>
		public bool ContainsFlowCorrelation(string source, string name, FlowCorrelationEntryPointType type) {
			return flowCorrelationsGetter[type].Invoke(this).Any(correlation => correlation.IsCorrelation(source, name));
		}

		/// <summary>
		/// Removes only the first match, inside its own transaction; no match is a silent no-op.
		/// </summary>
		public void DeleteFlowCorrelation(string source, string name, FlowCorrelationEntryPointType type) {
			var flowCorrelation = flowCorrelationsGetter[type].Invoke(this).FirstOrDefault(correlation => correlation.IsCorrelation(source, name));
			if (flowCorrelation != null) {
				flowCorrelation.InsideTransaction(transaction => Infrastructure.Toolkit.Common.FacadeAccessor.Delete(flowCorrelation));
			}
		}

		/// <summary>
		/// Builds all four dictionaries on first use. Vertical returns the vertical map, and any
		/// other type returns the horizontal map, which is stored in _displayNameToEngineName.
		/// </summary>
		public Dictionary<string, string> GetEngineNameToDisplayNameDictionary(FlowCorrelationEntryPointType type) {
			if (_engineNameToDisplayNameDictionary == null || _displayNameToEngineName == null) {
				InitializeFlowCorrelationDictionary();
			}
			return type == FlowCorrelationEntryPointType.Vertical ? _engineNameToDisplayNameDictionary : _displayNameToEngineName;
		}

		/// <summary>
		/// The null check tests only the two name dictionaries; this holds because
		/// InitializeFlowCorrelationDictionary always creates all four together.
		/// </summary>
		public Dictionary<string, FlowCorrelationEntryPoint> GetDisplayNameToCorrelationDictionary(FlowCorrelationEntryPointType type) {
			if (_engineNameToDisplayNameDictionary == null || _displayNameToEngineName == null) {
				InitializeFlowCorrelationDictionary();
			}
			return type == FlowCorrelationEntryPointType.Vertical ? _engineNameToEntryDictionary : _displayNameToEntryDictionary;
		}

		/// <summary>
		/// Replaces all four dictionaries with new ones on every call, so a caller that still holds
		/// an old dictionary keeps the old contents.
		/// </summary>
		public void InitializeFlowCorrelationDictionary() {
			_engineNameToDisplayNameDictionary = new Dictionary<string, string>();
			_engineNameToEntryDictionary = new Dictionary<string, FlowCorrelationEntryPoint>();
			_displayNameToEngineName = new Dictionary<string, string>();
			_displayNameToEntryDictionary=  new Dictionary<string, FlowCorrelationEntryPoint>();
			InitializeFlowCorrelationDictionary(Extension.PluginsHelper.Instance.VerticalFlowCorrelationEntryPoints, _engineNameToDisplayNameDictionary, _engineNameToEntryDictionary);
			InitializeFlowCorrelationDictionary(Extension.PluginsHelper.Instance.HorizontalFlowCorrelationEntryPoints, _displayNameToEngineName, _displayNameToEntryDictionary);
		}

		/// <summary>
		/// The path runs from Producer to BranchTerminator; the final false argument is passed
		/// through as the shown code gives it.
		/// </summary>
		public IEnumerable<NamedItem> GetBranchNodes() {
			return Producer.Network.FindPathsConnectingNodes(Producer, BranchTerminator, false);
		}

		/// <summary>
		/// Joins the DurableIds of the path nodes with commas, for example "12,15,20"; an empty
		/// path gives an empty string.
		/// </summary>
		public string GetBranchNodeDurableIds() {
			return string.Join(",", GetBranchNodes().Select(x => x.DurableId.ToString()));
		}

		/// <summary>
		/// Keeps only the plugin entry points already added to this operation, matched by the
		/// plugin's StorageName as the source and the entry point's StorageName as the name.
		/// </summary>
		public IEnumerable<FlowCorrelationEntryPoint> GetEntryPoints(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type) {
			var correlationEntryPoints = MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(pluginServices, type);
			return correlationEntryPoints.Where(entryPoint => ContainsFlowCorrelation(entryPoint.Plugin.StorageName, entryPoint.StorageName, type));
		}


		/// <summary>
		/// Override options win when EnableOverrideTransferOptions is on; otherwise the options
		/// come from the first well found in the producer's inner branches, or from the model
		/// default.
		/// </summary>
		public HeatTransferOptions GetWellHeatTransferOptions() {
			if (EnableOverrideTransferOptions) {
				return OverrideWellTransferOptions;
			}

			return GetWellOrFlowlineHeatTransferOptions<WellHead>();
		}

		public HeatTransferOptions GetFlowlineHeatTransferOptions() {
			if (EnableOverrideTransferOptions) {
				return OverrideFlowlineTransferOptions;
			}

			return GetWellOrFlowlineHeatTransferOptions<Flowline>();
		}

		/// <summary>
		/// &amp;&amp; binds tighter than ||: true when a source producer feeds an injection well at
		/// the terminator, or when the producer itself is an injection well.
		/// </summary>
		public bool HasAnyInjectionInFlowline() {
			return IsSource(Producer) && IsInjection(BranchTerminator) || IsInjection(Producer);
		}

		/// <summary>
		/// A null branchEnd falls back to BranchTerminator.
		/// </summary>
		public bool HasFlowline(Equipment branchEnd = null) {
			if (branchEnd == null) {
				branchEnd = BranchTerminator;
			}
			// For an injection well the search runs from the well's outlet equipment back to the
			// well itself, so branchEnd is ignored in this case.
			if (IsInjection(Producer)) {
				return Producer.Network.FindPathsConnectingNodes(((WellHead) Producer).WellOutletEquipment, Producer, false).Any(e => e is Flowline);
			}
			return Producer.Network.FindPathsConnectingNodes(Producer, branchEnd, false).Any(e => e is Flowline);
		}

		/// <summary>
		/// Checks only the Producer-to-branchEnd path for any WellHead node; unlike HasFlowline, it
		/// has no special case for injection wells.
		/// </summary>
		public bool HasWell(Equipment branchEnd = null) {
			if (branchEnd == null) {
				branchEnd = BranchTerminator;
			}
			return Producer.Network.FindPathsConnectingNodes(Producer, branchEnd, false).Any(e => e is WellHead);
		}

		/// <summary>
		/// Each of these three properties runs a fresh network path search on every read.
		/// </summary>
		public bool HasWellOnly {
			get { return HasWell() && !HasFlowline(); }
		}


		public bool HasFlowlineOnly {
			get { return !HasWell() && HasFlowline(); }
		}

		public bool HasWellAndFlowline {
			get { return HasWell() && HasFlowline(); }
		}

		/// <summary>
		/// True for a production well, and for an injection well with no flowline; false for an
		/// injection well that has a flowline, and for any producer that is not a WellHead.
		/// </summary>
		public bool IsFLowStartsFromWell() {
			return Producer is WellHead && !(IsInjection(Producer) && HasFlowline());
		}

		/// <summary>
		/// Decision table, with W = HasWell and F = HasFlowline. No well: use IsFLowStartsFromWell.
		/// Well without flowline: true. Well and flowline: false if only the flowline GUID is set,
		/// true if only the well GUID is set, and IsFLowStartsFromWell if both or neither are set.
		/// </summary>
		public bool IsOverrideWellSurvey(Equipment branchEnd = null) {
			if (branchEnd == null) {
				branchEnd = BranchTerminator;
			}

			//when having both, but all surveys are flowline, well survey should not be overridden.
			if (HasWell(branchEnd) && HasFlowline(branchEnd) && WellLevelSurveyDataGuid == null && FlowlineSurveyDataGuid != null) {
				return false;
			}

			// Reached after the early return, so with both segments present the second clause
			// fails only when the well GUID is set and the flowline GUID is null, which leads to
			// true.
			if ((!HasWell(branchEnd) || HasFlowline(branchEnd)) &&
				(!HasWell(branchEnd) || !HasFlowline(branchEnd) || WellLevelSurveyDataGuid == null || FlowlineSurveyDataGuid != null)) {
				return IsFLowStartsFromWell();
			}

			return true;
		}

		/// <summary>
		/// Searches the inner branches of Producer and returns the first one that contains a node
		/// of the requested type, or null if there is none.
		/// </summary>
		public Branch GetWellOrFlowlineBranch<TWellOrFlowline>() {
			return Producer.FindInnerBranches(true).FirstOrDefault(x => x.Nodes.OfType<TWellOrFlowline>().Any());
		}

		/// <summary>
		/// Whether ratios may be overridden is a setting of the whole model, not of this operation.
		/// </summary>
		public override bool SupportsPhaseRatioOverride() {
			return Producer.Network.Model.AllowOverrideRatios();
		}

		/// <summary>
		/// The fluidRatios argument is ignored; the result depends only on FlowRateType, through
		/// flowRateRatiosMapping.
		/// </summary>
		public override GasOilRatioType GetGasOilRatioType(IFluidRatios fluidRatios = null) {
			return flowRateRatiosMapping[FlowRateType];
		}

		/// <summary>
		/// Always reports water cut, whatever ratios are passed.
		/// </summary>
		public override GasWaterRatioType GetGasWaterRatioType(IFluidRatios fluidRatios = null) {
			return GasWaterRatioType.WaterCut;
		}

		/// <summary>
		/// All three ratios are computed and written to the condition, whichever ratio type the
		/// flow rate selects.
		/// </summary>
		protected override void SetFluidRatios(BoundaryPair condition, IFluidRatios overrideFluid) {
			condition.WaterCut = FluidRatioConverter.CalculateWC(overrideFluid);
			condition.GOR = FluidRatioConverter.CalculateGOR(overrideFluid);
			condition.LGR = FluidRatioConverter.CalculateLGR(overrideFluid);
		}

		/// <summary>
		/// Only delegates to the base implementation.
		/// </summary>
		public override void CreateWellBoundaryCondition(WellHead well, [NamedParameter] ICollection<BoundaryPair> boundaryPairs) {
			base.CreateWellBoundaryCondition(well, boundaryPairs);
		}

		/// <summary>
		/// Inflow boundaries are built only for the well that is this branch's Producer; for any
		/// other well this returns null.
		/// </summary>
		public override BoundaryPair CreateInflowBoundaryCondition(WellHead well, FluidLink inflow, [NamedParameter] ICollection<BoundaryPair> boundaryPairs) {
			if (Producer != well) {
				return null;
			}
			return base.CreateInflowBoundaryCondition(well, inflow, boundaryPairs);
		}

		/// <summary>
		/// Like the inflow case, a source boundary is reset only when the equipment is the
		/// Producer; otherwise this returns null.
		/// </summary>
		protected override BoundaryPair CreateSourceBoundaryCondition(Source source, Equipment equip, [NamedParameter] ICollection<BoundaryPair> boundaryPairs) {
			return Producer == equip ? ResetSourceBoundaryCondition(source, equip, boundaryPairs) : null;
		}

		/// <summary>
		/// The type checks run in order, wellhead then source then source-like junction, and the
		/// first match wins. A producer of any other type leaves InletPressure unchanged.
		/// </summary>
		public void SetDefaultInletPressure(bool forcedupdate) {
			if (Producer is WellHead) {
				SetWellInletPressure((WellHead) Producer, forcedupdate);
				return;
			}
			if (Producer is Source) {
				SetSourceInletPressure((Source) Producer, forcedupdate);
				return;
			}
			if (IsTreatAsSourceJunction(Producer)) {
				SetJunctionInletPressure((Junction) Producer, forcedupdate);
			}
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Display names are made unique by adding " - " and the plugin display name whenever two
		/// entry points share a display name, or when the plugin has one fixed display name. For
		/// example, two plugins P1 and P2 both exposing "X" give "X - P1" and "X - P2". Later
		/// entries overwrite earlier ones that have the same key.
		/// </summary>
		private void InitializeFlowCorrelationDictionary(IEnumerable<FlowCorrelationEntryPoint> flowCorrelationsEntryPoints, Dictionary<string, string> nameToDisplayName,
			Dictionary<string, FlowCorrelationEntryPoint> nameToEntryPoint) {
			// Materialises the sequence once, because it is read twice: once for grouping and once
			// for the loop.
			IList<FlowCorrelationEntryPoint> flowCorrelationEntryPoints = flowCorrelationsEntryPoints as IList<FlowCorrelationEntryPoint> ?? flowCorrelationsEntryPoints.ToList();
			// Maps each display name to whether more than one entry point uses it; every entry
			// point's DisplayName is therefore a key in the lookup below.
			var entryPointsWithSameDisplayName = flowCorrelationEntryPoints
				.GroupBy(x => x.DisplayName)
				.ToDictionary(y => y.Key, z => z.Count() > 1);

			foreach (var entryPoint in flowCorrelationEntryPoints) {
				string correlationName = entryPointsWithSameDisplayName[entryPoint.DisplayName] || entryPoint.Plugin.DisplayName.Equals("GenericK7X", StringComparison.InvariantCulture)
					                         ? $"{entryPoint.DisplayName} - {entryPoint.Plugin.DisplayName}"
					                         : entryPoint.DisplayName;
				nameToDisplayName[entryPoint.Name] = correlationName;
				nameToEntryPoint[correlationName] = entryPoint;
			}
		}

		/// <summary>
		/// Sets a default only while the option is still Unknown, so an existing choice is never
		/// overwritten. Wells default to a pressure plot and all other producers to a temperature
		/// plot.
		/// </summary>
		private void SetDefaultProfilePlotOption() {
			if (DefaultProfilePlotOption != DefaultProfilePlot.Unknown) {
				return;
			}
			DefaultProfilePlotOption = Producer is WellHead ? DefaultProfilePlot.Pressure : DefaultProfilePlot.Temperature;
		}

		internal static bool IsTreatAsSourceJunction(ModelItem me) {
			return me is Junction && ((Junction) me).TreatAsSource;
		}

		private static bool IsWellSourceOnly(ModelItem me) {
			return me is WellHead && !((WellHead) me).IsInjection;
		}

		/// <summary>
		/// A producer counts as a source if it is a Source, a junction flagged to act as a source,
		/// or a non-injection well.
		/// </summary>
		private static bool IsSource(ModelItem me) {
			return me is Source || IsTreatAsSourceJunction(me) || IsWellSourceOnly(me);
		}

		/// <summary>
		/// For source producers the terminator becomes the last active branch equipment; if that
		/// item is not Equipment or the list is empty, the cast gives null. For injection wells the
		/// branch ends at the well itself.
		/// </summary>
		private void UpdateBranchEnd() {
			if (IsSource(Producer)) {
				BranchTerminator = Model.DefaultNetwork.FindActiveBranchEquipments(Producer, BranchTerminator).LastOrDefault() as Equipment;
			} else if(IsInjection(Producer)){
				BranchTerminator = Producer;
			}
		}

		/// <summary>
		/// A true model option forces the model default. Otherwise the first node of the requested
		/// type in the first matching branch supplies its active options, and the model default is
		/// used when no branch contains such a node.
		/// </summary>
		private HeatTransferOptions GetWellOrFlowlineHeatTransferOptions<TWellOrFlowline>() where TWellOrFlowline : IHeatTransferOptionsOverridable {
			var flag = Model.GetBoolOption(UserInterfaceStrings.optionUseModelDefaultHeatTransferOptions);
			if (Convert.ToBoolean(flag)) {
				return Model.DefaultHeatTransferOptions;
			}

			Branch wellBranch = GetWellOrFlowlineBranch<TWellOrFlowline>();
			return wellBranch == null ? Model.DefaultHeatTransferOptions : wellBranch.Nodes.OfType<TWellOrFlowline>().First().ActiveHeatTransferOptions;
		}

		/// <summary>
		/// The casts give null for item types that do not match, and each boundary call is passed a
		/// fresh DoNothingBoundaryPairs collection.
		/// </summary>
		private void SetDefaultValues(ModelItem item) {
			//Set boundary conditions to DoNothingBoundaryPairs. (overriden in derived classes or in following tasks according to item type
			CreateWellBoundaryCondition(item as WellHead, new DoNothingBoundaryPairs());
			CreateSourceBoundaryCondition(item as Source, new DoNothingBoundaryPairs());
			CreateJunctionBoundaryCondition(item as Junction, new DoNothingBoundaryPairs());
		}

		/// <summary>
		/// For injection wells the inlet pressure is copied from the well stream outlet, and only
		/// when forced or still unset.
		/// </summary>
		private void SetInjectionWellInletPressure(WellHead wellhead, bool forcedUpdate) {
			if (forcedUpdate || double.IsNaN(InletPressure)) {
				this.InsideTransaction(t => InletPressure = wellhead.WellStreamOutlet.Pressure);
			}
		}

		/// <summary>
		/// Leaves a pressure that is already set alone unless forced. Without a PQ curve the
		/// junction's fixed pressure is copied; with a PQ curve the current value is kept, or
		/// cleared to NaN when it almost equals the source pressure. The PQ branch is skipped when
		/// the calculation solves for outlet pressure.
		/// </summary>
		private void SetJunctionInletPressure(Junction junction, bool forcedUpdate) {
			if (!forcedUpdate && !double.IsNaN(InletPressure)) {
				return;
			}
			if (!junction.SimpleSource.UsePQCurve) {
				this.InsideTransaction(t => InletPressure = junction.SimpleSource.Pressure);
			}
			if (CalculationVariableType != CalcVariableType.calcOutletPressure && junction.SimpleSource.UsePQCurve) {
				// For example, with a source pressure of 50 and InletPressure 50.0000001, the
				// value becomes NaN; with InletPressure 60 it stays 60.
				double inletPressure = DataHelper.AlmostEqual(InletPressure, junction.SimpleSource.Pressure) ? double.NaN : InletPressure;
				this.InsideTransaction(t => InletPressure = inletPressure);
			}
		}

		private void SetProductionWellInletPressure(WellHead wellhead, bool forcedUpdate) {
			if (forcedUpdate || double.IsNaN(InletPressure)) {
				this.InsideTransaction(t => InletPressure = wellhead.GetPressure());
			}
		}

		/// <summary>
		/// Same rule as for junctions, except that the PQ-curve case does not depend on
		/// CalculationVariableType. A non-PQ source always copies its fixed pressure.
		/// </summary>
		private void SetSourceInletPressure(Source source, bool forcedUpdate) {
			if (!forcedUpdate && !double.IsNaN(InletPressure)) {
				return;
			}
			double inletPressure;
			if (source.UsePQCurve) {
				inletPressure = DataHelper.AlmostEqual(InletPressure, source.Pressure) ? double.NaN : InletPressure;
			} else {
				inletPressure = source.Pressure;
			}
			this.InsideTransaction(t => InletPressure = inletPressure);
		}

		/// <summary>
		/// Production and injection wells take their inlet pressure from different quantities: the
		/// well pressure, or the well stream outlet pressure.
		/// </summary>
		private void SetWellInletPressure(WellHead wellhead, bool forcedUpdate) {
			if (wellhead.IsInjection) {
				SetInjectionWellInletPressure(wellhead, forcedUpdate);
				return;
			}
			SetProductionWellInletPressure(wellhead, forcedUpdate);
		}


		#endregion 

		#region Domain object members

		/// <summary>
		/// Chains to the two-argument constructor with a null accessor.
		/// </summary>
		internal ModelCalibrationOperation(IDomainObjectImpl domainObjectImpl) : this(null, domainObjectImpl) {
		}

		internal ModelCalibrationOperation(IFacadeAccessor accessor, IDomainObjectImpl domainObjectImpl) : base(accessor, domainObjectImpl) {
		}

		/// <summary>
		/// Casts the base Implementation to this type's impl interface; every persisted property
		/// below reads and writes through it.
		/// </summary>
		private IImplModelCalibrationOperation Impl {
			get { return (IImplModelCalibrationOperation) Implementation; }
		}

		public static Type InterfaceType {
			get { return typeof(IImplModelCalibrationOperation); }
		}

		/// <summary>
		/// Every facade setter below calls Util.WriteAccess before it stores the value in Impl.
		/// </summary>
		[Description("Default Plot")]
		public DefaultProfilePlot DefaultProfilePlotOption {
			get { return Impl.DefaultProfilePlotOption; }
			set {
				Util.WriteAccess(this);
				Impl.DefaultProfilePlotOption = value;
			}
		}

		[Description("Enable Override Survey Data")]
		public bool EnableOverrideSurveyData {
			get { return Impl.EnableOverrideSurveyData; }
			set {
				Util.WriteAccess(this);
				Impl.EnableOverrideSurveyData = value;
			}
		}

		[Description("Override TransferOptions")]
		public bool EnableOverrideTransferOptions {
			get { return Impl.EnableOverrideTransferOptions; }
			set {
				Util.WriteAccess(this);
				Impl.EnableOverrideTransferOptions = value;
			}
		}

		[Description("Flowline Survey Data GUID")]
		public string FlowlineSurveyDataGuid {
			get { return Impl.FlowlineSurveyDataGuid; }
			set {
				Util.WriteAccess(this);
				Impl.FlowlineSurveyDataGuid = value;
			}
		}

		[Description("Flowrate type")]
		public FlowRateType FlowRateType {
			get { return Impl.FlowRateType; }
			set {
				Util.WriteAccess(this);
				Impl.FlowRateType = value;
			}
		}

		[Description("")]
		public string FlSurveyComment {
			get { return Impl.FlSurveyComment; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyComment = value;
			}
		}

		[Description("")]
		public DateTime FlSurveyDate {
			get { return Impl.FlSurveyDate; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyDate = value;
			}
		}

		[Description("")]
		public double FlSurveyGasRate {
			get { return Impl.FlSurveyGasRate; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyGasRate = value;
			}
		}

		[Description("")]
		public string FlSurveyName {
			get { return Impl.FlSurveyName; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyName = value;
			}
		}

		[Description("")]
		public double FlSurveyOilRate {
			get { return Impl.FlSurveyOilRate; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyOilRate = value;
			}
		}

		[Description("")]
		public string FlSurveyPhase {
			get { return Impl.FlSurveyPhase; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyPhase = value;
			}
		}

		[Description("")]
		public string FlSurveyType {
			get { return Impl.FlSurveyType; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyType = value;
			}
		}

		[Description("")]
		public double FlSurveyWaterGasRatio {
			get { return Impl.FlSurveyWaterGasRatio; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyWaterGasRatio = value;
			}
		}

		[Description("")]
		public double FlSurveyWaterOilRatio {
			get { return Impl.FlSurveyWaterOilRatio; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyWaterOilRatio = value;
			}
		}

		[Description("")]
		public double FlSurveyWaterRate {
			get { return Impl.FlSurveyWaterRate; }
			set {
				Util.WriteAccess(this);
				Impl.FlSurveyWaterRate = value;
			}
		}

		[UnitMeasurement("Gas_Flowrate")]
		[Description("Gas flowrate")]
		[Validator(GreaterThanOrEqualTo = 0d)]
		public double GasFlowRate {
			get { return Impl.GasFlowRate; }
			set {
				Util.WriteAccess(this);
				Impl.GasFlowRate = value;
			}
		}

		/// <summary>
		/// The validator requires a strictly positive inlet pressure, whereas the outlet pressure
		/// and the flow rates allow zero.
		/// </summary>
		[UnitMeasurement("Pressure")]
		[Description("Inlet Pressure")]
		[Validator(GreaterThan = 0d)]
		public double InletPressure {
			get { return Impl.InletPressure; }
			set {
				Util.WriteAccess(this);
				Impl.InletPressure = value;
			}
		}

		[UnitMeasurement("Liquid_Flowrate")]
		[Description("Liquid flowrate")]
		[Validator(GreaterThanOrEqualTo = 0d)]
		public double LiquidFlowRate {
			get { return Impl.LiquidFlowRate; }
			set {
				Util.WriteAccess(this);
				Impl.LiquidFlowRate = value;
			}
		}

		[UnitMeasurement("Mass_Flowrate")]
		[Description("Mass flowrate")]
		[Validator(GreaterThanOrEqualTo = 0d)]
		public double MassFlowRate {
			get { return Impl.MassFlowRate; }
			set {
				Util.WriteAccess(this);
				Impl.MassFlowRate = value;
			}
		}

		[UnitMeasurement("Pressure")]
		[Description("Outlet Pressure")]
		[Validator(GreaterThanOrEqualTo = 0d)]
		public double OutletPressure {
			get { return Impl.OutletPressure; }
			set {
				Util.WriteAccess(this);
				Impl.OutletPressure = value;
			}
		}

		[Description("")]
		public HeatTransferOptions OverrideFlowlineTransferOptions {
			get { return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(Impl.OverrideFlowlineTransferOptions); }
			set {
				Util.WriteAccess(this);
				Impl.OverrideFlowlineTransferOptions = (IImplHeatTransferOptions) FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		[Description("")]
		public HeatTransferOptions OverrideWellTransferOptions {
			get { return FacadeAccessor.Host.Admin.ToFacade<HeatTransferOptions>(Impl.OverrideWellTransferOptions); }
			set {
				Util.WriteAccess(this);
				Impl.OverrideWellTransferOptions = (IImplHeatTransferOptions) FacadeAccessor.Host.Admin.ToImpl(value);
			}
		}

		/// <summary>
		/// The range runs from 0 to π/2 radians, with a default of about π/4.
		/// </summary>
		[UnitMeasurement("Plane_Angle")]
		[Description("Swap Angle")]
		[Validator(GreaterThanOrEqualTo = 0d, LessThanOrEqualTo = 1.5707963267948966)]
		[DefaultValue(0.785398163)]
		public double SwapAngle {
			get { return Impl.SwapAngle; }
			set {
				Util.WriteAccess(this);
				Impl.SwapAngle = value;
			}
		}

		[Description("")]
		public bool UseFlSurveyData {
			get { return Impl.UseFlSurveyData; }
			set {
				Util.WriteAccess(this);
				Impl.UseFlSurveyData = value;
			}
		}

		[Description("")]
		public bool UseWellSurveyData {
			get { return Impl.UseWellSurveyData; }
			set {
				Util.WriteAccess(this);
				Impl.UseWellSurveyData = value;
			}
		}

		[Description("Well Level Survey Data GUID")]
		public string WellLevelSurveyDataGuid {
			get { return Impl.WellLevelSurveyDataGuid; }
			set {
				Util.WriteAccess(this);
				Impl.WellLevelSurveyDataGuid = value;
			}
		}

		[Description("")]
		public string WellSurveyComment {
			get { return Impl.WellSurveyComment; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyComment = value;
			}
		}

		[Description("")]
		public DateTime WellSurveyDate {
			get { return Impl.WellSurveyDate; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyDate = value;
			}
		}

		[Description("")]
		public double WellSurveyGasRate {
			get { return Impl.WellSurveyGasRate; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyGasRate = value;
			}
		}

		[Description("")]
		public string WellSurveyName {
			get { return Impl.WellSurveyName; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyName = value;
			}
		}

		[Description("")]
		public double WellSurveyOilRate {
			get { return Impl.WellSurveyOilRate; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyOilRate = value;
			}
		}

		[Description("")]
		public string WellSurveyPhase {
			get { return Impl.WellSurveyPhase; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyPhase = value;
			}
		}

		[Description("")]
		public string WellSurveyType {
			get { return Impl.WellSurveyType; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyType = value;
			}
		}

		[Description("")]
		public double WellSurveyWaterGasRatio {
			get { return Impl.WellSurveyWaterGasRatio; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyWaterGasRatio = value;
			}
		}

		[Description("")]
		public double WellSurveyWaterOilRatio {
			get { return Impl.WellSurveyWaterOilRatio; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyWaterOilRatio = value;
			}
		}

		[Description("")]
		public double WellSurveyWaterRate {
			get { return Impl.WellSurveyWaterRate; }
			set {
				Util.WriteAccess(this);
				Impl.WellSurveyWaterRate = value;
			}
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators always agree.
		/// </summary>
		public static bool operator !=(ModelCalibrationOperation modelCalibrationOperation1, ModelCalibrationOperation modelCalibrationOperation2) {
			return !(modelCalibrationOperation1 == modelCalibrationOperation2);
		}

		/// <summary>
		/// Equality is decided by the shared domain-object helper, not by reference.
		/// </summary>
		public static bool operator ==(ModelCalibrationOperation modelCalibrationOperation1, ModelCalibrationOperation modelCalibrationOperation2) {
			return OdtDomainObjectBase.OperatorEqualEqualHelper(modelCalibrationOperation1, modelCalibrationOperation2);
		}

		/// <summary>
		/// Registers one getter per persisted attribute, keyed by names resolved through
		/// StringResolver, and then adds the base class's entries. The two collections registered
		/// last have no setter in SetAttributeValue.
		/// </summary>
		protected override void GetAttributeValue(IDictionary<string, OdtDictionaryBase.Getter> dict) {
			dict.Add(StringResolver.mf5ztghr("", 38253), me => (me as ModelCalibrationOperation).GasFlowRate);
			dict.Add(StringResolver.mf5ztghr("", 7883), me => (me as ModelCalibrationOperation).LiquidFlowRate);
			dict.Add(StringResolver.mf5ztghr("", 43655), me => (me as ModelCalibrationOperation).MassFlowRate);
			dict.Add(StringResolver.mf5ztghr("", 2196), me => (me as ModelCalibrationOperation).InletPressure);
			dict.Add(StringResolver.mf5ztghr("", 37596), me => (me as ModelCalibrationOperation).OutletPressure);
			dict.Add(StringResolver.mf5ztghr("", 3852), me => (me as ModelCalibrationOperation).FlowRateType);
			dict.Add(StringResolver.mf5ztghr("", 58290), me => (me as ModelCalibrationOperation).WellLevelSurveyDataGuid);
			dict.Add(StringResolver.mf5ztghr("", 36078), me => (me as ModelCalibrationOperation).FlowlineSurveyDataGuid);
			dict.Add(StringResolver.mf5ztghr("", 59053), me => (me as ModelCalibrationOperation).WellSurveyName);
			dict.Add(StringResolver.mf5ztghr("", 1211), me => (me as ModelCalibrationOperation).WellSurveyDate);
			dict.Add(StringResolver.mf5ztghr("", 44928), me => (me as ModelCalibrationOperation).WellSurveyOilRate);
			dict.Add(StringResolver.mf5ztghr("", 51254), me => (me as ModelCalibrationOperation).WellSurveyGasRate);
			dict.Add(StringResolver.mf5ztghr("", 50210), me => (me as ModelCalibrationOperation).WellSurveyWaterRate);
			dict.Add(StringResolver.mf5ztghr("", 56413), me => (me as ModelCalibrationOperation).WellSurveyWaterOilRatio);
			dict.Add(StringResolver.mf5ztghr("", 35421), me => (me as ModelCalibrationOperation).WellSurveyWaterGasRatio);
			dict.Add(StringResolver.mf5ztghr("", 61886), me => (me as ModelCalibrationOperation).WellSurveyComment);
			dict.Add(StringResolver.mf5ztghr("", 4094), me => (me as ModelCalibrationOperation).WellSurveyType);
			dict.Add(StringResolver.mf5ztghr("", 21439), me => (me as ModelCalibrationOperation).WellSurveyPhase);
			dict.Add(StringResolver.mf5ztghr("", 42922), me => (me as ModelCalibrationOperation).UseWellSurveyData);
			dict.Add(StringResolver.mf5ztghr("", 28790), me => (me as ModelCalibrationOperation).FlSurveyName);
			dict.Add(StringResolver.mf5ztghr("", 18226), me => (me as ModelCalibrationOperation).FlSurveyDate);
			dict.Add(StringResolver.mf5ztghr("", 43539), me => (me as ModelCalibrationOperation).FlSurveyOilRate);
			dict.Add(StringResolver.mf5ztghr("", 57347), me => (me as ModelCalibrationOperation).FlSurveyGasRate);
			dict.Add(StringResolver.mf5ztghr("", 46717), me => (me as ModelCalibrationOperation).FlSurveyWaterRate);
			dict.Add(StringResolver.mf5ztghr("", 17722), me => (me as ModelCalibrationOperation).FlSurveyWaterOilRatio);
			dict.Add(StringResolver.mf5ztghr("", 41548), me => (me as ModelCalibrationOperation).FlSurveyWaterGasRatio);
			dict.Add(StringResolver.mf5ztghr("", 8812), me => (me as ModelCalibrationOperation).FlSurveyComment);
			dict.Add(StringResolver.mf5ztghr("", 36006), me => (me as ModelCalibrationOperation).FlSurveyType);
			dict.Add(StringResolver.mf5ztghr("", 44588), me => (me as ModelCalibrationOperation).FlSurveyPhase);
			dict.Add(StringResolver.mf5ztghr("", 21689), me => (me as ModelCalibrationOperation).UseFlSurveyData);
			dict.Add(StringResolver.mf5ztghr("ˁˠˣˤ˰˩˱˕˷˪ˣˬ˩ˠ˕˩˪˱ˊ˵˱ˬ˪˫", 645), me => (me as ModelCalibrationOperation).DefaultProfilePlotOption);
			dict.Add(StringResolver.mf5ztghr("", 22863), me => (me as ModelCalibrationOperation).SwapAngle);
			dict.Add(StringResolver.mf5ztghr("", 56481), me => (me as ModelCalibrationOperation).EnableOverrideTransferOptions);
			dict.Add(StringResolver.mf5ztghr("", 18378), me => (me as ModelCalibrationOperation).EnableOverrideSurveyData);
			dict.Add(StringResolver.mf5ztghr("", 45107), me => (me as ModelCalibrationOperation).OverrideWellTransferOptions);
			dict.Add(StringResolver.mf5ztghr("", 15541), me => (me as ModelCalibrationOperation).OverrideFlowlineTransferOptions);
			dict.Add(StringResolver.mf5ztghr("", 60696), me => (me as ModelCalibrationOperation).WellLevelMeasuredData);
			dict.Add(StringResolver.mf5ztghr("", 18609), me => (me as ModelCalibrationOperation).VerticalFlowCorrelations);
			base.GetAttributeValue(dict);
		}

		/// <summary>
		/// Calls the base first, then resets the four collection fields to null.
		/// </summary>
		protected override void OnUncache() {
			base.OnUncache();
			_wellLevelMeasuredData = null;
			_flowlineMeasuredData = null;
			_verticalFlowCorrelations = null;
			_horizontalFlowCorrelations = null;
		}

		/// <summary>
		/// Uses the indexer, so a key already set by a caller is replaced rather than causing a
		/// duplicate-key error. Each setter casts the boxed value to the property type, so a value
		/// of the wrong type throws InvalidCastException.
		/// </summary>
		protected override void SetAttributeValue(IDictionary<string, OdtDictionaryBase.Setter> dict) {
			dict[StringResolver.mf5ztghr("", 38253)] = (me, value) => (me as ModelCalibrationOperation).GasFlowRate = (double) value;
			dict[StringResolver.mf5ztghr("", 7883)] = (me, value) => (me as ModelCalibrationOperation).LiquidFlowRate = (double) value;
			dict[StringResolver.mf5ztghr("", 43655)] = (me, value) => (me as ModelCalibrationOperation).MassFlowRate = (double) value;
			dict[StringResolver.mf5ztghr("", 2196)] = (me, value) => (me as ModelCalibrationOperation).InletPressure = (double) value;
			dict[StringResolver.mf5ztghr("", 37596)] = (me, value) => (me as ModelCalibrationOperation).OutletPressure = (double) value;
			dict[StringResolver.mf5ztghr("", 3852)] = (me, value) => (me as ModelCalibrationOperation).FlowRateType = (FlowRateType) value;
			dict[StringResolver.mf5ztghr("", 58290)] = (me, value) => (me as ModelCalibrationOperation).WellLevelSurveyDataGuid = (string) value;
			dict[StringResolver.mf5ztghr("", 36078)] = (me, value) => (me as ModelCalibrationOperation).FlowlineSurveyDataGuid = (string) value;
			dict[StringResolver.mf5ztghr("", 59053)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyName = (string) value;
			dict[StringResolver.mf5ztghr("", 1211)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyDate = (DateTime) value;
			dict[StringResolver.mf5ztghr("", 44928)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyOilRate = (double) value;
			dict[StringResolver.mf5ztghr("", 51254)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyGasRate = (double) value;
			dict[StringResolver.mf5ztghr("", 50210)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyWaterRate = (double) value;
			dict[StringResolver.mf5ztghr("", 56413)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyWaterOilRatio = (double) value;
			dict[StringResolver.mf5ztghr("", 35421)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyWaterGasRatio = (double) value;
			dict[StringResolver.mf5ztghr("", 61886)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyComment = (string) value;
			dict[StringResolver.mf5ztghr("", 4094)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyType = (string) value;
			dict[StringResolver.mf5ztghr("", 21439)] = (me, value) => (me as ModelCalibrationOperation).WellSurveyPhase = (string) value;
			dict[StringResolver.mf5ztghr("", 42922)] = (me, value) => (me as ModelCalibrationOperation).UseWellSurveyData = (bool) value;
			dict[StringResolver.mf5ztghr("", 28790)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyName = (string) value;
			dict[StringResolver.mf5ztghr("", 18226)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyDate = (DateTime) value;
			dict[StringResolver.mf5ztghr("", 43539)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyOilRate = (double) value;
			dict[StringResolver.mf5ztghr("", 57347)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyGasRate = (double) value;
			dict[StringResolver.mf5ztghr("", 46717)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyWaterRate = (double) value;
			dict[StringResolver.mf5ztghr("", 17722)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyWaterOilRatio = (double) value;
			dict[StringResolver.mf5ztghr("", 41548)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyWaterGasRatio = (double) value;
			dict[StringResolver.mf5ztghr("", 8812)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyComment = (string) value;
			dict[StringResolver.mf5ztghr("", 36006)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyType = (string) value;
			dict[StringResolver.mf5ztghr("", 44588)] = (me, value) => (me as ModelCalibrationOperation).FlSurveyPhase = (string) value;
			dict[StringResolver.mf5ztghr("", 21689)] = (me, value) => (me as ModelCalibrationOperation).UseFlSurveyData = (bool) value;
			dict[StringResolver.mf5ztghr("ˁˠˣˤ˰˩˱˕˷˪ˣˬ˩ˠ˕˩˪˱ˊ˵˱ˬ˪˫", 645)] = (me, value) => (me as ModelCalibrationOperation).DefaultProfilePlotOption = (DefaultProfilePlot) value;
			dict[StringResolver.mf5ztghr("", 22863)] = (me, value) => (me as ModelCalibrationOperation).SwapAngle = (double) value;
			dict[StringResolver.mf5ztghr("", 56481)] = (me, value) => (me as ModelCalibrationOperation).EnableOverrideTransferOptions = (bool) value;
			dict[StringResolver.mf5ztghr("", 18378)] = (me, value) => (me as ModelCalibrationOperation).EnableOverrideSurveyData = (bool) value;
			dict[StringResolver.mf5ztghr("", 45107)] = (me, value) => (me as ModelCalibrationOperation).OverrideWellTransferOptions = (HeatTransferOptions) value;
			dict[StringResolver.mf5ztghr("", 15541)] = (me, value) => (me as ModelCalibrationOperation).OverrideFlowlineTransferOptions = (HeatTransferOptions) value;
			base.SetAttributeValue(dict);
		}

		/// <summary>
		/// A non-null object of another type is unequal. Null, or any ModelCalibrationOperation, is
		/// decided by the overloaded ==.
		/// </summary>
		public override bool Equals(object o) {
			var other = o as ModelCalibrationOperation;
			if (o != null && (object) other == null) {
				return false;
			}
			return this == other;
		}

		/// <summary>
		/// The hash depends only on DurableId.
		/// </summary>
		public override int GetHashCode() {
			return DurableId.GetHashCode();
		}

		/// <summary>
		/// These four accessors return the impl-level collections directly from Impl.
		/// </summary>
		private IDomainObjectCollection<IImplMeasuredDataPoint> GetImplFlowlineMeasuredData() {
			return Impl.FlowlineMeasuredData;
		}

		private IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> GetImplHorizontalFlowCorrelations() {
			return Impl.HorizontalFlowCorrelations;
		}

		private IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> GetImplVerticalFlowCorrelations() {
			return Impl.VerticalFlowCorrelations;
		}

		private IDomainObjectCollection<IImplMeasuredDataPoint> GetImplWellLevelMeasuredData() {
			return Impl.WellLevelMeasuredData;
		}

		#endregion
	}
} // Velroren.Production.Engineering.Model.StandardDomain
