/*
 * Describes one result variable for display: its resource key, unit measurement, localized display
 * name and the unit symbols available for that measurement. All values are computed once in the
 * constructor, and every setter is private, so they stay fixed afterwards. Equality compares key
 * and measurement ignoring case; ResultVariableDefinition.SelectedVariable relies on this to skip
 * reselecting an equal variable.
 */
namespace Velroren.Production.Engineering.GISNetwork.ViewModels
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using Velroren.Production.Engineering.Common.Units;
    using Velroren.Production.Engineering.Model.StandardDomain;
    using Velroren.Production.Engineering.Model.StandardDomain.Simulation;

    public class ResultVariableViewModel
    {
        #region fields
        private string displayName;
        private string unitMeasurement;
        private ObservableCollection<string> units;
        private string variableResourceKey; 
        #endregion

        public ResultVariableViewModel(string variableResourceKey ,string unitMeasurement)
        {   
            VariableResourceKey = variableResourceKey;
            UnitMeasurement = unitMeasurement;
            // Falls back to the raw key when the resource manager returns null for it.
            DisplayName = CoreResourceStrings.ResourceManager.GetString(variableResourceKey) ?? variableResourceKey;
            Units = new ObservableCollection<string>();
            // Units are filled from the converter's symbols for the measurement, in the order it
            // returns them.
            var converter = new OceanUnitConverter(unitMeasurement);
            var symbols = converter.GetSymbols();
            foreach (var symbol in symbols)
            {
                Units.Add(symbol);
            }
        }

        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            private set
            {
                this.displayName = value;
            }
        }

        public string UnitMeasurement
        {
            get
            {
                return this.unitMeasurement;
            }

            private set
            {
                this.unitMeasurement = value;
            }
        }

        public ObservableCollection<string> Units
        {
            get
            {
                return this.units;
            }
            private set
            {
                this.units = value;
            }
        }

        public string VariableResourceKey
        {
            get
            {
                return this.variableResourceKey;
            }
            private set
            {
                this.variableResourceKey = value;
            }
        }

        public override bool Equals(object obj)
        {
            var varViewModel = obj as ResultVariableViewModel;
            // Both the key and the measurement must match, compared case-insensitively; any object
            // that is not a ResultVariableViewModel compares unequal.
            return varViewModel != null
                   && (varViewModel.VariableResourceKey.Equals(
                           this.VariableResourceKey, System.StringComparison.InvariantCultureIgnoreCase) &&
                       varViewModel.UnitMeasurement.Equals(
                           this.UnitMeasurement, System.StringComparison.InvariantCultureIgnoreCase));
        }

        public override int GetHashCode()
        {
            return this.VariableResourceKey.GetHashCode() ^ this.UnitMeasurement.GetHashCode();
        }
    }
}
