/*
 * Simulation outcome: a success flag, optional branches, results and cases, a separate
 * results-and-cases pair for plots, and the simulation messages.
 */
namespace Velroren.Production.Engineering.WebApiClient.DataModels.Public {
    using global::System.Collections.Generic;

    using Velroren.Production.Common.Radix;

    public interface ISimulationResults {
        bool Success { get; }

        IStrictOption<IEnumerable<IBranch>> Branches { get; }

        IStrictOption<IEnumerable<IResult>> Results { get; }

        IStrictOption<IEnumerable<ICases>> Cases { get; }

        IStrictOption<IEnumerable<IResult>> PlotResults { get; }

        IStrictOption<IEnumerable<ICases>> PlotCases { get; }

        ISimulationMessageInfoList SimulationMessages { get; }
    }
}
