using System;

namespace PipesimCSLink
{
    /// <summary>
    /// Gfa is read-only here; change it only through SetGfa, which also applies the
    /// characterization settings.
    /// </summary>
    public interface IPsCompositionalFluid : IPsFluid, IDisposable, IEquatable<IPsFluid>
    {
        String Gfa { get; }
        void SetGfa(CharacterizationControlSettings settings, String gfa);
        /// <summary>
        /// The flash defaults are the same 14.7 and 60 that Flash uses.
        /// </summary>
        double FlashPTFindS(double pressure = 14.7, double temperature = 60.0);
        double FlashPSFindT(double pressure, double entropy);
    }

    /** This will produce the compositional or black oils fluids, or at least their base class with the
    * limitation this can not flash anything
    *
    */
    public interface IPsCompositionalFluidFactory : IPsFluidFactory
    {
        IPsCompositionalFluid CreateCompositionalFluid(string gfa);
        CharacterizationControlSettings CharacterizationControl { get; set; }
    }
}
