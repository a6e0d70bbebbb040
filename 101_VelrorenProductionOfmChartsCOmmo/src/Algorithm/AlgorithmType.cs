using System.ComponentModel;

namespace Velroren.Production.Ofm.Charts.Common.Algorithm
{
    /// <summary>
    /// Descriptions match the algorithm name constants in ParameterBase.
    /// </summary>
    public enum AlgorithmType
    {
        [Description("None")]     None,
        [Description("Arps")]     Arps,
        [Description("Duong")]    Duong,
        [Description("SEPD")]     Sepd,
        [Description("Power Law")] PowerLaw,
        [Description("Calculated")] Calculated,
        [Description("User")] User,
        [Description("Fit")] Fit,
        [Description("Hyperbolic")] Hc,
        [Description("Gringarten")] Gringarten,
        [Description("Fetkovich")] Fetkovich,
        [Description("Blasingame")] Blasingame,
        [Description("LEF")] LEF,
    }
}
