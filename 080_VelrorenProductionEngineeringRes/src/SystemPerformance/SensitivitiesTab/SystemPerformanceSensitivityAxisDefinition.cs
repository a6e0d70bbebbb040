/*
 * View model for one axis selector of the sensitivity chart: it holds the chosen variable, its
 * unit, and whether the axis is shown. Every change to IsChecked, SelectedVariable or SelectedUnit
 * is reported to the owner through the callback passed to the constructor, with the old value,
 * before the usual property-changed notification. Choosing a variable resets the unit to the
 * current UI unit system's unit for that variable's measurement, and a unit-settings subscription
 * repeats that reset when the unit settings change. Two lookup tables map the axis type to its
 * label and to a chart AxisPosition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Velroren.Ocean.Units;
using Velroren.Production.Engineering.Common;
using Velroren.Production.Engineering.Common.Subscription;
using Velroren.Production.Engineering.Common.Units;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.UI.Chart;

namespace Velroren.Production.Engineering.Results.SystemPerformance.SensitivitiesTab
{
    public class SystemPerformanceSensitivityAxisDefinition : ViewModel
    {
        public enum AxisDefinitionType
        {
            XAxis,
            LeftYAxis,
            RightYAxis,
            SecondRightYAxis
        }

        /// <summary>
        /// The callback receives the current variable, the name of the changed property (empty for
        /// a variable change), the axis type and the previous value as object.
        /// </summary>
        public SystemPerformanceSensitivityAxisDefinition(IEnumerable<ISystemPerformanceSensitivityColumnViewModel> axisVariables, AxisDefinitionType axisType,
            Action<ISystemPerformanceSensitivityColumnViewModel, string, AxisDefinitionType, object> onSelectedVariableChanged)
        {
            _axisVariables = axisVariables;
            AxisType = axisType;
            OnSelectedVariableChanged = onSelectedVariableChanged;
            Name = axisLabelNameMapping[AxisType];
            // Sets the backing field directly so that no change callback fires during
            // construction; every axis starts visible.
            _isChecked = true;
            // Only the X axis stays fixed in the chart; the three Y axes can be hidden.
            CanHideAxis = !IsXAxis;

            // Uses _unitSettingsService, which its field initializer has already resolved before
            // this constructor body runs.
            RegisterSubscription(new UnitSettingsChangedSubscription(_unitSettingsService, UnitSettingsChanged, false));
        }

        /// <summary>
        /// Recomputes SelectedUnit from the new unit system; this goes through the SelectedUnit
        /// setter, so the owner is notified as well.
        /// </summary>
        private void UnitSettingsChanged(object sender, UnitSettingsEventArgs e)
        {
            UpdateVariableUnit();
        }

        #region properties

        private bool _isChecked;

        /// <summary>
        /// Determines if this axis is displayed in the chart.
        /// </summary>
        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                // The old value is kept so the owner receives the state from before the change.
                var oldValue = _isChecked;
                _isChecked = value;

                OnSelectedVariableChanged(SelectedVariable, nameof(IsChecked), AxisType, oldValue);
                OnPropertyChanged(nameof(IsChecked));
            }
        }

        public readonly AxisDefinitionType AxisType;

        private ISystemPerformanceSensitivityColumnViewModel _selectedVariable;

        /// <summary>
        /// Corresponds to the selected variable in the combo box
        /// </summary>
        public ISystemPerformanceSensitivityColumnViewModel SelectedVariable
        {
            get => _selectedVariable;
            set
            {
                var oldValue = _selectedVariable;
                _selectedVariable = value;
                // Runs before the variable callback and assigns SelectedUnit, whose setter reports
                // nameof(SelectedUnit) first, so one selection produces two callbacks, the unit
                // one and then the one with an empty property name, both already carrying the new
                // variable.
                UpdateVariableUnit();

                OnSelectedVariableChanged(SelectedVariable, string.Empty, AxisType, oldValue);
                OnPropertyChanged(nameof(SelectedVariable));
                // VariableUnits is computed from SelectedVariable, so it must be refreshed here
                // too.
                OnPropertyChanged(nameof(VariableUnits));
            }
        }

        private IEnumerable<ISystemPerformanceSensitivityColumnViewModel> _axisVariables;

        /// <summary>
        /// List of available variables for this axis
        /// </summary>
        public IEnumerable<ISystemPerformanceSensitivityColumnViewModel> AxisVariables
        {
            get => _axisVariables;
            set
            {
                _axisVariables = value;
                OnPropertyChanged(nameof(AxisVariables));
            }
        }

        /// <summary>
        /// Owner-supplied handler invoked from each setter, so the constructor must receive a
        /// non-null action.
        /// </summary>
        private readonly Action<ISystemPerformanceSensitivityColumnViewModel, string, AxisDefinitionType, object> OnSelectedVariableChanged;

        private string _selectedUnit;
        private readonly IUnitServiceSettings _unitSettingsService = ServiceDirectory.GetService<IUnitServiceSettings>();

        /// <summary>
        /// Selected unit for the variable, i.e.: KPa, Celsius
        /// </summary>
        public string SelectedUnit
        {
            get => _selectedUnit;
            set
            {
                var previousValue = _selectedUnit;
                _selectedUnit = value;

                OnSelectedVariableChanged(SelectedVariable, nameof(SelectedUnit), AxisType, previousValue);
                OnPropertyChanged(nameof(SelectedUnit));
                OnPropertyChanged(nameof(HasUnits));
            }
        }

        /// <summary>
        /// Available units for the variable, i.e.: Celsius, Fahrenheit
        /// </summary>
        public IEnumerable<string> VariableUnits
        {
            get
            {
                // Returns null when the variable has no measurement, the catalog gives none, or
                // the measurement has no preferred-unit list; otherwise the symbols of its
                // preferred units. Like the other unit members it reads
                // SelectedVariable.Measurement, so a variable must be selected first.
                var unitMeasurement = GetMeasurement(SelectedVariable.Measurement);

                if (unitMeasurement == null)
                    return null;

                var unitConverter = new OceanUnitConverter(unitMeasurement.Name);

                if (unitConverter.UnitMeasurement is IUnitMeasurementWithPreferredUnits preferredUnits)
                {
                    return preferredUnits.PreferredUnits.Select(x => x.Symbol);
                }

                return null;
            }
        }

        /// <summary>
        /// Returns true if the axis corresponds to the X Axis.
        /// </summary>
        public bool IsXAxis => AxisType == AxisDefinitionType.XAxis;

        /// <summary>
        /// Defines if the axis can be hidden (all except X).
        /// </summary>
        public bool CanHideAxis { get; private set; }

        /// <summary>
        /// Defines if the axis is read-only.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        /// <summary>
        /// Returns true if the axis is a left Y Axis
        /// </summary>
        public bool IsLeftYAxis => AxisType == AxisDefinitionType.LeftYAxis;

        /// <summary>
        /// Returns true if the axis is a right Y Axis
        /// </summary>
        public bool IsRightYAxis => AxisType == AxisDefinitionType.RightYAxis;

        /// <summary>
        /// Source of Name, which is set once in the constructor and also feeds UnitAutomationId.
        /// </summary>
        private readonly Dictionary<AxisDefinitionType, string> axisLabelNameMapping =
            new Dictionary<AxisDefinitionType, string>
            {
                { AxisDefinitionType.XAxis, CoreStrings.XAxis },
                { AxisDefinitionType.LeftYAxis, CoreStrings.AxisPosition_Left },
                { AxisDefinitionType.RightYAxis, CoreStrings.AxisPosition_FirstRight },
                { AxisDefinitionType.SecondRightYAxis, CoreStrings.AxisPosition_SecondRight }
            };

        private readonly Dictionary<AxisDefinitionType, AxisPosition> axisPositionMapping =
            new Dictionary<AxisDefinitionType, AxisPosition>
            {
                { AxisDefinitionType.XAxis, AxisPosition.BottomAxis },
                { AxisDefinitionType.LeftYAxis, AxisPosition.LeftAxis },
                { AxisDefinitionType.RightYAxis, AxisPosition.RightAxis },
                { AxisDefinitionType.SecondRightYAxis, AxisPosition.SecondRightAxis }
            };

        public string Name { get; private set; }

        public string UnitAutomationId => Name + "Unit";

        /// <summary>
        /// A measurement named "Dimensionless" counts as having no units, the same as an empty one.
        /// </summary>
        public bool HasUnits => !string.IsNullOrEmpty(SelectedVariable.Measurement) && SelectedVariable.Measurement != "Dimensionless";

        #endregion

        #region public methods

        public bool IsMatch(AxisDefinition axisDefinition)
        {
            // Reverse lookup from chart alignment to axis type. If no position equals the
            // alignment, FirstOrDefault yields a default pair whose key is XAxis, the first enum
            // value, so only the X axis definition then reports a match.
            var axisType = axisPositionMapping.FirstOrDefault(p => p.Value == axisDefinition.Alignment).Key;
            return axisType == AxisType;
        }

        public AxisPosition AxisPosition
        {
            get
            {
                // All four axis types have an entry, so the lookup always succeeds here.
                axisPositionMapping.TryGetValue(AxisType, out AxisPosition position);
                return position;
            }
        }

        #endregion

        #region private methods
        /// <summary>
        /// Blank or whitespace names skip the catalog and return null.
        /// </summary>
        private IUnitMeasurement GetMeasurement(string unitMeasurement)
        {
            if (!string.IsNullOrWhiteSpace(unitMeasurement))
            {
                return _unitSettingsService.CurrentCatalog.GetUnitMeasurement(unitMeasurement);
            }
            return null;
        }

        private void UpdateVariableUnit()
        {
            IUnit unit = null;
            var unitMeasurement = GetMeasurement(SelectedVariable.Measurement);

            // Without a current UI unit system the unit stays null.
            if (unitMeasurement != null && _unitSettingsService.CurrentUISystem != null)
            {
                unit = _unitSettingsService.CurrentUISystem.GetUnit(unitMeasurement);
            }

            // Assigning through the property, even a null symbol, fires the unit callback and the
            // change notifications.
            SelectedUnit = unit?.Symbol;
        }
        #endregion

        #region from viewModel
        public override string Title => string.Empty;
        #endregion
    }
}
