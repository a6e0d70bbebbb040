using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary />
    [DataContract(Name = "ResultStatus")]
    public enum ResultStatus
    {
        /// <summary />
        [EnumMember]
        statusUndefined = 0,
        /// <summary />
        [EnumMember]
        statusRunning = 1,
        /// <summary />
        [EnumMember]
        statusConverged = 2,
        /// <summary />
        [EnumMember]
        statusUnconverged = 3,
        [EnumMember] statusSucceeded = 4,
        [EnumMember] statusFailed = 5,
        [EnumMember] statusRejected = 6,
        statusSuccess = statusSucceeded,
        Running = statusRunning,
        Converged = statusConverged,
        Unconverged = statusUnconverged,
        // Named by callers of another version; no value of this model sets them.
        Idle = 7,
    }
}
