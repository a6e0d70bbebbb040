using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Member 0 is Production, so that is the value of an unset field.
    /// </summary>
    [DataContract(Name = "FlowDirectionType")]
    public enum FlowDirectionType
    {
        /// <summary>
        /// Production means fluid flowing out of the well.
        /// </summary>
        [EnumMember(Value = "Production"), Description("Production")]
        Production,
        /// <summary>
        /// Injection means fluid flowing into the well.
        /// </summary>
        [EnumMember(Value = "Injection"), Description("Injection")]
        Injection,
        // Named by callers of another version; no value of this model sets them.
        DownStream = 2,
    }
}
