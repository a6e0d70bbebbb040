using System.ComponentModel;
using System.Runtime.Serialization;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// Point Completion type
    /// </summary>
    [DataContract(Name = "PointCompletionType")]
    public enum PointCompletionType
    {
        /// <summary>
        /// <para>
        /// This represents no defined Type.
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("No defined Type")]
        None = 0,

        /// <summary>
        /// <para>
        /// This represents an open hole point completion
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("Open Hole")]
        OpenHole,

        /// <summary>
        /// <para>
        /// This represents a perforated point completion.
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("Perforated")]
        Perforated,

        /// <summary>
        /// <para>
        /// This represents a perforated, gravel packed point completion.
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("Gravel Packed and Perforated")]
        GravelPackedAndPerforated,

        /// <summary>
        /// <para>
        /// This represents an open hole gravel pack point completion.
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("Open Hole Gravel Pack")]
        OpenHoleGravelPack,

        /// <summary>
        /// <para>
        /// This represents a perforated, gravel packed, fracture packed well
        /// completion.
        /// </para>
        /// </summary>
        [EnumMember]
        [Description("Frac Pack")]
        FracPack
    }
}
