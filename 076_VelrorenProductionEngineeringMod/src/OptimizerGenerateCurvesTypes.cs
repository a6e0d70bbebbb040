using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// When to generate the required performance curves
    /// </summary>
    public enum OptimizerGenerateCurvesTypes
    { 
        /// <summary>
        /// Always execute the simulation before run
        /// </summary>
        [EnumMember]
        [Description("Always")]
        Always = 0,
        /// <summary>
        /// Execute the simulation before run for selected wells
        /// </summary>
        [EnumMember]
        [Description("SelectedWells")]
        SelectedWells,
        /// <summary>
        /// Execute the simulation before run if results are not available
        /// </summary>
        [EnumMember]
        [Description("AsNeeded")]
        AsNeeded,
        Regenerate = 3,
    }
}
