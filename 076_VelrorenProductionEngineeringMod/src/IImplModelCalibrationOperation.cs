/*
 * Extends a single-branch operation with the data a calibration run works on. This includes
 * flowline and well-level measured points, horizontal and vertical flow correlation collections,
 * boundary rates and pressures, and two mirrored groups of survey fields prefixed Fl and Well.
 * UseFlSurveyData and UseWellSurveyData, both defaulting to false, sit beside those groups.
 * EnableOverrideSurveyData and EnableOverrideTransferOptions sit beside separate flowline and well
 * heat transfer overrides.
 */
using System;
using System.ComponentModel;

using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting;
using Velroren.Production.Engineering.Model.Infrastructure.Hosting.Bridge;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
	/// <summary>
	/// Provides an interface for ModelCalibrationOperation domain objects.
	/// </summary>
	public interface IImplModelCalibrationOperation : IImplSingleBranchOperation, IEquatable<IImplModelCalibrationOperation>
	{

		#region Properties

		[DefaultValue(DefaultProfilePlot.Default)]
		DefaultProfilePlot DefaultProfilePlotOption { get; set; }

		[DefaultValue(false)]
		Boolean EnableOverrideSurveyData { get; set; }

		[DefaultValue(false)]
		Boolean EnableOverrideTransferOptions { get; set; }

		/// <summary>
		/// Survey identifiers are held as strings defaulting to empty rather than as Guid values.
		/// An unset reference is an empty string, and a set one is whatever text was stored.
		/// </summary>
		[DefaultValue("")]
		String FlowlineSurveyDataGuid { get; set; }

		[DefaultValue(FlowRateType.LiquidFlowRate)]
		FlowRateType FlowRateType { get; set; }

		[DefaultValue("")]
		String FlSurveyComment { get; set; }

		/// <summary>
		/// The default text resolves to DateTime.MinValue, which equals default(DateTime), so an
		/// unset survey date cannot be told apart from a zero-initialised DateTime.
		/// </summary>
		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime FlSurveyDate { get; set; }

		/// <summary>
		/// The Fl survey rates and ratios, like their Well counterparts, default to NaN but carry
		/// no UnitMeasurement tag. This differs from GasFlowRate, LiquidFlowRate and MassFlowRate
		/// below, so no unit category travels with the survey values.
		/// </summary>
		[DefaultValue(Double.NaN)]
		Double FlSurveyGasRate { get; set; }

		[DefaultValue("")]
		String FlSurveyName { get; set; }

		[DefaultValue(Double.NaN)]
		Double FlSurveyOilRate { get; set; }

		[DefaultValue("")]
		String FlSurveyPhase { get; set; }

		[DefaultValue("")]
		String FlSurveyType { get; set; }

		[DefaultValue(Double.NaN)]
		Double FlSurveyWaterGasRatio { get; set; }

		[DefaultValue(Double.NaN)]
		Double FlSurveyWaterOilRatio { get; set; }

		[DefaultValue(Double.NaN)]
		Double FlSurveyWaterRate { get; set; }

		/// <summary>
		/// The three boundary rates all default to NaN and sit beside FlowRateType, which defaults
		/// to LiquidFlowRate and names a single rate kind.
		/// </summary>
		[UnitMeasurement("Gas_Flowrate"), DefaultValue(Double.NaN)]
		Double GasFlowRate { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double InletPressure { get; set; }

		[UnitMeasurement("Liquid_Flowrate"), DefaultValue(Double.NaN)]
		Double LiquidFlowRate { get; set; }

		[UnitMeasurement("Mass_Flowrate"), DefaultValue(Double.NaN)]
		Double MassFlowRate { get; set; }

		[UnitMeasurement("Pressure"), DefaultValue(Double.NaN)]
		Double OutletPressure { get; set; }

		[UnitMeasurement("Plane_Angle"), DefaultValue(Double.NaN)]
		Double SwapAngle { get; set; }

		[DefaultValue(false)]
		Boolean UseFlSurveyData { get; set; }

		[DefaultValue(false)]
		Boolean UseWellSurveyData { get; set; }

		[DefaultValue("")]
		String WellLevelSurveyDataGuid { get; set; }

		[DefaultValue("")]
		String WellSurveyComment { get; set; }

		[DefaultValue(typeof(DateTime), "01/01/0001 00:00:00")]
		DateTime WellSurveyDate { get; set; }

		[DefaultValue(Double.NaN)]
		Double WellSurveyGasRate { get; set; }

		[DefaultValue("")]
		String WellSurveyName { get; set; }

		[DefaultValue(Double.NaN)]
		Double WellSurveyOilRate { get; set; }

		[DefaultValue("")]
		String WellSurveyPhase { get; set; }

		[DefaultValue("")]
		String WellSurveyType { get; set; }

		[DefaultValue(Double.NaN)]
		Double WellSurveyWaterGasRatio { get; set; }

		[DefaultValue(Double.NaN)]
		Double WellSurveyWaterOilRatio { get; set; }

		[DefaultValue(Double.NaN)]
		Double WellSurveyWaterRate { get; set; }

		IImplHeatTransferOptions OverrideFlowlineTransferOptions { get; set; }

		IImplHeatTransferOptions OverrideWellTransferOptions { get; set; }

		#endregion Properties

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasuredDataPoint> FlowlineMeasuredData { get; }

		/// <summary>
		/// Horizontal and vertical correlations share the IImplMultiPhaseFlowCorrelation item type
		/// and differ only by which getter-only collection holds them.
		/// </summary>
		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> HorizontalFlowCorrelations { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMultiPhaseFlowCorrelation> VerticalFlowCorrelations { get; }

		Infrastructure.Toolkit.Common.IDomainObjectCollection<IImplMeasuredDataPoint> WellLevelMeasuredData { get; }

	}
}
