namespace Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation.Writers
{
    /// <summary>
    /// The writer of an operation's fluids (BaseFluidsWriter): the fluid writers of the single
    /// fluid kinds (BlackOilFluidWriter) write the phase ratio lines of an item through it.
    /// </summary>
    internal interface IFluidsWriter
    {
        string GeneratePhaseRatiosLines(ModelItem item, FluidMode fluidMode, FluidPhaseRatios phaseRatios);
    }
}
