namespace Velroren.Production.Engineering.Simulation
{
    /// <summary>How a calculated variable follows the sensitivity variable: directly or inversely.</summary>
    public enum Proportionality
    {
        Direct,
        Invert,
        Inverse = Invert
    }
}
