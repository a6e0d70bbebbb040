using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Sea Water Temperature Gradient Type.
    /// </summary>
    [DataContract(Name = "SeaWaterGradient")]
    public enum SeaWaterGradient
    {
        /// <summary>
        /// This is the Gulf of Mexico.
        /// </summary>
        [EnumMember(Value = "Gulf Of Mexico")]
        GOM = 0,

        /// <summary>
        /// This is the North Sea.
        /// </summary>
        [EnumMember(Value = "North Sea")]
        NSea = 1,

        /// <summary>
        /// This is West Africa.
        /// </summary>
        [EnumMember(Value = "West Africa")]
        WAfrica = 2,

        /// <summary>
        /// This is West Australia.
        /// </summary>
        [EnumMember(Value = "West Australia")]
        WAustralia = 3,

        /// <summary>
        /// This is Offshore Brazil.
        /// </summary>
        [EnumMember(Value = "Offshore Brazil")]
        OffshoreBrazil = 4,

        /// <summary>
        /// For a user defined Sea Water Gradation.
        /// </summary>
        [EnumMember ( Value ="User Defined" )]
        UserDefined = 5
    }
}
