/*
 * Supplies the case-list entries for well calibration: two small interfaces expose what label and
 * test-name consumers read, and WellCalibrationTestCaseViewModel implements both for one test
 * case. The case view model builds its display label from the result manager's convergence lists,
 * the case's flow correlations, the rate in display units and the case's normalization factor. It
 * rebuilds that label when units change or when the manager raises a weight refresh. Selecting a
 * case makes it the selected case of the shared results view model, and the normalized case starts
 * out selected.
 */
using System;
using System.Linq;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Common.Utility;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Engine;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.WellCalibration;
using Velroren.Production.Engineering.UI;
using Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration;

namespace Velroren.Production.Engineering.Results.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Label and selection state read by views that show a case title, such as the test-data table
    /// through its CaseLabelProvider.
    /// </summary>
    public interface IWellCalibrationCaseLabelProvider
    {
        string TestName { get; }

        string CaseTitle { get; }

        bool IsConverged { get; }

        bool IsSelected { get; set; }
    }

    /// <summary>
    /// Keeps the display name, which may carry an unconverged suffix, apart from the result name
    /// used for result-manager lookups, and adds the normalized error state.
    /// </summary>
    public interface IWellCalibrationTestName
    {
        string TestName { get; }

        string ResultTestName { get; }
        bool IsNormalized { get; }

        bool HasNormalizedResultError { get; }
        string NormalizedErrorMessage { get; }
   }

    public class WellCalibrationTestCaseViewModel : DisplayUnitViewModel, IWellCalibrationCaseLabelProvider, IWellCalibrationTestName
    {
        private bool _isSelected;
        private readonly bool _isOil;
        private readonly double _rateValue;
        private readonly string _measurement;
        private readonly IWellCalibrationResultManager _resultManager;
        private readonly WellCalibrationResultsViewModel _wellCalibrationResultsViewModel;
        private string _caseLabel = string.Empty;
        /// <summary>
        /// Stays 1.0 for the normalized case; every other case replaces it with the manager's
        /// normalized factor.
        /// </summary>
        private double _testWeight = 1.0D;

        private const string unConvergedCaseLabel = "[UNCONVERGED]";
        private const string caseStringValue = "Case: ";

        /// <summary>
        /// CTOR used for test cases build.
        /// </summary>
        /// <param name="rateValue"></param>
        /// <param name="isOilRate"></param>
        /// <param name="resultTestName">The test case name from the test case data source.</param>
        /// <param name="wellCalibrationResultManager"></param>
        /// <param name="wellCalibrationResultsViewModel"></param>
        /// <param name="isNormalized"></param>
        public WellCalibrationTestCaseViewModel(double rateValue,
            bool isOilRate, string resultTestName,
            IWellCalibrationResultManager wellCalibrationResultManager,
            WellCalibrationResultsViewModel wellCalibrationResultsViewModel,
            bool isNormalized = false)
        {
            _resultManager = wellCalibrationResultManager;
            _wellCalibrationResultsViewModel = wellCalibrationResultsViewModel;

            //normalized factor may be updated when any case has been collapsed/restored:
            RegisterSubscription(new WellCalibrationOperationWeightRefreshedSubscription(_resultManager, OnWeightRefreshed));

            IsNormalized = isNormalized;
            // The setter needs _wellCalibrationResultsViewModel, assigned above, because a true
            // value makes this case the results view model's selection.
            IsSelected = IsNormalized;
            _isOil = isOilRate;
            _measurement = _isOil ? "Liquid_Flowrate" : "Gas_Flowrate";
            // The converter is chosen by measurement, so _measurement must be set first; the
            // converter supplies the unit symbol shown in the label.
            UnitConverter = OceanUnitConverterProvider.GetOceanUnitConverter(_measurement);
            // Exact name match against the manager's unconverged list, made on the raw result name
            // before any suffix is added.
            IsUnConverged = wellCalibrationResultManager.UnConvergedTestNames().Any(n=>n.Equals(resultTestName));
            //append unconverged suffix, do not change the case name from the underlying data source:
            TestName = IsUnConverged
                ? string.Concat(resultTestName, " ", CoreStrings.SystemPerformance_Unconverge_Case_suffix)
                : resultTestName;
            ResultTestName = resultTestName;
            _rateValue = rateValue;
            // Called last because, through BuildLabel, it reads ResultTestName, IsNormalized, the
            // rate and the converter.
            RefreshWeightValue();
        }

        protected override void OnUnitsChanged()
        {
            // The label embeds the rate in display units and the unit symbol, so it is rebuilt on
            // every unit change.
            BuildLabel();
        }

        private void OnWeightRefreshed(object sender, EventArgs e)
        {
            RefreshWeightValue();
        }

        private void RefreshWeightValue()
        {
            if (!IsNormalized)
            {
                // Only non-normalized cases take a factor from the manager, looked up by the raw
                // result name.
                _testWeight = _resultManager.GetNormalizedFactor(ResultTestName);
            }
            // Rebuilt even for the normalized case, whose weight never changes, because the
            // correlations and error state are recomputed there as well.
            BuildLabel();
        }

        public override string Measurement
        {
            get { return _measurement; }
        }

        protected override OceanUnitConverter UnitConverter { get; }

        public override string Title
        {
            get { return TestName; }
        }

        public string CaseTitle
        {
            get { return _caseLabel; }
        }

        private bool IsUnConverged { get; }

        public bool IsConverged
        {
            get { return !IsUnConverged; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                if (value)
                {
                    // Setting false only clears this flag; the results view model keeps whatever
                    // selection it already has.
                    _wellCalibrationResultsViewModel.SelectedCaseViewModel = this;
                }
                OnPropertyChanged("IsSelected");
            }
        }

        public string TestName { get; }

        public string ResultTestName { get; }

        public bool IsNormalized { get; }

        private bool hasNormalizedResultError;

        public bool HasNormalizedResultError
        {
            get { return hasNormalizedResultError; }
            set
            {
                hasNormalizedResultError = value;
                OnPropertyChanged("HasNormalizedResultError");
            }
        }

        /// <summary>
        /// Uses TestName, so the message for an unconverged case includes the unconverged suffix.
        /// </summary>
        public string NormalizedErrorMessage => caseStringValue + TestName + @" " + CoreStrings.WellCalibraion_Result_TestCase_NotConverge;

        private void BuildLabel()
        {
            // Cleared first so that each early return below leaves the error flag off.
            HasNormalizedResultError = false;
            if (IsUnConverged)
            {
                // Unconverged cases get a fixed marker with no correlations, rate or factor, and
                // the label uses the raw name rather than the suffixed TestName.
                _caseLabel = caseStringValue + ResultTestName + " " + unConvergedCaseLabel;
                return;
            }
            var resultScalars = GetScalarResults();
            if (resultScalars == null)
            {
                // With no scalar results the previous label stays, and that label is empty before
                // the first successful build.
                return;
            }

            var horizontalDisplayName = GetFlowCorrelationDisplayName(resultScalars, true);
            var verticalDisplayName = GetFlowCorrelationDisplayName(resultScalars, false);
            // A missing correlation gives null, which concatenates as nothing, for example " VC=,
            // HC="; the leading space means the label has two spaces after the comma before VC.
            var correlationString = " VC=" + verticalDisplayName + ", HC=" + horizontalDisplayName;

            if (IsNormalized)
            {
                // The normalized case shows no rate and no normalization factor.
                _caseLabel = caseStringValue + TestName + ", " + correlationString;
                return;
            }

            // create a new label
            var rateMeasureType = _isOil ? "LIQ" : "GAS";
            var rateValueString = EngineHelper.Format("{0}", Measurement, false, _rateValue);
            // The format drops trailing zeros and rounds to two places: 2.0 becomes "2" and 1.256
            // becomes "1.26".
            var normalizationFactorString = string.Format("{0:0.##}", _testWeight);
            _caseLabel = caseStringValue + TestName + ", " + rateMeasureType + "=" + rateValueString + " " + UnitConverter.DisplaySymbol + ", " + correlationString + ", Normalization factor=" + normalizationFactorString;
           
            // Update <HasNormalizedResultError> if needed
            var numberOfConvergedTestCases = _resultManager.ConvergedTestNames().Count();
            // Flagged only when more than one test has converged and the manager has no normalized
            // profile results for this case; with one converged test the flag stays off.
            HasNormalizedResultError = numberOfConvergedTestCases > 1 && !_resultManager.HasNormalizedProfileResults(ResultTestName);     
        }

        private WellCalibrationScalarResults GetScalarResults()
        {
            // If this case is normalized then return the scalar results that are used for building the core result
            if (!IsNormalized)
            {
                // A non-normalized case reads its own results by result name.
                return _resultManager[ResultTestName];
            }
            // The normalized case borrows the first converged test's scalars for its correlations;
            // with no converged test it returns null, and BuildLabel stops early.
            var firstConverged = _resultManager.ConvergedTestNames().FirstOrDefault();
            return !string.IsNullOrEmpty(firstConverged) ? _resultManager[firstConverged] : null;
        }

        private string GetFlowCorrelationDisplayName(WellCalibrationScalarResults resultScalars, bool isHorizontal)
            {
            var header = isHorizontal
                ? "WellCalibrationHorizontalCorrelation"
                : "WellCalibrationVerticalCorrelation";
            // Yields null when the scalar item is absent or has no string value.
            var resultItem = resultScalars.GetScalarItem(header);
            var resultDisplayName = resultItem?.StringValue;
            return resultDisplayName;
            }
    }
}
