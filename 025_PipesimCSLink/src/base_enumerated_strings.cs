/*
 * Each of these three enums starts with Unset = 0 and the placeholder Description ****, so a
 * defaulted field still maps to a keyword.
 */
using System.ComponentModel;

namespace PipesimCSLink
{
    public enum FlashPackage
    {
        [Description("****")]
        Unset = 0,

        [Description("E300")]
        E300 = 1,

        [Description("GERG")]
        Gerg = 2,

        [Description("MFLASH")]
        MultiFlash = 3
    }

    public enum ControlSystem
    {
        [Description("****")]
        Unset = 0,

        [Description("E300")]
        E300 = 1,

        /// <summary>
        /// MultiFlash is 2 here but 3 in FlashPackage, so never cast between the two enums.
        /// </summary>
        [Description("MFLASH")]
        MultiFlash = 2
    }

    public enum FluidModelTypes
    {
        [Description("****")]
        Unset = 0,

        [Description("BLACKOIL")]
        BlackOil = 1,

        [Description("COMPMAN")]
        Compositional = 2,

        [Description("STEAM")]
        Steam = 3
    }
}
