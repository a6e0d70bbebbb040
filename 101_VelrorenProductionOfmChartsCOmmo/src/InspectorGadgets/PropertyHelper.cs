using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.DataCache;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Series;
using Velroren.Production.Ofm.Common.Utilities;
using Velroren.Production.Ofm.Common.ViewModels;

namespace Velroren.Production.Ofm.Charts.Common.InspectorGadgets
{
    /// <summary>
    /// Common building blocks for Display Property objects.
    /// </summary>
    public class PropertyHelper
    {
        /// <summary>
        /// Yes/No list for boolean properties.
        /// </summary>
        /// <param name="listName">Name of the property group.</param>
        /// <param name="defaultType">Default selection value.</param>
        /// <param name="selectedStyle">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList.</returns>
        public static ValueItemWithSelectionList CreateYesNoList(string listName, BoolTypesEnum defaultType,
            PresentationStyle selectedStyle)
        {
            // Options are the enum names, so the saved value must match an enum name exactly for
            // the default to be selected.
            List<string> list = new List<string>
            {
                BoolTypesEnum.Yes.ToString(),
                BoolTypesEnum.No.ToString()
            };

            return new ValueItemWithSelectionList(listName, defaultType.ToString(), list, selectedStyle);

        }

        /// <summary>
        /// Yes/No list for boolean properties.
        /// </summary>
        /// <param name="listName">Name of the property group.</param>
        /// <param name="defaultType">Default selection value.</param>
        /// <param name="selectedStyle">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList.</returns>
        public static ValueItemWithSelectionList CreateYesNoList(string listName, bool defaultType,
            PresentationStyle selectedStyle = PresentationStyle.Switch)
        {
            List<string> list = new List<string>
            {
                BoolTypesEnum.Yes.ToString(),
                BoolTypesEnum.No.ToString()
            };

            // The bool default is turned into display text, which must match the "Yes"/"No"
            // entries built from the enum names above.
            return new ValueItemWithSelectionList(listName, defaultType.ToDisplayText(true), list, selectedStyle);

        }

        /// <summary>
        /// OFM label type list: value, time or index.
        /// </summary>
        /// <param name="listName">Name of the property group.</param>
        /// <param name="defaultType">Default selection value.</param>
        /// <param name="selectedStyle">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList.</returns>
        public static ValueItemWithSelectionList CreateLabelTypeList(string listName, OfmLabelType defaultType,
            PresentationStyle selectedStyle)
        {
            // The list order sets the order the options are shown in the panel.
            List<string> list = new List<string>
            {
                OfmLabelType.Value.ToString(),
                OfmLabelType.Time.ToString(),
                OfmLabelType.Index.ToString()
            };

            return new ValueItemWithSelectionList(listName, defaultType.ToString(), list, selectedStyle);

        }

        /// <summary>
        /// OFM label location list: top, bottom or major axis.
        /// </summary>
        /// <param name="listName">Name of the property group.</param>
        /// <param name="defaultType">Default selection value.</param>
        /// <param name="selectedStyle">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList.</returns>
        public static ValueItemWithSelectionList CreateLabelLocationList(string listName, OfmLabelLocation defaultType,
            PresentationStyle selectedStyle)
        {
            List<string> list = new List<string>
            {
                OfmLabelLocation.Top.ToString(),
                OfmLabelLocation.Bottom.ToString(),
                OfmLabelLocation.MajorAxis.ToString()
            };

            return new ValueItemWithSelectionList(listName, defaultType.ToString(), list, selectedStyle);
        }

        /// <summary>
        /// Elapsed time display options list: date, elapsed months and elapsed days.
        /// </summary>
        /// <param name="listName">Name of the property group.</param>
        /// <param name="elapsedOptions">Default selection value.</param>
        /// <param name="selectedStyle">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList.</returns>
        public static ValueItemWithSelectionList CreateElapsedTimeList(string listName, ElapsedOptions elapsedOptions,
            PresentationStyle selectedStyle)
        {
            List<string> list = new List<string>
            {
                ElapsedOptions.Date.ToString(),
                ElapsedOptions.ElapsedMonths.ToString(),
                ElapsedOptions.ElapsedDays.ToString()
            };

            return new ValueItemWithSelectionList(listName, elapsedOptions.ToString(), list, selectedStyle);
        }

        /// <summary>
        /// Creates axis label display options.
        /// </summary>
        /// <returns>GroupItem.</returns>
        public static GroupItem CreateAxisLabelGroup()
        {
            // The font family starts as "Arial"; this group offers no size or color items.
            var item = new GroupItem("Axis Label", "AxisLabel")
            {
                Properties =
                {
                    CreateYesNoList("Show Axis", BoolTypesEnum.Yes, PresentationStyle.Switch),
                    new ValueItemWithCommand<string>("Font Family", "Arial")
                }
            };

            return item;

        }

        /// <summary>
        /// Scale options for axis: linear and Log.
        /// </summary>
        /// <param name="selectedScaleType">Saved scale type</param>
        /// <param name="style">Presentation to be used for the list.</param>
        /// <returns>ValueItemWithSelectionList</returns>
        public static ValueItemWithSelectionList CreateScaleList(string selectedScaleType, PresentationStyle style)
        {
            // These strings are the stored scale names, and a saved scale type that is not one of
            // them will match no option.
            List<string> scaleList = new List<string>
            {
                "Linear",
                "Logarithmic"
            };

            ValueItemWithSelectionList scaleSelection =
                new ValueItemWithSelectionList("Scale Type", selectedScaleType, scaleList, style);

            return scaleSelection;
        }

        /// <summary>
        /// Builds the visibility switch followed by the font items. The font size is limited to the
        /// minFontSize to maxFontSize range, 2 to 48 by default.
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(TextBoxViewModel vm, string listName, bool showColor, double minFontSize=2, double maxFontSize=48)
        {
            var items = new List<BaseItem>();

            // Visibility
            if (!string.IsNullOrWhiteSpace(listName))
            {
                var vis = CreateYesNoList(listName, vm.IsVisible, PresentationStyle.Switch);
                // The switch writes straight back to the view model, so the change takes effect as
                // soon as the panel saves.
                vis.Save = s => vm.IsVisible = s.ToBoolean();
                items.Add(vis);
            }

            items.AddRange(PropertyHelper.CreateFontItems(vm.Font, showColor, minFontSize, maxFontSize));

            return items;
        }

        /// <summary>
        /// The same without a font colour item (the chart panels that add their own).
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(TextBoxViewModel vm, string listName = null, double minValue = 2, double maxValue = 48)
        {
            return CreateTextBoxItems(vm, listName, false, minValue, maxValue);
        }

        /// <summary>
        /// Each item writes straight into the given font object, so edits change that shared
        /// instance.
        /// </summary>
        public static IList<BaseItem> CreateFontItems(OfmFont font, bool showColor, double minFontSize = 2, double maxFontSize = 48)
        {
            var items = new List<BaseItem>();

            var fontItem = new FontValueItem("Font", font.Name, font.IsBold, font.IsItalic)
            {
                SaveSelectedFontFamily = s => font.Name = s,
                SaveBoldPropertyValue = b => font.IsBold = b,
                SaveItalicPropertyValue = b => font.IsItalic = b,
            };
            items.Add(fontItem);

            ValueItemWithRange<double> fontSizeItem =
                new ValueItemWithRange<double>("Font Size", font.Size, minFontSize, maxFontSize, true)
                {
                    Save = d => font.Size = d
                };
            items.Add(fontSizeItem);

            // Callers pass false where color is set elsewhere, and the Font Color item is left
            // out.
            if (showColor)
            {
                ColorValueItem colorItem = new ColorValueItem("Font Color", font.Color.ToColor())
                {
                    Save = c =>
                    {
                        // The WPF color is converted back to the OFM color type before it is
                        // stored.
                        font.Color = c.ToOfmColor();
                    }
                };
                items.Add(colorItem);
            }
            return items;
        }
    }
}
