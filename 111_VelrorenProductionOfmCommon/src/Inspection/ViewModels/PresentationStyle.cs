using System;

namespace Velroren.Production.Ofm.Common.Inspection.ViewModels
{
    /// <summary>
    /// Chooses how a property is laid out in the inspector.
    /// </summary>
    public enum PresentationStyle
    {
        /// <summary>
        /// Used for Textboxes.
        /// </summary>
        HorizontalAlignment,
        /// <summary>
        /// Used for Textboxes.
        /// </summary>
        VerticalAlignment,
        /// <summary>
        /// ComboBox displays a list of value in the form of comma separated name/value pair.<br/>
        /// Example displays in form of (id1, value1); (id2: value2); displays the values in the combobox.<br/>
        /// </summary>
        ComboBox,
        Compact,
        RadioButton,
        Switch,
        // The names the chart panels give the same layouts.
        Default = HorizontalAlignment,
        ListComboBox = ComboBox,
        Combo = ComboBox, // the decline curve analysis's name
        Check = Switch,
        // A list the user can only pick from, and a choice shown as plain text (the bar chart's).
        ComboBoxReadonly,
        ReadonlyText,
        // A drop-down list, and a text field with a drop-down of suggestions (the CDF chart's).
        ComboDropDown,
        TextFieldWithDropDowm,
        // The map's (105) names: items of the inspector and of a category, a row, a drop-down
        // list and a text box with a drop-down.
        Inspector = Default,
        Category = Default,
        Row = HorizontalAlignment,
        Dropdown = ComboDropDown,
        TextBoxDropDown = TextFieldWithDropDowm
    }
    /// <summary>
    /// Represents the string format type values.
    /// </summary>
    public enum StringFormatType
    {
        /// <summary>
        /// Represents Default.
        /// </summary>
        Default,
        /// <summary>
        /// Represents Currency.
        /// </summary>
        Currency,
        /// <summary>
        /// Represents Decimal.
        /// </summary>
        Decimal,
        /// <summary>
        /// Represents Exponential.
        /// </summary>
        Exponential,
        /// <summary>
        /// Represents FixedPoint.
        /// </summary>
        FixedPoint,
        /// <summary>
        /// Represents General.
        /// </summary>
        General,
        /// <summary>
        /// Represents Number.
        /// </summary>
        Number,
        /// <summary>
        /// Represents Percent.
        /// </summary>
        Percent
    }
    /// <summary>
    /// Describes how many decimals to show on the presentation control.
    /// </summary>
    public enum StringFormatDecimal
    {
        /// <summary>
        /// Each member's integer value is its decimal count, so casting gives the digits directly.
        /// For example, D2 is 2 and shows two decimals. The range runs from 0 to 10; values outside
        /// it have no named member.
        /// </summary>
        D0 = 0,
        D1 = 1,
        D2 = 2,
        D3 = 3,
        D4 = 4,
        D5 = 5,
        D6 = 6,
        D7 = 7,
        D8 = 8,
        D9 = 9,
        D10 = 10
    }
}
