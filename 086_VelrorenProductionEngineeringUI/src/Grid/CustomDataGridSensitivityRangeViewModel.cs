/*
 * Collects start, end and step for a sensitivity range and turns them into a list of values. It
 * can be built from a grid sensitivity column, which also supplies and receives the active display
 * symbol, or from a SensitivityVariable. GetPropertyError checks one property and also rebuilds
 * the shared Errors list with cross-field checks (start below end, value count within the
 * maximum). OnValidate combines all three per-property checks. OnCommit stores the generated
 * values in RangeValues. The generator walks from Start to End by an offset-corrected step and
 * appends End when the last generated value does not already match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Units;
using Velroren.Ocean.Units;

namespace Velroren.Production.Engineering.UI.Grid
{
    /// <summary>
    /// Sensitivity View Model
    /// </summary>
    [Obfuscation(ApplyToMembers = false, Exclude = true, StripAfterObfuscation = true, Feature = "renaming")]

    public class CustomDataGridSensitivityRangeViewModel : ViewModel
    {
        /// <summary>
        /// Caps how many generated values pass validation; with 0, any non-empty range fails.
        /// </summary>
        private readonly int _maxNumber = 0;
        private readonly string _title;
        private readonly bool _requireInteger;
        private readonly CustomDataGridSensitivityVariableColumn? _column;
        private double _start = double.NaN;
        private double _end = double.NaN;
        private double _step = double.NaN;
        private string _unitMeasurementName = null!;
        private string _stepUnitMeasurementName = null!;
        private string _unitDisplaySymbol = null!;
        private string _stepUnitDisplaySymbol = null!;
        private BackPressureCompletionModel? _backPressureCompletion;

        /// <summary>
        /// Constructor CustomDataGridSensitivityRangeViewModel 
        /// </summary>
        public CustomDataGridSensitivityRangeViewModel(CustomDataGridSensitivityVariableColumn column, int maxNumber, double start = double.NaN, double end = double.NaN, double step = double.NaN)
        {
            _column = column;
            _maxNumber = maxNumber;
            _unitMeasurementName = column.UnitMeasurement;
            // The step uses the differential form of the value's measurement, and GetRangeValues
            // compares the two names to choose its step offset.
            _stepUnitMeasurementName = Measurements.ToDifferential(column.UnitMeasurement);
            _unitDisplaySymbol = column.ActiveSymbol;
            // Must run after _unitDisplaySymbol is set, because it starts from a copy of that
            // symbol.
            SetStepUnitDisplaySymbol();

            var header = column.Header ?? column.TargetOperationVariable.DisplayName;
            _title = string.Format("{0}: '{1}'", CoreStrings.SensitivityRange, header);
            Start = start;
            End = end;
            Step = step;
            _requireInteger = RequiresInteger(column.TargetOperationVariable);

            // The completion model is captured only for the back-pressure measurement;
            // GetRangeValues reads its SlopeN in that case.
            if (_unitMeasurementName == "BackPressureEquation" && _column != null && _column.TargetOperationVariable != null && _column.TargetOperationVariable.PropertyOwner is BackPressureCompletionModel == true)
            {
                this._backPressureCompletion = (this._column.TargetOperationVariable.PropertyOwner as BackPressureCompletionModel)!;
            }
        }

        private void SetStepUnitDisplaySymbol()
        {
            _stepUnitDisplaySymbol = _unitDisplaySymbol;
            // Only differential pressure narrows the step symbol; every other measurement keeps
            // the value's symbol for the step.
            if (StepUnitMeasurementName != "Differential_Pressure") // differential pressure it has limited units
            {
                return;
            }

            var unitServiceSettings = ServiceDirectory.GetService<IUnitServiceSettings>();
            if (unitServiceSettings == null)
            {
                return;
            }

            var unit = unitServiceSettings.CurrentCatalog?.GetUnitMeasurement(StepUnitMeasurementName) as IUnitMeasurementWithPreferredUnits;
            if (unit == null)
            {
                return;
            }

            foreach (var u in unit.PreferredUnits)
            {
                // Takes the first preferred unit whose symbol occurs inside the value's symbol; if
                // none matches, the step symbol stays equal to the value symbol.
                if (_unitDisplaySymbol.Contains(u.DisplaySymbol))
                {
                    _stepUnitDisplaySymbol = u.DisplaySymbol;
                    return;
                }
            }
        }

        /// <summary>
        /// Constructor CustomDataGridSensitivityRangeViewModel 
        /// </summary>
        public CustomDataGridSensitivityRangeViewModel(SensitivityVariable sensitivityVariable, int maxNumber, double start, double end, double step)
        {
            // No column is kept here, so display symbols are not initialised and later
            // UnitDisplaySymbol changes are not pushed to any column.
            _maxNumber = maxNumber;
            _unitMeasurementName = sensitivityVariable.UnitMeasurementName;
            _stepUnitMeasurementName = Measurements.ToDifferential(sensitivityVariable.UnitMeasurementName);
            Start = start;
            End = end;
            Step = step;
            _title = string.Format("{0}: '{1}'", CoreStrings.SensitivityRange, sensitivityVariable.DisplayName);
            _requireInteger = RequiresInteger(sensitivityVariable);

            if (_unitMeasurementName == "BackPressureEquation" && sensitivityVariable.PropertyOwner is BackPressureCompletionModel == true)
            {
                this._backPressureCompletion = (sensitivityVariable.PropertyOwner as BackPressureCompletionModel)!;
            }
        }

        /// <summary>
        /// Gets and sets the Start of the Range
        /// </summary>
        public double Start
        {
            get
            {
                return _start;
            }

            set
            {
                _start = value;
                OnPropertyChanged("Start");
            }
        }

        /// <summary>
        /// Gets and sets the End of the Range
        /// </summary>
        public double End
        {
            get
            {
                return _end;
            }

            set
            {
                _end = value;
                OnPropertyChanged("End");
            }
        }

        /// <summary>
        /// Gets and sets the Step of the Range
        /// </summary>
        public double Step
        {
            get
            {
                return _step;
            }

            set
            {
                _step = value;
                OnPropertyChanged("Step");
            }
        }

        /// <summary>
        /// Gets and sets the Unit Measurement
        /// </summary>
        public string UnitMeasurementName
        {
            get
            {
                return _unitMeasurementName;
            }

            set
            {
                if (_unitMeasurementName != value)
                {
                    _unitMeasurementName = value;
                    OnPropertyChanged(nameof(UnitMeasurementName));
                }
            }
        }

        public string StepUnitMeasurementName
        {
            get
            {
                return _stepUnitMeasurementName;
            }

            set
            {
                if (_stepUnitMeasurementName != value)
                {
                    _stepUnitMeasurementName = value;
                    OnPropertyChanged(nameof(StepUnitMeasurementName));
                }
            }
        }

        /// <summary>
        /// Gets and sets the Display Symbol
        /// </summary>
        public string UnitDisplaySymbol
        {
            get
            {
                return _unitDisplaySymbol;
            }

            set
            {
                if (value is not null
                    && _unitDisplaySymbol != value)
                {
                    _unitDisplaySymbol = value;
                    if (this._column != null)
                    {
                        // Writing back keeps the grid column's active symbol in step with the
                        // symbol chosen in this view model.
                        _column.ActiveSymbol = value;
                    }

                    OnPropertyChanged(nameof(UnitDisplaySymbol));
                }
            }
        }

        public string StepUnitDisplaySymbol
        {
            get
            {
                return _stepUnitDisplaySymbol;
            }

            set
            {
                if (value is not null
                    && _stepUnitDisplaySymbol != value)
                {
                    _stepUnitDisplaySymbol = value;

                    OnPropertyChanged(nameof(StepUnitDisplaySymbol));
                }
            }
        }

        public BackPressureCompletionModel? BackPressureCompletion { get => _backPressureCompletion; private set => _backPressureCompletion = value; }

        /// <summary>
        /// Gets the Define Range values
        /// </summary>
        public List<double> RangeValues { get; private set; } = [];

        /// <summary>
        /// Gets the Title
        /// </summary>
        public override string Title
        {
            get
            {
                return this._title;
            }
        }

        /// <summary>
        /// Gets any error message for a specific property
        /// </summary>
        /// <param name="propertyName">The property to check for errors</param>
        /// <returns>The error message</returns>
        protected override string GetPropertyError(string propertyName)
        {
            // Only Start, End and Step yield a per-property message; any other name returns an
            // empty string but still rebuilds Errors.
            string? error = string.Empty;

            // Clear and reset errors
            this.Errors.Clear();

            // Check properties
            switch (propertyName)
            {
                case nameof(Start):
                    error = Validate(Start);
                    break;
                case nameof(End):
                    error = Validate(End);
                    break;
                case nameof(Step):
                    error = Validate(Step, true);
                    break;
            }

            // These cross-field checks run on every call, whichever property was asked for.
            if (Start >= End)
            {
                this.Errors.Add(string.Format(CoreStrings.Validation_ValidIncreasingRangeStartMustBeLessThanEnd));
            }

            // Invalid inputs produce an empty list here, so the count limit then passes and only
            // the per-property and ordering messages report them.
            List<double> range = GetRangeValues();
            if (range.Count > this._maxNumber)
            {
                this.Errors.Add(string.Format(CoreStrings.Validation_ValuesLimit, this._maxNumber));
            }

            // Validate returns null on success, so callers test the result with
            // IsNullOrWhiteSpace.
            return error!;
        }

        protected override bool OnCommit()
        {
            // RangeValues changes only on commit; editing Start, End or Step alone never updates
            // it.
            RangeValues = GetRangeValues();
            return true;
        }

        private List<double> GetRangeValues()
        {
            List<double> range = new List<double>();
            bool isBackPressure = false;
            if (double.IsNaN(Start) || double.IsNaN(End) || double.IsNaN(Step) || Step <= 0 || Start >= End)
            {
                return range;
            }
            if (string.IsNullOrWhiteSpace(_unitMeasurementName))
            {
                // This also rewrites the stored measurement name, so later reads of
                // UnitMeasurementName see "Dimensionless".
                _unitMeasurementName = "Dimensionless";
            }
            if (_unitMeasurementName == "BackPressureEquation")
            {
                isBackPressure = true;
            }
            OceanUnitConverter converter = new OceanUnitConverter(_unitMeasurementName);
            double stepAdjust;
            if (_unitMeasurementName != _stepUnitMeasurementName)
            {
                var stepConvert = new OceanUnitConverter(_stepUnitMeasurementName);
                // Converting a displayed "0" back gives the internal value of the unit's zero;
                // subtracting it turns Step into a pure difference. For example, if zero maps to
                // 273.15 internally and Step is 283.15, each increment is 10. For a unit with no
                // offset this is 0 and Step is used as it is.
                stepAdjust = (double)stepConvert.ConvertBack("0", typeof(double), null, null)!;
            }
            else if (isBackPressure)
            {
                // The back-pressure measurement uses no offset.
                stepAdjust = 0;
            }
            else
            {
                stepAdjust = (double)converter.ConvertBack("0", typeof(double), null, null)!;
            }
            // A zero or negative effective increment would never reach End, so it yields an empty
            // list instead of looping forever.
            if (DataHelper.AlmostLessThanOrEqualTo(Step - stepAdjust, 0))
            {
                return range;
            }
            double pos = Start;
            // Example: Start 0, End 10 and an effective step of 3 give 0, 3, 6 and 9; the check
            // below then appends 10.
            while (pos <= End)
            {
                range.Add(pos);
                pos += (Step - stepAdjust);
            }

            #region Avoid the Value Loss due to the Conversion of the back and forth 
            if (isBackPressure)
            {
                // Since Start < End, the list holds at least Start here. The last generated value
                // and End are compared after conversion to field units with the completion's
                // SlopeN.
                double valueStart = UnitsHelper.ConvertBackPressureConstantFromSiToField(range.Last(), this._backPressureCompletion!.SlopeN);
                double valueEnd = UnitsHelper.ConvertBackPressureConstantFromSiToField(End, this._backPressureCompletion!.SlopeN);

                if (range.Count > 0 && !DataHelper.AlmostEqual(valueStart, valueEnd)) //End isn't in range
                {
                    range.Add(End);
                }
            }
            else
            {
                // The last value and End are compared in converted form, so a last value that
                // already converts to the same value as End does not cause End to be added twice.
                object last = converter.Convert(range.Last(), typeof(double), null, null)!;
                object end = converter.Convert(End, typeof(double), null, null)!;
                if (range.Count > 0 && !last.Equals(end)) //End isn't in range
                {
                    range.Add(End);
                }
            }
            #endregion

            return range;
        }


        protected override bool OnValidate()
        {
            // The three calls run in order and each one rebuilds Errors, so the final Any check
            // sees the cross-field errors from the Step call.
            var validated = string.IsNullOrWhiteSpace(this.GetPropertyError(nameof(Start)))
                && string.IsNullOrWhiteSpace(this.GetPropertyError(nameof(End)))
                && string.IsNullOrWhiteSpace(this.GetPropertyError(nameof(Step)))
                && !this.Errors.Any();
            return validated;
        }

        private static bool RequiresInteger(SensitivityVariable sensitivityVariable)
        {
            // A null variable never requires integers.
            return sensitivityVariable != null && sensitivityVariable.IsIntegerValue();
        }

        private string Validate(double value, bool validateLessOrEqualZero = false)
        {
            if (double.IsNaN(value))
            {
                return CoreResourceStrings.Validation_MustBeSpecified;
            }

            // Only the step is rejected when it is zero or negative within tolerance.
            if (validateLessOrEqualZero && DataHelper.AlmostLessThanOrEqualTo(value, 0))
            {
                return string.Format(CoreResourceStrings.Validation_GreaterThanOrEqualTo, 0);
            }

            if (_requireInteger && !DataHelper.IsInteger(value))
            {
                return CoreResourceStrings.Validation_HasToBeInteger;
            }

            // Null means the value passed every check.
            return null!;
        }
    }
}
