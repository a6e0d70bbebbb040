using System.Runtime.Serialization;
using System.ComponentModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{

    /// <summary>
    /// An enum type that specifies what direction in which the fluid is flowing in a flowline.
    /// </summary>
    [DataContract(Name = "FlowDirection")]
    public enum FlowDirection
    {
        /// <summary>
        /// unknown is 0, so an unset field reads as unknown, not forward.
        /// </summary>
        [EnumMember(Value = "unknown"), Description("Unknown")]
        unknown,
        /// <summary>
        /// forward and backward are relative to the orientation of the flowline.
        /// </summary>
        [EnumMember(Value = "forward"), Description("Forward")]
        forward,
        [EnumMember(Value = "backward"), Description("Backward")]
        backward
    }
}
