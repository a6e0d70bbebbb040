/*
 * Builds the inspector for a well spacing series, and applies only when the picked object is a
 * GeoWellSpacingSeriesViewModel and the pick's extra data holds a GeoPolyLine value.
 * AddCustomItemsCore adds style, location and label groups and then stores the series through
 * ViewModel, whose setter moves the PropertyChanged subscription to it. When ShowVoronoi,
 * LockDefaultColor or Area change, a registered callback rebuilds the style group and swaps it in
 * with ReplaceGroup, because those values decide which rows the style group contains. Closing
 * detaches the handler and clears the stored series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Charts.Mapping.Model;
using Velroren.Production.Ofm.Charts.Mapping.Utility;
using Velroren.Production.Ofm.Charts.Mapping.ViewModel;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;

namespace Velroren.Production.Ofm.Charts.Mapping.Inspector
{
    public class GeoWellSpacingSeriesGadgetViewModel : BaseCurveGadgetViewModel
    {
        public static bool IsApplicable(PickInfo pickInfo)
        {
            var test = pickInfo?.PickedObject is GeoWellSpacingSeriesViewModel;
            if (test)
            {
                // Any value under any key counts here. AddCustomItemsCore reads only the
                // "GeoPolyLine" key, so a GeoPolyLine stored under another key leaves the label
                // group empty.
                return pickInfo.ExtraDataItems.Values.Any(x => x is GeoPolyLine);
            }
            return false;
        }
        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
           return IsApplicable(pickInfo);
        }

        private GeoWellSpacingSeriesViewModel viewModelBackingField;

        /// <summary>
        /// The setter unsubscribes from the old instance before subscribing to the new one, so
        /// assigning the same instance again still leaves a single subscription.
        /// </summary>
        private GeoWellSpacingSeriesViewModel ViewModel
        {
            get { return this.viewModelBackingField; }
            set
            {
                if (this.viewModelBackingField != null)
                {
                    this.viewModelBackingField.PropertyChanged -= this.ViewModelBackingFieldOnPropertyChanged;
                }
                this.viewModelBackingField = value;
                if (this.viewModelBackingField != null)
                {
                    this.viewModelBackingField.PropertyChanged += this.ViewModelBackingFieldOnPropertyChanged;
                }
            }
        }

        private void ViewModelBackingFieldOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only these three properties change the set of rows that CreateStyleGroup produces,
            // so other changes do not trigger a rebuild.
            if (e.PropertyName.Equals("ShowVoronoi") || e.PropertyName.Equals("LockDefaultColor") || e.PropertyName.Equals("Area"))
            {
                // The rebuild is deferred through RegisterCallBack instead of running inside the
                // change notification.
                this.RegisterCallBack(() =>
                {
                    var group = RecreateStyleGroup();
                    if (group != null)
                    {
                        ReplaceGroup(group);
                    }
                });
            }
        }

        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var wellSymbolViewModel = (GeoWellSpacingSeriesViewModel)pickInfo.PickedObject;
            pickInfo.ExtraDataItems.TryGetValue("GeoPolyLine", out var polyLineValue);
            // The as-cast gives null when the key is missing or holds another type; GetLabelGroup
            // then receives null and returns an empty label group.
            var polyLine = polyLineValue as GeoPolyLine;
            allItems.Add(CreateStyleGroup(wellSymbolViewModel));

            allItems.Add(wellSymbolViewModel.CreateLocationGroup());
            allItems.Add(GetLabelGroup(wellSymbolViewModel, polyLine?.ShapeViewModel));
            // The subscription starts only after the groups exist, so changes made while building
            // them do not trigger a rebuild.
            this.ViewModel = wellSymbolViewModel;
            CurrentDimensionsViewModel = wellSymbolViewModel.DimensionsViewModel;
        }
        
        private GroupItem CreateStyleGroup(GeoWellSpacingSeriesViewModel viewModel)
        {
            var styleGroup = new GroupItem("Style", "GeoWellSpacingStyle");
            styleGroup.IsOpen = true;
            // The fill colour row is hidden while LockDefaultColor is true.
            if (!viewModel.LockDefaultColor)
            {
                styleGroup.Properties.Add(new CompoundColorValueItem("Well Spacing Color", viewModel.FillColor));
            }

            // The bubble size row appears only when Area has no usable value. For example, an Area
            // of NaN or 0 shows the row, while an Area of 250 hides it.
            if (double.IsNaN(viewModel.Area) || double.IsInfinity(viewModel.Area) || MathUtility.IsEqual(viewModel.Area, 0))
            {
                var bubbleWidth = new ValueItemWithRange<int>("Location Bubble Size", viewModel.DefaultBubbleSize, 1, 19, true);
                bubbleWidth.Save = d => viewModel.DefaultBubbleSize = d;
                styleGroup.Properties.Add(bubbleWidth);
            }

            // The Voronoi line colour and thickness rows appear only while Voronoi lines are
            // shown. The thickness is limited to 1 to 19.
            if (viewModel.ShowVoronoi)
            {
                styleGroup.Properties.Add(new CompoundColorValueItem("Voronoi Line Color", viewModel.VoronoiColor));
                var lineThickness = new ValueItemWithRange<int>("Voronoi Line Thickness", viewModel.VoronoiLineWidth, 1, 19, true);
                lineThickness.Save = d => viewModel.VoronoiLineWidth = d;
                styleGroup.Properties.Add(lineThickness);
            }

            return styleGroup;
        }
        
        private GroupItem GetLabelGroup(GeoWellSpacingSeriesViewModel wellSymbolViewModel, ShapeViewModel viewModel)
        {
            var group = new GroupItem("Label", "WellSpacingLabel") { IsOpen = true };
            // With no shape view model the group is returned empty, but it is still added to the
            // inspector.
            if (viewModel == null)
            {
                return group;
            }

            var showLabelItem = PropertyHelper.CreateYesNoList("Show Voronoi Area", wellSymbolViewModel.ShowLabels, PresentationStyle.Inspector);
            showLabelItem.Save = s => wellSymbolViewModel.ShowLabels = ValueConverters.ToBoolean(s);
            group.Properties.Add(showLabelItem);

            var textValueItem = new BasicValueItem<string>("Chart Text", viewModel.Title, 100)
            {
                Save = s => viewModel.Title = s
            };
            group.Properties.Add(textValueItem);
            // The font items edit the series label font, not a font on the shape. Passing true
            // adds a font colour row.
            var fontItems = CreateFontItems(wellSymbolViewModel.Label.Font, true);
            foreach (var item in fontItems)
            {
                group.Properties.Add(item);
            }

            return group;
        }
        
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
            // The colour is converted with ToColor for display and back with ToOfmColor when it is
            // saved.
            if (showColor)
            {
                ColorValueItem fontColor = new ColorValueItem("Font Color", font.Color.ToColor())
                {
                    Save = c => font.Color = c.ToOfmColor()
                };
                items.Add(fontColor);
            }

            return items;
        }

        protected override void Closing()
        {
            base.Closing();
            if (this.viewModelBackingField != null)
            {
                this.viewModelBackingField.PropertyChanged -= this.ViewModelBackingFieldOnPropertyChanged;
            }
            // Clearing through the setter also releases the reference after the explicit
            // unsubscribe above.
            this.ViewModel = null;
        }

        /// <summary>
        /// Rebuilds from the stored series, and is also called by the change callback.
        /// </summary>
        internal override GroupItem RecreateStyleGroup()
        {
            return CreateStyleGroup(this.ViewModel);
        }
    }
}
