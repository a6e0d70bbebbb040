using System.ComponentModel;

namespace PipesimCSLink
{
    /// <summary>
    /// The Description text of each member is the short code the engine uses for it; the numeric
    /// values matter wherever the enum is passed as an integer.
    /// </summary>
    public enum DensityTypes
    {
        [Description("API")]
        APIGravity = 0,
        [Description("DOD")]
        DeadOilDensity = 1
    }

    // Another version of the enum in StreamEnums.cs (the black-oil engine's codes), which is built.
#if OTHER_VERSION
    /// <summary>
    /// Each Description is the engine's keyword for the correlation; changing the text or the
    /// numbers changes which correlation gets selected.
    /// </summary>
    public enum UnderSaturatedOilCompressibilityCorrelations
    {
        [Description("ABDUL")]
        AbdulMajeed = 0,
        [Description("VASQUEZ")]
        VasquezAndBeggs = 1,
        [Description("PETROSKY")]
        PetroskyAndFarshad = 2,
        [Description("KART")]
        KartoatmodjoAndSchmidt = 3,
        [Description("MODIFIE")]
        ModifiedAbdulMajeed = 4
    }
#endif

    public enum DistributedProductivityIndexTypes
    {
        /// <summary>
        /// Unset carries a placeholder Description so that a value not yet chosen still maps to
        /// some keyword.
        /// </summary>
        [Description("****")]
        Unset = 0,

        [Description("LIQ")]
        Liquid = 1,

        [Description("GAS")]
        Gas = 2,

        [Description("MASSC")]
        MassCompressible = 3,

        [Description("MASSI")]
        MassIncompressible = 4
    }
}
