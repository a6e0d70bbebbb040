/*
 * Builds a Telerik report that shows gun system records as a table: a bold title, a row of column
 * captions, and one detail row per record. Each detail text box is bound to a field of the record.
 * The constructor first calls InitializeComponent to create and lay out every item. It then binds
 * the object data source to the view model's GunSystemRecords member.
 */
using System.Diagnostics.CodeAnalysis;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    [ExcludeFromCodeCoverage]
    public class GunSystemReport : Telerik.Reporting.Report
    {
        private ObjectDataSource GunSystemDataSource;
        private ReportHeaderSection reportHeader;
        private DetailSection detail;
        private Telerik.Reporting.TextBox textBox7;
        /// <summary>
        /// Shows the case number with a leading '#', so case 3 renders as #3.
        /// </summary>
        private Telerik.Reporting.TextBox perfNumberDataTextBox;
        private Telerik.Reporting.TextBox phasingAngleDataTextBox;
        private Telerik.Reporting.TextBox shotDensityDataTextBox;
        private Telerik.Reporting.TextBox gunPositionDataTextBox;
        private Telerik.Reporting.TextBox standOffDataTextBox;
        private Telerik.Reporting.TextBox totalPenAverageDataTextBox;
        private Telerik.Reporting.TextBox formPenAverageDataTextBox;
        private Telerik.Reporting.TextBox formDiaAverageDataTextBox;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox shotDensityCaptionTextBox;
        private Telerik.Reporting.TextBox phasingAngleCaptionTextBox;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox perfNumberCaptionTextBox;
        /// <summary>
        /// PrintOnEveryPage repeats the column captions on every page of the table.
        /// </summary>
        private GroupHeaderSection labelsGroupHeaderSection;

        public GunSystemReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            InitializeComponent();

            // This binding must come after InitializeComponent, which creates the data source
            // object.
            GunSystemDataSource.DataSource = reportsViewModel;
            GunSystemDataSource.DataMember = "GunSystemRecords";
            //die Data Source des Reports auf die Data Source für die Table-List (auf die zugewiesenen Werte) setzen
            this.DataSource = GunSystemDataSource;
        }

        /// <summary>
        /// Caption boxes share their inch X offsets with the matching data boxes, so headings line
        /// up with their columns.
        /// </summary>
        private void InitializeComponent()
        {
            Group labelsGroup = new Group();
            StyleRule paddingRule = new StyleRule();
            StyleRule titleRule = new StyleRule();
            StyleRule captionRule = new StyleRule();
            StyleRule dataRule = new StyleRule();
            StyleRule pageInfoRule = new StyleRule();
            this.labelsGroupHeaderSection = new GroupHeaderSection();
            this.perfNumberCaptionTextBox = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.phasingAngleCaptionTextBox = new Telerik.Reporting.TextBox();
            this.shotDensityCaptionTextBox = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.GunSystemDataSource = new ObjectDataSource();
            this.reportHeader = new ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new DetailSection();
            this.perfNumberDataTextBox = new Telerik.Reporting.TextBox();
            this.phasingAngleDataTextBox = new Telerik.Reporting.TextBox();
            this.shotDensityDataTextBox = new Telerik.Reporting.TextBox();
            this.gunPositionDataTextBox = new Telerik.Reporting.TextBox();
            this.standOffDataTextBox = new Telerik.Reporting.TextBox();
            this.totalPenAverageDataTextBox = new Telerik.Reporting.TextBox();
            this.formPenAverageDataTextBox = new Telerik.Reporting.TextBox();
            this.formDiaAverageDataTextBox = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Unit.Inch(0.5669421553611755D);
            this.labelsGroupHeaderSection.Items.AddRange(new ReportItemBase[] {
                this.perfNumberCaptionTextBox,
                this.textBox2,
                this.phasingAngleCaptionTextBox,
                this.shotDensityCaptionTextBox,
                this.textBox4,
                this.textBox10,
                this.textBox11,
                this.textBox12,
                this.textBox6,
                this.textBox14,
                this.textBox8,
                this.textBox18});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // perfNumberCaptionTextBox
            // 
            this.perfNumberCaptionTextBox.CanGrow = false;
            this.perfNumberCaptionTextBox.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(3.933376865461469E-05D));
            this.perfNumberCaptionTextBox.Name = "perfNumberCaptionTextBox";
            this.perfNumberCaptionTextBox.Size = new SizeU(Unit.Inch(0.6166273355484009D), Unit.Inch(0.5667060017585754D));
            this.perfNumberCaptionTextBox.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.perfNumberCaptionTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.perfNumberCaptionTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.perfNumberCaptionTextBox.Style.Font.Name = "Calibri";
            this.perfNumberCaptionTextBox.Style.Font.Size = Unit.Point(8D);
            this.perfNumberCaptionTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.perfNumberCaptionTextBox.StyleName = "Caption";
            this.perfNumberCaptionTextBox.Value = "Cases";
            // 
            // textBox2
            // 
            this.textBox2.CanGrow = false;
            this.textBox2.Location = new PointU(Unit.Inch(2.799999952316284D), Unit.Inch(0.3667060136795044D));
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(0.6000000834465027D), Unit.Inch(0.1999211609363556D));
            this.textBox2.Style.BackgroundColor = System.Drawing.Color.FromArgb(234, 241, 221);
            this.textBox2.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox2.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox2.Style.Font.Name = "Calibri";
            this.textBox2.Style.Font.Size = Unit.Point(8D);
            this.textBox2.Style.Font.Underline = false;
            this.textBox2.Style.TextAlign = HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox2.Value = "=Fields.ChargeWeightUnit";
            // 
            // phasingAngleCaptionTextBox
            // 
            this.phasingAngleCaptionTextBox.CanGrow = false;
            this.phasingAngleCaptionTextBox.Location = new PointU(Unit.Inch(0.7166666388511658D), Unit.Inch(3.933376865461469E-05D));
            this.phasingAngleCaptionTextBox.Name = "phasingAngleCaptionTextBox";
            this.phasingAngleCaptionTextBox.Size = new SizeU(Unit.Inch(2.0833334922790527D), Unit.Inch(0.5665878057479858D));
            this.phasingAngleCaptionTextBox.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.phasingAngleCaptionTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.phasingAngleCaptionTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.phasingAngleCaptionTextBox.Style.Font.Name = "Calibri";
            this.phasingAngleCaptionTextBox.Style.Font.Size = Unit.Point(8D);
            this.phasingAngleCaptionTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.phasingAngleCaptionTextBox.StyleName = "Caption";
            this.phasingAngleCaptionTextBox.Value = "Gun type";
            // 
            // shotDensityCaptionTextBox
            // 
            this.shotDensityCaptionTextBox.CanGrow = true;
            this.shotDensityCaptionTextBox.Location = new PointU(Unit.Inch(2.799999952316284D), Unit.Inch(7.892184657976031E-05D));
            this.shotDensityCaptionTextBox.Name = "shotDensityCaptionTextBox";
            this.shotDensityCaptionTextBox.Size = new SizeU(Unit.Inch(0.6000000238418579D), Unit.Inch(0.36650925874710083D));
            this.shotDensityCaptionTextBox.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.shotDensityCaptionTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.shotDensityCaptionTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.shotDensityCaptionTextBox.Style.Font.Name = "Calibri";
            this.shotDensityCaptionTextBox.Style.Font.Size = Unit.Point(8D);
            this.shotDensityCaptionTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.shotDensityCaptionTextBox.StyleName = "Caption";
            this.shotDensityCaptionTextBox.Value = "Charge weight";
            // 
            // textBox4
            // 
            this.textBox4.CanGrow = false;
            this.textBox4.Location = new PointU(Unit.Inch(3.4001576900482178D), Unit.Inch(0.3669421672821045D));
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(0.5D), Unit.Inch(0.20000000298023224D));
            this.textBox4.Style.BackgroundColor = System.Drawing.Color.FromArgb(234, 241, 221);
            this.textBox4.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox4.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox4.Style.Font.Name = "Calibri";
            this.textBox4.Style.Font.Size = Unit.Point(8D);
            this.textBox4.Style.TextAlign = HorizontalAlign.Center;
            this.textBox4.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox4.Value = "=Fields.GunODUnit";
            // 
            // textBox10
            // 
            this.textBox10.CanGrow = false;
            this.textBox10.Location = new PointU(Unit.Inch(3.4001576900482178D), Unit.Inch(0D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(0.4999212920665741D), Unit.Inch(0.36658817529678345D));
            this.textBox10.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.textBox10.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox10.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox10.Style.Font.Name = "Calibri";
            this.textBox10.Style.Font.Size = Unit.Point(8D);
            this.textBox10.Style.TextAlign = HorizontalAlign.Center;
            this.textBox10.StyleName = "Caption";
            this.textBox10.Value = "Gun OD";
            // 
            // textBox11
            // 
            this.textBox11.CanGrow = false;
            this.textBox11.Location = new PointU(Unit.Inch(3.900235891342163D), Unit.Inch(0.36694207787513733D));
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Inch(0.7000788450241089D), Unit.Inch(0.20000000298023224D));
            this.textBox11.Style.BackgroundColor = System.Drawing.Color.FromArgb(234, 241, 221);
            this.textBox11.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox11.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox11.Style.Font.Name = "Calibri";
            this.textBox11.Style.Font.Size = Unit.Point(8D);
            this.textBox11.Style.TextAlign = HorizontalAlign.Center;
            this.textBox11.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox11.Value = "=Fields.APIPenUnit";
            // 
            // textBox12
            // 
            this.textBox12.CanGrow = true;
            this.textBox12.Location = new PointU(Unit.Inch(3.9001572132110596D), Unit.Inch(7.892184657976031E-05D));
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new SizeU(Unit.Inch(0.7000001072883606D), Unit.Inch(0.36650925874710083D));
            this.textBox12.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.textBox12.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox12.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox12.Style.Font.Name = "Calibri";
            this.textBox12.Style.Font.Size = Unit.Point(8D);
            this.textBox12.Style.TextAlign = HorizontalAlign.Center;
            this.textBox12.StyleName = "Caption";
            this.textBox12.Value = "API penetration";
            // 
            // textBox6
            // 
            this.textBox6.CanGrow = false;
            this.textBox6.Location = new PointU(Unit.Inch(4.600393295288086D), Unit.Inch(0.3669421672821045D));
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new SizeU(Unit.Inch(0.711902379989624D), Unit.Inch(0.20000000298023224D));
            this.textBox6.Style.BackgroundColor = System.Drawing.Color.FromArgb(234, 241, 221);
            this.textBox6.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox6.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox6.Style.Font.Name = "Calibri";
            this.textBox6.Style.Font.Size = Unit.Point(8D);
            this.textBox6.Style.TextAlign = HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox6.Value = "=Fields.APIEHUnit";
            // 
            // textBox14
            // 
            this.textBox14.CanGrow = true;
            this.textBox14.Location = new PointU(Unit.Inch(4.600393295288086D), Unit.Inch(0.0002750396670307964D));
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new SizeU(Unit.Inch(0.7119023203849792D), Unit.Inch(0.36658817529678345D));
            this.textBox14.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.textBox14.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox14.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox14.Style.Font.Name = "Calibri";
            this.textBox14.Style.Font.Size = Unit.Point(8D);
            this.textBox14.Style.TextAlign = HorizontalAlign.Center;
            this.textBox14.StyleName = "Caption";
            this.textBox14.Value = "API entrance hole";
            // 
            // textBox8
            // 
            this.textBox8.CanGrow = true;
            this.textBox8.Location = new PointU(Unit.Inch(5.312373638153076D), Unit.Inch(0.0003939946473110467D));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new SizeU(Unit.Inch(0.7876265645027161D), Unit.Inch(0.566548228263855D));
            this.textBox8.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.textBox8.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox8.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox8.Style.Font.Name = "Calibri";
            this.textBox8.Style.Font.Size = Unit.Point(8D);
            this.textBox8.Style.TextAlign = HorizontalAlign.Center;
            this.textBox8.StyleName = "Caption";
            this.textBox8.Value = "API test edition";
            // 
            // textBox18
            // 
            this.textBox18.CanGrow = false;
            this.textBox18.Location = new PointU(Unit.Inch(6.10007905960083D), Unit.Inch(7.892184657976031E-05D));
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new SizeU(Unit.Inch(1.099921464920044D), Unit.Inch(0.5665482878684998D));
            this.textBox18.Style.BackgroundColor = System.Drawing.Color.FromArgb(198, 217, 241);
            this.textBox18.Style.BorderStyle.Default = BorderType.Dashed;
            this.textBox18.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox18.Style.Font.Name = "Calibri";
            this.textBox18.Style.Font.Size = Unit.Point(8D);
            this.textBox18.Style.TextAlign = HorizontalAlign.Center;
            this.textBox18.StyleName = "Caption";
            this.textBox18.Value = "Penetration model";
            // 
            // GunSystemDataSource
            // 
            this.GunSystemDataSource.Name = "GunSystemDataSource";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Unit.Inch(0.20000000298023224D);
            this.reportHeader.Items.AddRange(new ReportItemBase[] {
                this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(0D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(7.099960803985596D), Unit.Inch(0.20000000298023224D));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Gun systems:";
            // 
            // detail
            // 
            this.detail.Height = Unit.Inch(0.2000393271446228D);
            this.detail.Items.AddRange(new ReportItemBase[] {
                this.perfNumberDataTextBox,
                this.phasingAngleDataTextBox,
                this.shotDensityDataTextBox,
                this.gunPositionDataTextBox,
                this.standOffDataTextBox,
                this.totalPenAverageDataTextBox,
                this.formPenAverageDataTextBox,
                this.formDiaAverageDataTextBox});
            this.detail.Name = "detail";
            // 
            // perfNumberDataTextBox
            // 
            this.perfNumberDataTextBox.CanGrow = false;
            this.perfNumberDataTextBox.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(3.933376865461469E-05D));
            this.perfNumberDataTextBox.Name = "perfNumberDataTextBox";
            this.perfNumberDataTextBox.Size = new SizeU(Unit.Inch(0.6166273355484009D), Unit.Inch(0.20000000298023224D));
            this.perfNumberDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.perfNumberDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.perfNumberDataTextBox.Style.Font.Name = "Calibri";
            this.perfNumberDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.perfNumberDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.perfNumberDataTextBox.StyleName = "Data";
            this.perfNumberDataTextBox.Value = "='#' + Fields.CaseNumber";
            // 
            // phasingAngleDataTextBox
            // 
            this.phasingAngleDataTextBox.CanGrow = false;
            this.phasingAngleDataTextBox.Location = new PointU(Unit.Inch(0.7167059779167175D), Unit.Inch(0D));
            this.phasingAngleDataTextBox.Name = "phasingAngleDataTextBox";
            this.phasingAngleDataTextBox.Size = new SizeU(Unit.Inch(2.0832152366638184D), Unit.Inch(0.20000000298023224D));
            this.phasingAngleDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.phasingAngleDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.phasingAngleDataTextBox.Style.Font.Name = "Calibri";
            this.phasingAngleDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.phasingAngleDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.phasingAngleDataTextBox.StyleName = "Data";
            this.phasingAngleDataTextBox.Value = "=Fields.GunSystem";
            // 
            // shotDensityDataTextBox
            // 
            this.shotDensityDataTextBox.CanGrow = false;
            this.shotDensityDataTextBox.Location = new PointU(Unit.Inch(2.799999952316284D), Unit.Inch(0D));
            this.shotDensityDataTextBox.Name = "shotDensityDataTextBox";
            this.shotDensityDataTextBox.Size = new SizeU(Unit.Inch(0.6000001430511475D), Unit.Inch(0.20000000298023224D));
            this.shotDensityDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.shotDensityDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.shotDensityDataTextBox.Style.Font.Name = "Calibri";
            this.shotDensityDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.shotDensityDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.shotDensityDataTextBox.StyleName = "Data";
            this.shotDensityDataTextBox.Value = "=Fields.ChargeWeight";
            // 
            // gunPositionDataTextBox
            // 
            this.gunPositionDataTextBox.CanGrow = false;
            this.gunPositionDataTextBox.Location = new PointU(Unit.Inch(3.400078773498535D), Unit.Inch(0D));
            this.gunPositionDataTextBox.Name = "gunPositionDataTextBox";
            this.gunPositionDataTextBox.Size = new SizeU(Unit.Inch(0.5000001192092896D), Unit.Inch(0.20000000298023224D));
            this.gunPositionDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.gunPositionDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.gunPositionDataTextBox.Style.Font.Name = "Calibri";
            this.gunPositionDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.gunPositionDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.gunPositionDataTextBox.StyleName = "Data";
            this.gunPositionDataTextBox.Value = "=Fields.GunOD";
            // 
            // standOffDataTextBox
            // 
            this.standOffDataTextBox.CanGrow = false;
            this.standOffDataTextBox.Location = new PointU(Unit.Inch(3.900078535079956D), Unit.Inch(0D));
            this.standOffDataTextBox.Name = "standOffDataTextBox";
            this.standOffDataTextBox.Size = new SizeU(Unit.Inch(0.7000789642333984D), Unit.Inch(0.20000000298023224D));
            this.standOffDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.standOffDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.standOffDataTextBox.Style.Font.Name = "Calibri";
            this.standOffDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.standOffDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.standOffDataTextBox.StyleName = "Data";
            this.standOffDataTextBox.Value = "=Fields.APIPen";
            // 
            // totalPenAverageDataTextBox
            // 
            this.totalPenAverageDataTextBox.CanGrow = false;
            this.totalPenAverageDataTextBox.Location = new PointU(Unit.Inch(4.600156784057617D), Unit.Inch(0D));
            this.totalPenAverageDataTextBox.Name = "totalPenAverageDataTextBox";
            this.totalPenAverageDataTextBox.Size = new SizeU(Unit.Inch(0.7119024395942688D), Unit.Inch(0.20000000298023224D));
            this.totalPenAverageDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.totalPenAverageDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.totalPenAverageDataTextBox.Style.Font.Name = "Calibri";
            this.totalPenAverageDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.totalPenAverageDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.totalPenAverageDataTextBox.StyleName = "Data";
            this.totalPenAverageDataTextBox.Value = "=Fields.APIEH";
            // 
            // formPenAverageDataTextBox
            // 
            this.formPenAverageDataTextBox.CanGrow = false;
            this.formPenAverageDataTextBox.Location = new PointU(Unit.Inch(5.312138080596924D), Unit.Inch(0D));
            this.formPenAverageDataTextBox.Name = "formPenAverageDataTextBox";
            this.formPenAverageDataTextBox.Size = new SizeU(Unit.Inch(0.787862241268158D), Unit.Inch(0.20000000298023224D));
            this.formPenAverageDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.formPenAverageDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.formPenAverageDataTextBox.Style.Font.Name = "Calibri";
            this.formPenAverageDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.formPenAverageDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.formPenAverageDataTextBox.StyleName = "Data";
            this.formPenAverageDataTextBox.Value = "=Fields.APITestEdition";
            // 
            // formDiaAverageDataTextBox
            // 
            this.formDiaAverageDataTextBox.CanGrow = false;
            this.formDiaAverageDataTextBox.Location = new PointU(Unit.Inch(6.10007905960083D), Unit.Inch(0D));
            this.formDiaAverageDataTextBox.Name = "formDiaAverageDataTextBox";
            this.formDiaAverageDataTextBox.Size = new SizeU(Unit.Inch(1.0998821258544922D), Unit.Inch(0.20000000298023224D));
            this.formDiaAverageDataTextBox.Style.BorderStyle.Default = BorderType.Dashed;
            this.formDiaAverageDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.formDiaAverageDataTextBox.Style.Font.Name = "Calibri";
            this.formDiaAverageDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.formDiaAverageDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.formDiaAverageDataTextBox.StyleName = "Data";
            this.formDiaAverageDataTextBox.Value = "=Fields.PenetrationModel";
            // 
            // GunTableReport
            // 
            this.DataSource = this.GunSystemDataSource;
            labelsGroup.GroupHeader = this.labelsGroupHeaderSection;
            labelsGroup.Name = "labelsGroup";
            this.Groups.AddRange(new Group[] {
                labelsGroup});
            this.Items.AddRange(new ReportItemBase[] {
                this.labelsGroupHeaderSection,
                this.reportHeader,
                this.detail});
            this.Name = "GunTableReport";
            this.PageSettings.Margins = new MarginsU(Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            paddingRule.Selectors.AddRange(new ISelector[] {
                new TypeSelector(typeof(TextItemBase)),
                new TypeSelector(typeof(HtmlTextBox))});
            paddingRule.Style.Padding.Left = Unit.Point(2D);
            paddingRule.Style.Padding.Right = Unit.Point(2D);
            titleRule.Selectors.AddRange(new ISelector[] {
                new StyleSelector("Title")});
            titleRule.Style.Color = System.Drawing.Color.Black;
            titleRule.Style.Font.Bold = true;
            titleRule.Style.Font.Italic = false;
            titleRule.Style.Font.Name = "Tahoma";
            titleRule.Style.Font.Size = Unit.Point(18D);
            titleRule.Style.Font.Strikeout = false;
            titleRule.Style.Font.Underline = false;
            captionRule.Selectors.AddRange(new ISelector[] {
                new StyleSelector("Caption")});
            captionRule.Style.Color = System.Drawing.Color.Black;
            captionRule.Style.Font.Name = "Tahoma";
            captionRule.Style.Font.Size = Unit.Point(10D);
            captionRule.Style.VerticalAlign = VerticalAlign.Middle;
            dataRule.Selectors.AddRange(new ISelector[] {
                new StyleSelector("Data")});
            dataRule.Style.Font.Name = "Tahoma";
            dataRule.Style.Font.Size = Unit.Point(9D);
            dataRule.Style.VerticalAlign = VerticalAlign.Middle;
            pageInfoRule.Selectors.AddRange(new ISelector[] {
                new StyleSelector("PageInfo")});
            pageInfoRule.Style.Font.Name = "Tahoma";
            pageInfoRule.Style.Font.Size = Unit.Point(8D);
            pageInfoRule.Style.VerticalAlign = VerticalAlign.Middle;
            this.StyleSheet.AddRange(new StyleRule[] {
                paddingRule,
                titleRule,
                captionRule,
                dataRule,
                pageInfoRule});
            this.Width = Unit.Inch(7.199999809265137D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
