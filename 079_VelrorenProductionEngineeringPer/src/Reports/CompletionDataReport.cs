/*
 * Builds a Telerik report that shows completion parameters as a table: a header band of column
 * captions and units that repeats on each page, then one detail row per record. Each column is a
 * caption, a unit and a value text box at the same horizontal offset, and a wider area caption
 * spans each column group above them. The constructor runs the designer setup, binds the report to
 * the view model's CompletionTabularRecords through an ObjectDataSource, and then shows or hides
 * whole column groups. Those choices are made once, from the first record, and apply to every row.
 */
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    /// <summary>
    /// Summary description for CompletionDataReport.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CompletionDataReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Given only a name by InitializeComponent; the constructor supplies its object and
        /// member.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource TubularDataSource;
        /// <summary>
        /// Used as the header of labelsGroup with PrintOnEveryPage set, so the captions and units
        /// repeat on every page.
        /// </summary>
        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox CompletionHeader;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox DamagedZoneArea;
        private Telerik.Reporting.TextBox CompletionTypeHeader;
        private Telerik.Reporting.TextBox ThicknessHeader;
        private Telerik.Reporting.TextBox ThicknessUnit;
        private Telerik.Reporting.TextBox PermeabilityRatioHeader;
        private Telerik.Reporting.TextBox PermeabilityRatioUnit;
        private Telerik.Reporting.TextBox CompactedCrushedZoneArea;
        private Telerik.Reporting.TextBox CompactedCrushedZoneThicknessHeader;
        private Telerik.Reporting.TextBox CompactedCrushedZoneThicknessUnit;
        private Telerik.Reporting.TextBox CompactedCrushedZonePermeabilityRatioHeader;
        private Telerik.Reporting.TextBox CompactedCrushedZonePermeabilityRatioUnit;
        private Telerik.Reporting.TextBox PerforatedOpenHoleIntervalRatioHeader;
        private Telerik.Reporting.TextBox PerforationPartialPenetrationDeviationArea;
        private Telerik.Reporting.TextBox PerforatedOpenHoleIntervalRatioUnit;
        private Telerik.Reporting.TextBox CompletionTypeValue;
        private Telerik.Reporting.TextBox ThicknessValue;
        private Telerik.Reporting.TextBox PermeabilityRatioValue;
        private Telerik.Reporting.TextBox CompletionValue;
        private Telerik.Reporting.TextBox CompactedCrushedZonePermeabilityRatioValue;
        private Telerik.Reporting.TextBox PerforatedOpenHoleIntervalRatioValue;
        private Telerik.Reporting.TextBox CompactedCrushedZoneThicknessValue;
        private Telerik.Reporting.TextBox PermeabilityHeader;
        private Telerik.Reporting.TextBox WellDeviationUnit;
        private Telerik.Reporting.TextBox GravelPackArea;
        private Telerik.Reporting.TextBox WellDeviationHeader;
        private Telerik.Reporting.TextBox PermeabilityUnit;
        private Telerik.Reporting.TextBox TunelLenghtHeader;
        private Telerik.Reporting.TextBox TunelLenghtUnit;
        private Telerik.Reporting.TextBox ScreenDiameterHeader;
        private Telerik.Reporting.TextBox ScreenDiameterUnit;
        private Telerik.Reporting.TextBox WellDeviationValue;
        private Telerik.Reporting.TextBox ScreenDiameterValue;
        private Telerik.Reporting.TextBox PermeabilityValue;
        private Telerik.Reporting.TextBox TunelLenghtValue;

        /// <summary>
        /// The view model must not be null, and CompletionTabularRecords must hold at least one
        /// record, because each visibility setter calls First(), which throws on an empty sequence.
        /// </summary>
        public CompletionDataReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            //
            // Required for telerik Reporting designer support
            //
            this.InitializeComponent();

            // InitializeComponent must run before this, since it creates the data source and text
            // boxes used here.
            TubularDataSource.DataSource = reportsViewModel;
            // Names the view model property whose items become the detail rows.
            TubularDataSource.DataMember = "CompletionTabularRecords";
            this.DataSource = TubularDataSource;

            // Each setter changes Visible on a group's area caption and on its header, unit and
            // value boxes together, so a caption never shows without its values.
            SetCompactedCrushedZoneColumnVisibility(reportsViewModel);
            SetDamagedZoneColumnVisibility(reportsViewModel);
            SetGravelPackColumnVisibility(reportsViewModel);
        }

        /// <summary>
        /// Toggles the compacted/crushed zone group, which holds the permeability and thickness
        /// columns.
        /// </summary>
        private void SetCompactedCrushedZoneColumnVisibility(PerforationAnalysisReportsViewModel resultsViewModel)
        {
            var kcEnabledColumns = new List<TextBox>
            {
                CompactedCrushedZoneArea,
                CompactedCrushedZonePermeabilityRatioHeader,
                CompactedCrushedZonePermeabilityRatioUnit,
                CompactedCrushedZonePermeabilityRatioValue,
                CompactedCrushedZoneThicknessHeader,
                CompactedCrushedZoneThicknessUnit,
                CompactedCrushedZoneThicknessValue
            };

            // Only the first record decides, so later records with a different KCSupported value
            // do not change the layout.
            bool isKCEnabled = resultsViewModel.CompletionTabularRecords.First().KCSupported;
            foreach (var column in kcEnabledColumns)
            {
                column.Visible = isKCEnabled;
            }
        }

        private void SetDamagedZoneColumnVisibility(PerforationAnalysisReportsViewModel resultsViewModel)
        {
            var kdEnabledColumns = new List<TextBox>
            {
            DamagedZoneArea,
            PermeabilityRatioHeader,
            PermeabilityRatioUnit,
            PermeabilityRatioValue,
            ThicknessHeader,
            ThicknessUnit,
            ThicknessValue
            };

            // The same first-record rule applies here, using KDSupported.
            bool isKDEnabled = resultsViewModel.CompletionTabularRecords.First().KDSupported;
            foreach (var column in kdEnabledColumns)
            {
                column.Visible = isKDEnabled;
            }
        }

        private void SetGravelPackColumnVisibility(PerforationAnalysisReportsViewModel resultsViewModel)
        {
            var gravelPackEnabledColumns = new List<TextBox>
            {
                GravelPackArea,
                PermeabilityHeader,
                PermeabilityUnit,
                PermeabilityValue,
                ScreenDiameterHeader,
                ScreenDiameterUnit,
                ScreenDiameterValue,
                TunelLenghtHeader,
                TunelLenghtUnit,
                TunelLenghtValue
            };

            // Both flags must be true; if either is false, all ten gravel pack boxes are hidden.
            bool gravelpackEnabled = resultsViewModel.CompletionTabularRecords.First().GravelPackSupported && resultsViewModel.CompletionTabularRecords.First().FracPackSupported;
            foreach (var column in gravelPackEnabledColumns)
            {
                column.Visible = gravelpackEnabled;
            }

            // Runs even when the group is hidden, and then has no visible effect. For this type,
            // the tunnel length column is removed and the spanning caption shrinks from 3.15 to
            // 2.4 inches. That is the width of the permeability column (about 1.0) plus the screen
            // diameter column (about 1.4), so the caption no longer overhangs the dropped 0.75
            // inch column.
            if(resultsViewModel.CompletionTabularRecords.First().CompletionType == CoreStrings.PointCompletionType_OpenHoleGravelPack)
            {
                GravelPackArea.Width = Unit.Inch(2.4);
                // Hiding these boxes overrides the true set just above for this completion type.
                TunelLenghtHeader.Visible = false;
                TunelLenghtUnit.Visible = false;
                TunelLenghtValue.Visible = false;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.DamagedZoneArea = new Telerik.Reporting.TextBox();
            this.CompletionTypeHeader = new Telerik.Reporting.TextBox();
            this.ThicknessUnit = new Telerik.Reporting.TextBox();
            this.PermeabilityRatioHeader = new Telerik.Reporting.TextBox();
            this.PermeabilityRatioUnit = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneThicknessHeader = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneThicknessUnit = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZonePermeabilityRatioHeader = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZonePermeabilityRatioUnit = new Telerik.Reporting.TextBox();
            this.PerforatedOpenHoleIntervalRatioHeader = new Telerik.Reporting.TextBox();
            this.PerforatedOpenHoleIntervalRatioUnit = new Telerik.Reporting.TextBox();
            this.PermeabilityHeader = new Telerik.Reporting.TextBox();
            this.WellDeviationUnit = new Telerik.Reporting.TextBox();
            this.GravelPackArea = new Telerik.Reporting.TextBox();
            this.WellDeviationHeader = new Telerik.Reporting.TextBox();
            this.PermeabilityUnit = new Telerik.Reporting.TextBox();
            this.TunelLenghtHeader = new Telerik.Reporting.TextBox();
            this.TunelLenghtUnit = new Telerik.Reporting.TextBox();
            this.PerforationPartialPenetrationDeviationArea = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneArea = new Telerik.Reporting.TextBox();
            this.CompletionHeader = new Telerik.Reporting.TextBox();
            this.ThicknessHeader = new Telerik.Reporting.TextBox();
            this.ScreenDiameterHeader = new Telerik.Reporting.TextBox();
            this.ScreenDiameterUnit = new Telerik.Reporting.TextBox();
            this.TubularDataSource = new Telerik.Reporting.ObjectDataSource();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.CompletionTypeValue = new Telerik.Reporting.TextBox();
            this.ThicknessValue = new Telerik.Reporting.TextBox();
            this.PermeabilityRatioValue = new Telerik.Reporting.TextBox();
            this.CompletionValue = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZonePermeabilityRatioValue = new Telerik.Reporting.TextBox();
            this.PerforatedOpenHoleIntervalRatioValue = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneThicknessValue = new Telerik.Reporting.TextBox();
            this.WellDeviationValue = new Telerik.Reporting.TextBox();
            this.ScreenDiameterValue = new Telerik.Reporting.TextBox();
            this.PermeabilityValue = new Telerik.Reporting.TextBox();
            this.TunelLenghtValue = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = new Telerik.Reporting.Drawing.Unit(0.703813374042511D, Telerik.Reporting.Drawing.UnitType.Inch);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DamagedZoneArea,
            this.CompletionTypeHeader,
            this.ThicknessUnit,
            this.PermeabilityRatioHeader,
            this.PermeabilityRatioUnit,
            this.CompactedCrushedZoneThicknessHeader,
            this.CompactedCrushedZoneThicknessUnit,
            this.CompactedCrushedZonePermeabilityRatioHeader,
            this.CompactedCrushedZonePermeabilityRatioUnit,
            this.PerforatedOpenHoleIntervalRatioHeader,
            this.PerforatedOpenHoleIntervalRatioUnit,
            this.PermeabilityHeader,
            this.WellDeviationUnit,
            this.GravelPackArea,
            this.WellDeviationHeader,
            this.PermeabilityUnit,
            this.TunelLenghtHeader,
            this.TunelLenghtUnit,
            this.PerforationPartialPenetrationDeviationArea,
            this.CompactedCrushedZoneArea,
            this.CompletionHeader,
            this.ThicknessHeader,
            this.ScreenDiameterHeader,
            this.ScreenDiameterUnit});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // DamagedZoneArea
            // 
            this.DamagedZoneArea.CanGrow = true;
            this.DamagedZoneArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.7499999999999991D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DamagedZoneArea.Name = "DamagedZoneArea";
            this.DamagedZoneArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5499999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.DamagedZoneArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.DamagedZoneArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneArea.Style.Font.Name = "Calibri";
            this.DamagedZoneArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneArea.StyleName = "Caption";
            this.DamagedZoneArea.Value = "Damaged zone";
            // 
            // CompletionTypeHeader
            // 
            this.CompletionTypeHeader.CanGrow = true;
            this.CompletionTypeHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.8999999999999998D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionTypeHeader.Name = "CompletionTypeHeader";
            this.CompletionTypeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.70000010728836054D));
            this.CompletionTypeHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionTypeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionTypeHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionTypeHeader.Style.Font.Name = "Calibri";
            this.CompletionTypeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionTypeHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionTypeHeader.StyleName = "Caption";
            this.CompletionTypeHeader.Value = "Completion type";
            // 
            // ThicknessUnit
            // 
            this.ThicknessUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ThicknessUnit.Name = "ThicknessUnit";
            this.ThicknessUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.ThicknessUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ThicknessUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ThicknessUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ThicknessUnit.Style.Font.Name = "Calibri";
            this.ThicknessUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ThicknessUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ThicknessUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ThicknessUnit.Value = "=Fields.DamagedZoneThicknessUnit";
            // 
            // PermeabilityRatioHeader
            // 
            this.PermeabilityRatioHeader.CanGrow = true;
            this.PermeabilityRatioHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.7499999999999991D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PermeabilityRatioHeader.Name = "PermeabilityRatioHeader";
            this.PermeabilityRatioHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PermeabilityRatioHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PermeabilityRatioHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityRatioHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityRatioHeader.Style.Font.Name = "Calibri";
            this.PermeabilityRatioHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityRatioHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityRatioHeader.StyleName = "Caption";
            this.PermeabilityRatioHeader.Value = "=Fields.DamagedZonePermeabilityLabel";
            // 
            // PermeabilityRatioUnit
            // 
            this.PermeabilityRatioUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.7499999999999991D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PermeabilityRatioUnit.Name = "PermeabilityRatioUnit";
            this.PermeabilityRatioUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PermeabilityRatioUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.PermeabilityRatioUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityRatioUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityRatioUnit.Style.Font.Name = "Calibri";
            this.PermeabilityRatioUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityRatioUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityRatioUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.PermeabilityRatioUnit.Value = "=Fields.DamagedZonePermeabilityUnit";
            // 
            // CompactedCrushedZoneThicknessHeader
            // 
            this.CompactedCrushedZoneThicknessHeader.CanGrow = true;
            this.CompactedCrushedZoneThicknessHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.CompactedCrushedZoneThicknessHeader.Name = "CompactedCrushedZoneThicknessHeader";
            this.CompactedCrushedZoneThicknessHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompactedCrushedZoneThicknessHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompactedCrushedZoneThicknessHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneThicknessHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneThicknessHeader.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneThicknessHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneThicknessHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneThicknessHeader.StyleName = "Caption";
            this.CompactedCrushedZoneThicknessHeader.Value = "Thickness";
            // 
            // CompactedCrushedZoneThicknessUnit
            // 
            this.CompactedCrushedZoneThicknessUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.CompactedCrushedZoneThicknessUnit.Name = "CompactedCrushedZoneThicknessUnit";
            this.CompactedCrushedZoneThicknessUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.CompactedCrushedZoneThicknessUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.CompactedCrushedZoneThicknessUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneThicknessUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneThicknessUnit.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneThicknessUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneThicknessUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneThicknessUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.CompactedCrushedZoneThicknessUnit.Value = "=Fields.CompactedZoneThicknessUnit";
            // 
            // CompactedCrushedZonePermeabilityRatioHeader
            // 
            this.CompactedCrushedZonePermeabilityRatioHeader.CanGrow = true;
            this.CompactedCrushedZonePermeabilityRatioHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.CompactedCrushedZonePermeabilityRatioHeader.Name = "CompactedCrushedZonePermeabilityRatioHeader";
            this.CompactedCrushedZonePermeabilityRatioHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.Font.Name = "Calibri";
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZonePermeabilityRatioHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZonePermeabilityRatioHeader.StyleName = "Caption";
            this.CompactedCrushedZonePermeabilityRatioHeader.Value = "=Fields.CompactedZonePermeabilityLabel";
            // 
            // CompactedCrushedZonePermeabilityRatioUnit
            // 
            this.CompactedCrushedZonePermeabilityRatioUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.CompactedCrushedZonePermeabilityRatioUnit.Name = "CompactedCrushedZonePermeabilityRatioUnit";
            this.CompactedCrushedZonePermeabilityRatioUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.Font.Name = "Calibri";
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZonePermeabilityRatioUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.CompactedCrushedZonePermeabilityRatioUnit.Value = "=Fields.CompactedZonePermeabilityUnit";
            // 
            // PerforatedOpenHoleIntervalRatioHeader
            // 
            this.PerforatedOpenHoleIntervalRatioHeader.CanGrow = true;
            this.PerforatedOpenHoleIntervalRatioHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.9000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PerforatedOpenHoleIntervalRatioHeader.Name = "PerforatedOpenHoleIntervalRatioHeader";
            this.PerforatedOpenHoleIntervalRatioHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PerforatedOpenHoleIntervalRatioHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerforatedOpenHoleIntervalRatioHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforatedOpenHoleIntervalRatioHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforatedOpenHoleIntervalRatioHeader.Style.Font.Name = "Calibri";
            this.PerforatedOpenHoleIntervalRatioHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforatedOpenHoleIntervalRatioHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforatedOpenHoleIntervalRatioHeader.StyleName = "Caption";
            this.PerforatedOpenHoleIntervalRatioHeader.Value = "=Fields.PerforatedIntervalLabel";
            // 
            // PerforatedOpenHoleIntervalRatioUnit
            // 
            this.PerforatedOpenHoleIntervalRatioUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.9000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PerforatedOpenHoleIntervalRatioUnit.Name = "PerforatedOpenHoleIntervalRatioUnit";
            this.PerforatedOpenHoleIntervalRatioUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PerforatedOpenHoleIntervalRatioUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.PerforatedOpenHoleIntervalRatioUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforatedOpenHoleIntervalRatioUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforatedOpenHoleIntervalRatioUnit.Style.Font.Name = "Calibri";
            this.PerforatedOpenHoleIntervalRatioUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforatedOpenHoleIntervalRatioUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforatedOpenHoleIntervalRatioUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.PerforatedOpenHoleIntervalRatioUnit.Value = "=Fields.PerforatedIntervalUnit";
            // 
            // PermeabilityHeader
            // 
            this.PermeabilityHeader.CanGrow = true;
            this.PermeabilityHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.2000784873962402D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PermeabilityHeader.Name = "PermeabilityHeader";
            this.PermeabilityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.99992239475250244D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PermeabilityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityHeader.Style.Font.Name = "Calibri";
            this.PermeabilityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityHeader.StyleName = "Caption";
            this.PermeabilityHeader.Value = "Permeability";
            // 
            // WellDeviationUnit
            // 
            this.WellDeviationUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.1000790596008301D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.WellDeviationUnit.Name = "WellDeviationUnit";
            this.WellDeviationUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0999213457107544D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.WellDeviationUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.WellDeviationUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.WellDeviationUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.WellDeviationUnit.Style.Font.Name = "Calibri";
            this.WellDeviationUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.WellDeviationUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.WellDeviationUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.WellDeviationUnit.Value = "=Fields.WellDeviationUnit";
            // 
            // GravelPackArea
            // 
            this.GravelPackArea.CanGrow = true;
            this.GravelPackArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.1999998092651367D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.GravelPackArea.Name = "GravelPackArea";
            this.GravelPackArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1500003337860107D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.GravelPackArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.GravelPackArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.GravelPackArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.GravelPackArea.Style.Font.Name = "Calibri";
            this.GravelPackArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.GravelPackArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.GravelPackArea.StyleName = "Caption";
            this.GravelPackArea.Value = "Gravel pack";
            // 
            // WellDeviationHeader
            // 
            this.WellDeviationHeader.CanGrow = true;
            this.WellDeviationHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.1000790596008301D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.WellDeviationHeader.Name = "WellDeviationHeader";
            this.WellDeviationHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0999213457107544D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.WellDeviationHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.WellDeviationHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.WellDeviationHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.WellDeviationHeader.Style.Font.Name = "Calibri";
            this.WellDeviationHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.WellDeviationHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.WellDeviationHeader.StyleName = "Caption";
            this.WellDeviationHeader.Value = "Well deviation";
            // 
            // PermeabilityUnit
            // 
            this.PermeabilityUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.2000784873962402D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PermeabilityUnit.Name = "PermeabilityUnit";
            this.PermeabilityUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.99992239475250244D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PermeabilityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.PermeabilityUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityUnit.Style.Font.Name = "Calibri";
            this.PermeabilityUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.PermeabilityUnit.Value = "=Fields.FracPackDamagedZonePermeabilityUnit";
            // 
            // TunelLenghtHeader
            // 
            this.TunelLenghtHeader.CanGrow = true;
            this.TunelLenghtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.6000003814697266D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.TunelLenghtHeader.Name = "TunelLenghtHeader";
            this.TunelLenghtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.TunelLenghtHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.TunelLenghtHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TunelLenghtHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TunelLenghtHeader.Style.Font.Name = "Calibri";
            this.TunelLenghtHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TunelLenghtHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TunelLenghtHeader.StyleName = "Caption";
            this.TunelLenghtHeader.Value = "Tunnel length";
            // 
            // TunelLenghtUnit
            // 
            this.TunelLenghtUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.6000003814697266D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.TunelLenghtUnit.Name = "TunelLenghtUnit";
            this.TunelLenghtUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.TunelLenghtUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.TunelLenghtUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TunelLenghtUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TunelLenghtUnit.Style.Font.Name = "Calibri";
            this.TunelLenghtUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TunelLenghtUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TunelLenghtUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TunelLenghtUnit.Value = "=Fields.FracPackTunnelLengthUnit";
            // 
            // PerforationPartialPenetrationDeviationArea
            // 
            this.PerforationPartialPenetrationDeviationArea.CanGrow = true;
            this.PerforationPartialPenetrationDeviationArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.9000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PerforationPartialPenetrationDeviationArea.Name = "PerforationPartialPenetrationDeviationArea";
            this.PerforationPartialPenetrationDeviationArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.2999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.PerforationPartialPenetrationDeviationArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerforationPartialPenetrationDeviationArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforationPartialPenetrationDeviationArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforationPartialPenetrationDeviationArea.Style.Font.Name = "Calibri";
            this.PerforationPartialPenetrationDeviationArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforationPartialPenetrationDeviationArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforationPartialPenetrationDeviationArea.StyleName = "Caption";
            this.PerforationPartialPenetrationDeviationArea.Value = "Perforation, Partial Penetration & Deviation";
            // 
            // CompactedCrushedZoneArea
            // 
            this.CompactedCrushedZoneArea.CanGrow = true;
            this.CompactedCrushedZoneArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompactedCrushedZoneArea.Name = "CompactedCrushedZoneArea";
            this.CompactedCrushedZoneArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.6000000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.CompactedCrushedZoneArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompactedCrushedZoneArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneArea.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneArea.StyleName = "Caption";
            this.CompactedCrushedZoneArea.Value = "Compacted/Crushed zone";
            // 
            // CompletionHeader
            // 
            this.CompletionHeader.CanGrow = true;
            this.CompletionHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionHeader.Name = "CompletionHeader";
            this.CompletionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.70000010728836054D));
            this.CompletionHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionHeader.Style.Font.Name = "Calibri";
            this.CompletionHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionHeader.StyleName = "Caption";
            this.CompletionHeader.Value = "Completion";
            // 
            // ThicknessHeader
            // 
            this.ThicknessHeader.CanGrow = true;
            this.ThicknessHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.ThicknessHeader.Name = "ThicknessHeader";
            this.ThicknessHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ThicknessHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ThicknessHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ThicknessHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ThicknessHeader.Style.Font.Name = "Calibri";
            this.ThicknessHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ThicknessHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ThicknessHeader.StyleName = "Caption";
            this.ThicknessHeader.Value = "Thickness";
            // 
            // ScreenDiameterHeader
            // 
            this.ScreenDiameterHeader.CanGrow = true;
            this.ScreenDiameterHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.2000780105590821D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.ScreenDiameterHeader.Name = "ScreenDiameterHeader";
            this.ScreenDiameterHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999222517013551D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ScreenDiameterHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ScreenDiameterHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ScreenDiameterHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ScreenDiameterHeader.Style.Font.Name = "Calibri";
            this.ScreenDiameterHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ScreenDiameterHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ScreenDiameterHeader.StyleName = "Caption";
            this.ScreenDiameterHeader.Value = "Screen diameter";
            // 
            // ScreenDiameterUnit
            // 
            this.ScreenDiameterUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.2000780105590821D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ScreenDiameterUnit.Name = "ScreenDiameterUnit";
            this.ScreenDiameterUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999222517013551D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.ScreenDiameterUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ScreenDiameterUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ScreenDiameterUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ScreenDiameterUnit.Style.Font.Name = "Calibri";
            this.ScreenDiameterUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ScreenDiameterUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ScreenDiameterUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ScreenDiameterUnit.Value = "=Fields.ScreenDiameterUnit";
            // 
            // TubularDataSource
            // 
            this.TubularDataSource.Name = "TubularDataSource";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Telerik.Reporting.Drawing.Unit.Inch(0.2004330097196807D);
            this.reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.1999998092651367D), Telerik.Reporting.Drawing.Unit.Inch(0.200000007450581D));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Completion data:";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CompletionTypeValue,
            this.ThicknessValue,
            this.PermeabilityRatioValue,
            this.CompletionValue,
            this.CompactedCrushedZonePermeabilityRatioValue,
            this.PerforatedOpenHoleIntervalRatioValue,
            this.CompactedCrushedZoneThicknessValue,
            this.WellDeviationValue,
            this.ScreenDiameterValue,
            this.PermeabilityValue,
            this.TunelLenghtValue});
            this.detail.Name = "detail";
            // 
            // CompletionTypeValue
            // 
            this.CompletionTypeValue.CanGrow = false;
            this.CompletionTypeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.8999999761581421D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionTypeValue.Name = "CompletionTypeValue";
            this.CompletionTypeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.30000013113021851D));
            this.CompletionTypeValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionTypeValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionTypeValue.Style.Font.Name = "Calibri";
            this.CompletionTypeValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionTypeValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionTypeValue.StyleName = "Data";
            this.CompletionTypeValue.Value = "= Fields.CompletionType";
            // 
            // ThicknessValue
            // 
            this.ThicknessValue.CanGrow = false;
            this.ThicknessValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ThicknessValue.Name = "ThicknessValue";
            this.ThicknessValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000013113021851D));
            this.ThicknessValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ThicknessValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ThicknessValue.Style.Font.Name = "Calibri";
            this.ThicknessValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ThicknessValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ThicknessValue.StyleName = "Data";
            this.ThicknessValue.Value = "= Fields.DamagedZoneThickness";
            // 
            // PermeabilityRatioValue
            // 
            this.PermeabilityRatioValue.CanGrow = false;
            this.PermeabilityRatioValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.7499999999999991D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PermeabilityRatioValue.Name = "PermeabilityRatioValue";
            this.PermeabilityRatioValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PermeabilityRatioValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityRatioValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityRatioValue.Style.Font.Name = "Calibri";
            this.PermeabilityRatioValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityRatioValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityRatioValue.StyleName = "Data";
            this.PermeabilityRatioValue.Value = "= Fields.DamagedZonePermeability";
            // 
            // CompletionValue
            // 
            this.CompletionValue.CanGrow = false;
            this.CompletionValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionValue.Name = "CompletionValue";
            this.CompletionValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000013113021851D));
            this.CompletionValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionValue.Style.Font.Name = "Calibri";
            this.CompletionValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionValue.StyleName = "Data";
            this.CompletionValue.Value = "= Fields.CompletionName";
            // 
            // CompactedCrushedZonePermeabilityRatioValue
            // 
            this.CompactedCrushedZonePermeabilityRatioValue.CanGrow = false;
            this.CompactedCrushedZonePermeabilityRatioValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompactedCrushedZonePermeabilityRatioValue.Name = "CompactedCrushedZonePermeabilityRatioValue";
            this.CompactedCrushedZonePermeabilityRatioValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompactedCrushedZonePermeabilityRatioValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZonePermeabilityRatioValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZonePermeabilityRatioValue.Style.Font.Name = "Calibri";
            this.CompactedCrushedZonePermeabilityRatioValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZonePermeabilityRatioValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZonePermeabilityRatioValue.StyleName = "Data";
            this.CompactedCrushedZonePermeabilityRatioValue.Value = "= Fields.CompactedZonePermeability";
            // 
            // PerforatedOpenHoleIntervalRatioValue
            // 
            this.PerforatedOpenHoleIntervalRatioValue.CanGrow = false;
            this.PerforatedOpenHoleIntervalRatioValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.9000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PerforatedOpenHoleIntervalRatioValue.Name = "PerforatedOpenHoleIntervalRatioValue";
            this.PerforatedOpenHoleIntervalRatioValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PerforatedOpenHoleIntervalRatioValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforatedOpenHoleIntervalRatioValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforatedOpenHoleIntervalRatioValue.Style.Font.Name = "Calibri";
            this.PerforatedOpenHoleIntervalRatioValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforatedOpenHoleIntervalRatioValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforatedOpenHoleIntervalRatioValue.StyleName = "Data";
            this.PerforatedOpenHoleIntervalRatioValue.Value = "=Fields.PerforatedInterval";
            // 
            // CompactedCrushedZoneThicknessValue
            // 
            this.CompactedCrushedZoneThicknessValue.CanGrow = false;
            this.CompactedCrushedZoneThicknessValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompactedCrushedZoneThicknessValue.Name = "CompactedCrushedZoneThicknessValue";
            this.CompactedCrushedZoneThicknessValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.80000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompactedCrushedZoneThicknessValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneThicknessValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneThicknessValue.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneThicknessValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneThicknessValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneThicknessValue.StyleName = "Data";
            this.CompactedCrushedZoneThicknessValue.Value = "=Fields.CompactedZoneThickness";
            // 
            // WellDeviationValue
            // 
            this.WellDeviationValue.CanGrow = false;
            this.WellDeviationValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.1000790596008301D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.WellDeviationValue.Name = "WellDeviationValue";
            this.WellDeviationValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.099921703338623D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.WellDeviationValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.WellDeviationValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.WellDeviationValue.Style.Font.Name = "Calibri";
            this.WellDeviationValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.WellDeviationValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.WellDeviationValue.StyleName = "Data";
            this.WellDeviationValue.Value = "= Fields.WellDeviation";
            // 
            // ScreenDiameterValue
            // 
            this.ScreenDiameterValue.CanGrow = false;
            this.ScreenDiameterValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.2000780105590821D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ScreenDiameterValue.Name = "ScreenDiameterValue";
            this.ScreenDiameterValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999222517013551D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ScreenDiameterValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ScreenDiameterValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ScreenDiameterValue.Style.Font.Name = "Calibri";
            this.ScreenDiameterValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ScreenDiameterValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ScreenDiameterValue.StyleName = "Data";
            this.ScreenDiameterValue.Value = "= Fields.ScreenDiameter";
            // 
            // PermeabilityValue
            // 
            this.PermeabilityValue.CanGrow = false;
            this.PermeabilityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.2000784873962402D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PermeabilityValue.Name = "PermeabilityValue";
            this.PermeabilityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.99992239475250244D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PermeabilityValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityValue.Style.Font.Name = "Calibri";
            this.PermeabilityValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityValue.StyleName = "Data";
            this.PermeabilityValue.Value = "= Fields.GravelPackPermeability";
            // 
            // TunelLenghtValue
            // 
            this.TunelLenghtValue.CanGrow = false;
            this.TunelLenghtValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.6000003814697266D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.TunelLenghtValue.Name = "TunelLenghtValue";
            this.TunelLenghtValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.TunelLenghtValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TunelLenghtValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TunelLenghtValue.Style.Font.Name = "Calibri";
            this.TunelLenghtValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TunelLenghtValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TunelLenghtValue.StyleName = "Data";
            this.TunelLenghtValue.Value = "= Fields.TunnelLength";
            // 
            // CompletionDataReport
            // 
            this.DataSource = this.TubularDataSource;
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.reportHeader,
            this.detail});
            this.Name = "CompletionDataReport";
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Title")});
            styleRule2.Style.Color = System.Drawing.Color.Black;
            styleRule2.Style.Font.Bold = true;
            styleRule2.Style.Font.Italic = false;
            styleRule2.Style.Font.Name = "Tahoma";
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            styleRule2.Style.Font.Strikeout = false;
            styleRule2.Style.Font.Underline = false;
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Caption")});
            styleRule3.Style.Color = System.Drawing.Color.Black;
            styleRule3.Style.Font.Name = "Tahoma";
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Data")});
            styleRule4.Style.Font.Name = "Tahoma";
            styleRule4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("PageInfo")});
            styleRule5.Style.Font.Name = "Tahoma";
            styleRule5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            styleRule5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4,
            styleRule5});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.1999998092651367D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
