/*
 * Declares a calibration run that compares a model against measured data for a flowline and for a
 * well. The two sides mirror each other: each has a measured data collection, a survey Guid
 * string, a Use flag and FlSurvey or WellSurvey fields for name, type, phase, date, comment, rates
 * and ratios. Heat transfer settings can be overridden per side, gated by
 * EnableOverrideTransferOptions. Horizontal and vertical flow correlation lists hold
 * IMultiPhaseFlowCorrelation children, which point back through HModelCalibrationOperation or
 * VModelCalibrationOperation.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    using Velroren.Production.Engineering.Model.Infrastructure.Data;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cdm;
    using System;
    using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
    
    public interface IModelCalibrationOperation
    {
        #region Fields
        [ModelProperty()]
        DefaultProfilePlot DefaultProfilePlotOption { get; set; }
        
        /// <summary>
        /// A plain flag; nothing on this interface says which survey fields it gates.
        /// </summary>
        [ModelProperty()]
        bool EnableOverrideSurveyData { get; set; }
        
        /// <summary>
        /// Pairs with OverrideFlowlineTransferOptions and OverrideWellTransferOptions, which keep
        /// their values when this flag is false.
        /// </summary>
        [ModelProperty()]
        bool EnableOverrideTransferOptions { get; set; }
        
        /// <summary>
        /// Same element type as WellLevelMeasuredData, so one MeasuredDataPoint shape serves both
        /// sides.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<MeasuredDataPoint> FlowlineMeasuredData { get; }
        
        /// <summary>
        /// Guid of a survey (can be caged)
        /// </summary>
        [ModelProperty()]
        string FlowlineSurveyDataGuid { get; set; }
        
        /// <summary>
        /// Sits beside three rate values, gas, liquid and mass; all three are stored, and this type
        /// picks the kind without clearing the others.
        /// </summary>
        [ModelProperty()]
        FlowRateType FlowRateType { get; set; }
        
        [ModelProperty()]
        string FlSurveyComment { get; set; }
        
        /// <summary>
        /// DateTime is a value type, so this can never be null; an unset date reads as
        /// default(DateTime).
        /// </summary>
        [ModelProperty()]
        DateTime FlSurveyDate { get; set; }
        
        [ModelProperty()]
        double FlSurveyGasRate { get; set; }
        
        /// <summary>
        /// FlSurvey_ is faked atribute names for sync with PipesimCS 
        /// </summary>
        [ModelProperty()]
        string FlSurveyName { get; set; }
        
        [ModelProperty()]
        double FlSurveyOilRate { get; set; }
        
        /// <summary>
        /// Phase and type are held as strings, not enums, so any valid set of values is checked
        /// outside this interface.
        /// </summary>
        [ModelProperty()]
        string FlSurveyPhase { get; set; }
        
        [ModelProperty()]
        string FlSurveyType { get; set; }
        
        [ModelProperty()]
        double FlSurveyWaterGasRatio { get; set; }
        
        [ModelProperty()]
        double FlSurveyWaterOilRatio { get; set; }
        
        [ModelProperty()]
        double FlSurveyWaterRate { get; set; }
        
        [ModelProperty()]
        double GasFlowRate { get; set; }
        
        /// <summary>
        /// Each entry's HModelCalibrationOperation can point back here; the vertical list uses
        /// VModelCalibrationOperation instead.
        /// </summary>
        [ModelChild()]
		IDomainObjectCollection<MultiPhaseFlowCorrelation> HorizontalFlowCorrelations { get; }
        
        [ModelProperty()]
        double InletPressure { get; set; }
        
        [ModelProperty()]
        double LiquidFlowRate { get; set; }
        
        [ModelProperty()]
        double MassFlowRate { get; set; }
        
        [ModelProperty()]
        double OutletPressure { get; set; }
        
        [ModelProperty()]
        HeatTransferOptions OverrideFlowlineTransferOptions { get; set; }
        
        /// <summary>
        /// Only in use if in calibration
        /// </summary>
        [ModelProperty()]
        HeatTransferOptions OverrideWellTransferOptions { get; set; }
        
        [ModelProperty()]
        double SwapAngle { get; set; }
        
        /// <summary>
        /// Use flags are separate from the survey fields, so turning one off keeps the stored
        /// survey values.
        /// </summary>
        [ModelProperty()]
        bool UseFlSurveyData { get; set; }
        
        [ModelProperty()]
        bool UseWellSurveyData { get; set; }
        
        [ModelChild()]
		IDomainObjectCollection<MultiPhaseFlowCorrelation> VerticalFlowCorrelations { get; }
        
        [ModelChild()]
		IDomainObjectCollection<MeasuredDataPoint> WellLevelMeasuredData { get; }
        
        /// <summary>
        /// Like FlowlineSurveyDataGuid, a plain string; no Guid format is enforced by the type.
        /// </summary>
        [ModelProperty()]
        string WellLevelSurveyDataGuid { get; set; }
        
        [ModelProperty()]
        string WellSurveyComment { get; set; }
        
        /// <summary>
        /// Same value-type rule as FlSurveyDate: an unset date is default(DateTime), not null.
        /// </summary>
        [ModelProperty()]
        DateTime WellSurveyDate { get; set; }
        
        [ModelProperty()]
        double WellSurveyGasRate { get; set; }
        
        /// <summary>
        /// WellSurvey_ is faked atribute names for sync with PipesimCS 
        /// </summary>
        [ModelProperty()]
        string WellSurveyName { get; set; }
        
        [ModelProperty()]
        double WellSurveyOilRate { get; set; }
        
        [ModelProperty()]
        string WellSurveyPhase { get; set; }
        
        [ModelProperty()]
        string WellSurveyType { get; set; }
        
        [ModelProperty()]
        double WellSurveyWaterGasRatio { get; set; }
        
        [ModelProperty()]
        double WellSurveyWaterOilRatio { get; set; }
        
        [ModelProperty()]
        double WellSurveyWaterRate { get; set; }
        #endregion
    }
}
