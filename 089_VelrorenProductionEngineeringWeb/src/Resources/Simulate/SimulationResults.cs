/*
 * Holds the outcome of one simulation as settable properties, filled in when a results reply is
 * parsed. Each collection is an option, so a section absent from the reply stays None and can be
 * told apart from one present but empty; the message list is a plain reference instead. Success
 * carries the reply's own flag and does not depend on which sections were present.
 */
namespace Velroren.Production.Engineering.WebApiClient.Resources.Simulate
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Linq;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using Velroren.Production.Common.Diagnostics;
    using Velroren.Production.Common.Radix;
    using Velroren.Production.Engineering.WebApiClient.DataModels;
    using Velroren.Production.Engineering.WebApiClient.DataModels.Public;
    using Velroren.Production.Engineering.WebApiClient.Json;
    using Velroren.Production.Engineering.WebApiClient.Server;
    using Velroren.Production.Engineering.WebApiClient.Server.Metadata;

    internal class SimulationResults : ISimulationResults
    {
        /// <inheritdoc />
        public bool Success { get; set; }

        /// <inheritdoc />
        public IStrictOption<IEnumerable<IBranch>> Branches { get; set; }

        /// <inheritdoc />
        public IStrictOption<IEnumerable<IResult>> Results { get; set; }

        /// <inheritdoc />
        public IStrictOption<IEnumerable<ICases>> Cases { get; set; }

        /// <inheritdoc />
        public IStrictOption<IEnumerable<IResult>> PlotResults { get; set; }

        /// <inheritdoc />
        public IStrictOption<IEnumerable<ICases>> PlotCases { get; set; }

        /// <inheritdoc />
        public ISimulationMessageInfoList SimulationMessages { get; set; }
    }
}
