namespace Velroren.Production.Engineering.Views.CompositionalOilAndGas.FluidLibrary
{
    /// <summary>
    /// Local class used to store component name and composition of them.
    /// </summary>
    public class Component
    {
        /// <summary>
        ///  Name property.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Composition percent property.
        /// </summary>
        public double MoleFraction { get; set; }
    }
}
