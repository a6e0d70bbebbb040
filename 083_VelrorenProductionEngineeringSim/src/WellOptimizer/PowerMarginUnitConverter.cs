using System.Collections.Generic;
using Velroren.Production.Engineering.Model.StandardDomain;
using Velroren.Production.Engineering.Model.StandardDomain.Units;

namespace Velroren.Production.Engineering.Simulation.WellOptimizer
{
    /// <summary>
    /// Shows the optimizer's power margin gradient in the optimizer's own power margin unit: one
    /// display unit is WellOptimizerOperation.PowerMarginUnitFactor in SI. The unit has no symbol.
    /// </summary>
    public class PowerMarginUnitConverter : ICustomUnitConverter
    {
        public string DisplaySymbol { get; set; } = string.Empty;

        public bool ValueHasSymbol { get; set; }

        public string DefaultDisplaySymbol => string.Empty;

        public IList<string> GetSymbols() => new List<string> { DefaultDisplaySymbol };

        public double ConvertToSI(double val, string symbol) => val * WellOptimizerOperation.PowerMarginUnitFactor;
    }
}
