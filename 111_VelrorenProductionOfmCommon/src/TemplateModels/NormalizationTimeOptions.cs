/*
 * Lists the normalization time choices, each tagged with display text through a Description
 * attribute; None is zero, so it is the default value.
 */
using System.ComponentModel;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Common.TemplateModels
{
    /// <summary>
    /// TypeDescriptor-based conversions of any value of this enum use this converter.
    /// </summary>
    [TypeConverter(typeof(EnumDescriptionTypeConverter))]
    public enum NormalizationTimeOptions
    {
        /// <summary>
        /// None
        /// </summary>
        [Description("None")]
        None = 0,

        /// <summary>
        /// Values follow implicitly from None, so FlowingTime is 1 and PeakTime is 2; reordering
        /// members changes the stored numbers.
        /// </summary>
        [Description("Flowing Time")]
        FlowingTime,

        /// <summary>
        /// Peak Time
        /// </summary>
        [Description("Peak Time")]
        PeakTime
    }
}
