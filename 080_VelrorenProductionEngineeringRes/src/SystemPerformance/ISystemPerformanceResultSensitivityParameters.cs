/*
 * Exposes a sensitivity results grid made of ten fixed sensitivity column slots, an ordered
 * collection of permuted case rows, a header name, a selection-changed command and a count of
 * selected rows.
 */
using System.Windows.Input;

namespace Velroren.Production.Engineering.Results.SystemPerformance
{
    public interface ISystemPerformanceResultSensitivityParameters
    {
        /// <summary>
        /// The ten slots are separate fixed properties rather than a collection, so supporting an
        /// eleventh variable requires a new member here and in every implementer.
        /// </summary>
        ISystemPerformanceSensitivityColumnViewModel VariableOne { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableTwo { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableThree { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableFour { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableFive { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableSix { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableSeven { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableEight { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableNine { get; }
        ISystemPerformanceSensitivityColumnViewModel VariableTen { get; }

        OrderedObservableCollection<ISystemPerformanceResultsPermutedCaseViewModel> PermutedCaseViewModels { get;  }

        string HeaderName { get;  }

        ICommand SelectionChangedCommand { get; }

        int NumSelectedRows { get; }
    }
}
