namespace Velroren.Production.Engineering.Simulation.VFPTable
{
    /// <summary>The kind of well a VFP table is generated for (an injection table for an injector).</summary>
    public enum VfpWellType
    {
        Unknown,
        Producer,
        Injector
    }
}
