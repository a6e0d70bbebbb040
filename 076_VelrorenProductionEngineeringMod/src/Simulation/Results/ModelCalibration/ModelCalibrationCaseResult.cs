/*
 * Builds one calibration result from a Result record returned by the engine, reading named values
 * into a ModelCalibrationDataRow and deriving two statuses from the iteration count and the case
 * name. The constructor parses the data row before anything else because both status paths read
 * its Name. Flow-correlation names are resolved last, through the associated operation's
 * engine-to-display name dictionaries. Status holds the classification of the case, while
 * DisplayStatus is the state shown and can be changed later from outside.
 */
using JetBrains.Annotations;
using Velroren.Production.Engineering.Common.Extension;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration;

namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results.ModelCalibration
{
    public class ModelCalibrationCaseResult
    {
        private readonly ModelCalibrationOperation m_associatedOperation;
        private string m_horizontalName;
        private ModelCalibrationDataRow m_modelCalibrationDataRow;
        private ModelCalibrationResultStatus m_status;
        private string m_verticalName;
        /// <summary>
        /// DisplayStatus starts as Converged and stays so whenever no status rule matches the name,
        /// while Status then keeps the enum's default value.
        /// </summary>
        private ModelCalibrationResultStatus m_displayStatus = ModelCalibrationResultStatus.Converged;

        /// <summary>
        /// The operation is stored before UpdateFlowCorrelationNames runs, because that method
        /// reads its name dictionaries.
        /// </summary>
        public ModelCalibrationCaseResult([NotNull] Result dataMatchingOperationResult, ModelCalibrationOperation operation)
        {
            m_associatedOperation = operation;
            ModelCalibrationDataRow = ParseModelCalibrationDataRow(dataMatchingOperationResult);
            var numberOfIterations = dataMatchingOperationResult.FindIntegerValue("NumIters");
            // A negative iteration count always displays as Unconverged, but Status still becomes
            // Initial when the name contains "initial" in any case; otherwise Status is
            // Unconverged too.
            if(numberOfIterations < 0)
            {
                DisplayStatus = ModelCalibrationResultStatus.Unconverged;
                var profileName = ModelCalibrationDataRow.Name;
                if(profileName.ToLower().Contains(ModelCalibrationResultStatus.Initial.ToString().ToLower()))
                {
                    Status = ModelCalibrationResultStatus.Initial;
                }
                else
                {
                    Status = ModelCalibrationResultStatus.Unconverged;
                }
            }
            else
            {
                UpdateStatus();
            }
            UpdateFlowCorrelationNames(dataMatchingOperationResult);
        }

        public string HorizontalName
        {
            get { return m_horizontalName; }
            private set { m_horizontalName = value; }
        }

        public ModelCalibrationDataRow ModelCalibrationDataRow
        {
            get { return m_modelCalibrationDataRow; }
            private set { m_modelCalibrationDataRow = value; }
        }

        public ModelCalibrationResultStatus Status
        {
            get { return m_status; }
            private set { m_status = value; }
        }

        public string VerticalName
        {
            get { return m_verticalName; }
            private set { m_verticalName = value; }
        }

        /// <summary>
        /// The only property with a public setter, so code holding the result can override the
        /// displayed state after construction.
        /// </summary>
        public ModelCalibrationResultStatus DisplayStatus
        {
            get { return m_displayStatus; }
            set { m_displayStatus = value; }
        }

        /// <summary>
        /// Copies each engine value into the row under a fixed result key, and derives the override
        /// flags from whether the matching override strings are blank.
        /// </summary>
        [NotNull]
        private static ModelCalibrationDataRow ParseModelCalibrationDataRow([NotNull] Result dataMatchingOperationResult)
        {
            var modelCalibrationDataRow = new ModelCalibrationDataRow();
            modelCalibrationDataRow.HorizontalFriction = dataMatchingOperationResult.FindValue("tHorzFricFact");
            modelCalibrationDataRow.HorizontalHoldup = dataMatchingOperationResult.FindValue("tHorzHldpFact");
            modelCalibrationDataRow.VerticalFriction = dataMatchingOperationResult.FindValue("tVertFricFact");
            modelCalibrationDataRow.VerticalHoldup = dataMatchingOperationResult.FindValue("tVertHldpFact");
            modelCalibrationDataRow.SwapAngle = dataMatchingOperationResult.FindValue("SwapAng");
            modelCalibrationDataRow.HasMeassuredData = dataMatchingOperationResult.FindBoolValue("MeasuredData");
            modelCalibrationDataRow.UFactor = dataMatchingOperationResult.FindValue("tUFact");
            modelCalibrationDataRow.RMSTemperature = dataMatchingOperationResult.FindValue("RMS.T");
            modelCalibrationDataRow.RMSPressure = dataMatchingOperationResult.FindValue("RMS.P");
            modelCalibrationDataRow.RMSHoldup = dataMatchingOperationResult.FindValue("RMS.HL");
            modelCalibrationDataRow.RMSTotal = dataMatchingOperationResult.FindValue("RMS.ST");
            modelCalibrationDataRow.Name = dataMatchingOperationResult.FindStringValue("Name");
            modelCalibrationDataRow.BranchNodeDurableIds = dataMatchingOperationResult.FindStringValue("SDA2");
            modelCalibrationDataRow.IsHorizontalFlowCorrelationCalibrated = dataMatchingOperationResult.FindBoolValue("hfCorr");
            modelCalibrationDataRow.IsVerticalFlowCorrelationCalibrated = dataMatchingOperationResult.FindBoolValue("vfCorr");
            modelCalibrationDataRow.IsHorizontalFrictionCalibrated = dataMatchingOperationResult.FindBoolValue("HorzFric");
            modelCalibrationDataRow.IsHorizontalHoldupCalibrated = dataMatchingOperationResult.FindBoolValue("HorzHold");
            modelCalibrationDataRow.IsVerticalFrictionCalibrated = dataMatchingOperationResult.FindBoolValue("VertFric");
            modelCalibrationDataRow.IsVerticalHoldupCalibrated = dataMatchingOperationResult.FindBoolValue("VertHold");
            modelCalibrationDataRow.IsUFactorCalibrated = dataMatchingOperationResult.FindBoolValue("Ufact");
            modelCalibrationDataRow.IsHorizontalFrictionSelected = dataMatchingOperationResult.FindBoolValue("HIF");
            modelCalibrationDataRow.IsHorizontalHoldupSelected = dataMatchingOperationResult.FindBoolValue("HIH");
            modelCalibrationDataRow.IsVerticalFrictionSelected = dataMatchingOperationResult.FindBoolValue("VIF");
            modelCalibrationDataRow.IsVerticalHoldupSelected = dataMatchingOperationResult.FindBoolValue("VIH");
            modelCalibrationDataRow.IsUFactorSelected = dataMatchingOperationResult.FindBoolValue("TIU");
            var wellFilmMethodResult = dataMatchingOperationResult.FindStringValue("WellFilmMethodOverride");
            // The well override counts as set when its film method text is not blank.
            modelCalibrationDataRow.IsWellHeatTransferOptionOverridden = !string.IsNullOrWhiteSpace(wellFilmMethodResult);
            modelCalibrationDataRow.WellFilmMethod = EnumHelper.FromString<FilmCoeffMethod>(wellFilmMethodResult);
            var flowlineFilmMethodResult = dataMatchingOperationResult.FindStringValue("FlowlineFilmMethodOverride");
            var flowlineBurialMethodResult = dataMatchingOperationResult.FindStringValue("FlowlineBurialMethodOverride");
            // The flowline override needs both the film and the burial method text to be
            // non-blank; having only one of them leaves the flag false, though both enums are
            // still parsed.
            modelCalibrationDataRow.IsFlowlineHeatTransferOptionOverridden = !string.IsNullOrWhiteSpace(flowlineFilmMethodResult) && !string.IsNullOrWhiteSpace(flowlineBurialMethodResult);
            modelCalibrationDataRow.FlowlineFilmMethod = EnumHelper.FromString<FilmCoeffMethod>(flowlineFilmMethodResult);
            modelCalibrationDataRow.FlowlineBurialMethod = EnumHelper.FromString<PipeBurialMethod>(flowlineBurialMethodResult);
            return modelCalibrationDataRow;
        }

        /// <summary>
        /// Maps the engine correlation names stored under "uwbp" (vertical) and "tyd" (horizontal)
        /// to display names using the operation's dictionaries for each flow type.
        /// </summary>
        private void UpdateFlowCorrelationNames([NotNull] Result dataMatchingOperationResult)
        {
            var vcResult = dataMatchingOperationResult.FindStringValue("uwbp");
            var hcResult = dataMatchingOperationResult.FindStringValue("tyd");
            var vcMpmList = m_associatedOperation.GetEngineNameToDisplayNameDictionary(global::Velroren.Production.Engineering.Model.Infrastructure.Plugins.FlowCorrelationEntryPointType.VerticalFlow);
            var hcMpmList = m_associatedOperation.GetEngineNameToDisplayNameDictionary(global::Velroren.Production.Engineering.Model.Infrastructure.Plugins.FlowCorrelationEntryPointType.HorizontalFlow);

            // A name missing from the dictionary gives an empty display name rather than the raw
            // engine name.
            VerticalName = vcMpmList.ContainsKey(vcResult) ? vcMpmList[vcResult] : string.Empty;
            HorizontalName = hcMpmList.ContainsKey(hcResult) ? hcMpmList[hcResult] : string.Empty;
        }
        /// <summary>
        /// Classifies the case by lower-cased substrings of its name, in priority order: Initial,
        /// then IllConditioned, then Unconverged, then Optimized, with the first match winning. For
        /// example, "Optimized UNCONVERGED run" becomes Unconverged, because that check comes
        /// before Optimized.
        /// </summary>
        private void UpdateStatus()
        {
            var profileName = ModelCalibrationDataRow.Name;
            if(profileName.ToLower().Contains(ModelCalibrationResultStatus.Initial.ToString().ToLower()))
            {
                Status = ModelCalibrationResultStatus.Initial;
                // An initial case is shown as Converged even though its Status is Initial.
                DisplayStatus = ModelCalibrationResultStatus.Converged;
                return;
            }
            // "unconverged" is removed before the ill-conditioned check, so a name containing both
            // words is classified IllConditioned rather than Unconverged.
            if(profileName.ToLower().Replace("unconverged", string.Empty).Contains(ModelCalibrationResultStatus.IllConditioned.ToString().ToLower()))
            {
                Status = ModelCalibrationResultStatus.IllConditioned;
                DisplayStatus = ModelCalibrationResultStatus.IllConditioned;
                return;
            }
            if(profileName.ToLower().Contains(ModelCalibrationResultStatus.Unconverged.ToString().ToLower()))
            {
                Status = ModelCalibrationResultStatus.Unconverged;
                DisplayStatus = ModelCalibrationResultStatus.Unconverged;
                return;
            }
            if(profileName.ToLower().Contains(ModelCalibrationResultStatus.Optimized.ToString().ToLower()))
            {
                Status = ModelCalibrationResultStatus.Optimized;
                DisplayStatus = ModelCalibrationResultStatus.Optimized;
                
            }
        }
    }
}
