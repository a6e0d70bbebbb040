using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the multiplier mode for printing.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "Naming is chosen to match the functionality in OFM.")]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "This enum has many scattered values.")]
    public enum MultiplierMode 
    {
        /// <summary>
        /// Field is zero and so the default. Values 0 to 2 are explicit, so reordering the members
        /// keeps them.
        /// </summary>
        Field = 0,
        Metric = 1,
        Scietific = 2
    };
}
