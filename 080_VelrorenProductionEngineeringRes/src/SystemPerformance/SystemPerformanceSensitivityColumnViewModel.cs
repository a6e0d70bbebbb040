/*
 * Holds one column of a sensitivity table: the variable's name, object, property, measurement and
 * values, plus the labels a grid header and a chart axis show for it. Columns come from the public
 * constructor, from the empty placeholder built by the private constructor, or from NONE. Setting
 * IsXVariableColumn to true changes the axis label and makes IsInValidColumn true, and it raises
 * change notifications for both properties.
 */
namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;

    using Velroren.Production.Engineering.Common;

    [DebuggerDisplay("{DebuggerDisplay()}")]
    public class SystemPerformanceSensitivityColumnViewModel : ViewModel, ISystemPerformanceSensitivityColumnViewModel
    {
        /// <summary>
        /// Each access builds a new placeholder through the private constructor, so callers never
        /// share one instance; NONE likewise returns a fresh column whose only set value is the
        /// localized name.
        /// </summary>
        public static SystemPerformanceSensitivityColumnViewModel EmptyInstance => new SystemPerformanceSensitivityColumnViewModel();

        public static SystemPerformanceSensitivityColumnViewModel NONE => new SystemPerformanceSensitivityColumnViewModel { VariableName = Model.StandardDomain.Properties.CoreStrings.None };

        public string VariableName { get; set; } = string.Empty;

        public string VariableObject { get; } = string.Empty;

        public string PropertyName { get; } = string.Empty;

        public string Measurement { get; } = string.Empty;

        public SystemPerformanceSensitivityColumnViewModel(string variableName, string variableObject, string propertyName, string measurement, IEnumerable<object> values)
        {
            // VariableId starts equal to the variable name, and it is the key under which the
            // results view model stores the column.
            VariableId = variableName;
            VariableName = variableName;
            VariableObject = variableObject;
            PropertyName = propertyName;
            Measurement = measurement;
            Values = values;
            AxisDisplayName = variableName;
            // Name, object and property are stacked on three lines, so a header shows all three.
            DisplayName = string.Join(Environment.NewLine, VariableName, VariableObject, PropertyName);
            IsXVariableColumn = false;
        }

        /// <summary>
        /// Leaves VariableId and DisplayName null and marks the column empty, so IsInValidColumn is
        /// true from the start.
        /// </summary>
        private SystemPerformanceSensitivityColumnViewModel()
        {
            IsEmpty = true;
            Values = Enumerable.Empty<object>();
        }

        private bool _isXVariableColumn;

        public string DebuggerDisplay()
        {
            // Count() enumerates Values every time the debugger evaluates this text.
            return $"Name:{VariableName}, Object:{VariableObject}, PropertyName:{PropertyName}, NumValues:{Values.Count()}";
        }

        public override string Title { get; } = string.Empty;

        public bool IsEmpty { get; }

        public bool IsInValidColumn => IsEmpty || IsXVariableColumn;

        public string VariableId { get; set; }

        public string DisplayName { get; }

        public string AxisDisplayName { get; private set; }

        public string NodeUniqueName { get; set; }

        public IEnumerable<object> Values { get; }

        public bool IsXVariableColumn
        {
            get { return _isXVariableColumn; }
            set
            {
                _isXVariableColumn = value;
                if (value)
                {
                    // Only switching the flag on changes the axis label, e.g. object "A" and
                    // property "Pressure" give "A pressure"; setting it false later keeps that
                    // label rather than restoring the variable name.
                    AxisDisplayName = VariableObject + " " + PropertyName.ToLower();
                }

                OnPropertyChanged(nameof(IsXVariableColumn));
                // IsInValidColumn is derived from this flag, so its change is raised here too.
                OnPropertyChanged(nameof(IsInValidColumn));
            }
        }
    }
}
