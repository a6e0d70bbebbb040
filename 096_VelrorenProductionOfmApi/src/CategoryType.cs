using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Ofm.Api
{
    /// <summary>
    /// Represents the type of entity category.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1717:OnlyFlagsEnumsShouldHavePluralNames", Justification = "Following the naming convention used in the standard epiSuite sample and final usage in OFM.")]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "This enum has many scattered values.")]
    public enum CategoryType
    {
        /// <summary>
        /// The None category type exists to handle the case where the current (system) category is None.
        /// </summary>
        None = 0,

        Name = None, // the name the plug-in API's report columns use

        Current = None, // the name the Ofm common entity selector gives the current entity's category

        /// <summary>
        /// Represents the Completion category type (such as Injector or Producer).
        /// </summary>
        Completion = 1,

        /// <summary>
        /// Represents the Wellbore category type (such as Groups or Zones).
        /// </summary>
        Wellbore = 2,

        /// <summary>
        /// Represents the Pattern Set category type.
        /// </summary>
        PatternSet = 3,

        /// <summary>
        /// A generic entity category (such as User Category).
        /// </summary>
        Category = 4,

        /// <summary>
        /// Represents the Filter
        /// </summary>
        FilterArchive = 5,

        // The names the chart plug-ins give the same kinds.
        Completions = Completion,
        Pattern = PatternSet,
        ManualCategory = Category,
        Unknown = None,
        NoCategory = None,
        Default = None,
        String = None,
        Filter = FilterArchive, // the scatter chart's names
        Pad = Category,
        Stats = None,
        Custom = Category, // the type-well chart's name
        CategoryWithStatic = Category, // the bar chart's name for its "None" entry
    }
}
