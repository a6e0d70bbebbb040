using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    using System.Diagnostics.CodeAnalysis;

    [ExcludeFromCodeCoverage]
	public class AreaOpenToFlowReport : global::Telerik.Reporting.Report
	{
        private int caseNumber;
        private readonly PerforationAnalysisReportsViewModel _reportsViewModel;
        private ObjectDataSource GunSystemDataSource;
        private ReportHeaderSection reportHeader;
        private DetailSection detail;
        private TextBox textBox7;
        private GroupHeaderSection labelsGroupHeaderSection;
        private TextBox Casing1Header;
        private TextBox AOFUnit;
        private TextBox Casing1Value;
        private TextBox Casing2Header;
        private TextBox Casing3Header;
        private TextBox Casing4Header;
        private TextBox Casing5Header;
        private TextBox Casing6Header;
        private TextBox Casing3Value;
        private TextBox Casing2Value;
        private TextBox Casing4Value;
        private TextBox Casing6Value;
        private TextBox Casing5Value;
        private TextBox AOFArea;

        public AreaOpenToFlowReport(PerforationAnalysisReportsViewModel reportsViewModel, int caseNumber)
        {
            _reportsViewModel = reportsViewModel;
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
            this.caseNumber = caseNumber;
            
            this.ItemDataBinding += new EventHandler(this.report_ItemDataBinding);
        }
        private void report_ItemDataBinding(object sender, EventArgs e)
        {
            Telerik.Reporting.Processing.Report processor = (Telerik.Reporting.Processing.Report)sender;
            processor.DataSource = _reportsViewModel.PerforatingSystemDetailRecord[caseNumber - 1].First();
            SetVisibilityAndSize();
        }
        private void SetVisibilityAndSize()
        {
            int casingNumber = _reportsViewModel.PerforatingSystemDetailRecord[caseNumber - 1].First().NumCasings;
            AOFArea.Width = Unit.Inch(0.9) * casingNumber;
            AOFUnit.Width = Unit.Inch(0.9) * casingNumber;
            Dictionary<int, List<TextBox>> csgNumberDictionary = new Dictionary<int, List<TextBox>>
            {
                {1, new List<TextBox> {Casing1Header, Casing1Value}},
                {2, new List<TextBox> {Casing2Header, Casing2Value}},
                {3, new List<TextBox> {Casing3Header, Casing3Value}},
                {4, new List<TextBox> {Casing4Header, Casing4Value}},
                {5, new List<TextBox> {Casing5Header, Casing5Value}},
                {6, new List<TextBox> {Casing6Header, Casing6Value}}
            };
            foreach (var dict in csgNumberDictionary)
            {
                if (dict.Key > _reportsViewModel.PerforatingSystemDetailRecord[caseNumber - 1].First().NumCasings)
                {
                    foreach (var textBox in dict.Value)
                    {
                        textBox.Visible = false;
                    }
                }
            }
            if (casingNumber == 1)
            {
                AOFArea.Width *= 1.5;
                AOFUnit.Width *= 1.5;
                Casing1Header.Width *= 1.5;
                Casing1Value.Width *= 1.5;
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
            this.Casing1Header = new Telerik.Reporting.TextBox();
            this.AOFUnit = new Telerik.Reporting.TextBox();
            this.Casing2Header = new Telerik.Reporting.TextBox();
            this.Casing3Header = new Telerik.Reporting.TextBox();
            this.Casing4Header = new Telerik.Reporting.TextBox();
            this.Casing5Header = new Telerik.Reporting.TextBox();
            this.Casing6Header = new Telerik.Reporting.TextBox();
            this.AOFArea = new Telerik.Reporting.TextBox();
            this.Casing1Value = new Telerik.Reporting.TextBox();
            this.GunSystemDataSource = new Telerik.Reporting.ObjectDataSource();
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
            this.labelsGroupHeaderSection.Height = Unit.Inch(0.699999988079071);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.Casing1Header,
            this.AOFUnit,
            this.Casing2Header,
            this.Casing3Header,
            this.Casing4Header,
            this.Casing5Header,
            this.Casing6Header,
            this.AOFArea});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
			// 
            // Casing1Header
            // 
            this.Casing1Header.CanGrow = true;
            this.Casing1Header.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.09999998658895493), Unit.Inch(0.19999992847442627));
            this.Casing1Header.Name = "Casing1Header";
            this.Casing1Header.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8999606966972351), Unit.Inch(0.2999207377433777));
            this.Casing1Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing1Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing1Header.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.Casing1Header.Style.Font.Bold = false;
            this.Casing1Header.Style.Font.Name = "Calibri";
            this.Casing1Header.Style.Font.Size = Unit.Point(8D);
            this.Casing1Header.Style.LineWidth = Unit.Point(1D);
            this.Casing1Header.Style.Padding.Left = Unit.Inch(0D);
            this.Casing1Header.Style.Padding.Right = Unit.Inch(0D);
            this.Casing1Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing1Header.StyleName = "Caption";
            this.Casing1Header.Value = "Csg #1";
            // 
            // AOFUnit
            // 
            this.AOFUnit.CanGrow = true;
            this.AOFUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09999998658895493), Telerik.Reporting.Drawing.Unit.Inch(0.5000392198562622));
            this.AOFUnit.Name = "AOFUnit";
            this.AOFUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.399843692779541), Telerik.Reporting.Drawing.Unit.Inch(0.1999213993549347));
            this.AOFUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.AOFUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AOFUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.AOFUnit.Style.Font.Name = "Calibri";
            this.AOFUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.AOFUnit.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.AOFUnit.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AOFUnit.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.AOFUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AOFUnit.StyleName = "Caption";
            this.AOFUnit.Value = "=Fields.AOFUnits";
            // 
            // Casing2Header
            // 
            this.Casing2Header.CanGrow = true;
            this.Casing2Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.999960720539093), Telerik.Reporting.Drawing.Unit.Inch(0.19999988377094269));
            this.Casing2Header.Name = "Casing2Header";
            this.Casing2Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000000953674316), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777));
            this.Casing2Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing2Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing2Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing2Header.Style.Font.Bold = false;
            this.Casing2Header.Style.Font.Name = "Calibri";
            this.Casing2Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing2Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing2Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing2Header.StyleName = "Caption";
            this.Casing2Header.Value = "Csg #2";
            // 
            // Casing3Header
            // 
            this.Casing3Header.CanGrow = true;
            this.Casing3Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.8999606370925903), Telerik.Reporting.Drawing.Unit.Inch(0.19999988377094269));
            this.Casing3Header.Name = "Casing3Header";
            this.Casing3Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.900000274181366), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896));
            this.Casing3Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing3Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing3Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing3Header.Style.Font.Bold = false;
            this.Casing3Header.Style.Font.Name = "Calibri";
            this.Casing3Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing3Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing3Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing3Header.StyleName = "Caption";
            this.Casing3Header.Value = "Csg #3";
            // 
            // Casing4Header
            // 
            this.Casing4Header.CanGrow = true;
            this.Casing4Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.7999608516693115), Telerik.Reporting.Drawing.Unit.Inch(0.19999988377094269));
            this.Casing4Header.Name = "Casing4Header";
            this.Casing4Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8998041152954102), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777));
            this.Casing4Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing4Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing4Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing4Header.Style.Font.Bold = false;
            this.Casing4Header.Style.Font.Name = "Calibri";
            this.Casing4Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing4Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing4Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing4Header.StyleName = "Caption";
            this.Casing4Header.Value = "Csg #4";
            // 
            // Casing5Header
            // 
            this.Casing5Header.CanGrow = true;
            this.Casing5Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.6999614238739014), Telerik.Reporting.Drawing.Unit.Inch(0.19999988377094269));
            this.Casing5Header.Name = "Casing5Header";
            this.Casing5Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999996185302734), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777));
            this.Casing5Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing5Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing5Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing5Header.Style.Font.Bold = false;
            this.Casing5Header.Style.Font.Name = "Calibri";
            this.Casing5Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing5Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing5Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing5Header.StyleName = "Caption";
            this.Casing5Header.Value = "Csg #5";
            // 
            // Casing6Header
            // 
            this.Casing6Header.CanGrow = true;
            this.Casing6Header.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.600039958953857), Telerik.Reporting.Drawing.Unit.Inch(0.1999998837709427));
            this.Casing6Header.Name = "Casing6Header";
            this.Casing6Header.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999211192131042), Telerik.Reporting.Drawing.Unit.Inch(0.2999207377433777));
            this.Casing6Header.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.Casing6Header.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing6Header.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing6Header.Style.Font.Bold = false;
            this.Casing6Header.Style.Font.Name = "Calibri";
            this.Casing6Header.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing6Header.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing6Header.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Header.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Header.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing6Header.StyleName = "Caption";
            this.Casing6Header.Value = "Csg #6";
            // 
            // AOFArea
            // 
            this.AOFArea.CanGrow = true;
            this.AOFArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000022500753403), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.AOFArea.Name = "AOFArea";
            this.AOFArea.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(5.399844169616699), Unit.Inch(0.19992120563983917));
            this.AOFArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.AOFArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.AOFArea.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.AOFArea.Style.Font.Bold = false;
            this.AOFArea.Style.Font.Name = "Calibri";
            this.AOFArea.Style.Font.Size = Unit.Point(8D);
            this.AOFArea.Style.LineWidth = Unit.Point(1D);
            this.AOFArea.Style.Padding.Left = Unit.Inch(0D);
            this.AOFArea.Style.Padding.Right = Unit.Inch(0D);
            this.AOFArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AOFArea.StyleName = "Caption";
            this.AOFArea.Value = "Area open to flow (AOF)";
            // 
            // Casing1Value
            // 
            this.Casing1Value.CanGrow = false;
            this.Casing1Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09996064752340317), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873e-05));
            this.Casing1Value.Name = "Casing1Value";
            this.Casing1Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9000001549720764), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing1Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing1Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing1Value.Style.Font.Name = "Calibri";
            this.Casing1Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing1Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing1Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing1Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing1Value.StyleName = "Data";
            this.Casing1Value.Value = "=Fields.AOF1";
            // 
            // GunSystemDataSource
            // 
            this.GunSystemDataSource.Name = "GunSystemDataSource";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Telerik.Reporting.Drawing.Unit.Inch(0.20003938674926758);
            this.reportHeader.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09996064752340317), Telerik.Reporting.Drawing.Unit.Inch(3.9378803194267675e-05));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(7.099960803985596), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Area open to flow results:";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.19996106624603271);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.Casing1Value,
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
            this.Casing3Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.8998429775238037), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing3Value.Name = "Casing3Value";
            this.Casing3Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.900117814540863), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing3Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing3Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing3Value.Style.Font.Name = "Calibri";
            this.Casing3Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing3Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing3Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing3Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing3Value.StyleName = "Data";
            this.Casing3Value.Value = "=Fields.AOF3";
            // 
            // Casing2Value
            // 
            this.Casing2Value.CanGrow = false;
            this.Casing2Value.CanShrink = false;
            this.Casing2Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.0000396966934204), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873e-05));
            this.Casing2Value.Name = "Casing2Value";
            this.Casing2Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8998032808303833), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing2Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing2Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing2Value.Style.Font.Name = "Calibri";
            this.Casing2Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing2Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing2Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing2Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing2Value.StyleName = "Data";
            this.Casing2Value.Value = "=Fields.AOF2";
            // 
            // Casing4Value
            // 
            this.Casing4Value.CanGrow = false;
            this.Casing4Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.7999608516693115), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing4Value.Name = "Casing4Value";
            this.Casing4Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8998042345046997), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing4Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing4Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing4Value.Style.Font.Name = "Calibri";
            this.Casing4Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing4Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing4Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing4Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing4Value.StyleName = "Data";
            this.Casing4Value.Value = "=Fields.AOF4";
            // 
            // Casing6Value
            // 
            this.Casing6Value.CanGrow = false;
            this.Casing6Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.600039958953857), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing6Value.Name = "Casing6Value";
            this.Casing6Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8998041749000549), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing6Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing6Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing6Value.Style.Font.Name = "Calibri";
            this.Casing6Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing6Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing6Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing6Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing6Value.StyleName = "Data";
            this.Casing6Value.Value = "=Fields.AOF6";
            // 
            // Casing5Value
            // 
            this.Casing5Value.CanGrow = false;
            this.Casing5Value.CanShrink = false;
            this.Casing5Value.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.6999614238739014), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.Casing5Value.Name = "Casing5Value";
            this.Casing5Value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8999994397163391), Telerik.Reporting.Drawing.Unit.Inch(0.19992166757583618));
            this.Casing5Value.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Casing5Value.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.Casing5Value.Style.Font.Name = "Calibri";
            this.Casing5Value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Casing5Value.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(1D);
            this.Casing5Value.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Value.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Casing5Value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Casing5Value.StyleName = "Data";
            this.Casing5Value.Value = "=Fields.AOF5";
            // 
            // AreaOpenToFlowReport
            // 
            this.DataSource = this.GunSystemDataSource;
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            group2.Name = "group";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1,
            group2});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.labelsGroupHeaderSection, this.reportHeader, this.detail });
            this.Name = "AreaOpenToFlowReport";
			
			this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Inch(1), Telerik.Reporting.Drawing.Unit.Inch(1), Telerik.Reporting.Drawing.Unit.Inch(1), Telerik.Reporting.Drawing.Unit.Inch(1));
			this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;

            // This item style is applied to any Text (Label or TextBox) in the report
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);

            // This item style is applied to each Label item with StyleName="Title"
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Title")});
            styleRule2.Style.Color = System.Drawing.Color.Black;
            styleRule2.Style.Font.Bold = true;
            styleRule2.Style.Font.Italic = false;
            styleRule2.Style.Font.Name = "Tahoma";
            styleRule2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(18D);
            styleRule2.Style.Font.Strikeout = false;
            styleRule2.Style.Font.Underline = false;

            // This item style is applied to each Label item with StyleName="Caption"
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Caption")});
            styleRule3.Style.Color = System.Drawing.Color.Black;
            styleRule3.Style.Font.Name = "Tahoma";
            styleRule3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            styleRule3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;

            // This item style is applied to each Label item with StyleName="Data"
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.StyleSelector("Data")});
            styleRule4.Style.Font.Name = "Tahoma";
            styleRule4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            styleRule4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;

            // This item style is applied to each Label item with StyleName="PageInfo"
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

            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.199921131134033);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
