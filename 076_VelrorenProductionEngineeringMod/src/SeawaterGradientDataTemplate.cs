using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Seawater gradient data template.
    /// </summary>
    [DataContract]
    public class SeawaterGradientDataTemplate
    {
        private SeaWaterGradient seaWaterGradientType;

        private System.Collections.Generic.List<SeawaterGradientData> seawaterGradients;

        /// <summary>
        /// Initializes a new instance of the <see cref="SeawaterGradientDataTemplate"/> class.
        /// </summary>
        public SeawaterGradientDataTemplate()
        {
            // DataContractSerializer does not run this constructor, so after deserialization the
            // list comes only from the data and is null when that member is missing; only
            // instances built in code start with an empty list.
            this.seawaterGradients = new System.Collections.Generic.List<SeawaterGradientData>();
        }

        /// <summary>
        /// Gets or sets the type of the sea water gradient.
        /// </summary>
        /// <value>The type of the sea water gradient.</value>
        [DataMember]
        public SeaWaterGradient SeaWaterGradientType
        {
            get
            {
                return this.seaWaterGradientType;
            }

            set
            {
                // Assigning an equal value is skipped, which has no other effect here.
                if (this.seaWaterGradientType != value)
                {
                    this.seaWaterGradientType = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the seawater gradient datas.
        /// </summary>
        /// <value>The seawater gradient datas.</value>
        [DataMember]
        public System.Collections.Generic.List<SeawaterGradientData> SeawaterGradients
        {
            get
            {
                return this.seawaterGradients;
            }

            set
            {
                // This compares list references, not contents. Null passes through, so callers of
                // the getter must allow for a null list.
                if (this.seawaterGradients != value)
                {
                    this.seawaterGradients = value;
                }
            }
        }
    }
}
