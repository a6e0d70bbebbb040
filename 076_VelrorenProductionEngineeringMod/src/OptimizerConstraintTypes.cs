using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Types for the methods of automatic constraints
    /// </summary>
    [DataContract(Name = "OptimizerConstraintTypes")]
    public enum OptimizerConstraintTypes
    {
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Gaslift")]
        Gaslift = 1,

        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Esp")]
        Esp = 2,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Pcp")]
        Pcp = 3,
        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Choke")]
        Choke = 4,

        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Flowline")]
        Flowline = 5,

        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("Sink")]
        Sink = 6,

        /// <summary>
        /// 
        /// </summary>
        [EnumMember]
        [Description("NoControl")]
        NoControl = 7,
        [EnumMember] InstalledHorsepower = 8,
        [EnumMember] SurfacePressure = 9,
        [EnumMember] None = 10,
        [EnumMember] WellHead = 11,
        Other,
        Others,
        PipePlugging,
        RodPump,
        WaterSink,
        WellIsInactive,
        ESP = Esp,
        PCP = Pcp,
        GasLiftRate = Gaslift,
    }
}
