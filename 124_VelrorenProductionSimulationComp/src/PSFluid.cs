/*
 * Abstract fluid component whose subclasses must expose an integer Handle.
 */
namespace Velroren.Production.Simulation.Components {
    internal abstract class PSFluid : PSComponent {
        public abstract int Handle { get; }
    }
}
