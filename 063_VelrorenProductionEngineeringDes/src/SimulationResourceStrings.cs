namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// The names under which the simulation's fluid manager validation names an issue's property; the
    /// model issue navigator opens the fluid manager for them.
    /// </summary>
    internal static class SimulationResourceStrings
    {
        public const string Validation_FluidManager_Fluid = "FluidManager.Fluid";

        public const string Validation_FluidManager_CharacterizationMethodsUsed = "FluidManager.CharacterizationMethodsUsed";
    }
}
