/*
 * Serializable error report holding a message, a numeric code and a location string, all settable
 * and unchecked.
 */
using System.Runtime.Serialization;

namespace Velroren.Production.Simulation
{
    [DataContract]
    public class EngineFault
    {
        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public int ErrorCode { get; set; }

        [DataMember]
        public string Location { get; set; }
    }

}
