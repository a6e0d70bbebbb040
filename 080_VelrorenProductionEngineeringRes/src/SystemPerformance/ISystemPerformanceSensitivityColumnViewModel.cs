/*
 * Describes one sensitivity column: its names and ids, its node and property, validity flags, and
 * its untyped values.
 */
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public interface ISystemPerformanceSensitivityColumnViewModel
    {
        string VariableId { get; }
        string VariableName { get; }
        string DisplayName { get; }
        string VariableObject { get; }
        string PropertyName { get; }
        string AxisDisplayName { get; }
        string Measurement { get; }
        bool IsEmpty { get; }
        bool IsInValidColumn { get; }
        /// <summary>
        /// This is the only settable member here; it flags this column as the x variable.
        /// </summary>
        bool IsXVariableColumn { get; set;  }
        string NodeUniqueName { get;  }
        IEnumerable<object> Values { get; }
    }
}
