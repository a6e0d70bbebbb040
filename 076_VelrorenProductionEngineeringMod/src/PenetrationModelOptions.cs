using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Penetration model options.
    /// </summary>
    [DataContract(Name = "PenetrationModelOptions")]
    public enum PenetrationModelOptions
    {
        /// <summary>
        /// Using rock properties for all the segments.
        /// </summary>
        [EnumMember]
        [Description("Rock only")]
        RockOnly = 1,

        /// <summary>
        /// Using concrete properties for all the segments.
        /// </summary>
        [EnumMember]
        [Description("Concrete only")]
        ConcreteOnly = 3,

        /// <summary>
        /// Using concrete properties for cased segments, rock properties otherwise.
        /// </summary>
        [EnumMember]
        [Description("Rock or concrete")]
        RockOrConcrete = 5,
        [EnumMember] Get3DPenetration = 6,
        [EnumMember]
        [Description("API")]
        API,
        Ayres,
        Both,
        // Named by callers of another version; no value of this model sets them.
        ModelCD,
        Other,
    }
}
