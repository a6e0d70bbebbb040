/*
 * Read-only results of a DIP calculation: two scalar outcomes, several profiles given as lists of
 * paired doubles, engine messages, a success flag, and the raw output and summary file contents as
 * strings.
 */
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP
{
    public interface IDIPResults
    {
        double DeepestInjectionPoint { get; }

        double CalculationModeResult { get; }

        /// <summary>
        /// Each profile entry is a Tuple of two doubles, and the interface does not name either
        /// item, so read Item1 and Item2 the way the producer fills them.
        /// </summary>
        IList<Tuple<double, double>> GasInjectionTemperatureProfile { get; }

        IList<Tuple<double, double>> AmbientTemperatureProfile { get; }

        IList<Tuple<double, double>> ProductionTemperatureProfile { get; }

        IList<Tuple<double, double>> GasInjectionProfile { get; }

        IList<Tuple<double, double>> GasInjectionKickoffProfile { get; }

        IList<Tuple<double, double>> ProductionProfile { get; }

        IList<Tuple<double, double>> EquilibriumProfile { get; }

        EngineMessage EngineMessages { get; }

        bool Success { get; }

        string OutputFileContent { get; }

        string SummaryFileContent { get; }
    }
}
