/*
 * Supplies gas-lift valve results: pressure parameters, per-profile value arrays, and sequences of
 * valve pressures, depths and open/close status.
 */
using System.Collections.Generic;

using Velroren.Production.Engineering.UI.Chart;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Results;

namespace Velroren.Production.Engineering.Results.Gaslift
{
    public interface IGasliftResultsProvider
    {
        Parameter ValveOpeningPressureParameter { get; }

        Parameter ValveClosingPressureParameter { get; }

        /// <summary>
        /// Returns one parameter's values along one profile as an array.
        /// </summary>
        double[] GetValues(Parameter p, ResultProfile profile);

        IEnumerable<double> GetValveOpeningPressures();

        IEnumerable<double> GetValveClosingPressures();

        IEnumerable<double> GetValveDepths();

        IEnumerable<string> GetValveOpenCloseStatus();
    }
}
