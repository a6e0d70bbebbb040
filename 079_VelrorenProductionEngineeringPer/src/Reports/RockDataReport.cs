/*
 * Builds a Telerik report that lays out rock and formation data as a table, with one detail row
 * per record and a header band of column titles and unit cells. The constructor first builds the
 * layout, then points the object data source at the view model's FormationTabularRecords
 * collection. It then shows or hides the zone-related columns. The label header belongs to a
 * report group with PrintOnEveryPage set, so the titles repeat on each page.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;


namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    [ExcludeFromCodeCoverage]
    public class RockDataReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// InitializeComponent must run first, because it creates TubularDataSource and the report
        /// sections that the next lines and SetZoneColumnVisibility use.
        /// </summary>
        public RockDataReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            InitializeComponent();
            this.TubularDataSource.DataSource = reportsViewModel;
            this.TubularDataSource.DataMember = "FormationTabularRecords";
            this.DataSource = this.TubularDataSource;

            SetZoneColumnVisibility(reportsViewModel);
        }

        /// <summary>
        /// The first record's HasZone alone sets the visibility of all eight zone boxes, header and
        /// detail alike, for every row of the report. First throws InvalidOperationException on an
        /// empty collection, so callers must supply at least one record.
        /// </summary>
        private void SetZoneColumnVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var zoneProps = new System.Collections.Generic.List<TextBox>
            {
                this.ZoneHeader,
                this.ZoneValue,
                this.ZoneMDTopDepthHeader,
                this.ZoneMDTopDepthUnit,
                this.ZoneMDTopDepthValue,
                this.ZoneMDBottomDepthHeader,
                this.ZoneMDBottomDepthUnit,
                this.ZoneMDBottomDepthValue,
            };

            bool hasZone = reportsViewModel.FormationTabularRecords.First().HasZone;
            foreach (TextBox property in zoneProps)
            {
                property.Visible = hasZone;
            }
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule8 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule12 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule16 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule19 = new Telerik.Reporting.Drawing.StyleRule();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.CompletionHeader = new Telerik.Reporting.TextBox();
            this.ZoneHeader = new Telerik.Reporting.TextBox();
            this.CompletionDepthHeader = new Telerik.Reporting.TextBox();
            this.ZoneMDTopDepthHeader = new Telerik.Reporting.TextBox();
            this.ZoneMDTopDepthUnit = new Telerik.Reporting.TextBox();
            this.RockTypeHeader = new Telerik.Reporting.TextBox();
            this.ZoneMDBottomDepthHeader = new Telerik.Reporting.TextBox();
            this.ZoneMDBottomDepthUnit = new Telerik.Reporting.TextBox();
            this.ReservoirThicknessHeader = new Telerik.Reporting.TextBox();
            this.ReservoirThicknessUnit = new Telerik.Reporting.TextBox();
            this.BoreholeDiameterHeader = new Telerik.Reporting.TextBox();
            this.BoreholeDiameterUnit = new Telerik.Reporting.TextBox();
            this.ReservoirPressureHeader = new Telerik.Reporting.TextBox();
            this.ReservoirPressureUnit = new Telerik.Reporting.TextBox();
            this.CompletionDepthUnit = new Telerik.Reporting.TextBox();
            this.TubularDataSource = new Telerik.Reporting.ObjectDataSource();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.CompletionValue = new Telerik.Reporting.TextBox();
            this.CompltetionDepthValue = new Telerik.Reporting.TextBox();
            this.RockTypeValue = new Telerik.Reporting.TextBox();
            this.ZoneMDTopDepthValue = new Telerik.Reporting.TextBox();
            this.ZoneValue = new Telerik.Reporting.TextBox();
            this.ZoneMDBottomDepthValue = new Telerik.Reporting.TextBox();
            this.ReservoirThicknessValue = new Telerik.Reporting.TextBox();
            this.ReservoirPressureValue = new Telerik.Reporting.TextBox();
            this.BoreholeDiameterValue = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CompletionHeader,
            this.ZoneHeader,
            this.CompletionDepthHeader,
            this.ZoneMDTopDepthHeader,
            this.ZoneMDTopDepthUnit,
            this.RockTypeHeader,
            this.ZoneMDBottomDepthHeader,
            this.ZoneMDBottomDepthUnit,
            this.ReservoirThicknessHeader,
            this.ReservoirThicknessUnit,
            this.BoreholeDiameterHeader,
            this.BoreholeDiameterUnit,
            this.ReservoirPressureHeader,
            this.ReservoirPressureUnit,
            this.CompletionDepthUnit});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // CompletionHeader
            // 
            this.CompletionHeader.CanGrow = true;
            this.CompletionHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(0D));
            this.CompletionHeader.Name = "CompletionHeader";
            this.CompletionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.5988194346427917D));
            this.CompletionHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CompletionHeader.Style.Font.Name = "Calibri";
            this.CompletionHeader.Style.Font.Size = Unit.Point(8D);
            this.CompletionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionHeader.StyleName = "Caption";
            this.CompletionHeader.Value = "Completion";
            // 
            // ZoneHeader
            // 
            this.ZoneHeader.CanGrow = true;
            this.ZoneHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.6002371311187744D), Unit.Inch(0D));
            this.ZoneHeader.Name = "ZoneHeader";
            this.ZoneHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.6998419165611267D), Unit.Inch(0.5988195538520813D));
            this.ZoneHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ZoneHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneHeader.Style.Font.Name = "Calibri";
            this.ZoneHeader.Style.Font.Size = Unit.Point(8D);
            this.ZoneHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneHeader.StyleName = "Caption";
            this.ZoneHeader.Value = "Zone";
            // 
            // CompletionDepthHeader
            // 
            this.CompletionDepthHeader.CanGrow = true;
            this.CompletionDepthHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0D));
            this.CompletionDepthHeader.Name = "CompletionDepthHeader";
            this.CompletionDepthHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.699999988079071D), Unit.Inch(0.39874061942100525D));
            this.CompletionDepthHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionDepthHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionDepthHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CompletionDepthHeader.Style.Font.Name = "Calibri";
            this.CompletionDepthHeader.Style.Font.Size = Unit.Point(8D);
            this.CompletionDepthHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionDepthHeader.Style.Visible = true;
            this.CompletionDepthHeader.StyleName = "Caption";
            this.CompletionDepthHeader.Value = "Completion depth";
            // 
            // ZoneMDTopDepthHeader
            // 
            this.ZoneMDTopDepthHeader.CanGrow = true;
            this.ZoneMDTopDepthHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.2005279064178467D), Unit.Inch(0D));
            this.ZoneMDTopDepthHeader.Name = "ZoneMDTopDepthHeader";
            this.ZoneMDTopDepthHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7993934750556946D), Unit.Inch(0.39874061942100525D));
            this.ZoneMDTopDepthHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ZoneMDTopDepthHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDTopDepthHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDTopDepthHeader.Style.Font.Name = "Calibri";
            this.ZoneMDTopDepthHeader.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDTopDepthHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDTopDepthHeader.StyleName = "Caption";
            this.ZoneMDTopDepthHeader.Value = "Zone MD\r\nTop depth";
            // 
            // ZoneMDTopDepthUnit
            // 
            this.ZoneMDTopDepthUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.200000047683716D), Unit.Inch(0.3988194763660431D));
            this.ZoneMDTopDepthUnit.Name = "ZoneMDTopDepthUnit";
            this.ZoneMDTopDepthUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.20000000298023224D));
            this.ZoneMDTopDepthUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ZoneMDTopDepthUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDTopDepthUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDTopDepthUnit.Style.Font.Name = "Calibri";
            this.ZoneMDTopDepthUnit.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDTopDepthUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDTopDepthUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ZoneMDTopDepthUnit.Value = "=Fields.ZoneTopDepthUnit";
            // 
            // RockTypeHeader
            // 
            this.RockTypeHeader.CanGrow = true;
            this.RockTypeHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(2.300079345703125D), Unit.Inch(0D));
            this.RockTypeHeader.Name = "RockTypeHeader";
            this.RockTypeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8998423218727112D), Unit.Inch(0.5988195538520813D));
            this.RockTypeHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.RockTypeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.RockTypeHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.RockTypeHeader.Style.Font.Name = "Calibri";
            this.RockTypeHeader.Style.Font.Size = Unit.Point(8D);
            this.RockTypeHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.RockTypeHeader.StyleName = "Caption";
            this.RockTypeHeader.Value = "Rock type";
            // 
            // ZoneMDBottomDepthHeader
            // 
            this.ZoneMDBottomDepthHeader.CanGrow = true;
            this.ZoneMDBottomDepthHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4D), Unit.Inch(0.001062499126419425D));
            this.ZoneMDBottomDepthHeader.Name = "ZoneMDBottomDepthHeader";
            this.ZoneMDBottomDepthHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.39767810702323914D));
            this.ZoneMDBottomDepthHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ZoneMDBottomDepthHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDBottomDepthHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDBottomDepthHeader.Style.Font.Name = "Calibri";
            this.ZoneMDBottomDepthHeader.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDBottomDepthHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDBottomDepthHeader.StyleName = "Caption";
            this.ZoneMDBottomDepthHeader.Value = "Zone MD Bottom depth";
            // 
            // ZoneMDBottomDepthUnit
            // 
            this.ZoneMDBottomDepthUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4D), Unit.Inch(0.3988194763660431D));
            this.ZoneMDBottomDepthUnit.Name = "ZoneMDBottomDepthUnit";
            this.ZoneMDBottomDepthUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.20118054747581482D));
            this.ZoneMDBottomDepthUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ZoneMDBottomDepthUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDBottomDepthUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDBottomDepthUnit.Style.Font.Name = "Calibri";
            this.ZoneMDBottomDepthUnit.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDBottomDepthUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDBottomDepthUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ZoneMDBottomDepthUnit.Value = "=Fields.ZoneBottomDepthUnit";
            // 
            // ReservoirThicknessHeader
            // 
            this.ReservoirThicknessHeader.CanGrow = true;
            this.ReservoirThicknessHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.800000190734863D), Unit.Inch(0D));
            this.ReservoirThicknessHeader.Name = "ReservoirThicknessHeader";
            this.ReservoirThicknessHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7999995946884155D), Unit.Inch(0.39874058961868286D));
            this.ReservoirThicknessHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ReservoirThicknessHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirThicknessHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirThicknessHeader.Style.Font.Name = "Calibri";
            this.ReservoirThicknessHeader.Style.Font.Size = Unit.Point(8D);
            this.ReservoirThicknessHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirThicknessHeader.StyleName = "Caption";
            this.ReservoirThicknessHeader.Value = "Reservoir thickness";
            // 
            // ReservoirThicknessUnit
            // 
            this.ReservoirThicknessUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.799999713897705D), Unit.Inch(0.39881953597068787D));
            this.ReservoirThicknessUnit.Name = "ReservoirThicknessUnit";
            this.ReservoirThicknessUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7999215722084045D), Unit.Inch(0.20000000298023224D));
            this.ReservoirThicknessUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ReservoirThicknessUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirThicknessUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirThicknessUnit.Style.Font.Name = "Calibri";
            this.ReservoirThicknessUnit.Style.Font.Size = Unit.Point(8D);
            this.ReservoirThicknessUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirThicknessUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ReservoirThicknessUnit.Value = "=Fields.ReservoirThicknessUnit";
            // 
            // BoreholeDiameterHeader
            // 
            this.BoreholeDiameterHeader.CanGrow = true;
            this.BoreholeDiameterHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.600260257720947D), Unit.Inch(0.001062499126419425D));
            this.BoreholeDiameterHeader.Name = "BoreholeDiameterHeader";
            this.BoreholeDiameterHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.799740195274353D), Unit.Inch(0.39767810702323914D));
            this.BoreholeDiameterHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.BoreholeDiameterHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.BoreholeDiameterHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.BoreholeDiameterHeader.Style.Font.Name = "Calibri";
            this.BoreholeDiameterHeader.Style.Font.Size = Unit.Point(8D);
            this.BoreholeDiameterHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.BoreholeDiameterHeader.StyleName = "Caption";
            this.BoreholeDiameterHeader.Value = "Borehole diameter";
            // 
            // BoreholeDiameterUnit
            // 
            this.BoreholeDiameterUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.600000381469727D), Unit.Inch(0.3988194465637207D));
            this.BoreholeDiameterUnit.Name = "BoreholeDiameterUnit";
            this.BoreholeDiameterUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8000006079673767D), Unit.Inch(0.2000001221895218D));
            this.BoreholeDiameterUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.BoreholeDiameterUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.BoreholeDiameterUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.BoreholeDiameterUnit.Style.Font.Name = "Calibri";
            this.BoreholeDiameterUnit.Style.Font.Size = Unit.Point(8D);
            this.BoreholeDiameterUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.BoreholeDiameterUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.BoreholeDiameterUnit.Value = "=Fields.BoreholeDiameterUnit";
            // 
            // ReservoirPressureHeader
            // 
            this.ReservoirPressureHeader.CanGrow = true;
            this.ReservoirPressureHeader.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(6.400260925292969D), Unit.Inch(0D));
            this.ReservoirPressureHeader.Name = "ReservoirPressureHeader";
            this.ReservoirPressureHeader.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7999610304832458D), Unit.Inch(0.39874061942100525D));
            this.ReservoirPressureHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ReservoirPressureHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirPressureHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirPressureHeader.Style.Font.Name = "Calibri";
            this.ReservoirPressureHeader.Style.Font.Size = Unit.Point(8D);
            this.ReservoirPressureHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirPressureHeader.StyleName = "Caption";
            this.ReservoirPressureHeader.Value = "Reservoir pressure";
            // 
            // ReservoirPressureUnit
            // 
            this.ReservoirPressureUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(6.400260925292969D), Unit.Inch(0.3988194763660431D));
            this.ReservoirPressureUnit.Name = "ReservoirPressureUnit";
            this.ReservoirPressureUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7999999523162842D), Unit.Inch(0.20114123821258545D));
            this.ReservoirPressureUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ReservoirPressureUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirPressureUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirPressureUnit.Style.Font.Name = "Calibri";
            this.ReservoirPressureUnit.Style.Font.Size = Unit.Point(8D);
            this.ReservoirPressureUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirPressureUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ReservoirPressureUnit.Value = "=Fields.ReservoirPressureUnit";
            // 
            // CompletionDepthUnit
            // 
            this.CompletionDepthUnit.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0.3988194167613983D));
            this.CompletionDepthUnit.Name = "CompletionDepthUnit";
            this.CompletionDepthUnit.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.6997238397598267D), Unit.Inch(0.2000000774860382D));
            this.CompletionDepthUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.CompletionDepthUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionDepthUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CompletionDepthUnit.Style.Font.Name = "Calibri";
            this.CompletionDepthUnit.Style.Font.Size = Unit.Point(8D);
            this.CompletionDepthUnit.Style.Font.Underline = false;
            this.CompletionDepthUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionDepthUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.CompletionDepthUnit.Style.Visible = true;
            this.CompletionDepthUnit.Value = "=Fields.CompletionDepthUnit";
            // 
            // TubularDataSource
            // 
            this.TubularDataSource.Name = "TubularDataSource";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D);
            this.reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.1000000610947609D), Unit.Inch(0.0004329681396484375D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.45707893371582D), Unit.Inch(0.1995670348405838D));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Rock data:";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.19999991357326508D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CompletionValue,
            this.CompltetionDepthValue,
            this.RockTypeValue,
            this.ZoneMDTopDepthValue,
            this.ZoneValue,
            this.ZoneMDBottomDepthValue,
            this.ReservoirThicknessValue,
            this.ReservoirPressureValue,
            this.BoreholeDiameterValue});
            this.detail.Name = "detail";
            // 
            // CompletionValue
            // 
            this.CompletionValue.CanGrow = false;
            this.CompletionValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.10004043579101562D), Unit.Inch(3.941853719879873E-05D));
            this.CompletionValue.Name = "CompletionValue";
            this.CompletionValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8000391125679016D), Unit.Inch(0.19996048510074615D));
            this.CompletionValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CompletionValue.Style.Font.Name = "Calibri";
            this.CompletionValue.Style.Font.Size = Unit.Point(8D);
            this.CompletionValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionValue.StyleName = "Data";
            this.CompletionValue.Value = "= Fields.CompletionName";
            // 
            // CompltetionDepthValue
            // 
            this.CompltetionDepthValue.CanGrow = false;
            this.CompltetionDepthValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0.000118255615234375D));
            this.CompltetionDepthValue.Name = "CompltetionDepthValue";
            this.CompltetionDepthValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.6997238397598267D), Unit.Inch(0.1998816430568695D));
            this.CompltetionDepthValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompltetionDepthValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CompltetionDepthValue.Style.Font.Name = "Calibri";
            this.CompltetionDepthValue.Style.Font.Size = Unit.Point(8D);
            this.CompltetionDepthValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompltetionDepthValue.StyleName = "Data";
            this.CompltetionDepthValue.Value = "= Fields.CompletionDepth";
            // 
            // RockTypeValue
            // 
            this.RockTypeValue.CanGrow = false;
            this.RockTypeValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(2.3000786304473877D), Unit.Inch(3.941853719879873E-05D));
            this.RockTypeValue.Name = "RockTypeValue";
            this.RockTypeValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8999214768409729D), Unit.Inch(0.19996048510074615D));
            this.RockTypeValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.RockTypeValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.RockTypeValue.Style.Font.Name = "Calibri";
            this.RockTypeValue.Style.Font.Size = Unit.Point(8D);
            this.RockTypeValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.RockTypeValue.Style.Visible = true;
            this.RockTypeValue.StyleName = "Data";
            this.RockTypeValue.Value = "= Fields.RockType";
            // 
            // ZoneMDTopDepthValue
            // 
            this.ZoneMDTopDepthValue.CanGrow = false;
            this.ZoneMDTopDepthValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.2005279064178467D), Unit.Inch(3.941853719879873E-05D));
            this.ZoneMDTopDepthValue.Name = "ZoneMDTopDepthValue";
            this.ZoneMDTopDepthValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7994719743728638D), Unit.Inch(0.19996048510074615D));
            this.ZoneMDTopDepthValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDTopDepthValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDTopDepthValue.Style.Font.Name = "Calibri";
            this.ZoneMDTopDepthValue.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDTopDepthValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDTopDepthValue.StyleName = "Data";
            this.ZoneMDTopDepthValue.Value = "= Fields.ZoneTopDepth";
            // 
            // ZoneValue
            // 
            this.ZoneValue.CanGrow = false;
            this.ZoneValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(1.60007905960083D), Unit.Inch(3.941853719879873E-05D));
            this.ZoneValue.Name = "ZoneValue";
            this.ZoneValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.6999210715293884D), Unit.Inch(0.19996048510074615D));
            this.ZoneValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneValue.Style.Font.Name = "Calibri";
            this.ZoneValue.Style.Font.Size = Unit.Point(8D);
            this.ZoneValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneValue.StyleName = "Data";
            this.ZoneValue.Value = "= Fields.ZoneName";
            // 
            // ZoneMDBottomDepthValue
            // 
            this.ZoneMDBottomDepthValue.CanGrow = false;
            this.ZoneMDBottomDepthValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4D), Unit.Inch(0D));
            this.ZoneMDBottomDepthValue.Name = "ZoneMDBottomDepthValue";
            this.ZoneMDBottomDepthValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.19999989867210388D));
            this.ZoneMDBottomDepthValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ZoneMDBottomDepthValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ZoneMDBottomDepthValue.Style.Font.Name = "Calibri";
            this.ZoneMDBottomDepthValue.Style.Font.Size = Unit.Point(8D);
            this.ZoneMDBottomDepthValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ZoneMDBottomDepthValue.StyleName = "Data";
            this.ZoneMDBottomDepthValue.Value = "= Fields.ZoneBottomDepth";
            // 
            // ReservoirThicknessValue
            // 
            this.ReservoirThicknessValue.CanGrow = false;
            this.ReservoirThicknessValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(4.799999713897705D), Unit.Inch(0D));
            this.ReservoirThicknessValue.Name = "ReservoirThicknessValue";
            this.ReservoirThicknessValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.19999989867210388D));
            this.ReservoirThicknessValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirThicknessValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirThicknessValue.Style.Font.Name = "Calibri";
            this.ReservoirThicknessValue.Style.Font.Size = Unit.Point(8D);
            this.ReservoirThicknessValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirThicknessValue.StyleName = "Data";
            this.ReservoirThicknessValue.Value = "= Fields.ReservoirThickness";
            // 
            // ReservoirPressureValue
            // 
            this.ReservoirPressureValue.CanGrow = false;
            this.ReservoirPressureValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(6.400260925292969D), Unit.Inch(0.000118255615234375D));
            this.ReservoirPressureValue.Name = "ReservoirPressureValue";
            this.ReservoirPressureValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.7999999523162842D), Unit.Inch(0.1998816430568695D));
            this.ReservoirPressureValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ReservoirPressureValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.ReservoirPressureValue.Style.Font.Name = "Calibri";
            this.ReservoirPressureValue.Style.Font.Size = Unit.Point(8D);
            this.ReservoirPressureValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ReservoirPressureValue.Style.Visible = true;
            this.ReservoirPressureValue.StyleName = "Data";
            this.ReservoirPressureValue.Value = "= Fields.ReservoirPressure";
            // 
            // BoreholeDiameterValue
            // 
            this.BoreholeDiameterValue.CanGrow = false;
            this.BoreholeDiameterValue.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.6002607345581055D), Unit.Inch(0.000118255615234375D));
            this.BoreholeDiameterValue.Name = "BoreholeDiameterValue";
            this.BoreholeDiameterValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.799740195274353D), Unit.Inch(0.1998816430568695D));
            this.BoreholeDiameterValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.BoreholeDiameterValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.BoreholeDiameterValue.Style.Font.Name = "Calibri";
            this.BoreholeDiameterValue.Style.Font.Size = Unit.Point(8D);
            this.BoreholeDiameterValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.BoreholeDiameterValue.StyleName = "Data";
            this.BoreholeDiameterValue.Value = "= Fields.BoreholeDiameter";
            // 
            // TubularReport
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
            this.Name = "TubularReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D), Telerik.Reporting.Drawing.Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule4.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule4.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule8.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Title")});
            styleRule8.Style.Color = System.Drawing.Color.Black;
            styleRule8.Style.Font.Bold = true;
            styleRule8.Style.Font.Italic = false;
            styleRule8.Style.Font.Name = "Tahoma";
            styleRule8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            styleRule8.Style.Font.Strikeout = false;
            styleRule8.Style.Font.Underline = false;
            styleRule12.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Caption")});
            styleRule12.Style.Color = System.Drawing.Color.Black;
            styleRule12.Style.Font.Name = "Tahoma";
            styleRule12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule16.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Data")});
            styleRule16.Style.Font.Name = "Tahoma";
            styleRule16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule19.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("PageInfo")});
            styleRule19.Style.Font.Name = "Tahoma";
            styleRule19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            styleRule19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule4,
            styleRule8,
            styleRule12,
            styleRule16,
            styleRule19});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.200260639190674D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        /// <summary>
        /// Created empty in InitializeComponent; the constructor later gives it the view model and
        /// the FormationTabularRecords member.
        /// </summary>
        private Telerik.Reporting.ObjectDataSource TubularDataSource;
        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox ZoneHeader;
        private Telerik.Reporting.TextBox RockTypeHeader;
        private Telerik.Reporting.TextBox CompletionDepthHeader;
        private Telerik.Reporting.TextBox ZoneMDTopDepthHeader;
        private Telerik.Reporting.TextBox CompletionHeader;
        private Telerik.Reporting.TextBox ZoneMDTopDepthUnit;
        private Telerik.Reporting.TextBox CompletionDepthUnit;
        private Telerik.Reporting.TextBox CompletionValue;
        private Telerik.Reporting.TextBox CompltetionDepthValue;
        private Telerik.Reporting.TextBox ZoneValue;
        private Telerik.Reporting.TextBox RockTypeValue;
        private Telerik.Reporting.TextBox ZoneMDTopDepthValue;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox ZoneMDBottomDepthHeader;
        private Telerik.Reporting.TextBox ZoneMDBottomDepthUnit;
        private Telerik.Reporting.TextBox ReservoirThicknessHeader;
        private Telerik.Reporting.TextBox ReservoirThicknessUnit;
        private Telerik.Reporting.TextBox BoreholeDiameterHeader;
        private Telerik.Reporting.TextBox BoreholeDiameterUnit;
        private Telerik.Reporting.TextBox ZoneMDBottomDepthValue;
        private Telerik.Reporting.TextBox ReservoirThicknessValue;
        private Telerik.Reporting.TextBox ReservoirPressureValue;
        private Telerik.Reporting.TextBox BoreholeDiameterValue;
        private Telerik.Reporting.TextBox ReservoirPressureHeader;
        private Telerik.Reporting.TextBox ReservoirPressureUnit;
    }
}
