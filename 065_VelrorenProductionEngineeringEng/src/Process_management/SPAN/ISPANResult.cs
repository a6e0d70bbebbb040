/*
 * Read-only view of a SPAN calculation result: per-item series are held as lists, single summary
 * values as doubles, and there is an error message object. Only getters are declared, so consumers
 * cannot replace any collection through this interface.
 */
using Velroren.Production.EngineService.SPAN;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.SPAN
{
    public interface ISPANResult
    {
        IList<string> CasingNames { get; }
        IList<double> FormationDiameter { get; }
        IList<double> FormationPenetration { get; }
        IList<double> TotalPenetration { get; }
        IList<double> CasingEntranceHoleDiameter { get; }
        IList<double> ChargeClearance { get; }
        IList<double> TotalJetLength { get; }
        IList<double> AreaOpenToFlow { get; }
        double AverageFormationPenetration { get; }
        double AverageChargeClearance { get; }
        double AverageTotalPenetration { get; }
        double AverageFormationDiameter { get; }
        /// <summary>
        /// Unlike the other averages, this one is exposed as a list rather than a single double.
        /// </summary>
        IList<double> AverageCasingEntranceHoleDiameter { get; }
        IList<double> RemainingCasingStrength { get; }
        IList<double> FormationTunnelArea { get; }
        IList<double> FormationTunnelVolume { get; }
        double AverageFormationTunnelArea { get; }
        double AverageFormationTunnelVolume { get; }
        IList<double> GunAngles { get; }
        IList<double> Coefficients { get; }
        /// <summary>
        /// Carries the engine's error report in its own SpanErrorMessage type, not the
        /// EngineMessage type used by the simulation results.
        /// </summary>
        SpanErrorMessage ErrorMessage { get; }
    }
}
