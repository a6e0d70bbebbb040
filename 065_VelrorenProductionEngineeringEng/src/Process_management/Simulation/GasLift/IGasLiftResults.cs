using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
using System;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift
{
    /// <summary>
    /// The result lists hold lines, each made of two vertices from the pressure profiling.
    /// </summary>
    public interface IGasLiftResults
    {
        //
        // Summary:
        //     Results of DIP.
        IDIPResults DIPResults { get; }

        //
        // Summary:
        //     Results of unloading valves, contains resulting valve posisions and port areas
        //     to achieve required pressure profile.
        IList<UnloadingValve> UnloadingValves { get; }

        //
        // Summary:
        //     PPmax line, static fluid level line resulting from pressure profiling.
        Tuple<Vertex, Vertex> StaticLiquidLevel { get; }

        //
        // Summary:
        //     List of fluid level lines associated with gradient stops.
        IList<Tuple<Vertex, Vertex>> GradientLines { get; }

        //
        // Summary:
        //     List of PPmax lines associated with unloading valves.
        IList<Tuple<Vertex, Vertex>> PPMaxLines { get; }

        //
        // Summary:
        //     Messages from gas-lift engine if the calculation is not successfully completed.
        EngineMessage EngineMessages { get; }

        //
        // Summary:
        //     Gets a value whether initial valve design was fit to maximum depth specified by
        //     target pressure profile.
        bool Success { get; }
    }
}
