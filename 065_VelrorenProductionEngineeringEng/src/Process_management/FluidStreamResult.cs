/*
 * Builds a read-only result from an engine FluidStream record. The constructor converts the rate,
 * flowing and stock-tank parts into their PTProfile result types and copies pressure, temperature
 * and enthalpy. It then hands this object and the source record to Helper.CopyProperties.
 */
using Velroren.Production.EngineService;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace Velroren.Production.Engineering.EngineService.Client.Managed.Process_management
{
    public class FluidStreamResult
    {
        public Simulation.PTProfile.Flowrate Flowrate { get; private set; }
        public double Pressure { get; private set; }
        public double Temperature { get; private set; }
        public double Enthalpy { get; private set; }
        public Simulation.PTProfile.FlowingFluidStreamResult FlowingStreamResults { get;
            private set; }
        public Simulation.PTProfile.StockTankFluidStreamResults StockTankStreamResults { get; private set; }

        public FluidStreamResult(FluidStream fluidStream)
        {
            Flowrate = new Simulation.PTProfile.Flowrate(fluidStream.rate);
            Pressure = fluidStream.pressure;
            Temperature = fluidStream.temperature;
            Enthalpy = fluidStream.enthalpy;
            FlowingStreamResults = new Simulation.PTProfile.FlowingFluidStreamResult(fluidStream.flowing);
            StockTankStreamResults = new Simulation.PTProfile.StockTankFluidStreamResults(fluidStream.stock_tank);

            // This runs after the explicit assignments, so anything it writes to this object
            // overrides them.
            Simulation.PTProfile.Helper.CopyProperties(this, fluidStream);
        }
    }
}
