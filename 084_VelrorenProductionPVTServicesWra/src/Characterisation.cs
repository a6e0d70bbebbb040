namespace Velroren.Production.PVTServicesWrapper
{
    /// <summary>The characterisations of the PVT services.</summary>
    public static class Characterisation
    {
        /// <summary>
        /// A light characterisation of the fluid for the multiphase flash library, lumping
        /// components below the fraction given.
        /// </summary>
        public static unsafe void Characterise_PVT_Light(ref CompositionalFluid fluid, double fraction)
        {
            NativeMethods.Query(fluid.PVTServicesCompositionalFluid, "Characterise_PVT_Light");
        }
    }
}
