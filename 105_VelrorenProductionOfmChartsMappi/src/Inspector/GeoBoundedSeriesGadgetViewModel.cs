/*
 * Builds the inspector groups for a picked bounded-area series. When the pick's extra data holds a
 * GeoPolyLine under the "GeoPolyLine" key, that line's shape view model drives a style group, a
 * label group and a location group, plus one group for each distinct variable that is not none.
 * The shape view model is kept so that RecreateStyleGroup can rebuild the style group later, and
 * it is cleared on Closing. Any change to the shape colour item reloads the series data through
 * the stored series view model.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.Interfaces;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoBoundedSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        /// <summary>
        /// Holds the current shape colour item so that its PropertyChanged handler can be detached
        /// before a rebuilt style group replaces it.
        /// </summary>
        private HiddenCompoundColorValueItem shapeValueProperty;

        /// <summary>
        /// Set at the end of AddCustomItemsCore and read by RecreateStyleGroup to rebuild the style
        /// group for the same shape.
        /// </summary>
        private ShapeViewModel CurrentAreaContainerViewModel { get; set; }

        private GeoBoundedSeriesViewModel BoundedViewModel { get; set; }


        public static bool IsApplicable(PickInfo pickInfo)
        {
            return pickInfo?.PickedObject is GeoBoundedSeriesViewModel;
        }
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
           return IsApplicable(pickInfo);
        }
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            // The cast relies on the pick having passed IsApplicable; any other picked type throws
            // InvalidCastException here.
            this.BoundedViewModel = (GeoBoundedSeriesViewModel)pickInfo.PickedObject;

            // TryGetValue leaves polyLineValue null when the key is missing, so the pattern test
            // below fails. In that case no groups are added and the stored shape view model stays
            // as it was, although BoundedViewModel has already been replaced.
            pickInfo.ExtraDataItems.TryGetValue("GeoPolyLine", out object polyLineValue);
            if (!(polyLineValue is GeoPolyLine polyLine))
                return;

            ShapeViewModel viewModel = polyLine.ShapeViewModel;
            allItems.Add(CreateStyleGroup(viewModel));
            allItems.Add(GetLabelGroup(this.BoundedViewModel, viewModel));
            allItems.Add(this.BoundedViewModel.CreateLocationGroup());
            
            var variables = this.BoundedViewModel.GetUniqueVariables();
            foreach (var containerVariableViewModel in variables)
            {
                if (!VariableHelper.IsNone(containerVariableViewModel.VariableName))
                {
                    // A null group is skipped. A group whose PropertyName matches an item already
                    // in the list is also dropped, so when two variables yield the same property
                    // name only the first group is kept.
                    var variableGroup = CreateEnhancedVariableGroup(this.BoundedViewModel, containerVariableViewModel, containerVariableViewModel.VariableName, false);
                    if (variableGroup != null &&  allItems.All(x => x.PropertyName != variableGroup.PropertyName)) 
                        allItems.Add(variableGroup);
                }
            }
            // Stored only after every group has been built.
            CurrentAreaContainerViewModel = viewModel;
        }

        private GroupItem CreateStyleGroup(ShapeViewModel viewModel)
        {
            var group = new GroupItem("Style", "GeoBoundedStyle")
            {
                IsOpen = true,
                Properties = {CreateDefaultCustomList(viewModel, PresentationStyle.Inspector)},
            };
            // Unsubscribing first means that after repeated rebuilds only the newest colour item
            // can trigger a reload.
            if (shapeValueProperty != null)
                shapeValueProperty.PropertyChanged -= this.ShapeValuePropertyOnPropertyChanged;

            this.shapeValueProperty = new HiddenCompoundColorValueItem("Shape Color", viewModel.ShapeColor);
            shapeValueProperty.PropertyChanged += this.ShapeValuePropertyOnPropertyChanged;
            // Seeds the recent-colours list with the shape's current colour so the editor offers
            // it straight away.
            shapeValueProperty.RecentColors.Add(viewModel.ShapeColor.Color);
            group.Properties.Add(shapeValueProperty);


            var borderValueProperty = new HiddenCompoundColorValueItem("Border Color", viewModel.BorderColor);
            borderValueProperty.RecentColors.Add(viewModel.BorderColor.Color);

            group.Properties.Add(borderValueProperty);
            group.Properties.Add(new LineTypeValueItem("Border Type", viewModel.BorderType));
            // Border thickness is limited to the range 1 to 19.
            group.Properties.Add(new ValueItemWithRange<int>("Border Thickness", viewModel.BorderThickness, 1, 19));

            
            return group;
        }
        
        /// <summary>
        /// Reacts to every property change on the colour item, whatever its name, by reloading the
        /// series data.
        /// </summary>
        private void ShapeValuePropertyOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.BoundedViewModel.LoadSeriesData();
        }

        public ValueItemWithSelectionList CreateDefaultCustomList(ShapeViewModel viewModel, PresentationStyle style)
        {
            var defaultCustomItems = new List<string> { "Default", "Custom" };
            // The current flag picks the initial entry: IsDefaultStyle true shows "Default",
            // otherwise "Custom".
            var type = viewModel.IsDefaultStyle ? "Default" : "Custom";
            return new ValueItemWithSelectionList("Style Type", type, defaultCustomItems, style)
            {
                Save = s =>
                {
                    // Choosing "Default" sets IsDefaultStyle true and marks all four style values
                    // as default; choosing "Custom" clears all four flags together.
                    viewModel.IsDefaultStyle = s == "Default";
                    viewModel.ShapeColor.IsDefaultColor = viewModel.IsDefaultStyle;
                    viewModel.BorderColor.IsDefaultColor = viewModel.IsDefaultStyle;
                    viewModel.BorderType.IsDefaultValue = viewModel.IsDefaultStyle;
                    viewModel.BorderThickness.IsDefaultValue = viewModel.IsDefaultStyle;
                }
            };
        }

        private GroupItem GetLabelGroup(GeoBoundedSeriesViewModel boundedViewModel, ShapeViewModel viewModel)
        {
            var group = new GroupItem("Label", "GeoBoundedLabel") { IsOpen = true };
            var pickInfo = PropertyHelper.CreateYesNoList("Show Labels", boundedViewModel.ShowLabels, PresentationStyle.Inspector);
            // The Yes/No string is turned back into a bool by ValueConverters.ToBoolean before it
            // is written to the series.
            pickInfo.Save = s => boundedViewModel.ShowLabels = ValueConverters.ToBoolean(s);
            group.Properties.Add(pickInfo);
            var textValueItem = new BasicValueItem<string>("Chart Text", viewModel.Title, 100)
            {
                Save = s => viewModel.Title = s
            };
            group.Properties.Add(textValueItem);
            var items = CreateFontItems(viewModel.Font, true);
            foreach (var item in items)
            {
                if (item.PropertyName == "FontFamily")
                {
                    continue;
                }

                group.Properties.Add(item);
            }

            return group;
        }
        
        /// <summary>
        /// Returns a bold/italic item and a size item whose Save delegates write straight to the
        /// OfmFont passed in, so edits change that font object in place. The size is limited to
        /// minFontSize through maxFontSize, which default to 2 and 48.
        /// </summary>
        public static IList<BaseItem> CreateFontItems(OfmFont font, bool showColor, double minFontSize = 2, double maxFontSize = 48)
        {
            List<BaseItem> items = new List<BaseItem>();
            FontBoldItalicValueItem fontBoldItalic = new FontBoldItalicValueItem("Font", font.IsBold, font.IsItalic)
            {
                SaveBoldPropertyValue = b => font.IsBold = b,
                SaveItalicPropertyValue = b => font.IsItalic = b
            };
            items.Add(fontBoldItalic);
            ValueItemWithRange<double> fontSize = new ValueItemWithRange<double>("Font Size", font.Size, minFontSize, maxFontSize, true)
            {
                Save = d => font.Size = d
            };
            items.Add(fontSize);
            
            return items;
        }

        protected override void Closing()
        {
            // The base closing runs first, and then the shape reference is dropped.
            base.Closing();
            this.CurrentAreaContainerViewModel = null;
        }

        /// <summary>
        /// Goes through CreateStyleGroup, so the colour handler is moved to the new colour item as
        /// well.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(this.CurrentAreaContainerViewModel);
        }
    }
}
