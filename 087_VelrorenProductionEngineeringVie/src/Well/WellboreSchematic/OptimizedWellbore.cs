using System.Linq;
using Velroren.Ocean.UI.WellboreSchematic;

namespace Velroren.Production.Engineering.Views.Well.WellboreSchematic
{
    /// <summary>
    /// The wellbore of the well schematic's canvas; it knows its casing string, which the casing
    /// items dock to at the well head.
    /// </summary>
    public class OptimizedWellbore : Wellbore
    {
        /// <summary>The casing string of the wellbore, or null while it has none.</summary>
        public TubularString Casing =>
            TubularStrings.FirstOrDefault(s => s.TubularType == TubularType.Casing || s.TubularType == TubularType.CasingString);
    }
}
