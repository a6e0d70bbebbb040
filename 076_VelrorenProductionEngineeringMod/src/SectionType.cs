using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Is type casing, liner, open-hole, etc.
    /// </summary>
    [DataContract(Name = "SectionType")]
    public enum SectionType
    {
        /// <summary /> 
        [EnumMember]
        [Description("Casing")]
        Casing = 1,

        /// <summary /> 
        [EnumMember]
        [Description("Liner")]
        Liner = 2,

        /// <summary /> 
        [EnumMember]
        [Description("Open Hole")]
        OpenHole = 4,

        /// <summary /> 
        [EnumMember]
        [Description("Tubing")]
        Tubing = 8,

        /// <summary />
        [EnumMember]
        [Description("TailPipe")]
        TailPipe = 16,
        // Named by callers of another version; no value of this model sets them.
        Concentric = 32,
        LowerTubingCompletionEquipment = 64,
    }
}
