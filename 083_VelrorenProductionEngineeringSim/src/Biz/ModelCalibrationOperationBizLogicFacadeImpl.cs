/*
 * Wraps one ModelCalibrationOperation behind IModelCalibrationOperationBizLogicFacade, so most
 * members read or write the same-named property of that operation directly. The rest add logic:
 * model-wide bool options switch flow correlation and heat transfer between global and local, and
 * catalog entry points become sorted display rows. Calibration results are written back to each
 * given overridable in separate transactions, and measured survey points are deleted or created on
 * the well or flowline side of the operation. Branch lookup takes well heads, and flowlines only
 * outside a well-centric workspace, from the model's default network. The wrapped operation is the
 * only instance state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Velroren.Production.Common.Diagnostics;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.CommonInterfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Data;


namespace Velroren.Production.Engineering.Simulation.Biz
{
	internal class ModelCalibrationOperationBizLogicFacadeImpl : IModelCalibrationOperationBizLogicFacade
	{
		#region public members

		/// <summary>
		/// The single operation every member reads and writes; it is readonly, so an instance stays
		/// bound to one operation for its lifetime.
		/// </summary>
		private readonly ModelCalibrationOperation operation;

		public ModelCalibrationOperationBizLogicFacadeImpl (ModelCalibrationOperation operation)
		{
			this.operation = operation;
		}

		public ModelCalibrationOperation Operation
		{
			get { return operation; }
		}

		public bool AreBothSurveysUsed
		{
			get
			{
				return this.operation.AreBothSurveysUsed;
			}
		}

		public bool EnableOverrideSurveyData
		{
			get { return operation.EnableOverrideSurveyData; }
		}

		public bool UseGlobalFlowCorrelation
		{
			get
			{
				// The option is cast to bool? so that an option never set on the model reads as
				// false.
				return ((bool?)this.operation.Model.GetBoolOption("UseGlobalFlowCorrelation")) ?? false;
			}
		}

		public ModelItem Context
		{
			get
			{
				return this.operation.Context;
			}
		}

		public double WellSurveyWaterRate
		{
			get
			{
				return operation.WellSurveyWaterRate;
			}
			set
			{
				operation.WellSurveyWaterRate = value;
			}
		}

		public bool UseGlobalHeatTransfer
		{
			get
			{
				// Same key string that SwitchToLocalHeatTransfer writes; the two must stay
				// identical or the getter and the switch would address different options.
				return ((bool?)this.operation.Model.GetBoolOption("UseGlobalHeatTrasnsfer")) ?? false;
			}
		}

		public void SwithToLocalFlowCorrelations()
		{
			// Writes false under the key UseGlobalFlowCorrelation reads, so that getter returns
			// false afterwards.
			this.operation.Model.SetBoolOption("UseGlobalFlowCorrelation", false);
		}

		public ObservableCollection<ModelCalibrationFlowCorrelation> GetModelCalibrationFlowCorrelations(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type)
		{
			// Maps each catalog entry point's engine name to the name shown to the user for this
			// correlation type.
			Dictionary<string, string> correlationNameDictionary = operation.GetEngineNameToDisplayNameDictionary(type);

			// Sorting happens after projection, so rows are ordered by display name, not by engine
			// name.
			IEnumerable<ModelCalibrationFlowCorrelation> flowCorrelations =
				from flowCorrelation in MultiPhaseFlowCorrelation.GetFlowCorrelationEntryPoints(pluginServices, type)
				select new ModelCalibrationFlowCorrelation
				{
					// The indexer throws KeyNotFoundException when an entry point's name is
					// missing from the dictionary.
					Name = correlationNameDictionary[flowCorrelation.Name],
					Operation = this.operation,
					Type = type,
					FlowCorrelation = flowCorrelation
				} into flowCorrelation
				orderby flowCorrelation.Name
				select flowCorrelation;

			// The ObservableCollection constructor enumerates the deferred query right here, so
			// any lookup exception surfaces from this method, and later catalog changes are not
			// reflected in the returned collection.
			return new ObservableCollection<ModelCalibrationFlowCorrelation>(flowCorrelations);
		}

		public string GenerateCurrentPST(IOperationFileService service, IEnumerable<ISensitivityVariableExtension> sensitivities)
		{
			// Hands the service the operation, the given sensitivities and the operation's own
			// boundary conditions, with null as the last argument, and returns only the Body of
			// the generated result.
			return service.GenerateOperationInputString(this.operation, sensitivities, operation.BoundaryConditions, null).Body;
		}

		public void PublishFlowCorrelationsBackToModel(IEnumerable<IFlowCorrelationOverridable> flowCorrelationOverridableObjects, bool wasGlobal, IModelCalibrationResultRowModel result)
		{
			// Each object goes through four separate transactions in this order: make the override
			// local, activate it and set the swap angle, then set the vertical correlation, then
			// the horizontal one.
			flowCorrelationOverridableObjects.ToList().ForEach(delegate(IFlowCorrelationOverridable obj) {
				TransactionHelper.InsideTransaction(obj, transaction => obj.SetLocalOverrideCorrelation());
				// Reads obj.OverrideCorrelation only after the first transaction has run; the swap
				// angle comes straight from the result row.
				TransactionHelper.InsideTransaction(obj.OverrideCorrelation, transcation => obj.ActivateOverrideCorrelationsAndSetSwapAngle(result.SwapAngle));

				// The display-name dictionary is rebuilt for every object in the list, once per
				// correlation type.
				Dictionary<string, FlowCorrelationEntryPoint> verticalCorrelations = this.operation.GetDisplayNameToCorrelationDictionary(FlowCorrelationEntryPointType.VerticalFlowCorrelation);
				// A result correlation name that is not a known display name gives a null entry
				// point instead of an exception, and that null is passed on to
				// SetOverrideCorrelation.
				FlowCorrelationEntryPoint verticalEntryPoint = verticalCorrelations.ContainsKey(result.VerticalCorrelationName) ? verticalCorrelations[result.VerticalCorrelationName] : null;
				// The calibrated holdup and friction factors are passed as lambdas, so the result
				// row is read when SetOverrideCorrelation invokes them, not here. The default
				// vertical correlation and wasGlobal are passed along with them.
				TransactionHelper.InsideTransaction(obj.OverrideCorrelation.VerticalFlowCorrelation, transaction=>obj.OverrideCorrelation.VerticalFlowCorrelation.SetOverrideCorrelation(
								result.IsVerticalFlowCorrelationCalibrated,
								obj.DefaultFlowCorrelation.VerticalFlowCorrelation, 
								verticalEntryPoint,
								result.IsVerticalHoldupCalibrated,
								() => result.CalibratedVerticalHoldupFactor,
								result.IsVerticalFrictionCalibrated,
								() => result.CalibratedVerticalFrictionFactor,
								wasGlobal));

				// The horizontal side repeats the vertical steps with its own name lookup, flags
				// and factors.
				Dictionary<string, FlowCorrelationEntryPoint> horizontalCorrelations = this.operation.GetDisplayNameToCorrelationDictionary(FlowCorrelationEntryPointType.HorizontalFlowCorrelation);
				FlowCorrelationEntryPoint horizontalEntryPoint = horizontalCorrelations.ContainsKey(result.HorizontalCorrelationName) ? horizontalCorrelations[result.HorizontalCorrelationName] : null;
				TransactionHelper.InsideTransaction(obj.OverrideCorrelation.HorizontalFlowCorrelation, transaction=>obj.OverrideCorrelation.HorizontalFlowCorrelation.SetOverrideCorrelation(
								result.IsHorizontalFlowCorrelationCalibrated, 
								obj.DefaultFlowCorrelation.HorizontalFlowCorrelation, 
								horizontalEntryPoint,
								result.IsHorizontalHoldupCalibrated,
								() => result.CalibratedHorizontalHoldupFactor,
								result.IsHorizontalFrictionCalibrated,
								() => result.CalibratedHorizontalFrictionFactor,
								wasGlobal));
			});
		}

		public bool SupportsPhaseRatioOverride
		{
			get
			{
				return this.operation.SupportsPhaseRatioOverride();
			}
		}

		#endregion

		public IEnumerable<IBoundaryNodeFacade> BoundaryConditions
		{
			get
			{
				IDomainObjectCollection<BoundaryPair> boundaryPairCollection = this.operation.BoundaryConditions;
				// The explicit BoundaryPair range type inserts a Cast, so a non-BoundaryPair item
				// throws on enumeration. The query is deferred: each pass over the returned
				// sequence builds new BoundaryNodeFacadeImpl wrappers.
				IEnumerable < BoundaryNodeFacadeImpl > boundaryPairs = from BoundaryPair boundaryPair in boundaryPairCollection
					select new BoundaryNodeFacadeImpl(boundaryPair);
				return boundaryPairs;
			}
		}

		public double LiquidFlowRate
		{
			get
			{
				return this.operation.LiquidFlowRate;
			}
			set
			{
				this.operation.LiquidFlowRate = value;
			}
		}

		public double GasFlowRate
		{
			get
			{
				return this.operation.GasFlowRate;
			}
			set
			{
				this.operation.GasFlowRate = value;
			}
		}
		/// <summary>
		/// The interface declares only a setter for this and the survey properties below, so
		/// interface callers can write but not read them. The exceptions are the comments and the
		/// water rates.
		/// </summary>
		public bool UseWellSurveyData
		{
			get
			{
				return this.operation.UseWellSurveyData;
			}
			set
			{
				this.operation.UseWellSurveyData = value;
			}
		}

		public bool UseFlSurveyData
		{
			get
			{
				return this.operation.UseFlSurveyData;
			}
			set
			{
				this.operation.UseFlSurveyData = value;
			}
		}

		public string WellSurveyName
		{
			get
			{
				return this.operation.WellSurveyName;
			}
			set
			{
				this.operation.WellSurveyName = value;
			}
		}

		public DateTime WellSurveyDate
		{
			get
			{
				return this.operation.WellSurveyDate;
			}
			set
			{
				this.operation.WellSurveyDate = value;
			}
		}

		public double WellSurveyOilRate
		{
			get
			{
				return this.operation.WellSurveyOilRate;
			}
			set
			{
				this.operation.WellSurveyOilRate = value;
			}
		}

		public double WellSurveyGasRate
		{
			get
			{
				return this.operation.WellSurveyGasRate;
			}
			set
			{
				this.operation.WellSurveyGasRate = value;
			}
		}

		public double WellSurveyWaterOilRatio
		{
			get
			{
				return this.operation.WellSurveyWaterOilRatio;
			}
			set
			{
				this.operation.WellSurveyWaterOilRatio = value;
			}
		}

		public double WellSurveyWaterGasRatio
		{
			get
			{
				return this.operation.WellSurveyWaterGasRatio;
			}
			set
			{
				this.operation.WellSurveyWaterGasRatio = value;
			}
		}

		public string WellSurveyType
		{
			get
			{
				return this.operation.WellSurveyType;
			}
			set
			{
				this.operation.WellSurveyType = value;
			}
		}

		public string WellSurveyPhase
		{
			get
			{
				return this.operation.WellSurveyPhase;
			}
			set
			{
				this.operation.WellSurveyPhase = value;
			}
		}

		public string FlSurveyName
		{
			get
			{
				return this.operation.FlSurveyName;
			}
			set
			{
				this.operation.FlSurveyName = value;
			}
		}

		public DateTime FlSurveyDate
		{
			get
			{
				return this.operation.FlSurveyDate;
			}
			set
			{
				this.operation.FlSurveyDate = value;
			}
		}

		public double FlSurveyOilRate
		{
			get
			{
				return this.operation.FlSurveyOilRate;
			}
			set
			{
				this.operation.FlSurveyOilRate = value;
			}
		}

		public double FlSurveyGasRate
		{
			get
			{
				return this.operation.FlSurveyGasRate;
			}
			set
			{
				this.operation.FlSurveyGasRate = value;
			}
		}

		public double FlSurveyWaterOilRatio
		{
			get
			{
				return this.operation.FlSurveyWaterOilRatio;
			}
			set
			{
				this.operation.FlSurveyWaterOilRatio = value;
			}
		}

		public double FlSurveyWaterGasRatio
		{
			get
			{
				return this.operation.FlSurveyWaterGasRatio;
			}
			set
			{
				this.operation.FlSurveyWaterGasRatio = value;
			}
		}

		public string FlSurveyType
		{
			get
			{
				return this.operation.FlSurveyType;
			}
			set
			{
				this.operation.FlSurveyType = value;
			}
		}

		public string FlSurveyPhase
		{
			get
			{
				return this.operation.FlSurveyPhase;
			}
			set
			{
				this.operation.FlSurveyPhase = value;
			}
		}

		public string WellSurveyComment
		{
			get
			{
				return this.operation.WellSurveyComment;
			}
			set
			{
				this.operation.WellSurveyComment = value;
			}
		}

		public string FlSurveyComment
		{
			get
			{
				return this.operation.FlSurveyComment;
			}
			set
			{
				this.operation.FlSurveyComment = value;
			}
		}

		public double FlSurveyWaterRate
		{
			get
			{
				return this.operation.FlSurveyWaterRate;
			}
			set
			{
				this.operation.FlSurveyWaterRate = value;
			}
		}

		public GasOilRatioType GetGasOilRatioType ()
		{
			// Both ratio getters call the operation with a null argument and return its answer
			// unchanged.
			return this.operation.GetGasOilRatioType(null);
		}

		public GasWaterRatioType GetGasWaterRatioType()
		{
			return this.operation.GetGasWaterRatioType(null);
		}

		public void DeleteAllSurveyData (SurveyObjectTypeOptions objectType)
		{
			// Any objectType other than Well selects the flowline data.
			IEnumerable<MeasuredDataPoint> measuredDataPoints = objectType == SurveyObjectTypeOptions.Well ? this.operation.WellLevelMeasuredData : this.operation.FlowlineMeasuredData;
			// Deletes every point of the chosen side in one call; the other side is left
			// untouched.
			TransactionHelper.DeleteAll(measuredDataPoints);
		}

		public void CreateMeasuredDataPoints (SurveyObjectTypeOptions objectType, SurveyProfileData profileDatum, double liquidHoldup)
		{
			// Creates exactly one new point per call in the operation's data source.
			MeasuredDataPoint profile = Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common.FacadeAccessor.Create<MeasuredDataPoint>(this.operation.DataSource);
			profile.MeasuredDepth = profileDatum.Distance;
			// Missing readings are stored as NaN. For example, a datum at distance 1500 with no
			// pressure gives MeasuredDepth 1500, Pressure NaN, and Temperature as measured.
			profile.Pressure = profileDatum.Pressure ?? double.NaN;
			profile.Temperature = profileDatum.Temperature ?? double.NaN;
			profile.LiquidHoldup = liquidHoldup;

			// Only one back reference is set, using the same Well-or-else split as
			// DeleteAllSurveyData.
			if (objectType == SurveyObjectTypeOptions.Well)
			{ 
				profile.WellModelCalibrationOperation = this.operation;
			}
			else
			{
				profile.FlowlineModelCalibrationOperation = this.operation;
			}
		}

		#region Tramsfer Heat

		public void SwitchToLocalHeatTransfer()
		{
			// Writes false under the same key UseGlobalHeatTransfer reads, so that getter returns
			// false afterwards.
			this.operation.Model.SetBoolOption("UseGlobalHeatTrasnsfer", false);
		}

		public IEnumerable<IHeatTransferOptionsOverridable> GetAllHeatTransferOverridables()
		{
			// OfType keeps only branches that implement the heat-transfer interface; other
			// branches are skipped without error.
			return GetAllBranches().OfType<IHeatTransferOptionsOverridable>();
		}

		public IEnumerable<IFlowCorrelationOverridable> GetAllFlowCorrelationOverridables()
		{
			// Same branch set as above, filtered to flow-correlation overridables.
			return GetAllBranches().OfType<IFlowCorrelationOverridable>();
		}

		#endregion

		/// <summary>
		/// Static and evaluated on every access, so it reflects the current workspace at the moment
		/// GetAllBranches runs.
		/// </summary>
		private static bool IsWellCentric { get { return global::Velroren.Production.Engineering.Model.StandardDomain.ProductionWorkspace.CurrentWorkspace.DefaultWorkspaceRoot.WorkspaceType == WorkspaceType.Well; } }
		private IEnumerable<Equipment> GetAllBranches ()
		{
			// Restricts well heads to the model's default network and to those whose Model is
			// null, through the IS_NULL constraint.
			WellHeadAccessor.QueryCriteria wellHeadCriteria = new WellHeadAccessor.QueryCriteria { 
				Network = this.operation.Model.DefaultNetwork, 
				Model = new QueryConstraint<global::Velroren.Production.Engineering.Model.StandardDomain.Model>(PredicateOperator.IS_NULL) };
			// Cast to Equipment and copied into a List so flowlines can be appended to the same
			// list.
			List<Equipment> equips = FacadeAccessor.Query<WellHead>(this.operation.Model.DataSource, wellHeadCriteria).Cast<Equipment>().ToList();

			// In a well-centric workspace only well heads are returned, and flowlines are never
			// queried.
			if (IsWellCentric)
			{
				return equips;
			}

			FlowlineAccessor.QueryCriteria flowlineCriteria = new FlowlineAccessor.QueryCriteria { 
				Network = this.operation.Model.DefaultNetwork };
			// Flowlines are filtered by network only, with no Model constraint.
			equips.AddRange(FacadeAccessor.Query<Flowline>(this.operation.Model.DataSource, flowlineCriteria));

			return equips;
		}
	}
}
