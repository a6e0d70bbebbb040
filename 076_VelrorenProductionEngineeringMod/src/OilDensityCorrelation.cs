using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   Options for Oil density correlations.
    ///   <para>
    ///     Applicable for single oil with/without gas.
    ///   </para>
    /// </summary>
    [DataContract(Name = "OilDensityCorrelation")]
    [DefaultValue(OilDensityCorrelation.Standing)]
    public enum OilDensityCorrelation
    {
        /// <summary/>
        [EnumMember(Value = "Elsharkawy")]
        [Description("Elsharkawy and Alikhan (1999)")]
        Elsharkawy, 
        
        /// <summary/>
        [EnumMember(Value = "Kartoatmodjo")]
        [Description("Kartoatmodjo and Schmidt (1994)")]
        Kartoatmodjo,

        /// <summary/>
        [EnumMember(Value = "PetroskyFarshad")]
        [Description("Petrosky and Farshad (1998)")]
        PetroskyFarshad, 

        /// <summary/>
        [EnumMember(Value = "Standing")]
        [Description("Standing (1947)")]
        Standing, 
        
        /// <summary/>
        [EnumMember(Value = "VasquezAndBeggs")]
        [Description("Vasquez and Beggs (1980)")]
        VasquezAndBeggs
    }
}
