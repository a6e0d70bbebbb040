using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Seawater gradient individual data.
    /// </summary>
    [DataContract]
    public class SeawaterGradientData
    {
        /// <summary>
        /// Gets or sets the depth MSL.
        /// </summary>
        /// <value>The depth MSL.</value>
        [DataMember]
        public double DepthMSL { get; set; }

        /// <summary>
        /// Gets or sets the seawater temperature.
        /// </summary>
        /// <value>The seawater temperature.</value>
        [DataMember]
        public double SeawaterTemperature { get; set; }

        /// <summary>
        /// Gets or sets the current velocity.
        /// </summary>
        /// <value>The current velocity.</value>
        [DataMember]
        public double CurrentVelocity { get; set; }
    }
}
