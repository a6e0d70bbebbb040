namespace Velroren.Production.Engineering.Test.GasliftTests
{
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation;
    using Velroren.Production.Engineering.EngineService.Client.Managed.Process_management.Simulation.DIP;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Test double for DIP results: every profile holds NumProfileResults points built in the
    /// constructor, and the values are random, so tests can rely only on counts, depths and value
    /// ranges, never on exact numbers.
    /// </summary>
    class FakeDipResults : IDIPResults
    {
        public int NumProfileResults { get; private set; }

        /// <summary>
        /// Gets the deepest injection point.
        /// </summary>
        public double DeepestInjectionPoint { get; private set; }

        /// <summary>
        /// Gets the result of the calculation mode.
        /// </summary>
        public double CalculationModeResult { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the gas injection temperature profile.
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionTemperatureProfile { get; private set; }


        /// <summary>
        /// Gets the value and depth coordinates of the ambient temperature profile.
        /// </summary>
        public IList<Tuple<double, double>> AmbientTemperatureProfile { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the production temperature profile.
        /// </summary>
        public IList<Tuple<double, double>> ProductionTemperatureProfile { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the gas injection profile.
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionProfile { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the gas injection kickoff profile.
        /// </summary>
        public IList<Tuple<double, double>> GasInjectionKickoffProfile { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the equilibrium profile.
        /// </summary>
        public IList<Tuple<double, double>> EquilibriumProfile { get; private set; }

        /// <summary>
        /// Gets the value and depth coordinates of the production profile.
        /// </summary>
        public IList<Tuple<double, double>> ProductionProfile { get; private set; }

        /// <summary>
        /// Gets the DIP results object.
        /// </summary>
        public IDIPResults DIPResults { get; private set; }

        /// <summary>
        /// Gets the engine messages.
        /// </summary>
        public EngineMessage EngineMessages { get; private set; }

        /// <summary>
        /// Gets or sets the binary value indicating success or failure.
        /// </summary>
        public bool Success { get; set; }

        /// <summary>
        /// Gets the output file content.
        /// </summary>
        public string OutputFileContent { get; private set; }

        /// <summary>
        /// Gets the summary file content.
        /// </summary>
        public string SummaryFileContent { get; private set; }

        /// <summary>
        /// Gets the values in the gas injection profile.
        /// </summary>
        public double[] InjectionPressure
        {
            get
            {
                // Item1 is the value and Item2 the depth, so this returns only the gas-injection
                // values in depth order. A new array is built on each read.
                return this.GasInjectionProfile
                           .Select(e => e.Item1)
                           .ToArray();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FakeDipResults"/> class.
        /// </summary>
        /// <param name="numProfileResults">The number of profile results.</param>
        public FakeDipResults(int numProfileResults)
        {
            // Fixed regardless of how many profile points are generated; the deepest generated
            // depth is 1000 + 500 × (n − 1), which passes 10000 once n exceeds 19.
            this.DeepestInjectionPoint = 10000.0;
            this.NumProfileResults = numProfileResults;
            this.GasInjectionTemperatureProfile = new List<Tuple<double, double>>();
            this.GasInjectionProfile = new List<Tuple<double, double>>();
            this.EquilibriumProfile = new List<Tuple<double, double>>();
            this.ProductionProfile = new List<Tuple<double, double>>();
            this.AmbientTemperatureProfile = new List<Tuple<double, double>>();
            this.ProductionTemperatureProfile = new List<Tuple<double, double>>();
            this.GasInjectionKickoffProfile = new List<Tuple<double, double>>();
            // Must run after every list is created above, because it appends to all seven
            // profiles.
            this.InitializeProfiles();
            // Output file content, engine messages, calculation mode result and DIPResults are
            // left at their defaults (null or 0).
            this.SummaryFileContent = string.Empty;
        }

        /// <summary>
        /// Fills the profiles with random values at increasing depths.
        /// </summary>
        private void InitializeProfiles()
        {
            // A new Random is seeded from the clock, so two instances created in quick succession
            // may produce identical profiles.
            var rand = new Random();
            // Depth starts at 1000 and grows by 500 per point, e.g. with three points: 1000, 1500,
            // 2000. A zero or negative count leaves every profile empty.
            var depth = 1000;

            for (int i = 0; i < this.NumProfileResults; i++)
            {
                // Next's upper bound is exclusive, so temperatures are whole numbers from 180 to
                // 249.
                this.GasInjectionTemperatureProfile.Add(new Tuple<double, double>(rand.Next(180, 250), depth));
                // NextDouble is in [0, 1), giving values in [2300, 2700); the same range is used
                // for every remaining profile, including the temperature ones.
                this.GasInjectionProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                this.EquilibriumProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                this.ProductionProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                this.AmbientTemperatureProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                this.ProductionTemperatureProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                this.GasInjectionKickoffProfile.Add(new Tuple<double, double>((rand.NextDouble() * 400) + 2300, depth));
                depth += 500;
            }
        }
    }
}
