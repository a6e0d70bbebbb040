/*
 * Builds the inspector property groups for a picked decline-curve legend. IsApplicable accepts any
 * DcaLegendViewModel. AddCustomItemsCore takes the DcaViewModel from the DeclineCurvesAnalysis
 * stored under the "Analysis" extra-data key and adds one expanded group. That group holds the
 * legend's font editors, the table decimal precision, and database/working visibility pairs for
 * the schedule, summary and data-sheet grids. Every editor writes straight back to the font or
 * view model through a lambda; font edits also flip the view model's ClearScheduleGrid flag, and
 * precision edits rebuild its series data. The static CreateTextBoxItems and CreateFontItems
 * helpers produce the font editors and can build lists without a color editor.
 */
namespace Velroren.Production.Ofm.Charts.DeclineCurves.InspectorGadgets
{
    using System.Collections.Generic;
    using System.Windows.Media;

    using Velroren.Production.Ofm.Charts.Common;
    using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;
    using Velroren.Production.Ofm.Common.Extensions;
    using Velroren.Production.Ofm.Common.Inspection;
    using Velroren.Production.Ofm.Common.Inspection.ViewModels;
    using Velroren.Production.Ofm.Common.Models;
    using Velroren.Production.Ofm.Common.ViewModels;

    /// <summary>
    /// Inspector gadget for the decline-curve legend.
    /// </summary>
    public class DcaLegendGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        /// <summary>
        /// Builds an open background-color group. The custom color and the default flag are saved
        /// through separate callbacks, so each one updates only its own legend property.
        /// </summary>
        protected GroupItem CreateStyleGroup(DcaLegendViewModel vm)
        {
            var legendBackgroundGroup = new GroupItem(DefaultControlLabels.Style, "LegendStyle");
            var backgroundColor = new CompoundColorValueItem(DefaultControlLabels.BackgroundColor, vm.DefaultLegendBackground, vm.CustomLegendBackground, vm.IsDefaultLegendBackground)
                                      {
                                          SaveCustomValue = (c) => vm.CustomLegendBackground = c,
                                          SaveDefaultFlag = (b) => vm.IsDefaultLegendBackground = b
                                      };
            legendBackgroundGroup.Properties.Add(backgroundColor);
            legendBackgroundGroup.IsOpen = true;
            return legendBackgroundGroup;
        }

        public static bool IsApplicable(PickInfo pickInfo)
        {
            // A null pickInfo yields false through the null-conditional.
            return pickInfo?.PickedObject is DcaLegendViewModel;
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        protected override void AddCustomItemsCore(
            IList<BaseItem> allItems,
            PickInfo pickInfo)
        {
            // The pattern match gives the legend and returns early for any other picked type.
            if (!(pickInfo.PickedObject is DcaLegendViewModel dcaLegend))
            {
                return;
            }

            // The key must exist because the indexer is used directly. The as-cast and
            // null-conditional give a null view model when the stored value is not a
            // DeclineCurvesAnalysis.
            var dcaAnalysis = pickInfo.ExtraDataItems["Analysis"] as DeclineCurvesAnalysis;
            var vm = dcaAnalysis?.viewModel;

            allItems.Add(this.GetFontGroup(vm, dcaLegend.LegendFont));
        }

        private GroupItem GetFontGroup(DcaViewModel dcaViewModel, TextBoxViewModel textBoxViewModel)
        {
            // The group's label and unique name are both the Tables label. It needs a non-null
            // DcaViewModel, because it reads TableDecimal and the grid flags.
            var fontGroup = new GroupItem(DefaultControlLabels.Tables, DefaultControlLabels.Tables);
            // showColor is false, so no font color editor is shown; the size range defaults to 8
            // to 48.
            foreach (var item in CreateTextBoxItems(dcaViewModel, textBoxViewModel, false))
            {
                fontGroup.Properties.Add(item);
            }

            // Decimals range from 0 to 8. After each change the series data is rebuilt, so the new
            // precision is applied.
            var tablePrecision = new ValueItemWithRange<int>(DefaultControlLabels.Decimals, dcaViewModel.TableDecimal, 0, 8, true)
                                 {
                                     Save = (d) =>
                                         {
                                             dcaViewModel.TableDecimal = d;
                                             dcaViewModel.RebuildSeriesData();
                                         }
                                 };
            fontGroup.Properties.Add(tablePrecision);

            // Each grid has two independent flags, one for database and one for working, and each
            // has its own setter.
            var scheduleGridViewVisibility = new DatabaseWorkingValueItem(DefaultControlLabels.Schedule, dcaViewModel.ShowScheduleDatabase, dcaViewModel.ShowScheduleWorking)
                                 {
                                     SaveDatabasePropertyValue = (b) => dcaViewModel.ShowScheduleDatabase = b,
                                     SaveWorkingPropertyValue = (b) => dcaViewModel.ShowScheduleWorking = b
                                 };
            fontGroup.Properties.Add(scheduleGridViewVisibility);

            var summaryGridViewVisibility = new DatabaseWorkingValueItem(DefaultControlLabels.Summary, dcaViewModel.ShowSummaryDatabase, dcaViewModel.ShowSummaryWorking)
                                 {
                                     SaveDatabasePropertyValue = (b) => dcaViewModel.ShowSummaryDatabase = b,
                                     SaveWorkingPropertyValue = (b) => dcaViewModel.ShowSummaryWorking = b
                                 };
            fontGroup.Properties.Add(summaryGridViewVisibility);

            var dataSheetGridViewVisibility = new DatabaseWorkingValueItem(DefaultControlLabels.DataSheet, dcaViewModel.ShowDataSheetDatabase, dcaViewModel.ShowDataSheetWorking)
                                              {
                                                  SaveDatabasePropertyValue = (b) => dcaViewModel.ShowDataSheetDatabase = b,
                                                  SaveWorkingPropertyValue = (b) => dcaViewModel.ShowDataSheetWorking = b
                                              };
            fontGroup.Properties.Add(dataSheetGridViewVisibility);

            fontGroup.IsOpen = true;
            return fontGroup;
        }

        /// <summary>
        /// Wraps CreateFontItems for a text box's font. The minimum font size here defaults to 8,
        /// not the 2 used by CreateFontItems.
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(DcaViewModel dcaViewModel, TextBoxViewModel vm, bool showColor, double minFontSize = 8, double maxFontSize = 48)
        {
            var items = new List<BaseItem>();
            items.AddRange(CreateFontItems(dcaViewModel, vm.Font, showColor, minFontSize, maxFontSize));
            return items;
        }

        /// <summary>
        /// Returns the family/bold/italic editor and the size editor, plus a color editor only when
        /// showColor is true.
        /// </summary>
        public static IList<BaseItem> CreateFontItems(DcaViewModel dcaViewModel, OfmFont font, bool showColor, double minFontSize = 2, double maxFontSize = 48)
        {
            var items = new List<BaseItem>();
            var fontFamily = new FontValueItem(DefaultControlLabels.Font, font.Name, font.IsBold, font.IsItalic)
                                 {
                                     SaveSelectedFontFamily = s =>
                                         {
                                             font.Name = s;
                                             // ClearScheduleGrid is flipped rather than set, so
                                             // every font edit changes its value, even repeated
                                             // edits of the same kind.
                                             dcaViewModel.ClearScheduleGrid = !dcaViewModel.ClearScheduleGrid;
                                         },
                                     SaveBoldPropertyValue = b =>
                                         {
                                             font.IsBold = b;
                                             dcaViewModel.ClearScheduleGrid = !dcaViewModel.ClearScheduleGrid;
                                         },
                                     SaveItalicPropertyValue = b =>
                                         {
                                             font.IsItalic = b;
                                             dcaViewModel.ClearScheduleGrid = !dcaViewModel.ClearScheduleGrid;
                                         },
                                 };
            items.Add(fontFamily);

            var size = new ValueItemWithRange<double>(DefaultControlLabels.FontSize, font.Size, minFontSize, maxFontSize, true)
                      {
                          Save = (d) =>
                              {
                                  font.Size = d;
                                  dcaViewModel.ClearScheduleGrid = !dcaViewModel.ClearScheduleGrid;
                              }
                      };
            items.Add(size);

            if (showColor)
            {
                // The font's color is converted to a media Color for the editor and converted back
                // with ToOfmColor on save. Unlike the other font edits, this one does not flip
                // ClearScheduleGrid.
                var color = new ColorValueItem(DefaultControlLabels.FontColor, font.Color.ToColor())
                                 {
                                     Save = c => font.Color = c.ToOfmColor(),
                                 };
                items.Add(color);
            }

            return items;
        }
    }
}
