using System.Windows.Input;

namespace Velroren.Production.Engineering.Simulation.ModelCalibration.WellCalibration
{
    /// <summary>
    /// Commands shared by both well test and flowline test tabs
    /// </summary>
    public interface ITestDataCommand
    {
        /// <summary>
        /// Command that executes deletion of test data
        /// </summary>
        ICommand DeleteTestDataCommand { get; }

        /// <summary>
        /// Command that executes reset of boundary conditions
        /// </summary>
        ICommand ResetBoundaryConditionCommand { get; }

        /// <summary>
        /// Command that executes the selection of column from Excel
        /// Command takes the column name to be shown in the datagrid
        /// as the parameter
        /// </summary>
        ICommand SelectColumnCommand { get; }
    }
}
