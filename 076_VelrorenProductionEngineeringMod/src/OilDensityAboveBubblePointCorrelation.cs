using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Density-Pressure correlations above bubble point.
    /// <para>Applicable to single oil with/without gas.</para>
    /// </summary>
    [DataContract(Name = "OilDensityAboveBubblePointCorrelation")]
    [DefaultValue(OilDensityAboveBubblePointCorrelation.VasquezAndBeggs)]
    public enum OilDensityAboveBubblePointCorrelation
    {
        /// <summary />
        [EnumMember(Value = "PetroskyFarshad")]
        [Description("Petrosky and Farshad (1998)")]
        PetroskyFarshad,
        /// <summary />
        [EnumMember(Value = "VasquezAndBeggs")]
        [Description("Vasquez and Beggs (1980)")]
        VasquezAndBeggs
    }
}
