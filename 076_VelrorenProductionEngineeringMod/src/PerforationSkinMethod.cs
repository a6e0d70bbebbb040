using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Method of predicting skin for deviated wells
    /// </summary>
    [DataContract(Name = "PerforationSkinMethod")]
    public enum PerforationSkinMethod
    {
        /// <summary>
        /// McLeod method
        /// </summary>
        [EnumMember(Value = "Mcleod")]
        McLeod = 0,

        /// <summary>
        /// Karakas-Tariq method
        /// </summary>
        [EnumMember]
        KarakasTariq = 1,

        /// <summary>
        /// A perforation skin given as a value (124's Darcy completion sends the engine no method).
        /// </summary>
        Value = 2,
    }
}
