namespace Velroren.Production.Engineering.Desktop
{
    /// <summary>
    /// The names under which validation issues of the model's fluids name their property; the model
    /// issue navigator opens the fluid manager for them.
    /// </summary>
    internal static class FluidsResourceStrings
    {
        public const string Property_Fluids = "Fluids";

        public const string Property_FluidCharacterization = "FluidCharacterization";
    }
}
