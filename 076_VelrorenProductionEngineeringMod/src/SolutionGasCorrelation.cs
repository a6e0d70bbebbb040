using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    ///   Solution GOR correlations
    /// </summary>
    [DataContract(Name = "SolutionGasCorrelation")]
    [DefaultValue(SolutionGasCorrelation.Lasater)]
    public enum SolutionGasCorrelation
    {
        /// <summary />
        [EnumMember(Value = "DeGhettoEtAl")]
        [Description("De Ghetto, Paone and Villa (1995)")]
        DeGhettoEtAl, 

        /// <summary />
        [EnumMember(Value = "Glaso")]
        [Description("Glaso (1980)")]
        Glaso, 
        
        /// <summary />
        [EnumMember(Value = "Kartoatmodjo")]
        [Description("Kartoatmodjo and Schmidt (1994)")]
        Kartoatmodjo,

        /// <summary />
        [EnumMember(Value = "Lasater")]
        [Description("Lasater (1958)")]
        Lasater, 
        
        /// <summary />
        [EnumMember(Value = "PetroskyFarshad")]
        [Description("Petrosky and Farshad (1998)")]
        PetroskyFarshad,

        /// <summary />
        [EnumMember(Value = "Standing")]
        [Description("Standing (1947)")]
        Standing, 
        
        /// <summary />
        [EnumMember(Value = "VazquezAndBeggs")]
        [Description("Vasquez and Beggs (1980)")]
        VasquezAndBeggs
    }
}
