/*
 * Holds the outcome of one completion calculation on top of the base simulation results: the
 * inflow fluid stream, static and well pressures, and a flow rate. Values can be set only from
 * inside the assembly, through the internal setters.
 */
using PipesimCSLink;
using Velroren.Production.Engineering.Model.StandardDomain;

namespace Velroren.Production.Simulation.Components
{
    internal class CompletionResults : SimulationResults
    {
        public CompletionResults()
            : base()
        {
        }

        private FluidStream stream;
        public FluidStream InflowStream
        {
            get { return stream; }
            internal set { stream = value; }
        }

        private double pwf;
        public double StaticPressure
        {
            get { return this.pws; }
            internal set { this.pws = value; }
        }

        private double pws;
        public double WellPressure
        {
            get { return this.pwf; }
            internal set { this.pwf = value; }
        }

        private double q;
        public double FlowRate
        {
            get { return this.q; }
            internal set { this.q = value; }
        }
    }
}
