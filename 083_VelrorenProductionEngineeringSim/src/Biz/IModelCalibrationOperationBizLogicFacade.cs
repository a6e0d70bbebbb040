/*
 * Declares what calibration code needs from one ModelCalibrationOperation. It covers reading the
 * global-versus-local switches and the context, writing well and flowline survey fields, and
 * adjusting liquid and gas rates. It also lists boundary conditions as IBoundaryNodeFacade and
 * pushes calibration results back onto the model. Most survey fields are write-only here; only the
 * comments and water rates can be read back. Switching to local flow correlations or heat transfer
 * and fetching the overridable branches are separate calls.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Velroren.Production.Engineering.Catalogs;
using Velroren.Production.Engineering.Model.Infrastructure.Plugins;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;
using Velroren.Production.Engineering.Simulation.ModelCalibration;

namespace Velroren.Production.Engineering.Simulation.Biz
{
	///<summary>
	/// Business logic facade for Model Calibration Operation objects
	///</summary>
	internal interface IModelCalibrationOperationBizLogicFacade
	{
		ModelCalibrationOperation Operation { get; }
		bool AreBothSurveysUsed { get; }
		bool EnableOverrideSurveyData { get; }
		bool UseGlobalFlowCorrelation { get; }
		ModelItem Context { get; }

		bool SupportsPhaseRatioOverride { get; }
		/// <summary>
		/// The operation's boundary pairs, each wrapped as an IBoundaryNodeFacade.
		/// </summary>
		IEnumerable<IBoundaryNodeFacade> BoundaryConditions { get; }
		double LiquidFlowRate { get;set; }
		double GasFlowRate { get;set; }
		bool UseWellSurveyData { set; }
		bool UseFlSurveyData { set; }
		string WellSurveyName { set; }
		System.DateTime WellSurveyDate { set; }
		double WellSurveyOilRate { set; }
		double WellSurveyGasRate { set; }
		double WellSurveyWaterOilRatio { set; }
		double WellSurveyWaterGasRatio { set; }
		string WellSurveyType { set; }
		string WellSurveyPhase { set; }
		string FlSurveyName { set; }
		System.DateTime FlSurveyDate { set; }
		double FlSurveyOilRate { set; }
		double FlSurveyGasRate { set; }
		double FlSurveyWaterOilRatio { set; }
		double FlSurveyWaterGasRatio { set; }
		string FlSurveyType { set; }
		string FlSurveyPhase { set; }
		string WellSurveyComment { get; set; }
		string FlSurveyComment { get; set; }
		double FlSurveyWaterRate { get; set; }
		double WellSurveyWaterRate { get; set; }
		bool UseGlobalHeatTransfer { get; }
		void SwithToLocalFlowCorrelations ();
		ObservableCollection<ModelCalibrationFlowCorrelation> GetModelCalibrationFlowCorrelations(IEnumerable<IPluginService> pluginServices, FlowCorrelationEntryPointType type);
		string GenerateCurrentPST (IOperationFileService service, IEnumerable<ISensitivityVariableExtension> sensitivities);
		/// <summary>
		/// wasGlobal and the result row go to every overridable passed in; the row supplies the
		/// correlation names, calibration flags and calibrated factors.
		/// </summary>
		void PublishFlowCorrelationsBackToModel (IEnumerable<IFlowCorrelationOverridable> flowCorrelationOverridables, bool wasGlobal, IModelCalibrationResultRowModel result);
		GasOilRatioType GetGasOilRatioType();
		GasWaterRatioType GetGasWaterRatioType();
		/// <summary>
		/// Removes the measured points of the chosen side only, well or flowline.
		/// </summary>
		void DeleteAllSurveyData (SurveyObjectTypeOptions objectType);
		/// <summary>
		/// Adds a single measured point to the chosen side; liquidHoldup is stored as given.
		/// </summary>
		void CreateMeasuredDataPoints (SurveyObjectTypeOptions objectType, SurveyProfileData profileDatum, double liquidHoldup);
		void SwitchToLocalHeatTransfer ();
		IEnumerable<IHeatTransferOptionsOverridable> GetAllHeatTransferOverridables ();
		IEnumerable<IFlowCorrelationOverridable> GetAllFlowCorrelationOverridables ();
	}
}
