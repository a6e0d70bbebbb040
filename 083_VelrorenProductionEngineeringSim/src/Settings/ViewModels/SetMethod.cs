namespace Velroren.Production.Engineering.Simulation.Settings.ViewModels
{
    /// <summary>Writes one value of a settings object (run inside the settings view model's transaction).</summary>
    public delegate void SetMethod();
}
