/*
 * Takes a snapshot of the transient identifiers of a bubble plot's four selected variables (two
 * axes, colour and size) when it is constructed. It later compares the plot's current selections
 * against that snapshot to report whether any selection differs. The constructor reads the view
 * model once. The stored strings are never updated after that, so HasVariablesChanged can be
 * called any number of times against the same snapshot.
 */
using Velroren.Production.Ofm.Charts.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.ScatterChart.ViewModels
{
    /// <summary>
    /// Manager to keep track of variables
    /// </summary>
    internal class VariableChangeManager
    {
        #region members 

        /// <summary>
        /// These hold TransientIdentifier strings rather than view models, so comparison is by
        /// string value; all four stay null when the constructor returns early.
        /// </summary>
        private string xAxisVariableName;
        private string yAxisVariableName;

        private string dimensionColorVariableName;
        private string dimensionSizeVariableName;



        #endregion

        #region constructor

        /// <summary>
        /// to intialize curve-variables only if they are initialized. 
        /// This is required on saved tabular scenario.
        /// </summary>
        internal VariableChangeManager(BubblePlotViewModel vm)
        {
            var dimensionVM = vm.YAxisViewModel.Curve.DimensionsViewModel;

            // Without both dimension variables no snapshot is taken; a later check then compares
            // nulls against the current identifiers, so any non-null axis identifier reports a
            // change.
            if ( dimensionVM.ColorByVariable == null || dimensionVM.SizeByVariable == null  )
            {
                return;
            }

            // The Y-axis curve variable fills the first slot and the X-axis variable the second;
            // HasVariablesChanged passes them in the same order, so each slot is compared with the
            // variable it was captured from.
            this.SetInitialVariables(
                    vm.YAxisViewModel.Curve.VariableViewModel,
                    vm.XAxisViewModel.VariableViewModel,
                    dimensionVM.ColorByVariable,
                    dimensionVM.SizeByVariable);
        }


        /// <summary>
        /// populates the internal variables
        /// </summary>
        private void SetInitialVariables(
            ContainerVariableViewModel xAxisVariable,
            ContainerVariableViewModel yAxisVariable,
            ContainerVariableViewModel colorVariable,
            ContainerVariableViewModel sizeVariable)
        {
            this.xAxisVariableName = xAxisVariable.TransientIdentifier;
            this.yAxisVariableName = yAxisVariable.TransientIdentifier;
            this.dimensionColorVariableName = colorVariable.TransientIdentifier;
            this.dimensionSizeVariableName = sizeVariable.TransientIdentifier;
        }
        #endregion

        #region public internal Methods  

        /// <summary>
        /// checks whether the user has selected different variables
        /// </summary>
        /// <param name="vm">bubble plot view model holding the current variables</param>
        internal bool HasVariablesChanged(BubblePlotViewModel vm)
        {
            var dimensionVM = vm.YAxisViewModel.Curve.DimensionsViewModel;

            return this.HasVariableChangedInternal(
                                            vm.YAxisViewModel.Curve.VariableViewModel,
                                            vm.XAxisViewModel.VariableViewModel,
                                            dimensionVM.ColorByVariable,
                                            dimensionVM.SizeByVariable);
        }

        /// <summary>
        /// compares the given variables with the internal variables
        /// </summary>
        /// <returns>true if any variable differs</returns>
        private bool HasVariableChangedInternal(
                                ContainerVariableViewModel xAxisVariable,
                                ContainerVariableViewModel yAxisVariable,
                                ContainerVariableViewModel colorVariable,
                                ContainerVariableViewModel sizeVariable)
        {
            // Null-conditional access turns a missing current variable into a null identifier,
            // which matches only a field that is also null; for example, a snapshot colour of "A"
            // against a now-null colour variable gives "A" == null, so true is returned.
            if (
                  this.xAxisVariableName == xAxisVariable?.TransientIdentifier &&
                  this.yAxisVariableName == yAxisVariable?.TransientIdentifier &&
                            this.dimensionColorVariableName == colorVariable?.TransientIdentifier &&
                            this.dimensionSizeVariableName == sizeVariable?.TransientIdentifier)
            {
                return false; // no changes
            }

            return true;
        }


        #endregion
    }
}
