using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Penetration model type.
    /// </summary>
    [DataContract(Name = "PenetrationModelType")]
    public enum PenetrationModelType
    {   
        /// <summary>
        /// Choice is API Section 2 - Rock.
        /// </summary>
        [EnumMember]
        [Description("Rock based (API Sect 2)")]
        Rock = 1,
        
        /// <summary>
        /// Choice is API Section 1 - Concrete.
        /// </summary>
        [EnumMember]
        [Description("Concrete based (API Sect 1)")]
        Concrete = 3,
        [EnumMember] API_RP43_3rd_edition = 4,
        ApiRP19B,
        ApiRP19BAyresLib,
        ModifiedAPI2,
        // Named by callers of another version; no value of this model sets them.
        Charge,
        Penetration,
    }
}
