/*
 * Builds the inspector property groups shown when a report is picked. Each item carries Save
 * delegates that write the edited value back into the report view model, its fonts, margins or
 * title boxes. AddCustomItemsCore is the entry point: a pick tagged "DateColumn" gets only the
 * Format group, and any other report pick gets Title, Subtitle, Style, Column Label Style and
 * Format, in that order. The title and subtitle groups also listen for Content changes on their
 * text boxes and copy the text into their Text items. A flag makes the item's Save skip writing
 * that same text back into the box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Controls;
using Velroren.Production.Ofm.Charts.Common.InspectorGadgets;
using Velroren.Production.Ofm.Charts.Common.ViewModels;
using Velroren.Production.Ofm.Charts.Report.ViewModel;
using Velroren.Production.Ofm.Common.Extensions;
using Velroren.Production.Ofm.Common.Inspection;
using Velroren.Production.Ofm.Common.Inspection.ViewModels;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Utilities;


namespace Velroren.Production.Ofm.Charts.Report.InspectorGadgets
{
    /// <summary>
    /// ReportAreaGadget
    /// </summary>
    public class ReportAreaGadgetViewModel : AnalysisPropertyGadgetViewModel
    {
        /// <summary>
        /// Choices offered by the Alignment item of both the title and the subtitle group; both
        /// groups read this one list.
        /// </summary>
        public List<string> AlignmentList = new List<string> { "Left", "Center", "Right" };

        /// <summary>
        /// Text item of the most recently built title group. It stays null until CreateTitleGroup
        /// finds a title box, and it is refreshed from the box whenever the box's Content changes.
        /// </summary>
        private BasicValueItem<string> TitleProperty { get; set; }

         /// <summary>
         /// Subtitle counterpart of TitleProperty, set by CreateSubTitleGroup.
         /// </summary>
         private BasicValueItem<string> SubTitleProperty { get; set; }

        private ChartTextViewModel _chartTitleViewModel;
        /// <summary>
        /// The setter moves the Content listener from the old box to the new one, so only the box
        /// last shown feeds TitleProperty. Without the unsubscribe, an earlier box would keep
        /// overwriting the current Text item. Assigning null just detaches.
        /// </summary>
        private ChartTextViewModel ChartTitleViewModel
        {
            get { return _chartTitleViewModel; }
            set
            {
                if(_chartTitleViewModel != null)
                {
                    _chartTitleViewModel.PropertyChanged -= ChartTitleViewModel_PropertyChanged;
                }
                _chartTitleViewModel = value;
                if(_chartTitleViewModel != null)
                {
                    _chartTitleViewModel.PropertyChanged += ChartTitleViewModel_PropertyChanged;
                }
            }
        }

        private ChartTextViewModel _chartSubTitleViewModel;
        /// <summary>
        /// Same listener swap as ChartTitleViewModel, for the subtitle box and SubTitleProperty.
        /// </summary>
        private ChartTextViewModel ChartSubTitleViewModel
        {
            get { return _chartSubTitleViewModel; }
            set
            {
                if(_chartSubTitleViewModel != null)
                {
                    _chartSubTitleViewModel.PropertyChanged -= ChartSubTitleViewModel_PropertyChanged;
                }
                _chartSubTitleViewModel = value;
                if(_chartSubTitleViewModel != null)
                {
                    _chartSubTitleViewModel.PropertyChanged += ChartSubTitleViewModel_PropertyChanged;
                }
            }
        }    

        /// <summary>
        /// Copies the title box's new Content into the Text item. The flag is raised around the
        /// assignment so that, if it triggers the item's Save, Save does not write the text back
        /// into the box. Changes to any other property of the box are ignored.
        /// </summary>
        private void ChartTitleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(TitleProperty != null && ChartTitleViewModel != null && e.PropertyName.Equals("Content"))
            {
                isTitleLocalSet = true;
                TitleProperty.PropertyValue = ChartTitleViewModel.Content;
                isTitleLocalSet = false;
            }
        }

        /// <summary>
        /// Raised only while a handler copies box text into its item; read by the Save delegates
        /// built in CreateTitleGroup and CreateSubTitleGroup.
        /// </summary>
        private bool isTitleLocalSet = false;
        private bool isSubTitleLocalSet = false;

        private void ChartSubTitleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (SubTitleProperty != null && ChartSubTitleViewModel != null && e.PropertyName.Equals("Content"))
            {
                isSubTitleLocalSet = true;
                SubTitleProperty.PropertyValue = ChartSubTitleViewModel.Content;
                isSubTitleLocalSet = false;
            }
        }

        /// <summary>
        /// Yes/no items for empty columns and summaries are added only when vm is a
        /// ReportViewModel. Background, font and the four margins are added for any grid view
        /// model. The group is returned open.
        /// </summary>
        protected GroupItem CreateStyleGroup(GridViewModelBase vm)
        {
            var page1 = new GroupItem("Style", "ReportStyle");

            var reportViewModel = vm as ReportViewModel;
            if(reportViewModel != null)
            {
                {
                    // The inner braces only scope each item variable, so the same pattern repeats
                    // without name clashes.
                    var showEmptyColumns = PropertyHelper.CreateYesNoList("Show Empty Columns",
                        reportViewModel.ShowEmptyColumns);
                    // The yes/no choice arrives as a string and is turned back into a bool with
                    // ToBoolean before it is stored.
                    showEmptyColumns.Save = s => { reportViewModel.ShowEmptyColumns = s.ToBoolean(); };
                    page1.Properties.Add(showEmptyColumns);
                }

                {
                    var showGroupSummary = PropertyHelper.CreateYesNoList("Show Group Summaries",
                        reportViewModel.ShowGroupSummary);
                    showGroupSummary.Save = s => { reportViewModel.ShowGroupSummary = s.ToBoolean(); };
                    page1.Properties.Add(showGroupSummary);
                }

                {
                    var showReportSummary = PropertyHelper.CreateYesNoList("Show Report Summaries",
                        reportViewModel.ShowReportSummary);
                    showReportSummary.Save = s => { reportViewModel.ShowReportSummary = s.ToBoolean(); };
                    page1.Properties.Add(showReportSummary);
                }
            }

            // The custom colour and the use-default flag are saved by separate delegates, so
            // switching to the default does not have to overwrite the stored custom colour.
            var background = new CompoundColorValueItem(
                "Background Color",
                vm.ChartBackground,
                vm.ChartBackground,
                vm.IsDefaultChartBackground)
            {
                SaveCustomValue = c => { vm.ChartBackground = c; },
                SaveDefaultFlag = b => { vm.IsDefaultChartBackground = b; }
            };
            page1.Properties.Add(background);

            // No colour item here (showColor false), and sizes run from CreateTextBoxItems'
            // defaults of 8 to 48.
            foreach (var item in CreateTextBoxItems(reportViewModel, vm.Font, false))
            {
                page1.Properties.Add(item);
            }

            page1.IsOpen = true;

            // The initial values come from m, but each Save writes through vm.ChartMargin again,
            // so it targets whatever margin object the grid holds at save time.
            var m = vm.ChartMargin;
            // Every margin is a percentage limited to the range 0 to 30.
            var leftMargin = new ValueItemWithRange<double>(
                "Left Margin %",
                m.Left,
                0,
                30) { Save = d => { vm.ChartMargin.Left = d; } };
            page1.Properties.Add(leftMargin);

            var rightMargin = new ValueItemWithRange<double>(
                "Right Margin %",
                m.Right,
                0,
                30) { Save = d => { vm.ChartMargin.Right = d; } };
            page1.Properties.Add(rightMargin);

            var topMargin = new ValueItemWithRange<double>(
                "Top Margin %",
                m.Top,
                0,
                30) { Save = d => { vm.ChartMargin.Top = d; } };
            page1.Properties.Add(topMargin);

            var bottomMargin = new ValueItemWithRange<double>(
                "Bottom Margin %",
                m.Bottom,
                0,
                30) { Save = d => { vm.ChartMargin.Bottom = d; } };
            page1.Properties.Add(bottomMargin);

            return page1;
        }

        /// <summary>
        /// For a date column the group opens and holds only the date format item. Otherwise it
        /// stays closed and adds the null-asterisk and negative-in-red options.
        /// </summary>
        protected GroupItem CreateDateFormatGroup(ReportViewModel vm, bool isDateColumn)
        {
            var page1 = new GroupItem("Format", "ReportFormat");
            if (isDateColumn)
            {
                page1.IsOpen = true;
            }

            // A saved format string may be a custom pattern that is not among these names.
            var names = vm.GetDateFormatNames().ToList();
            // A combo box of named formats; the current OfmDateFormatString is passed as the
            // starting value even though it may not be one of those names.
            var dateFormatStringProperty =
                new ValueItemWithSelectionList(
                    "Date Format",
                    vm.OfmDateFormatString,
                    names,
                    PresentationStyle.ComboBox)
                {Save = s => { vm.OfmDateFormatString = s; }};
            page1.Properties.Add(dateFormatStringProperty);

            // These two display options are added only outside a date column pick.
            if (!isDateColumn)
            {
                var showNullAsAsterisk = PropertyHelper.CreateYesNoList("Show Null as Asterisk", vm.NullAsAsterisk);
                showNullAsAsterisk.Save = s => { vm.NullAsAsterisk = s.ToBoolean(); };
                page1.Properties.Add(showNullAsAsterisk);

                var showNegValueRed = PropertyHelper.CreateYesNoList("Negative Values in Red", vm.NegValueRed);
                showNegValueRed.Save = s => { vm.NegValueRed = s.ToBoolean(); };
                page1.Properties.Add(showNegValueRed);
            }

            return page1;
        }

        /// <summary>
        /// Uses the first entry of the title collection. If the collection is empty or that entry
        /// is not a ChartTextViewModel, the group comes back with no items and the listener is
        /// detached.
        /// </summary>
        protected GroupItem CreateTitleGroup(ReportViewModel vm)
        {
            var page1 = new GroupItem("Report Title", "ReportTitle");
            var titleBox = vm.ChartTitleCollectionViewModel.FirstOrDefault() as ChartTextViewModel;
            if (titleBox != null)
            {
                TitleProperty = new BasicValueItem<string>("Text", titleBox.Content);
                // Ignored while the handler is copying box text into this item, so a
                // box-originated change is not echoed back into the box.
                TitleProperty.Save = t => 
                { 
                    if(!isTitleLocalSet)
                    {
                        // A null text is stored as an empty string, so the box never holds null
                        // Content from this path.
                        titleBox.Content = t ?? string.Empty; 
                    }
                };

                page1.Properties.Add(TitleProperty);
                var showTitle = PropertyHelper.CreateYesNoList("Show Title", titleBox.IsVisible);
                showTitle.Save = s => { titleBox.IsVisible = s.ToBoolean(); };
                page1.Properties.Add(showTitle);

                var alignment = new ValueItemWithTriSelectionList(
                    "Alignment",
                    titleBox.Alignment,
                    AlignmentList)
                { Save = s => { titleBox.Alignment = s; } };
                page1.Properties.Add(alignment);

                var fontItems = PropertyHelper.CreateFontItems(titleBox.Font, false);
                // Font Size is filtered out, so only family, bold and italic are editable for the
                // title here.
                foreach (var fontItem in fontItems)
                {
                    if (fontItem.PropertyName != "Font Size")
                    {
                        page1.Properties.Add(fontItem);
                    }
                }
            }

            // Assigned after the items are built, so the listener attaches to the box just shown.
            // It is also assigned when titleBox is null, which only removes the old listener.
            ChartTitleViewModel = titleBox;
            return page1;
        }

        /// <summary>
        /// Mirrors CreateTitleGroup for the first subtitle box, with the same echo guard,
        /// visibility, alignment and font filtering.
        /// </summary>
        protected GroupItem CreateSubTitleGroup(ReportViewModel vm)
        {
            var page1 = new GroupItem("Report Subtitle", "ReportSubtitle");
            var subtitleBox = vm.ChartSubTitleCollectionViewModel.FirstOrDefault() as ChartTextViewModel;
            if (subtitleBox != null)
            {
                SubTitleProperty = new BasicValueItem<string>("Text", subtitleBox.Content);
                SubTitleProperty.Save = t => 
                { 
                    if(!isSubTitleLocalSet)
                    {
                        subtitleBox.Content = t ?? string.Empty;
                    }
                };
                page1.Properties.Add(SubTitleProperty);
                var showSubTitle = PropertyHelper.CreateYesNoList("Show SubTitle", subtitleBox.IsVisible);
                showSubTitle.Save = s => { subtitleBox.IsVisible = s.ToBoolean(); };
                page1.Properties.Add(showSubTitle);

                var alignment = new ValueItemWithTriSelectionList(
                    "Alignment",
                    subtitleBox.Alignment,
                    AlignmentList)
                { Save = s => { subtitleBox.Alignment = s; } };
                page1.Properties.Add(alignment);

                var fontItems = PropertyHelper.CreateFontItems(subtitleBox.Font, false);
                foreach (var fontItem in fontItems)
                {
                    if (fontItem.PropertyName != "Font Size")
                    {
                        page1.Properties.Add(fontItem);
                    }
                }
            }
            // Attaches the Content listener to this subtitle box, or only detaches the previous
            // one when none was found.
            ChartSubTitleViewModel = subtitleBox;
            return page1;
        }

        /// <summary>
        /// True only for a non-null pick whose picked object is a ReportViewModel; any other object
        /// or a null pick gives false.
        /// </summary>
        public static bool IsApplicable(PickInfo pickInfo)
        {
            return (pickInfo != null && pickInfo.PickedObject is ReportViewModel);
        }

        protected override bool IsApplicableCoreExt(PickInfo pickInfo)
        {
            return IsApplicable(pickInfo);
        }

        /// <summary>
        /// Background plus family, style, size and colour items for the column labels, with font
        /// sizes from 8 up to the default 48.
        /// </summary>
        protected GroupItem CreateLabelStyleGroup(GridViewModelBase vm)
        {
            var page = new GroupItem("Column Label Style", "ReportColumnStyle");

            var background = new CompoundColorValueItem(
                "Background Color",
                vm.LabelColor);

            page.Properties.Add(background);

            var columns = new List<BaseItem>();

           
            // Passed to CreateFontItems so that label font edits call ReportChanged on this
            // report.
            var report = vm as ReportViewModel;
 
            columns.AddRange(
                CreateFontItems(report, vm.LabelFont, true, 8)
                );

            foreach (var item in columns)
            {
                page.Properties.Add(item);
            }

            return page;
        }

        /// <summary>
        /// Same items as CreateFontItems, but the default minimum font size is 8 instead of 2.
        /// Returns a new list each call.
        /// </summary>
        public static IList<BaseItem> CreateTextBoxItems(ReportViewModel reportViewModel, OfmFont font, bool showColor, double minFontSize = 8, double maxFontSize = 48)
        {
            var items = new List<BaseItem>();


            items.AddRange(CreateFontItems(reportViewModel, font, showColor, minFontSize, maxFontSize));

            return items;
        }

        /// <summary>
        /// A pick whose object is not a report adds nothing. Example: a report pick whose
        /// ExtraDataItems has the key "DateColumn" adds one open Format group containing only Date
        /// Format. Without that key, five groups are added, ending with a closed Format group that
        /// also holds the null and negative options.
        /// </summary>
        protected override void AddCustomItemsCore(IList<BaseItem> allItems, PickInfo pickInfo)
        {
            var report = pickInfo.PickedObject as ReportViewModel;
            if (report == null)
            {
                return;
            }
            
            // Only the presence of the key matters; its value is never read.
            bool isDateColumn = pickInfo.ExtraDataItems.ContainsKey("DateColumn");
            if (!isDateColumn)
            {
                allItems.Add(CreateTitleGroup(report));
                allItems.Add(CreateSubTitleGroup(report));
                allItems.Add(CreateStyleGroup(report));
                allItems.Add(CreateLabelStyleGroup(report));
            }
            allItems.Add(CreateDateFormatGroup(report, isDateColumn));
        }

        /// <summary>
        /// Builds a font family/bold/italic item and a size item from minFontSize to maxFontSize,
        /// plus a colour item when showColor is true. Each family, style or size edit writes into
        /// font and then calls ReportChanged on reportViewModel.
        /// </summary>
        public static IList<BaseItem> CreateFontItems(ReportViewModel reportViewModel, OfmFont font, bool showColor, double minFontSize = 2, double maxFontSize = 48)
        {
            var items = new List<BaseItem>();
            var fontItem = new FontValueItem("Font", font.Name, font.IsBold, font.IsItalic)
            {
                SaveSelectedFontFamily = s =>
                {
                    font.Name = s;
                    reportViewModel.ReportChanged();
                },
                SaveBoldPropertyValue = b =>
                {
                    font.IsBold = b;
                    reportViewModel.ReportChanged();
                },
                SaveItalicPropertyValue = b =>
                {
                    font.IsItalic = b;
                    reportViewModel.ReportChanged();
                }
            };
            items.Add(fontItem);

            // Bounds come from the arguments. With the defaults the range is 2 to 48; the label
            // group passes 8, giving 8 to 48.
            var sizeItem = new ValueItemWithRange<double>("Font Size", font.Size, minFontSize, maxFontSize)
            {
                Save = d =>
                {
                    font.Size = d;
                    reportViewModel.ReportChanged();
                }
            };
            items.Add(sizeItem);

            if(showColor)
            {
                // The picked colour is converted with ToOfmColor before it is stored in
                // font.Color.
                var color = new ColorValueItem("Font Color", font.Color.ToColor()) { Save = c => font.Color = c.ToOfmColor() };
                items.Add(color);
            }

            return items;
        }
    }
}
