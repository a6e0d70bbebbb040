using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the fluid phase type for charting purposes.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Naming is chosen to match the functionality in OFM.")]
    public enum PhaseType
    {
        /// <summary>
        /// Unknown is -1, so the zero default of an unset field is Liquid, not Unknown.
        /// </summary>
        Unknown = -1,
        
        Liquid = 0,
        
        Gas = 1,
        
        Ratio = 2
    };
}
