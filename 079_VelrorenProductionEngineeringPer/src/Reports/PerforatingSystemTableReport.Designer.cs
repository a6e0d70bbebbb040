namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
    public class PerforatingSystemTableReport : Telerik.Reporting.Report
    {
        private int caseNumber;
        private PerforationAnalysisReportsViewModel reportsViewModel;
        private Telerik.Reporting.ObjectDataSource GunSystemDataSource;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        private Telerik.Reporting.TextBox AngleMeasurement;
        private Telerik.Reporting.TextBox ClearanceMeasurement;
        private Telerik.Reporting.TextBox TotalPenetrationMeasurement;
        private Telerik.Reporting.TextBox FormationPenetrationMeasurement;
        private Telerik.Reporting.TextBox FormationPenetrationDiameterMeasurement;
        private Telerik.Reporting.TextBox CasingEHDiameterMeasurement;
        private Telerik.Reporting.TextBox PerfTunnelAreaMeasurement;
        private Telerik.Reporting.TextBox PerfTunnelVolumeMeasurement;
        private Telerik.Reporting.TextBox AngleUnits;
        private Telerik.Reporting.TextBox ClearanceUnits;
        private Telerik.Reporting.TextBox FormationPenetrationUnits;
        private Telerik.Reporting.TextBox TotalPenetrationUnits;
        private Telerik.Reporting.TextBox FormationPenetrationDiameterUnits;
        private Telerik.Reporting.TextBox CasingEHDiameterUnits;
        private Telerik.Reporting.TextBox PerfTunnelAreaUnits;
        private Telerik.Reporting.TextBox PerfTunnelVolumeUnits;
        private Telerik.Reporting.TextBox PerfTunnelVolumeData;
        private Telerik.Reporting.TextBox PerfTunnelAreaData;
        private Telerik.Reporting.TextBox CasingEHDiameterData;
        private Telerik.Reporting.TextBox FormationPenetrationDiameterData;
        private Telerik.Reporting.TextBox FormationPenetrationData;
        private Telerik.Reporting.TextBox AngleData;
        private Telerik.Reporting.TextBox ClearanceData;
        private Telerik.Reporting.TextBox TotalPenetrationData;
        private Telerik.Reporting.TextBox AverageClearanceData;
        private Telerik.Reporting.TextBox AveragePerfTunnelAreaData;
        private Telerik.Reporting.TextBox AverageTotalPenetrationData;
        private Telerik.Reporting.TextBox AverageFormationPenetrationData;
        private Telerik.Reporting.TextBox AverageMeasurement;
        private Telerik.Reporting.TextBox AverageFormationPenetrationDiameterData;
        private Telerik.Reporting.TextBox AverageCasingEHDiameterData;
        private Telerik.Reporting.TextBox AveragePerfTunnelVolumeData;
        private Telerik.Reporting.GroupFooterSection groupFooterSection;
        private Telerik.Reporting.ReportFooterSection reportFooterSection1;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox1;

        public PerforatingSystemTableReport(PerforationAnalysisReportsViewModel reportsViewModel, int caseNumber)
        {
            this.reportsViewModel = reportsViewModel;
            this.InitializeComponent();
            this.caseNumber = caseNumber;
            this.ItemDataBinding += this.report_ItemDataBinding;
        }

        private void report_ItemDataBinding(object sender, System.EventArgs e)
        {
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            report.DataSource = this.reportsViewModel.PerforatingSystemDetailRecord[this.caseNumber - 1];
        }

        private void InitializeComponent()
        {
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule6 = new Telerik.Reporting.Drawing.StyleRule();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.AngleMeasurement = new Telerik.Reporting.TextBox();
            this.ClearanceMeasurement = new Telerik.Reporting.TextBox();
            this.TotalPenetrationMeasurement = new Telerik.Reporting.TextBox();
            this.FormationPenetrationMeasurement = new Telerik.Reporting.TextBox();
            this.FormationPenetrationDiameterMeasurement = new Telerik.Reporting.TextBox();
            this.CasingEHDiameterMeasurement = new Telerik.Reporting.TextBox();
            this.PerfTunnelAreaMeasurement = new Telerik.Reporting.TextBox();
            this.PerfTunnelVolumeMeasurement = new Telerik.Reporting.TextBox();
            this.AngleUnits = new Telerik.Reporting.TextBox();
            this.ClearanceUnits = new Telerik.Reporting.TextBox();
            this.FormationPenetrationUnits = new Telerik.Reporting.TextBox();
            this.TotalPenetrationUnits = new Telerik.Reporting.TextBox();
            this.FormationPenetrationDiameterUnits = new Telerik.Reporting.TextBox();
            this.CasingEHDiameterUnits = new Telerik.Reporting.TextBox();
            this.PerfTunnelAreaUnits = new Telerik.Reporting.TextBox();
            this.PerfTunnelVolumeUnits = new Telerik.Reporting.TextBox();
            this.groupFooterSection = new Telerik.Reporting.GroupFooterSection();
            this.AverageFormationPenetrationDiameterData = new Telerik.Reporting.TextBox();
            this.AverageFormationPenetrationData = new Telerik.Reporting.TextBox();
            this.AverageCasingEHDiameterData = new Telerik.Reporting.TextBox();
            this.AveragePerfTunnelAreaData = new Telerik.Reporting.TextBox();
            this.AverageMeasurement = new Telerik.Reporting.TextBox();
            this.AverageTotalPenetrationData = new Telerik.Reporting.TextBox();
            this.AveragePerfTunnelVolumeData = new Telerik.Reporting.TextBox();
            this.AverageClearanceData = new Telerik.Reporting.TextBox();
            this.FormationPenetrationData = new Telerik.Reporting.TextBox();
            this.PerfTunnelAreaData = new Telerik.Reporting.TextBox();
            this.CasingEHDiameterData = new Telerik.Reporting.TextBox();
            this.FormationPenetrationDiameterData = new Telerik.Reporting.TextBox();
            this.PerfTunnelVolumeData = new Telerik.Reporting.TextBox();
            this.AngleData = new Telerik.Reporting.TextBox();
            this.ClearanceData = new Telerik.Reporting.TextBox();
            this.TotalPenetrationData = new Telerik.Reporting.TextBox();
            this.GunSystemDataSource = new Telerik.Reporting.ObjectDataSource();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportFooterSection1 = new Telerik.Reporting.ReportFooterSection();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();

            this.labelsGroupHeaderSection.Height = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(0.5540882349014282)));
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.AngleMeasurement,
            this.ClearanceMeasurement,
            this.TotalPenetrationMeasurement,
            this.FormationPenetrationMeasurement,
            this.FormationPenetrationDiameterMeasurement,
            this.CasingEHDiameterMeasurement,
            this.PerfTunnelAreaMeasurement,
            this.PerfTunnelVolumeMeasurement,
            this.AngleUnits,
            this.ClearanceUnits,
            this.FormationPenetrationUnits,
            this.TotalPenetrationUnits,
            this.FormationPenetrationDiameterUnits,
            this.CasingEHDiameterUnits,
            this.PerfTunnelAreaUnits,
            this.PerfTunnelVolumeUnits});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;

            this.AngleMeasurement.CanGrow = true;
            this.AngleMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.AngleMeasurement.Name = "AngleMeasurement";
            this.AngleMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.AngleMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.AngleMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleMeasurement.Style.Font.Bold = false;
            this.AngleMeasurement.Style.Font.Name = "Calibri";
            this.AngleMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AngleMeasurement.StyleName = "Caption";
            this.AngleMeasurement.Value = "Angle";

            this.ClearanceMeasurement.CanGrow = true;
            this.ClearanceMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6999999284744263), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.ClearanceMeasurement.Name = "ClearanceMeasurement";
            this.ClearanceMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.ClearanceMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ClearanceMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ClearanceMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ClearanceMeasurement.Style.Font.Bold = false;
            this.ClearanceMeasurement.Style.Font.Name = "Calibri";
            this.ClearanceMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ClearanceMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.ClearanceMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ClearanceMeasurement.StyleName = "Caption";
            this.ClearanceMeasurement.Value = "Stand-off";

            this.TotalPenetrationMeasurement.CanGrow = true;
            this.TotalPenetrationMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.TotalPenetrationMeasurement.Name = "TotalPenetrationMeasurement";
            this.TotalPenetrationMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000001668930054), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.TotalPenetrationMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.TotalPenetrationMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TotalPenetrationMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TotalPenetrationMeasurement.Style.Font.Bold = false;
            this.TotalPenetrationMeasurement.Style.Font.Name = "Calibri";
            this.TotalPenetrationMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TotalPenetrationMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.TotalPenetrationMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TotalPenetrationMeasurement.StyleName = "Caption";
            this.TotalPenetrationMeasurement.Value = "Total pen.";

            this.FormationPenetrationMeasurement.CanGrow = true;
            this.FormationPenetrationMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.200000047683716), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.FormationPenetrationMeasurement.Name = "FormationPenetrationMeasurement";
            this.FormationPenetrationMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999999761581421), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.FormationPenetrationMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FormationPenetrationMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationMeasurement.Style.Font.Bold = false;
            this.FormationPenetrationMeasurement.Style.Font.Name = "Calibri";
            this.FormationPenetrationMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationMeasurement.StyleName = "Caption";
            this.FormationPenetrationMeasurement.Value = "Formation pen.";

            this.FormationPenetrationDiameterMeasurement.CanGrow = true;
            this.FormationPenetrationDiameterMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.FormationPenetrationDiameterMeasurement.Name = "FormationPenetrationDiameterMeasurement";
            this.FormationPenetrationDiameterMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.FormationPenetrationDiameterMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FormationPenetrationDiameterMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationDiameterMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationDiameterMeasurement.Style.Font.Bold = false;
            this.FormationPenetrationDiameterMeasurement.Style.Font.Name = "Calibri";
            this.FormationPenetrationDiameterMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationDiameterMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationDiameterMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationDiameterMeasurement.StyleName = "Caption";
            this.FormationPenetrationDiameterMeasurement.Value = "Formation diameter";

            this.CasingEHDiameterMeasurement.CanGrow = true;
            this.CasingEHDiameterMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.200000286102295), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.CasingEHDiameterMeasurement.Name = "CasingEHDiameterMeasurement";
            this.CasingEHDiameterMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999995946884155), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.CasingEHDiameterMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CasingEHDiameterMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CasingEHDiameterMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CasingEHDiameterMeasurement.Style.Font.Bold = false;
            this.CasingEHDiameterMeasurement.Style.Font.Name = "Calibri";
            this.CasingEHDiameterMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CasingEHDiameterMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.CasingEHDiameterMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CasingEHDiameterMeasurement.StyleName = "Caption";
            this.CasingEHDiameterMeasurement.Value = "Csg EH diameter**";

            this.PerfTunnelAreaMeasurement.CanGrow = true;
            this.PerfTunnelAreaMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.0D), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.PerfTunnelAreaMeasurement.Name = "PerfTunnelAreaMeasurement";
            this.PerfTunnelAreaMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000000715255737), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.PerfTunnelAreaMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerfTunnelAreaMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelAreaMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelAreaMeasurement.Style.Font.Bold = false;
            this.PerfTunnelAreaMeasurement.Style.Font.Name = "Calibri";
            this.PerfTunnelAreaMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelAreaMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelAreaMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelAreaMeasurement.StyleName = "Caption";
            this.PerfTunnelAreaMeasurement.Value = "Perf tunnel\r\n area";

            this.PerfTunnelVolumeMeasurement.CanGrow = true;
            this.PerfTunnelVolumeMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.800078868865967), Telerik.Reporting.Drawing.Unit.Inch(0.0));
            this.PerfTunnelVolumeMeasurement.Name = "PerfTunnelVolumeMeasurement";
            this.PerfTunnelVolumeMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999995350837708), Telerik.Reporting.Drawing.Unit.Inch(0.35408785939216614));
            this.PerfTunnelVolumeMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerfTunnelVolumeMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelVolumeMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelVolumeMeasurement.Style.Font.Bold = false;
            this.PerfTunnelVolumeMeasurement.Style.Font.Name = "Calibri";
            this.PerfTunnelVolumeMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelVolumeMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelVolumeMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelVolumeMeasurement.StyleName = "Caption";
            this.PerfTunnelVolumeMeasurement.TextWrap = true;
            this.PerfTunnelVolumeMeasurement.Value = "Perf tunnel volume";

            this.AngleUnits.CanGrow = true;
            this.AngleUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.AngleUnits.Name = "AngleUnits";
            this.AngleUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.AngleUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.AngleUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleUnits.Style.Font.Name = "Calibri";
            this.AngleUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AngleUnits.StyleName = "Caption";
            this.AngleUnits.Value = "=Fields.AngleUnits";

            this.ClearanceUnits.CanGrow = true;
            this.ClearanceUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6999999284744263), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.ClearanceUnits.Name = "ClearanceUnits";
            this.ClearanceUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999999523162842), Telerik.Reporting.Drawing.Unit.Inch(0.19984276592731476));
            this.ClearanceUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ClearanceUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ClearanceUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ClearanceUnits.Style.Font.Name = "Calibri";
            this.ClearanceUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ClearanceUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.ClearanceUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ClearanceUnits.StyleName = "Caption";
            this.ClearanceUnits.Value = "=Fields.ClearanceUnits";

            this.FormationPenetrationUnits.CanGrow = true;
            this.FormationPenetrationUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.FormationPenetrationUnits.Name = "FormationPenetrationUnits";
            this.FormationPenetrationUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000001668930054), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.FormationPenetrationUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.FormationPenetrationUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationUnits.Style.Font.Name = "Calibri";
            this.FormationPenetrationUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationUnits.StyleName = "Caption";
            this.FormationPenetrationUnits.Value = "=Fields.TotalPenetrationUnits";

            this.TotalPenetrationUnits.CanGrow = true;
            this.TotalPenetrationUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.200000047683716), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.TotalPenetrationUnits.Name = "TotalPenetrationUnits";
            this.TotalPenetrationUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000000357627869), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.TotalPenetrationUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.TotalPenetrationUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TotalPenetrationUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TotalPenetrationUnits.Style.Font.Name = "Calibri";
            this.TotalPenetrationUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TotalPenetrationUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.TotalPenetrationUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TotalPenetrationUnits.StyleName = "Caption";
            this.TotalPenetrationUnits.Value = "=Fields.FormationPenetrationUnits";

            this.FormationPenetrationDiameterUnits.CanGrow = true;
            this.FormationPenetrationDiameterUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.FormationPenetrationDiameterUnits.Name = "FormationPenetrationDiameterUnits";
            this.FormationPenetrationDiameterUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.FormationPenetrationDiameterUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.FormationPenetrationDiameterUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationDiameterUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationDiameterUnits.Style.Font.Name = "Calibri";
            this.FormationPenetrationDiameterUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationDiameterUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationDiameterUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationDiameterUnits.StyleName = "Caption";
            this.FormationPenetrationDiameterUnits.Value = "=Fields.FormationPenetrationDiameterUnits";

            this.CasingEHDiameterUnits.CanGrow = true;
            this.CasingEHDiameterUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.200000286102295), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.CasingEHDiameterUnits.Name = "CasingEHDiameterUnits";
            this.CasingEHDiameterUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999995946884155), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.CasingEHDiameterUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.CasingEHDiameterUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CasingEHDiameterUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CasingEHDiameterUnits.Style.Font.Name = "Calibri";
            this.CasingEHDiameterUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CasingEHDiameterUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.CasingEHDiameterUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CasingEHDiameterUnits.StyleName = "Caption";
            this.CasingEHDiameterUnits.Value = "=Fields.CasingEHDiameterUnits";

            this.PerfTunnelAreaUnits.CanGrow = true;
            this.PerfTunnelAreaUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.0D), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.PerfTunnelAreaUnits.Name = "PerfTunnelAreaUnits";
            this.PerfTunnelAreaUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000000715255737), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.PerfTunnelAreaUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.PerfTunnelAreaUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelAreaUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelAreaUnits.Style.Font.Name = "Calibri";
            this.PerfTunnelAreaUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelAreaUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelAreaUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelAreaUnits.StyleName = "Caption";
            this.PerfTunnelAreaUnits.Value = "=Fields.PerfTunnelAreaUnits";

            this.PerfTunnelVolumeUnits.CanGrow = true;
            this.PerfTunnelVolumeUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.800078868865967), Telerik.Reporting.Drawing.Unit.Inch(0.3541666567325592));
            this.PerfTunnelVolumeUnits.Name = "PerfTunnelVolumeUnits";
            this.PerfTunnelVolumeUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999997735023499), Telerik.Reporting.Drawing.Unit.Inch(0.19992150366306305));
            this.PerfTunnelVolumeUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.PerfTunnelVolumeUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelVolumeUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelVolumeUnits.Style.Font.Name = "Calibri";
            this.PerfTunnelVolumeUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelVolumeUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelVolumeUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelVolumeUnits.StyleName = "Caption";
            this.PerfTunnelVolumeUnits.Value = "=Fields.PerfTunnelVolumeUnits";

            this.groupFooterSection.Height = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(0.1999998688697815)));
            this.groupFooterSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.AverageFormationPenetrationDiameterData,
            this.AverageFormationPenetrationData,
            this.AverageCasingEHDiameterData,
            this.AveragePerfTunnelAreaData,
            this.AverageMeasurement,
            this.AverageTotalPenetrationData,
            this.AveragePerfTunnelVolumeData,
            this.AverageClearanceData});
            this.groupFooterSection.Name = "groupFooterSection";

            this.AverageFormationPenetrationDiameterData.CanGrow = true;
            this.AverageFormationPenetrationDiameterData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageFormationPenetrationDiameterData.Name = "AverageFormationPenetrationDiameterData";
            this.AverageFormationPenetrationDiameterData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AverageFormationPenetrationDiameterData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageFormationPenetrationDiameterData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationDiameterData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationDiameterData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationDiameterData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationDiameterData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageFormationPenetrationDiameterData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageFormationPenetrationDiameterData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageFormationPenetrationDiameterData.Style.Font.Name = "Calibri";
            this.AverageFormationPenetrationDiameterData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageFormationPenetrationDiameterData.Style.Font.Strikeout = false;
            this.AverageFormationPenetrationDiameterData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageFormationPenetrationDiameterData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageFormationPenetrationDiameterData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageFormationPenetrationDiameterData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageFormationPenetrationDiameterData.StyleName = "Caption";
            this.AverageFormationPenetrationDiameterData.Value = "=Fields.AverageFormationPenetrationDiameter";

            this.AverageFormationPenetrationData.CanGrow = true;
            this.AverageFormationPenetrationData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.200000047683716), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageFormationPenetrationData.Name = "AverageFormationPenetrationData";
            this.AverageFormationPenetrationData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000002145767212), Telerik.Reporting.Drawing.Unit.Inch(0.19992119073867798));
            this.AverageFormationPenetrationData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageFormationPenetrationData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageFormationPenetrationData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageFormationPenetrationData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageFormationPenetrationData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageFormationPenetrationData.Style.Font.Name = "Calibri";
            this.AverageFormationPenetrationData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageFormationPenetrationData.Style.Font.Strikeout = false;
            this.AverageFormationPenetrationData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageFormationPenetrationData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageFormationPenetrationData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageFormationPenetrationData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageFormationPenetrationData.StyleName = "Caption";
            this.AverageFormationPenetrationData.Value = "=Fields.AverageFormationPenetration";

            this.AverageCasingEHDiameterData.CanGrow = true;
            this.AverageCasingEHDiameterData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.200001239776611), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageCasingEHDiameterData.Name = "AverageCasingEHDiameterData";
            this.AverageCasingEHDiameterData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999988794326782), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AverageCasingEHDiameterData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageCasingEHDiameterData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageCasingEHDiameterData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageCasingEHDiameterData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageCasingEHDiameterData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageCasingEHDiameterData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageCasingEHDiameterData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageCasingEHDiameterData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageCasingEHDiameterData.Style.Font.Name = "Calibri";
            this.AverageCasingEHDiameterData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageCasingEHDiameterData.Style.Font.Strikeout = false;
            this.AverageCasingEHDiameterData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageCasingEHDiameterData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageCasingEHDiameterData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageCasingEHDiameterData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageCasingEHDiameterData.StyleName = "Caption";
            this.AverageCasingEHDiameterData.Value = "=Fields.AverageCasingEHDiameter";

            this.AveragePerfTunnelAreaData.CanGrow = true;
            this.AveragePerfTunnelAreaData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.0D), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AveragePerfTunnelAreaData.Name = "AveragePerfTunnelAreaData";
            this.AveragePerfTunnelAreaData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000003099441528), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AveragePerfTunnelAreaData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AveragePerfTunnelAreaData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelAreaData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelAreaData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelAreaData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelAreaData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AveragePerfTunnelAreaData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AveragePerfTunnelAreaData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AveragePerfTunnelAreaData.Style.Font.Name = "Calibri";
            this.AveragePerfTunnelAreaData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AveragePerfTunnelAreaData.Style.Font.Strikeout = false;
            this.AveragePerfTunnelAreaData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AveragePerfTunnelAreaData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AveragePerfTunnelAreaData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AveragePerfTunnelAreaData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AveragePerfTunnelAreaData.StyleName = "Caption";
            this.AveragePerfTunnelAreaData.Value = "=Fields.AveragePerfTunnelArea";

            this.AverageMeasurement.CanGrow = true;
            this.AverageMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageMeasurement.Name = "AverageMeasurement";
            this.AverageMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AverageMeasurement.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageMeasurement.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageMeasurement.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageMeasurement.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageMeasurement.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageMeasurement.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageMeasurement.Style.BorderWidth.Left = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageMeasurement.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageMeasurement.Style.Font.Name = "Calibri";
            this.AverageMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageMeasurement.Style.Font.Strikeout = false;
            this.AverageMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageMeasurement.StyleName = "Caption";
            this.AverageMeasurement.Value = "Average";

            this.AverageTotalPenetrationData.CanGrow = true;
            this.AverageTotalPenetrationData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.5D), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageTotalPenetrationData.Name = "AverageTotalPenetrationData";
            this.AverageTotalPenetrationData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000001668930054), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AverageTotalPenetrationData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageTotalPenetrationData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageTotalPenetrationData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageTotalPenetrationData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageTotalPenetrationData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageTotalPenetrationData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageTotalPenetrationData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageTotalPenetrationData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageTotalPenetrationData.Style.Font.Name = "Calibri";
            this.AverageTotalPenetrationData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageTotalPenetrationData.Style.Font.Strikeout = false;
            this.AverageTotalPenetrationData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageTotalPenetrationData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageTotalPenetrationData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageTotalPenetrationData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageTotalPenetrationData.StyleName = "Caption";
            this.AverageTotalPenetrationData.Value = "=Fields.AverageTotalPenetration";

            this.AveragePerfTunnelVolumeData.CanGrow = true;
            this.AveragePerfTunnelVolumeData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.80007791519165), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AveragePerfTunnelVolumeData.Name = "AveragePerfTunnelVolumeData";
            this.AveragePerfTunnelVolumeData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000003695487976), Telerik.Reporting.Drawing.Unit.Inch(0.1999211609363556));
            this.AveragePerfTunnelVolumeData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AveragePerfTunnelVolumeData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelVolumeData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelVolumeData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelVolumeData.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelVolumeData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AveragePerfTunnelVolumeData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AveragePerfTunnelVolumeData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AveragePerfTunnelVolumeData.Style.BorderWidth.Right = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AveragePerfTunnelVolumeData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AveragePerfTunnelVolumeData.Style.Font.Name = "Calibri";
            this.AveragePerfTunnelVolumeData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AveragePerfTunnelVolumeData.Style.Font.Strikeout = false;
            this.AveragePerfTunnelVolumeData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AveragePerfTunnelVolumeData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AveragePerfTunnelVolumeData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AveragePerfTunnelVolumeData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AveragePerfTunnelVolumeData.StyleName = "Caption";
            this.AveragePerfTunnelVolumeData.Value = "=Fields.AveragePerfTunnelVolume";

            this.AverageClearanceData.CanGrow = true;
            this.AverageClearanceData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6999999284744263), Telerik.Reporting.Drawing.Unit.Inch(7.867813110351562E-05));
            this.AverageClearanceData.Name = "AverageClearanceData";
            this.AverageClearanceData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000000715255737), Telerik.Reporting.Drawing.Unit.Inch(0.19992117583751678));
            this.AverageClearanceData.Style.BackgroundColor = System.Drawing.Color.Transparent;
            this.AverageClearanceData.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageClearanceData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.AverageClearanceData.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageClearanceData.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AverageClearanceData.Style.BorderWidth.Bottom = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageClearanceData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AverageClearanceData.Style.BorderWidth.Top = Telerik.Reporting.Drawing.Unit.Point(1.5D);
            this.AverageClearanceData.Style.Font.Name = "Calibri";
            this.AverageClearanceData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AverageClearanceData.Style.Font.Strikeout = false;
            this.AverageClearanceData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AverageClearanceData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageClearanceData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AverageClearanceData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageClearanceData.StyleName = "Caption";
            this.AverageClearanceData.Value = "=Fields.AverageClearance";

            this.FormationPenetrationData.CanGrow = false;
            this.FormationPenetrationData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.1999998092651367), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.FormationPenetrationData.Name = "FormationPenetrationData";
            this.FormationPenetrationData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.900000274181366), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.FormationPenetrationData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationData.Style.Font.Name = "Calibri";
            this.FormationPenetrationData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationData.StyleName = "Data";
            this.FormationPenetrationData.Value = "=Fields.FormationPenetration";

            this.PerfTunnelAreaData.CanGrow = false;
            this.PerfTunnelAreaData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.0D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.PerfTunnelAreaData.Name = "PerfTunnelAreaData";
            this.PerfTunnelAreaData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000000715255737), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.PerfTunnelAreaData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelAreaData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelAreaData.Style.Font.Name = "Calibri";
            this.PerfTunnelAreaData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelAreaData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelAreaData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelAreaData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelAreaData.StyleName = "Data";
            this.PerfTunnelAreaData.Value = "=Fields.PerfTunnelArea";

            this.CasingEHDiameterData.CanGrow = false;
            this.CasingEHDiameterData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.200000286102295), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.CasingEHDiameterData.Name = "CasingEHDiameterData";
            this.CasingEHDiameterData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7999995946884155), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.CasingEHDiameterData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CasingEHDiameterData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CasingEHDiameterData.Style.Font.Name = "Calibri";
            this.CasingEHDiameterData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CasingEHDiameterData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.CasingEHDiameterData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CasingEHDiameterData.StyleName = "Data";
            this.CasingEHDiameterData.Value = "=Fields.LastCasingEHDiameter";

            this.FormationPenetrationDiameterData.CanGrow = false;
            this.FormationPenetrationDiameterData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.1000001430511475), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.FormationPenetrationDiameterData.Name = "FormationPenetrationDiameterData";
            this.FormationPenetrationDiameterData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0999999046325684), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.FormationPenetrationDiameterData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FormationPenetrationDiameterData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FormationPenetrationDiameterData.Style.Font.Name = "Calibri";
            this.FormationPenetrationDiameterData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FormationPenetrationDiameterData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.FormationPenetrationDiameterData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.FormationPenetrationDiameterData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FormationPenetrationDiameterData.StyleName = "Data";
            this.FormationPenetrationDiameterData.Value = "=Fields.FormationPenetrationDiameter";

            this.PerfTunnelVolumeData.CanGrow = false;
            this.PerfTunnelVolumeData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.80007791519165), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.PerfTunnelVolumeData.Name = "PerfTunnelVolumeData";
            this.PerfTunnelVolumeData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.PerfTunnelVolumeData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerfTunnelVolumeData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerfTunnelVolumeData.Style.Font.Name = "Calibri";
            this.PerfTunnelVolumeData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerfTunnelVolumeData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.PerfTunnelVolumeData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.PerfTunnelVolumeData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerfTunnelVolumeData.StyleName = "Data";
            this.PerfTunnelVolumeData.Value = "=Fields.PerfTunnelVolume";

            this.AngleData.CanGrow = false;
            this.AngleData.CanShrink = false;
            this.AngleData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.AngleData.Name = "AngleData";
            this.AngleData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.AngleData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleData.Style.Font.Name = "Calibri";
            this.AngleData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AngleData.StyleName = "Data";
            this.AngleData.Value = "= Fields.Angle";

            this.ClearanceData.CanGrow = false;
            this.ClearanceData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6999996304512024), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.ClearanceData.Name = "ClearanceData";
            this.ClearanceData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8000003695487976), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.ClearanceData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ClearanceData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ClearanceData.Style.Font.Name = "Calibri";
            this.ClearanceData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ClearanceData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.ClearanceData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.ClearanceData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ClearanceData.StyleName = "Data";
            this.ClearanceData.Value = "=Fields.Clearance";

            this.TotalPenetrationData.CanGrow = false;
            this.TotalPenetrationData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.4999996423721313), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05));
            this.TotalPenetrationData.Name = "TotalPenetrationData";
            this.TotalPenetrationData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000005841255188), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.TotalPenetrationData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TotalPenetrationData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TotalPenetrationData.Style.Font.Name = "Calibri";
            this.TotalPenetrationData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TotalPenetrationData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.TotalPenetrationData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.TotalPenetrationData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TotalPenetrationData.StyleName = "Data";
            this.TotalPenetrationData.Value = "=Fields.TotalPenetration";

            this.GunSystemDataSource.Name = "GunSystemDataSource";

            this.reportHeader.Height = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(0.20003938674926758)));
            this.reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";

            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11256980895996094), Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.987429618835449), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Perforation system results:";

            this.detail.Height = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(0.19996106624603271)));
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.PerfTunnelVolumeData,
            this.PerfTunnelAreaData,
            this.CasingEHDiameterData,
            this.FormationPenetrationDiameterData,
            this.FormationPenetrationData,
            this.AngleData,
            this.ClearanceData,
            this.TotalPenetrationData});
            this.detail.Name = "detail";

            this.reportFooterSection1.Height = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(0.3759114444255829)));
            this.reportFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox3,
            this.textBox1});
            this.reportFooterSection1.Name = "reportFooterSection1";

            this.textBox3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612), Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612));
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.449999809265137), Telerik.Reporting.Drawing.Unit.Inch(0.1458326131105423));
            this.textBox3.Style.Color = System.Drawing.Color.Black;
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.Font.Name = "Calibri";
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox3.Style.Font.Underline = false;
            this.textBox3.StyleName = "Title";
            this.textBox3.Value = "** Referenced to the outermost casing.";

            this.textBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09813626855611801), Telerik.Reporting.Drawing.Unit.Inch(0.24591143429279327));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.449999809265137), Telerik.Reporting.Drawing.Unit.Inch(0.12999999523162842));
            this.textBox1.Style.Color = System.Drawing.Color.Black;
            this.textBox1.Style.Font.Bold = false;
            this.textBox1.Style.Font.Name = "Calibri";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox1.Style.Font.Underline = false;
            this.textBox1.StyleName = "Title";
            this.textBox1.Value = "\"Average\" indicates the parameter value is calculated as an average for all phase" +
    " angles.";
            this.DataSource = this.GunSystemDataSource;
            Telerik.Reporting.Group group1 = new Telerik.Reporting.Group();
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            Telerik.Reporting.Group group2 = new Telerik.Reporting.Group();
            group2.GroupFooter = this.groupFooterSection;
            group2.Name = "group";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1,
            group2});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.groupFooterSection,
            this.reportHeader,
            this.detail,
            this.reportFooterSection1});
            this.Name = "GunTableReport";
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1.0D), Telerik.Reporting.Drawing.Unit.Inch(1.0D), Telerik.Reporting.Drawing.Unit.Inch(1.0D), Telerik.Reporting.Drawing.Unit.Inch(1.0D));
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
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Data")});
            styleRule5.Style.Font.Name = "Tahoma";
            styleRule5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            styleRule6.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("PageInfo")});
            styleRule6.Style.Font.Name = "Tahoma";
            styleRule6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            styleRule6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule5,
            styleRule6});
            this.Width = ((Telerik.Reporting.Drawing.Unit)(Telerik.Reporting.Drawing.Unit.Inch(7.100000381469727)));
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
