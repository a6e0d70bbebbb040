/*
 * Builds the property-grid groups for a geo shape series: a style group with a Default/Custom
 * switch, three colors, border type and thickness, and a label group of font settings. The series
 * is read from pickInfo.ExtraDataItems under "SeriesViewModel", while applicability tests
 * PickedObject, so the two checks look at different places. If no shape series is found there, no
 * items are added and the stored series is left as it was. Otherwise the series is stored so
 * RecreateStyleGroup can rebuild the style group later, and Closing clears it. CreateFontItems is
 * a public static helper whose items save straight into the font they are given.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoShapeSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// This is set only after both groups are built, read by RecreateStyleGroup and cleared by
        /// Closing; unlike the label gadget, it subscribes to no events.
        /// </summary>
        private GeoShapeSeriesViewModel CurrentAreaContainerViewModel { get; set; }

        /// <summary>
        /// Indicates that this class can provide a list of properties to be shown in a property grid
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            // The `as` cast gives null for a null pickInfo, a null PickedObject or another type,
            // so each returns false.
            return pickInfo?.PickedObject as GeoShapeSeriesViewModel != null;
        }

        /// <summary>
        /// Indicates that this class can provide a list of properties to be shown in a property grid
        /// </summary>
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }


        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            object o;
            // TryGetValue leaves o null when the key is missing, and null fails the pattern below,
            // so the method returns without adding anything.
            pickInfo.ExtraDataItems.TryGetValue("SeriesViewModel", out o);
            if (!(o is GeoShapeSeriesViewModel viewModel))
            {
                return;
            }

            // The style group is added first and the label group second, which sets their order in
            // the grid.
            allItems.Add(CreateStyleGroup(viewModel));
            allItems.Add(GetLabelGroup(viewModel));

            CurrentAreaContainerViewModel = viewModel;
        }


        private GroupItem CreateStyleGroup(GeoShapeSeriesViewModel viewModel)
        {
            // The Default/Custom selector is put in the initializer so it is the first entry of
            // the style group.
            GroupItem groupItem = new GroupItem("Style", "GeoShapeStyle")
            {
                Properties =
                {
                    CreateDefaultCustomList(viewModel, PresentationStyle.Category)
                }
            };

            // Each color item is built from the series' color object, and that object's current
            // Color is added to the item's recent colors so it appears in the picker.
            HiddenCompoundColorValueItem pointColor = new HiddenCompoundColorValueItem("Point Color", viewModel.PointColor);
            pointColor.RecentColors.Add(viewModel.PointColor.Color);
            groupItem.Properties.Add(pointColor);

            HiddenCompoundColorValueItem shapeColor = new HiddenCompoundColorValueItem("Shape Color", viewModel.ShapeColor);
            shapeColor.RecentColors.Add(viewModel.ShapeColor.Color);
            groupItem.Properties.Add(shapeColor);

            HiddenCompoundColorValueItem borderColor = new HiddenCompoundColorValueItem("Border Color", viewModel.BorderColor);
            borderColor.RecentColors.Add(viewModel.BorderColor.Color);
            groupItem.Properties.Add(borderColor);

            groupItem.Properties.Add(new LineTypeValueItem("Border Type", viewModel.BorderType));
            // The border thickness is limited to the range 1 to 19.
            groupItem.Properties.Add(new ValueItemWithRange<int>("Border Thickness", viewModel.BorderThickness, 1, 19));

            groupItem.IsOpen = true;
            return groupItem;
        }

        public ValueItemWithSelectionList CreateDefaultCustomList(GeoShapeSeriesViewModel viewModel,
                                                                 PresentationStyle style)
        {
            List<string> values = new List<string> { "Default", "Custom" };
            // IsDefaultStyle true shows "Default"; false shows "Custom".
            string value = viewModel.IsDefaultStyle ? "Default" : "Custom";

            return new ValueItemWithSelectionList("Style Type", value, values, style)
            {
                Save = d =>
                {
                    // Any value other than exactly "Default" counts as Custom; choosing "Custom",
                    // for example, sets all five default flags below to false, so the series uses
                    // its own colors, border type and thickness.
                    viewModel.IsDefaultStyle = d == "Default";

                    viewModel.PointColor.IsDefaultColor = viewModel.IsDefaultStyle;
                    viewModel.ShapeColor.IsDefaultColor = viewModel.IsDefaultStyle;
                    viewModel.BorderColor.IsDefaultColor = viewModel.IsDefaultStyle;
                    viewModel.BorderType.IsDefaultValue = viewModel.IsDefaultStyle;
                    viewModel.BorderThickness.IsDefaultValue = viewModel.IsDefaultStyle;
                }
            };
        }

        private GroupItem GetLabelGroup(GeoShapeSeriesViewModel viewModel)
        {
            GroupItem groupItem = new GroupItem("Label", "GeoShapeLabel")
            {
                IsOpen = true,
            };

            // Font items are requested with the color item included, and then the FontFamily item
            // is filtered out, so the label group keeps bold/italic, size and color.
            foreach (BaseItem item in CreateFontItems(viewModel.Font, true))
            {
                if (item.PropertyName != "FontFamily")
                {
                    groupItem.Properties.Add(item);
                }
            }

            return groupItem;
        }

        /// <summary>
        /// Returns a bold/italic item, a size item limited to the given bounds (2 to 48 by default)
        /// and, when showColor is true, a color item; each item's save writes into the passed font.
        /// </summary>
        public static IList<BaseItem> CreateFontItems(OfmFont font, bool showColor, double minFontSize = 2,
                                                      double maxFontSize = 48)
        {
            List<BaseItem> items = new List<BaseItem>();

            FontBoldItalicValueItem fontItem = new FontBoldItalicValueItem("Font", font.IsBold, font.IsItalic)
            {
                SaveBoldPropertyValue = b => { font.IsBold = b; },
                SaveItalicPropertyValue = b => { font.IsItalic = b; },
            };
            items.Add(fontItem);

            ValueItemWithRange<double> fontSizeItem = new ValueItemWithRange<double>("Font Size", font.Size,
                                                                                    minFontSize, maxFontSize, true)
            {
                Save = d => { font.Size = d; }
            };
            items.Add(fontSizeItem);

            if (showColor)
            {
                // The stored font color is turned into a media color for the editor, and the
                // chosen color is turned back with ToOfmColor on save.
                ColorValueItem fontColor = new ColorValueItem("Font Color", font.Color.ToColor())
                {
                    Save = c => { font.Color = c.ToOfmColor(); }
                };
                items.Add(fontColor);
            }

            return items;
        }

        protected override void Closing()
        {
            base.Closing();
            CurrentAreaContainerViewModel = null;
        }

        /// <summary>
        /// This rebuilds only the style group from the stored series, so a series must have been
        /// stored and not yet cleared by Closing.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(CurrentAreaContainerViewModel);
        }
    }
}
