/*
 * Renders one case's entrance hole results as a table with an angle column and up to six casing
 * columns. The constructor stores the view model and case number, builds the layout and subscribes
 * to item data binding. When the report binds, the handler swaps in that case's detail record as
 * the data source. It then hides and narrows the casing columns so the layout matches the casing
 * count in that record. Both steps read the same two fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Velroren.Production.Engineering.PerforationAnalysis;
using System.Diagnostics.CodeAnalysis;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    [ExcludeFromCodeCoverage] // UI.
    public class EntranceHoleReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// One-based case number, read as index caseNumber - 1 into PerforatingSystemDetailRecord,
        /// so case 1 reads element 0.
        /// </summary>
        private int caseNumber;
        private PerforationAnalysisReportsViewModel _reportsViewModel; 

        private Telerik.Reporting.ObjectDataSource GunSystemDataSource;
        public EntranceHoleReport(PerforationAnalysisReportsViewModel reportsViewModel, int caseNumber)
        {
            this._reportsViewModel = reportsViewModel;
            this.InitializeComponent();
            this.caseNumber = caseNumber;
            // The handler runs at binding time rather than in the constructor, so data source and
            // layout are settled per binding from the current view model contents.
            this.ItemDataBinding += this.report_ItemDataBinding;
        }

        private void report_ItemDataBinding(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Report processor = (Telerik.Reporting.Processing.Report)sender;
            // This replaces the empty GunSystemDataSource set in InitializeComponent. The case's
            // record is a sequence whose items fill the detail rows.
            processor.DataSource = this._reportsViewModel.PerforatingSystemDetailRecord[this.caseNumber - 1];
            // Resizing follows the data source swap, so the layout and the bound rows come from
            // the same record.
            this.SetVisibilityAndSize(); 
        }

        private void SetVisibilityAndSize()
        {
            // The casing count comes from the first item only. An empty record makes First throw
            // InvalidOperationException.
            int NumCasings = this._reportsViewModel.PerforatingSystemDetailRecord[this.caseNumber - 1].First().NumCasings;
            // The spanning header and units boxes are 0.9 inch per casing. For example, 3 casings
            // give 2.7 inches; the designer width of 5.4 matches six casings.
            this.CasingEHDiameterArea.Width = Telerik.Reporting.Drawing.Unit.Inch(0.9) * NumCasings;
            this.CasingEHDiameterUnit.Width = Telerik.Reporting.Drawing.Unit.Inch(0.9) * NumCasings;
            // Maps each casing number to its header and value boxes, which share an x position in
            // 0.9 inch steps.
            var casingHeaderValues = new Dictionary<int, List<Telerik.Reporting.TextBox>>
            {
                {1, new List<Telerik.Reporting.TextBox> {this.Casing1Header, this.Casing1Value}},
                {2, new List<Telerik.Reporting.TextBox> {this.Casing2Header, this.Casing2Value}},
                {3, new List<Telerik.Reporting.TextBox> {this.Casing3Header, this.Casing3Value}},
                {4, new List<Telerik.Reporting.TextBox> {this.Casing4Header, this.Casing4Value}},
                {5, new List<Telerik.Reporting.TextBox> {this.Casing5Header, this.Casing5Value}},
                {6, new List<Telerik.Reporting.TextBox> {this.Casing6Header, this.Casing6Value}}
            };
            foreach (var casingHeaderValue in casingHeaderValues)
            {
                // Casing numbers above the count are hidden; with a count of 4, columns 5 and 6
                // are hidden. This method never sets Visible back to true.
                if (casingHeaderValue.Key > this._reportsViewModel.PerforatingSystemDetailRecord[this.caseNumber - 1].First().NumCasings)
                {
                    foreach (var casingHeaderValueItem in casingHeaderValue.Value)
                    {
                        casingHeaderValueItem.Visible = false; 
                    }
                }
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
            Telerik.Reporting.Group group2 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.AngleMeasurement = new Telerik.Reporting.TextBox();
            this.Casing1Header = new Telerik.Reporting.TextBox();
            this.AngleUnits = new Telerik.Reporting.TextBox();
            this.CasingEHDiameterUnit = new Telerik.Reporting.TextBox();
            this.Casing2Header = new Telerik.Reporting.TextBox();
            this.Casing3Header = new Telerik.Reporting.TextBox();
            this.Casing4Header = new Telerik.Reporting.TextBox();
            this.Casing5Header = new Telerik.Reporting.TextBox();
            this.Casing6Header = new Telerik.Reporting.TextBox();
            this.CasingEHDiameterArea = new Telerik.Reporting.TextBox();
            this.GunSystemDataSource = new Telerik.Reporting.ObjectDataSource();
            this.Casing1Value = new Telerik.Reporting.TextBox();
            this.AngleData = new Telerik.Reporting.TextBox();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.Casing3Value = new Telerik.Reporting.TextBox();
            this.Casing2Value = new Telerik.Reporting.TextBox();
            this.Casing4Value = new Telerik.Reporting.TextBox();
            this.Casing6Value = new Telerik.Reporting.TextBox();
            this.Casing5Value = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Inch(0.699999988079071D);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.AngleMeasurement,
            this.Casing1Header,
            this.AngleUnits,
            this.CasingEHDiameterUnit,
            this.Casing2Header,
            this.Casing3Header,
            this.Casing4Header,
            this.Casing5Header,
            this.Casing6Header,
            this.CasingEHDiameterArea});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // AngleMeasurement
            // 
            this.AngleMeasurement.CanGrow = true;
            this.AngleMeasurement.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.AngleMeasurement.Name = "AngleMeasurement";
            this.AngleMeasurement.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.49992135167121887D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.AngleMeasurement.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.AngleMeasurement.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleMeasurement.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleMeasurement.Style.Font.Bold = false;
            this.AngleMeasurement.Style.Font.Name = "Calibri";
            this.AngleMeasurement.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleMeasurement.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleMeasurement.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleMeasurement.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleMeasurement.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.AngleMeasurement.StyleName = "Caption";
            this.AngleMeasurement.Value = "Angle";
            // 
            // Casing1Header
            // 
            this.Casing1Header.CanGrow = true;
            this.Casing1Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing1Header.Name = "Casing1Header";
            this.Casing1Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000001549720764D), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777D));
            this.Casing1Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing1Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing1Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing1Header.Style.Font.Bold = false;
            this.Casing1Header.Style.Font.Name = "Calibri";
            this.Casing1Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing1Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing1Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing1Header.StyleName = "Caption";
            this.Casing1Header.Value = "Csg #1";
            // 
            // AngleUnits
            // 
            this.AngleUnits.CanGrow = true;
            this.AngleUnits.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672D), Telerik.Reporting.Drawing.Unit.Inch(0.5000392198562622D));
            this.AngleUnits.Name = "AngleUnits";
            this.AngleUnits.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.49992135167121887D), Telerik.Reporting.Drawing.Unit.Inch(0.1999213993549347D));
            this.AngleUnits.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.AngleUnits.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleUnits.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleUnits.Style.Font.Name = "Calibri";
            this.AngleUnits.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleUnits.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleUnits.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleUnits.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleUnits.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.AngleUnits.StyleName = "Caption";
            this.AngleUnits.Value = "=Fields.AngleUnits";
            // 
            // CasingEHDiameterUnit
            // 
            this.CasingEHDiameterUnit.CanGrow = true;
            this.CasingEHDiameterUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.5000392198562622D));
            this.CasingEHDiameterUnit.Name = "CasingEHDiameterUnit";
            this.CasingEHDiameterUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(0.1999213993549347D));
            this.CasingEHDiameterUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.CasingEHDiameterUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CasingEHDiameterUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CasingEHDiameterUnit.Style.Font.Name = "Calibri";
            this.CasingEHDiameterUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CasingEHDiameterUnit.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.CasingEHDiameterUnit.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterUnit.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.CasingEHDiameterUnit.StyleName = "Caption";
            this.CasingEHDiameterUnit.Value = "=Fields.CasingEHDiameterUnits";
            // 
            // Casing2Header
            // 
            this.Casing2Header.CanGrow = true;
            this.Casing2Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.5000791549682617D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing2Header.Name = "Casing2Header";
            this.Casing2Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999211192131042D), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777D));
            this.Casing2Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing2Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing2Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing2Header.Style.Font.Bold = false;
            this.Casing2Header.Style.Font.Name = "Calibri";
            this.Casing2Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing2Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing2Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing2Header.StyleName = "Caption";
            this.Casing2Header.Value = "Csg #2";
            // 
            // Casing3Header
            // 
            this.Casing3Header.CanGrow = true;
            this.Casing3Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.4000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing3Header.Name = "Casing3Header";
            this.Casing3Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000003337860107D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.Casing3Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing3Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing3Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing3Header.Style.Font.Bold = false;
            this.Casing3Header.Style.Font.Name = "Calibri";
            this.Casing3Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing3Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing3Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing3Header.StyleName = "Caption";
            this.Casing3Header.Value = "Csg #3";
            // 
            // Casing4Header
            // 
            this.Casing4Header.CanGrow = true;
            this.Casing4Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.300079584121704D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing4Header.Name = "Casing4Header";
            this.Casing4Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999207019805908D), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777D));
            this.Casing4Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing4Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing4Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing4Header.Style.Font.Bold = false;
            this.Casing4Header.Style.Font.Name = "Calibri";
            this.Casing4Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing4Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing4Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing4Header.StyleName = "Caption";
            this.Casing4Header.Value = "Csg #4";
            // 
            // Casing5Header
            // 
            this.Casing5Header.CanGrow = true;
            this.Casing5Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.200000286102295D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing5Header.Name = "Casing5Header";
            this.Casing5Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999211192131042D), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777D));
            this.Casing5Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing5Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing5Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing5Header.Style.Font.Bold = false;
            this.Casing5Header.Style.Font.Name = "Calibri";
            this.Casing5Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing5Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing5Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing5Header.StyleName = "Caption";
            this.Casing5Header.Value = "Csg #5";
            // 
            // Casing6Header
            // 
            this.Casing6Header.CanGrow = true;
            this.Casing6Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(0.20000001788139343D));
            this.Casing6Header.Name = "Casing6Header";
            this.Casing6Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999999165534973D), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777D));
            this.Casing6Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing6Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing6Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing6Header.Style.Font.Bold = false;
            this.Casing6Header.Style.Font.Name = "Calibri";
            this.Casing6Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing6Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing6Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing6Header.StyleName = "Caption";
            this.Casing6Header.Value = "Csg #6";
            // 
            // CasingEHDiameterArea
            // 
            this.CasingEHDiameterArea.CanGrow = true;
            this.CasingEHDiameterArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.600000262260437D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.CasingEHDiameterArea.Name = "CasingEHDiameterArea";
            this.CasingEHDiameterArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(0.19992120563983917D));
            this.CasingEHDiameterArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CasingEHDiameterArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CasingEHDiameterArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CasingEHDiameterArea.Style.Font.Bold = false;
            this.CasingEHDiameterArea.Style.Font.Name = "Calibri";
            this.CasingEHDiameterArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CasingEHDiameterArea.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.CasingEHDiameterArea.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterArea.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.CasingEHDiameterArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.CasingEHDiameterArea.StyleName = "Caption";
            this.CasingEHDiameterArea.Value = "Csg EH diameter";
            // 
            // GunSystemDataSource
            // 
            this.GunSystemDataSource.Name = "GunSystemDataSource";

            // 
            // Casing1Value
            // 
            this.Casing1Value.CanGrow = false;
            this.Casing1Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.5999993681907654D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.Casing1Value.Name = "Casing1Value";
            this.Casing1Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000008702278137D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing1Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing1Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing1Value.Style.Font.Name = "Calibri";
            this.Casing1Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing1Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing1Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing1Value.StyleName = "Data";
            this.Casing1Value.Value = "=Fields.CasingEHDiameter1";
            // 
            // AngleData
            // 
            this.AngleData.CanGrow = false;
            this.AngleData.CanShrink = false;
            this.AngleData.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.AngleData.Name = "AngleData";
            this.AngleData.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.49992066621780396D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.AngleData.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AngleData.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AngleData.Style.Font.Name = "Calibri";
            this.AngleData.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AngleData.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AngleData.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleData.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AngleData.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.AngleData.StyleName = "Data";
            this.AngleData.Value = "=Fields.Angle";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Telerik.Reporting.Drawing.Unit.Inch(0.2000393569469452D);
            this.reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000894069672D), Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.900000095367432D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Entrance hole results:";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.19996106624603271D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.Casing1Value,
            this.AngleData,
            this.Casing3Value,
            this.Casing2Value,
            this.Casing4Value,
            this.Casing6Value,
            this.Casing5Value});
            this.detail.Name = "detail";
            // 
            // Casing3Value
            // 
            this.Casing3Value.CanGrow = false;
            this.Casing3Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.4000000953674316D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing3Value.Name = "Casing3Value";
            this.Casing3Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999999761581421D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing3Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing3Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing3Value.Style.Font.Name = "Calibri";
            this.Casing3Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing3Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing3Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing3Value.StyleName = "Data";
            this.Casing3Value.Value = "=Fields.CasingEHDiameter3";
            // 
            // Casing2Value
            // 
            this.Casing2Value.CanGrow = false;
            this.Casing2Value.CanShrink = false;
            this.Casing2Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.5000792741775513D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.Casing2Value.Name = "Casing2Value";
            this.Casing2Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999207615852356D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing2Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing2Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing2Value.Style.Font.Name = "Calibri";
            this.Casing2Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing2Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing2Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing2Value.StyleName = "Data";
            this.Casing2Value.Value = "=Fields.CasingEHDiameter2";
            // 
            // Casing4Value
            // 
            this.Casing4Value.CanGrow = false;
            this.Casing4Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.300079345703125D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing4Value.Name = "Casing4Value";
            this.Casing4Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8998420238494873D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing4Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing4Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing4Value.Style.Font.Name = "Calibri";
            this.Casing4Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing4Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing4Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing4Value.StyleName = "Data";
            this.Casing4Value.Value = "=Fields.CasingEHDiameter4";
            // 
            // Casing6Value
            // 
            this.Casing6Value.CanGrow = false;
            this.Casing6Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.099999904632568D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing6Value.Name = "Casing6Value";
            this.Casing6Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999997973442078D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing6Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing6Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing6Value.Style.Font.Name = "Calibri";
            this.Casing6Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing6Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing6Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing6Value.StyleName = "Data";
            this.Casing6Value.Value = "=Fields.CasingEHDiameter6";
            // 
            // Casing5Value
            // 
            this.Casing5Value.CanGrow = false;
            this.Casing5Value.CanShrink = false;
            this.Casing5Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.199999809265137D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing5Value.Name = "Casing5Value";
            this.Casing5Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999210000038147D), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618D));
            this.Casing5Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing5Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing5Value.Style.Font.Name = "Calibri";
            this.Casing5Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing5Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing5Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.Casing5Value.StyleName = "Data";
            this.Casing5Value.Value = "=Fields.CasingEHDiameter5";
            // 
            // GunTableReport
            // 
            this.DataSource = this.GunSystemDataSource;
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            group2.Name = "group";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1,
            group2});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.reportHeader,
            this.detail});
            this.Name = "GunTableReport";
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

            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.200000286102295D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox AngleMeasurement;
        private Telerik.Reporting.TextBox Casing1Header;
        private Telerik.Reporting.TextBox AngleUnits;
        private Telerik.Reporting.TextBox CasingEHDiameterUnit;
        private Telerik.Reporting.TextBox Casing1Value;
        private Telerik.Reporting.TextBox AngleData;
        private Telerik.Reporting.TextBox Casing2Header;
        private Telerik.Reporting.TextBox Casing3Header;
        private Telerik.Reporting.TextBox Casing4Header;
        private Telerik.Reporting.TextBox Casing5Header;
        private Telerik.Reporting.TextBox Casing6Header;
        private Telerik.Reporting.TextBox Casing3Value;
        private Telerik.Reporting.TextBox Casing2Value;
        private Telerik.Reporting.TextBox Casing4Value;
        private Telerik.Reporting.TextBox Casing6Value;
        private Telerik.Reporting.TextBox Casing5Value;
        private Telerik.Reporting.TextBox CasingEHDiameterArea;
        #endregion
    }
}
