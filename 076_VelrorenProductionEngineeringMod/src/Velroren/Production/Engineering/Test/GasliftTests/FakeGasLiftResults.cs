/*
 * Builds a canned gas lift result for tests that reports success. The constructor makes one
 * synthetic unloading valve per supplied id, fake DIP results sized by the profile count, single
 * default-vertex line pairs and empty file text.
 */
namespace Velroren.Production.Engineering.Test.GasliftTests
{
    using System.Linq;
    using System.Collections.Generic;
    using System;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.GasLift;

    internal class FakeGasLiftResults : IGasLiftResults
    {
        public FakeGasLiftResults(int numProfileResults, IEnumerable<int> valveIds)
        {
            // NumValves equals the number of ids passed, with duplicates counted.
            var numValveResults = valveIds.ToList().Count;
            Success = true;
            NumValves = numValveResults;
            DIPResults = new FakeDipResults(numProfileResults);
            UnloadingValves = new List<UnloadingValve>();
            // This must run after the list is created on the previous line, because the helper
            // appends to UnloadingValves.
            AddUnloadingValves(valveIds.ToList());

            GradientLines = new[] { new Tuple<Vertex, Vertex>(default(Vertex), default(Vertex)) };
            PPMaxLines = new[] { new Tuple<Vertex, Vertex>(default(Vertex), default(Vertex)) };
            OutputFileContent = string.Empty;
            SummaryFileContent = string.Empty;
        }

        private void AddUnloadingValves(List<int> valveIds)
        {
            var random = new Random();
            // Depths start at 1300 and rise by 400 per valve, so three ids give 1300, 1700 and
            // 2100.
            var depth = 1300;
            for (var i = 0; i < valveIds.Count; i++)
            {
                var element = new Velroren.Production.EngineService.Simulation.UnloadingValve();
                element.uniqueValveId = valveIds[i];
                element.depth = depth;
                // NextDouble is in [0, 1), so Ptro falls in [15000, 27000) and changes from run to
                // run.
                element.Ptro = random.NextDouble() * 12000 + 15000;
                element.pp_min = new Velroren.Production.EngineService.Simulation.Vertex();
                element.pp_max = new Velroren.Production.EngineService.Simulation.Vertex();
                UnloadingValves.Add(new UnloadingValve(element));
                depth += 400;
            }
        }
        public int NumValves { get; private set; }
        public IDIPResults DIPResults { get; private set; }
        public IList<UnloadingValve> UnloadingValves { get; private set; }
        /// <summary>
        /// A new default pair is returned on each access.
        /// </summary>
        Tuple<Vertex, Vertex> IGasLiftResults.StaticLiquidLevel => new Tuple<Vertex, Vertex>(default(Vertex), default(Vertex));
        public IList<Tuple<Vertex, Vertex>> GradientLines { get; private set; }
        public IList<Tuple<Vertex, Vertex>> PPMaxLines { get; private set; }
        public EngineMessage EngineMessages { get; private set; }
        /// <summary>
        /// The public setter lets a test switch the result to a failure.
        /// </summary>
        public bool Success { get; set; }
        public string OutputFileContent { get; private set; }
        public string SummaryFileContent { get; private set; }
    }
}
