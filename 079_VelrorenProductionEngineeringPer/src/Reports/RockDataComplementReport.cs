/*
 * Lays out a Telerik table of formation rock data with one detail row per record in the view
 * model's FormationTabularRecords list. InitializeComponent builds a header band that repeats on
 * every page. It has caption boxes with unit boxes beneath them. The detail band's boxes sit at
 * the same horizontal offsets, so the columns line up. Fonts come from the "Caption" and "Data"
 * style rules.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    [ExcludeFromCodeCoverage]
    public class RockDataComplementReport : Report
    {
        private ObjectDataSource TubularDataSource;
        private GroupHeaderSection labelsGroupHeaderSection;
        private DetailSection detail;
        private TextBox CompletionDepthHeader;
        private TextBox CompletionHeader;
        private TextBox CompletionDepthUnit;
        private TextBox CompletionValue;
        private TextBox CompltetionDepthValue;
        private TextBox TemperatureHeader;
        private TextBox TemperatureUnit;
        private TextBox BulkDensityHeader;
        private TextBox BulkDensityUnit;
        private TextBox PorosityHeader;
        private TextBox PorosityUnit;
        private TextBox RockStrenghtHeader;
        private TextBox RockStrenghtUnit;
        private TextBox PermeabilityAnisotroptyUnit;
        private TextBox PermeabilityAnisotroptyHeader;
        private TextBox ReservoirPermeabilityUnit;
        private TextBox ReservoirPermeabilityHeader;
        private TextBox VerticalStressUnit;
        private TextBox VerticalStressHeader;
        private TextBox TemperatureValue;
        private TextBox BulkDensityValue;
        private TextBox PorosityValue;
        private TextBox VerticalStressValue;
        private TextBox ReservoirPermeabilityValue;
        private TextBox RockStrenghtValue;
        private TextBox PermeabilityAnisotroptyValue;
        private ReportHeaderSection reportHeaderSection1;

        public RockDataComplementReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates TubularDataSource; otherwise
            // this line dereferences null.
            TubularDataSource.DataSource = reportsViewModel;
            TubularDataSource.DataMember = "FormationTabularRecords";
            DataSource = TubularDataSource;
        }

        /// <summary>
        /// Each caption, unit box and value box is placed separately in inches, so moving a column
        /// means editing all three.
        /// </summary>
        private void InitializeComponent()
        {
            Group group1 = new Group();
            StyleRule styleRule1 = new StyleRule();
            StyleRule styleRule2 = new StyleRule();
            StyleRule styleRule3 = new StyleRule();
            StyleRule styleRule4 = new StyleRule();
            StyleRule styleRule5 = new StyleRule();
            labelsGroupHeaderSection = new GroupHeaderSection();
            CompletionHeader = new TextBox();
            CompletionDepthHeader = new TextBox();
            CompletionDepthUnit = new TextBox();
            TemperatureHeader = new TextBox();
            TemperatureUnit = new TextBox();
            BulkDensityHeader = new TextBox();
            BulkDensityUnit = new TextBox();
            PorosityHeader = new TextBox();
            PorosityUnit = new TextBox();
            RockStrenghtHeader = new TextBox();
            RockStrenghtUnit = new TextBox();
            PermeabilityAnisotroptyUnit = new TextBox();
            PermeabilityAnisotroptyHeader = new TextBox();
            ReservoirPermeabilityUnit = new TextBox();
            ReservoirPermeabilityHeader = new TextBox();
            VerticalStressUnit = new TextBox();
            VerticalStressHeader = new TextBox();
            TubularDataSource = new ObjectDataSource();
            detail = new DetailSection();
            CompletionValue = new TextBox();
            CompltetionDepthValue = new TextBox();
            TemperatureValue = new TextBox();
            BulkDensityValue = new TextBox();
            PorosityValue = new TextBox();
            VerticalStressValue = new TextBox();
            ReservoirPermeabilityValue = new TextBox();
            RockStrenghtValue = new TextBox();
            PermeabilityAnisotroptyValue = new TextBox();
            reportHeaderSection1 = new ReportHeaderSection();

            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            labelsGroupHeaderSection.Height = Unit.Inch(0.60000008344650269);
            labelsGroupHeaderSection.Items.AddRange(new ReportItemBase[] {
            CompletionHeader,
            CompletionDepthHeader,
            CompletionDepthUnit,
            TemperatureHeader,
            TemperatureUnit,
            BulkDensityHeader,
            BulkDensityUnit,
            PorosityHeader,
            PorosityUnit,
            RockStrenghtHeader,
            RockStrenghtUnit,
            PermeabilityAnisotroptyUnit,
            PermeabilityAnisotroptyHeader,
            ReservoirPermeabilityUnit,
            ReservoirPermeabilityHeader,
            VerticalStressUnit,
            VerticalStressHeader});
            labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // CompletionHeader
            // 
            CompletionHeader.Anchoring = AnchoringStyles.None;
            CompletionHeader.CanGrow = true;
            CompletionHeader.Location = new PointU(Unit.Inch(0.10000000149011612), Unit.Inch(0D));
            CompletionHeader.Name = "CompletionHeader";
            CompletionHeader.Size = new SizeU(Unit.Inch(0.80000001192092896), Unit.Inch(0.60000002384185791));
            CompletionHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            CompletionHeader.Style.BorderStyle.Default = BorderType.Solid;
            CompletionHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            CompletionHeader.Style.Font.Name = "Calibri";
            CompletionHeader.Style.Font.Size = Unit.Point(8D);
            CompletionHeader.Style.TextAlign = HorizontalAlign.Center;
            CompletionHeader.StyleName = "Caption";
            CompletionHeader.Value = "Completion";
            // 
            // CompletionDepthHeader
            // 
            CompletionDepthHeader.Anchoring = AnchoringStyles.None;
            CompletionDepthHeader.CanGrow = true;
            CompletionDepthHeader.Location = new PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0D));
            CompletionDepthHeader.Name = "CompletionDepthHeader";
            CompletionDepthHeader.Size = new SizeU(Unit.Inch(0.69999998807907104D), Unit.Inch(0.40000000596046448D));
            CompletionDepthHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            CompletionDepthHeader.Style.BorderStyle.Default = BorderType.Solid;
            CompletionDepthHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            CompletionDepthHeader.Style.Font.Name = "Calibri";
            CompletionDepthHeader.Style.Font.Size = Unit.Point(8D);
            CompletionDepthHeader.Style.TextAlign = HorizontalAlign.Center;
            CompletionDepthHeader.Style.Visible = true;
            CompletionDepthHeader.StyleName = "Caption";
            CompletionDepthHeader.Value = "Completion depth";
            // 
            // CompletionDepthUnit
            // 
            CompletionDepthUnit.Anchoring = AnchoringStyles.None;
            CompletionDepthUnit.Location = new PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0.39999994635581972D));
            CompletionDepthUnit.Name = "CompletionDepthUnit";
            CompletionDepthUnit.Size = new SizeU(Unit.Inch(0.69999998807907104D), Unit.Inch(0.20000000298023224D));
            CompletionDepthUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            CompletionDepthUnit.Style.BorderStyle.Default = BorderType.Solid;
            CompletionDepthUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            CompletionDepthUnit.Style.Font.Name = "Calibri";
            CompletionDepthUnit.Style.Font.Size = Unit.Point(8D);
            CompletionDepthUnit.Style.Font.Underline = false;
            CompletionDepthUnit.Style.TextAlign = HorizontalAlign.Center;
            CompletionDepthUnit.Style.VerticalAlign = VerticalAlign.Middle;
            CompletionDepthUnit.Style.Visible = true;
            CompletionDepthUnit.Value = "=Fields.CompletionDepthUnit";
            // 
            // TemperatureHeader
            // 
            TemperatureHeader.Anchoring = AnchoringStyles.None;
            TemperatureHeader.CanGrow = true;
            TemperatureHeader.KeepTogether = true;
            TemperatureHeader.Location = new PointU(Unit.Inch(1.6001591682434082D), Unit.Inch(0D));
            TemperatureHeader.Name = "TemperatureHeader";
            TemperatureHeader.Size = new SizeU(Unit.Inch(0.80000001192092896D), Unit.Inch(0.39992111921310425D));
            TemperatureHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            TemperatureHeader.Style.BorderStyle.Default = BorderType.Solid;
            TemperatureHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            TemperatureHeader.Style.Font.Name = "Calibri";
            TemperatureHeader.Style.Font.Size = Unit.Point(8D);
            TemperatureHeader.Style.TextAlign = HorizontalAlign.Center;
            TemperatureHeader.StyleName = "Caption";
            TemperatureHeader.Value = "Temperature";
            // 
            // TemperatureUnit
            // 
            TemperatureUnit.Anchoring = AnchoringStyles.None;
            TemperatureUnit.KeepTogether = true;
            TemperatureUnit.Location = new PointU(Unit.Inch(1.6001590490341187D), Unit.Inch(0.39999994635581972D));
            TemperatureUnit.Name = "TemperatureUnit";
            TemperatureUnit.Size = new SizeU(Unit.Inch(0.79999995231628418D), Unit.Inch(0.19999995827674866D));
            TemperatureUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            TemperatureUnit.Style.BorderStyle.Default = BorderType.Solid;
            TemperatureUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            TemperatureUnit.Style.Font.Name = "Calibri";
            TemperatureUnit.Style.Font.Size = Unit.Point(8D);
            TemperatureUnit.Style.TextAlign = HorizontalAlign.Center;
            TemperatureUnit.Style.VerticalAlign = VerticalAlign.Middle;
            TemperatureUnit.Value = "=Fields.ReservoirTemperatureUnit";
            // 
            // BulkDensityHeader
            // 
            BulkDensityHeader.Anchoring = AnchoringStyles.None;
            BulkDensityHeader.CanGrow = true;
            BulkDensityHeader.KeepTogether = false;
            BulkDensityHeader.Location = new PointU(Unit.Inch(2.400238037109375D), Unit.Inch(0D));
            BulkDensityHeader.Name = "BulkDensityHeader";
            BulkDensityHeader.Size = new SizeU(Unit.Inch(0.79845166206359863D), Unit.Inch(0.39992111921310425D));
            BulkDensityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            BulkDensityHeader.Style.BorderStyle.Default = BorderType.Solid;
            BulkDensityHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            BulkDensityHeader.Style.Font.Name = "Calibri";
            BulkDensityHeader.Style.Font.Size = Unit.Point(8D);
            BulkDensityHeader.Style.TextAlign = HorizontalAlign.Center;
            BulkDensityHeader.StyleName = "Caption";
            BulkDensityHeader.Value = "Bulk density";
            // 
            // BulkDensityUnit
            // 
            BulkDensityUnit.Anchoring = AnchoringStyles.None;
            BulkDensityUnit.KeepTogether = false;
            BulkDensityUnit.Location = new PointU(Unit.Inch(2.400238037109375D), Unit.Inch(0.39999994635581972D));
            BulkDensityUnit.Name = "BulkDensityUnit";
            BulkDensityUnit.Size = new SizeU(Unit.Inch(0.79845160245895386D), Unit.Inch(0.19999997317790985D));
            BulkDensityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            BulkDensityUnit.Style.BorderStyle.Default = BorderType.Solid;
            BulkDensityUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            BulkDensityUnit.Style.Font.Name = "Calibri";
            BulkDensityUnit.Style.Font.Size = Unit.Point(8D);
            BulkDensityUnit.Style.TextAlign = HorizontalAlign.Center;
            BulkDensityUnit.Style.VerticalAlign = VerticalAlign.Middle;
            BulkDensityUnit.Value = "=Fields.BulkDensityUnit";
            // 
            // PorosityHeader
            // 
            PorosityHeader.Anchoring = AnchoringStyles.None;
            PorosityHeader.CanGrow = true;
            PorosityHeader.KeepTogether = false;
            PorosityHeader.Location = new PointU(Unit.Inch(3.1987686157226562D), Unit.Inch(0D));
            PorosityHeader.Name = "PorosityHeader";
            PorosityHeader.Size = new SizeU(Unit.Inch(0.69984245300292969D), Unit.Inch(0.39992111921310425D));
            PorosityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            PorosityHeader.Style.BorderStyle.Default = BorderType.Solid;
            PorosityHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            PorosityHeader.Style.Font.Name = "Calibri";
            PorosityHeader.Style.Font.Size = Unit.Point(8D);
            PorosityHeader.Style.TextAlign = HorizontalAlign.Center;
            PorosityHeader.StyleName = "Caption";
            PorosityHeader.Value = "Porosity";
            // 
            // PorosityUnit
            // 
            PorosityUnit.Anchoring = AnchoringStyles.None;
            PorosityUnit.KeepTogether = false;
            PorosityUnit.Location = new PointU(Unit.Inch(3.1987686157226562D), Unit.Inch(0.39999994635581972D));
            PorosityUnit.Name = "PorosityUnit";
            PorosityUnit.Size = new SizeU(Unit.Inch(0.69984251260757446D), Unit.Inch(0.20000006258487701D));
            PorosityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            PorosityUnit.Style.BorderStyle.Default = BorderType.Solid;
            PorosityUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            PorosityUnit.Style.Font.Name = "Calibri";
            PorosityUnit.Style.Font.Size = Unit.Point(8D);
            PorosityUnit.Style.TextAlign = HorizontalAlign.Center;
            PorosityUnit.Style.VerticalAlign = VerticalAlign.Middle;
            PorosityUnit.Value = "=Fields.PorosityUnit";
            // 
            // RockStrenghtHeader
            // 
            RockStrenghtHeader.Anchoring = AnchoringStyles.None;
            RockStrenghtHeader.CanGrow = true;
            RockStrenghtHeader.KeepTogether = false;
            RockStrenghtHeader.Location = new PointU(Unit.Inch(3.8986902236938477D), Unit.Inch(0D));
            RockStrenghtHeader.Name = "RockStrenghtHeader";
            RockStrenghtHeader.Size = new SizeU(Unit.Inch(0.799921452999115D), Unit.Inch(0.39992100000381470D));
            RockStrenghtHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            RockStrenghtHeader.Style.BorderStyle.Default = BorderType.Solid;
            RockStrenghtHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            RockStrenghtHeader.Style.Font.Name = "Calibri";
            RockStrenghtHeader.Style.Font.Size = Unit.Point(8D);
            RockStrenghtHeader.Style.TextAlign = HorizontalAlign.Center;
            RockStrenghtHeader.StyleName = "Caption";
            RockStrenghtHeader.Value = "Rock strength";
            // 
            // RockStrenghtUnit
            // 
            RockStrenghtUnit.Anchoring = AnchoringStyles.None;
            RockStrenghtUnit.KeepTogether = false;
            RockStrenghtUnit.Location = new PointU(Unit.Inch(3.8986902236938477D), Unit.Inch(0.39999994635581972D));
            RockStrenghtUnit.Name = "RockStrenghtUnit";
            RockStrenghtUnit.Size = new SizeU(Unit.Inch(0.79992192983627319D), Unit.Inch(0.2000000774860382D));
            RockStrenghtUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            RockStrenghtUnit.Style.BorderStyle.Default = BorderType.Solid;
            RockStrenghtUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            RockStrenghtUnit.Style.Font.Name = "Calibri";
            RockStrenghtUnit.Style.Font.Size = Unit.Point(8D);
            RockStrenghtUnit.Style.TextAlign = HorizontalAlign.Center;
            RockStrenghtUnit.Style.VerticalAlign = VerticalAlign.Middle;
            RockStrenghtUnit.Value = "=Fields.RockStrengthUnit";
            // 
            // PermeabilityAnisotroptyUnit
            // 
            PermeabilityAnisotroptyUnit.Anchoring = AnchoringStyles.None;
            PermeabilityAnisotroptyUnit.KeepTogether = false;
            PermeabilityAnisotroptyUnit.Location = new PointU(Unit.Inch(6.251972198486328D), Unit.Inch(0.39999994635581972D));
            PermeabilityAnisotroptyUnit.Name = "PermeabilityAnisotroptyUnit";
            PermeabilityAnisotroptyUnit.Size = new SizeU(Unit.Inch(0.9479881525039673D), Unit.Inch(0.20000000298023224D));
            PermeabilityAnisotroptyUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            PermeabilityAnisotroptyUnit.Style.BorderStyle.Default = BorderType.Solid;
            PermeabilityAnisotroptyUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            PermeabilityAnisotroptyUnit.Style.Font.Name = "Calibri";
            PermeabilityAnisotroptyUnit.Style.Font.Size = Unit.Point(8D);
            PermeabilityAnisotroptyUnit.Style.TextAlign = HorizontalAlign.Center;
            PermeabilityAnisotroptyUnit.Style.VerticalAlign = VerticalAlign.Middle;
            PermeabilityAnisotroptyUnit.Value = "= Fields.VerticalPermeabilityUnit";
            // 
            // PermeabilityAnisotroptyHeader
            // 
            PermeabilityAnisotroptyHeader.Anchoring = AnchoringStyles.None;
            PermeabilityAnisotroptyHeader.CanGrow = true;
            PermeabilityAnisotroptyHeader.KeepTogether = false;
            PermeabilityAnisotroptyHeader.Location = new PointU(Unit.Inch(6.251972675323486D), Unit.Inch(0D));
            PermeabilityAnisotroptyHeader.Name = "PermeabilityAnisotroptyHeader";
            PermeabilityAnisotroptyHeader.Size = new SizeU(Unit.Inch(0.94798761606216431D), Unit.Inch(0.399920940399169922D));
            PermeabilityAnisotroptyHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            PermeabilityAnisotroptyHeader.Style.BorderStyle.Default = BorderType.Solid;
            PermeabilityAnisotroptyHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            PermeabilityAnisotroptyHeader.Style.Font.Name = "Calibri";
            PermeabilityAnisotroptyHeader.Style.Font.Size = Unit.Point(8D);
            PermeabilityAnisotroptyHeader.Style.TextAlign = HorizontalAlign.Center;
            PermeabilityAnisotroptyHeader.StyleName = "Caption";
            PermeabilityAnisotroptyHeader.Value = "= Fields.VerticalPermeabilityLabel";
            // 
            // ReservoirPermeabilityUnit
            // 
            ReservoirPermeabilityUnit.Anchoring = AnchoringStyles.None;
            ReservoirPermeabilityUnit.KeepTogether = false;
            ReservoirPermeabilityUnit.Location = new PointU(Unit.Inch(5.4518141746521D), Unit.Inch(0.4000788927078247D));
            ReservoirPermeabilityUnit.Name = "ReservoirPermeabilityUnit";
            ReservoirPermeabilityUnit.Size = new SizeU(Unit.Inch(0.8000796437263489D), Unit.Inch(0.1999209225177765D));
            ReservoirPermeabilityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            ReservoirPermeabilityUnit.Style.BorderStyle.Default = BorderType.Solid;
            ReservoirPermeabilityUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            ReservoirPermeabilityUnit.Style.Font.Name = "Calibri";
            ReservoirPermeabilityUnit.Style.Font.Size = Unit.Point(8D);
            ReservoirPermeabilityUnit.Style.TextAlign = HorizontalAlign.Center;
            ReservoirPermeabilityUnit.Style.VerticalAlign = VerticalAlign.Middle;
            ReservoirPermeabilityUnit.Value = "=Fields.ReservoirPermeabilityUnit";
            // 
            // ReservoirPermeabilityHeader
            // 
            ReservoirPermeabilityHeader.Anchoring = AnchoringStyles.None;
            ReservoirPermeabilityHeader.CanGrow = true;
            ReservoirPermeabilityHeader.KeepTogether = false;
            ReservoirPermeabilityHeader.Location = new PointU(Unit.Inch(5.451894283294678D), Unit.Inch(0D));
            ReservoirPermeabilityHeader.Name = "ReservoirPermeabilityHeader";
            ReservoirPermeabilityHeader.Size = new SizeU(Unit.Inch(0.80000001192092896D), Unit.Inch(0.40000006556510925D));
            ReservoirPermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            ReservoirPermeabilityHeader.Style.BorderStyle.Default = BorderType.Solid;
            ReservoirPermeabilityHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            ReservoirPermeabilityHeader.Style.Font.Name = "Calibri";
            ReservoirPermeabilityHeader.Style.Font.Size = Unit.Point(8D);
            ReservoirPermeabilityHeader.Style.TextAlign = HorizontalAlign.Center;
            ReservoirPermeabilityHeader.StyleName = "Caption";
            ReservoirPermeabilityHeader.Value = "Reservoir permeability";
            // 
            // VerticalStressUnit
            // 
            VerticalStressUnit.Anchoring = AnchoringStyles.None;
            VerticalStressUnit.KeepTogether = false;
            VerticalStressUnit.Location = new PointU(Unit.Inch(4.698690891265869D), Unit.Inch(0.39999994635581972D));
            VerticalStressUnit.Name = "VerticalStressUnit";
            VerticalStressUnit.Size = new SizeU(Unit.Inch(0.75312453508377075D), Unit.Inch(0.19999995827674866D));
            VerticalStressUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            VerticalStressUnit.Style.BorderStyle.Default = BorderType.Solid;
            VerticalStressUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            VerticalStressUnit.Style.Font.Name = "Calibri";
            VerticalStressUnit.Style.Font.Size = Unit.Point(8D);
            VerticalStressUnit.Style.TextAlign = HorizontalAlign.Center;
            VerticalStressUnit.Style.VerticalAlign = VerticalAlign.Middle;
            VerticalStressUnit.Value = "=Fields.VerticalStressUnit";
            // 
            // VerticalStressHeader
            // 
            VerticalStressHeader.Anchoring = AnchoringStyles.None;
            VerticalStressHeader.CanGrow = true;
            VerticalStressHeader.KeepTogether = false;
            VerticalStressHeader.Location = new PointU(Unit.Inch(4.698690414428711D), Unit.Inch(3.9365557313431054E-05D));
            VerticalStressHeader.Name = "VerticalStressHeader";
            VerticalStressHeader.Size = new SizeU(Unit.Inch(0.753125011920929D), Unit.Inch(0.39988160133361816D));
            VerticalStressHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            VerticalStressHeader.Style.BorderStyle.Default = BorderType.Solid;
            VerticalStressHeader.Style.BorderWidth.Default = Unit.Point(0.5D);
            VerticalStressHeader.Style.Font.Name = "Calibri";
            VerticalStressHeader.Style.Font.Size = Unit.Point(8D);
            VerticalStressHeader.Style.TextAlign = HorizontalAlign.Center;
            VerticalStressHeader.StyleName = "Caption";
            VerticalStressHeader.Value = "Vertical stress";
            // 
            // TubularDataSource
            // 
            TubularDataSource.Name = "TubularDataSource";
            // 
            // detail
            // 
            detail.Height = Unit.Inch(0.19999998807907104D);
            detail.Items.AddRange(new ReportItemBase[] {
            CompletionValue,
            CompltetionDepthValue,
            TemperatureValue,
            BulkDensityValue,
            PorosityValue,
            VerticalStressValue,
            ReservoirPermeabilityValue,
            RockStrenghtValue,
            PermeabilityAnisotroptyValue});
            detail.Name = "detail";
            // 
            // CompletionValue
            // 
            CompletionValue.Anchoring = AnchoringStyles.None;
            CompletionValue.CanGrow = false;
            CompletionValue.Location = new PointU(Unit.Inch(0.10004043579101562D), Unit.Inch(3.941853719879873E-05D));
            CompletionValue.Name = "CompletionValue";
            CompletionValue.Size = new SizeU(Unit.Inch(0.8000391125679016D), Unit.Inch(0.19992117583751678D));
            CompletionValue.Style.BorderStyle.Default = BorderType.Solid;
            CompletionValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            CompletionValue.Style.Font.Name = "Calibri";
            CompletionValue.Style.Font.Size = Unit.Point(8D);
            CompletionValue.Style.TextAlign = HorizontalAlign.Center;
            CompletionValue.StyleName = "Data";
            CompletionValue.Value = "= Fields.CompletionName";
            // 
            // CompltetionDepthValue
            // 
            CompltetionDepthValue.Anchoring = AnchoringStyles.None;
            CompltetionDepthValue.CanGrow = false;
            CompltetionDepthValue.Location = new PointU(Unit.Inch(0.9001583456993103D), Unit.Inch(0.00011825561523437500D));
            CompltetionDepthValue.Name = "CompltetionDepthValue";
            CompltetionDepthValue.Size = new SizeU(Unit.Inch(0.69972383975982666D), Unit.Inch(0.19984234869480133D));
            CompltetionDepthValue.Style.BorderStyle.Default = BorderType.Solid;
            CompltetionDepthValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            CompltetionDepthValue.Style.Font.Name = "Calibri";
            CompltetionDepthValue.Style.Font.Size = Unit.Point(8D);
            CompltetionDepthValue.Style.TextAlign = HorizontalAlign.Center;
            CompltetionDepthValue.StyleName = "Data";
            CompltetionDepthValue.Value = "= Fields.CompletionDepth";
            // 
            // TemperatureValue
            // 
            TemperatureValue.Anchoring = AnchoringStyles.None;
            TemperatureValue.CanGrow = false;
            TemperatureValue.KeepTogether = true;
            TemperatureValue.Location = new PointU(Unit.Inch(1.6001590490341187D), Unit.Inch(0D));
            TemperatureValue.Name = "TemperatureValue";
            TemperatureValue.Size = new SizeU(Unit.Inch(0.7999999523162842D), Unit.Inch(0.19996060431003571D));
            TemperatureValue.Style.BorderStyle.Default = BorderType.Solid;
            TemperatureValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            TemperatureValue.Style.Font.Name = "Calibri";
            TemperatureValue.Style.Font.Size = Unit.Point(8D);
            TemperatureValue.Style.TextAlign = HorizontalAlign.Center;
            TemperatureValue.StyleName = "Data";
            TemperatureValue.Value = "= Fields.ReservoirTemperature";
            // 
            // BulkDensityValue
            // 
            BulkDensityValue.Anchoring = AnchoringStyles.None;
            BulkDensityValue.CanGrow = false;
            BulkDensityValue.KeepTogether = false;
            BulkDensityValue.Location = new PointU(Unit.Inch(2.400238037109375D), Unit.Inch(0.00011825561523437500D));
            BulkDensityValue.Name = "BulkDensityValue";
            BulkDensityValue.Size = new SizeU(Unit.Inch(0.79845166206359863D), Unit.Inch(0.19984234869480133D));
            BulkDensityValue.Style.BorderStyle.Default = BorderType.Solid;
            BulkDensityValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            BulkDensityValue.Style.Font.Name = "Calibri";
            BulkDensityValue.Style.Font.Size = Unit.Point(8D);
            BulkDensityValue.Style.TextAlign = HorizontalAlign.Center;
            BulkDensityValue.StyleName = "Data";
            BulkDensityValue.Value = "= Fields.BulkDensity";
            // 
            // PorosityValue
            // 
            PorosityValue.Anchoring = AnchoringStyles.None;
            PorosityValue.CanGrow = false;
            PorosityValue.KeepTogether = false;
            PorosityValue.Location = new PointU(Unit.Inch(3.1987688541412354D), Unit.Inch(0.00011825561523437500D));
            PorosityValue.Name = "PorosityValue";
            PorosityValue.Size = new SizeU(Unit.Inch(0.69984209537506104D), Unit.Inch(0.19984234869480133D));
            PorosityValue.Style.BorderStyle.Default = BorderType.Solid;
            PorosityValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            PorosityValue.Style.Font.Name = "Calibri";
            PorosityValue.Style.Font.Size = Unit.Point(8D);
            PorosityValue.Style.TextAlign = HorizontalAlign.Center;
            PorosityValue.StyleName = "Data";
            PorosityValue.Value = "= Fields.Porosity";
            // 
            // VerticalStressValue
            // 
            VerticalStressValue.Anchoring = AnchoringStyles.None;
            VerticalStressValue.CanGrow = false;
            VerticalStressValue.KeepTogether = false;
            VerticalStressValue.Location = new PointU(Unit.Inch(4.698690891265869D), Unit.Inch(0D));
            VerticalStressValue.Name = "VerticalStressValue";
            VerticalStressValue.Size = new SizeU(Unit.Inch(0.75312411785125732D), Unit.Inch(0.19996060431003571D));
            VerticalStressValue.Style.BorderStyle.Default = BorderType.Solid;
            VerticalStressValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            VerticalStressValue.Style.Font.Name = "Calibri";
            VerticalStressValue.Style.Font.Size = Unit.Point(8D);
            VerticalStressValue.Style.TextAlign = HorizontalAlign.Center;
            VerticalStressValue.Style.Visible = true;
            VerticalStressValue.StyleName = "Data";
            VerticalStressValue.Value = "= Fields.VerticalStress";
            // 
            // ReservoirPermeabilityValue
            // 
            ReservoirPermeabilityValue.Anchoring = AnchoringStyles.None;
            ReservoirPermeabilityValue.CanGrow = false;
            ReservoirPermeabilityValue.KeepTogether = false;
            ReservoirPermeabilityValue.Location = new PointU(Unit.Inch(5.451813220977783D), Unit.Inch(0.00011825561523437500D));
            ReservoirPermeabilityValue.Name = "ReservoirPermeabilityValue";
            ReservoirPermeabilityValue.Size = new SizeU(Unit.Inch(0.8000798225402832D), Unit.Inch(0.19984234869480133D));
            ReservoirPermeabilityValue.Style.BorderStyle.Default = BorderType.Solid;
            ReservoirPermeabilityValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            ReservoirPermeabilityValue.Style.Font.Name = "Calibri";
            ReservoirPermeabilityValue.Style.Font.Size = Unit.Point(8D);
            ReservoirPermeabilityValue.Style.TextAlign = HorizontalAlign.Center;
            ReservoirPermeabilityValue.StyleName = "Data";
            ReservoirPermeabilityValue.Value = "= Fields.ReservoirPermeability";
            // 
            // RockStrenghtValue
            // 
            RockStrenghtValue.Anchoring = AnchoringStyles.None;
            RockStrenghtValue.CanGrow = false;
            RockStrenghtValue.KeepTogether = false;
            RockStrenghtValue.Location = new PointU(Unit.Inch(3.8986902236938477D), Unit.Inch(0.00011825561523437500D));
            RockStrenghtValue.Name = "RockStrenghtValue";
            RockStrenghtValue.Size = new SizeU(Unit.Inch(0.79992157220840454D), Unit.Inch(0.19984234869480133D));
            RockStrenghtValue.Style.BorderStyle.Default = BorderType.Solid;
            RockStrenghtValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            RockStrenghtValue.Style.Font.Name = "Calibri";
            RockStrenghtValue.Style.Font.Size = Unit.Point(8D);
            RockStrenghtValue.Style.TextAlign = HorizontalAlign.Center;
            RockStrenghtValue.StyleName = "Data";
            RockStrenghtValue.Value = "= Fields.RockStrength";
            // 
            // PermeabilityAnisotroptyValue
            // 
            PermeabilityAnisotroptyValue.Anchoring = AnchoringStyles.None;
            PermeabilityAnisotroptyValue.CanGrow = false;
            PermeabilityAnisotroptyValue.KeepTogether = false;
            PermeabilityAnisotroptyValue.Location = new PointU(Unit.Inch(6.2519707679748535D), Unit.Inch(0.00011825561523437500D));
            PermeabilityAnisotroptyValue.Name = "PermeabilityAnisotroptyValue";
            PermeabilityAnisotroptyValue.Size = new SizeU(Unit.Inch(0.94802898168563843D), Unit.Inch(0.19984234869480133D));
            PermeabilityAnisotroptyValue.Style.BorderStyle.Default = BorderType.Solid;
            PermeabilityAnisotroptyValue.Style.BorderWidth.Default = Unit.Point(0.5D);
            PermeabilityAnisotroptyValue.Style.Font.Name = "Calibri";
            PermeabilityAnisotroptyValue.Style.Font.Size = Unit.Point(8D);
            PermeabilityAnisotroptyValue.Style.TextAlign = HorizontalAlign.Center;
            PermeabilityAnisotroptyValue.StyleName = "Data";
            PermeabilityAnisotroptyValue.Value = "= Fields.VerticalPermeability";
            // 
            // reportHeaderSection1
            // 
            reportHeaderSection1.Height = Unit.Inch(0.099999956786632538D);
            reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // TubularReport
            // 
            DataSource = TubularDataSource;
            group1.GroupHeader = labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            Groups.AddRange(new Group[] {
            group1});
            Items.AddRange(new ReportItemBase[] {
            labelsGroupHeaderSection,
            detail,
            reportHeaderSection1});
            Name = "TubularReport";
            PageSettings.Margins = new MarginsU(Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D));
            PageSettings.PaperKind = PaperKind.Letter;
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            styleRule2.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new StyleSelector("Title")});
            styleRule2.Style.Color = System.Drawing.Color.Black;
            styleRule2.Style.Font.Bold = true;
            styleRule2.Style.Font.Italic = false;
            styleRule2.Style.Font.Name = "Tahoma";
            styleRule2.Style.Font.Size = Unit.Point(18D);
            styleRule2.Style.Font.Strikeout = false;
            styleRule2.Style.Font.Underline = false;
            styleRule3.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new StyleSelector("Caption")});
            styleRule3.Style.Color = System.Drawing.Color.Black;
            styleRule3.Style.Font.Name = "Tahoma";
            styleRule3.Style.Font.Size = Unit.Point(10D);
            styleRule3.Style.VerticalAlign = VerticalAlign.Middle;
            styleRule4.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new StyleSelector("Data")});
            styleRule4.Style.Font.Name = "Tahoma";
            styleRule4.Style.Font.Size = Unit.Point(9D);
            styleRule4.Style.VerticalAlign = VerticalAlign.Middle;
            styleRule5.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new StyleSelector("PageInfo")});
            styleRule5.Style.Font.Name = "Tahoma";
            styleRule5.Style.Font.Size = Unit.Point(8D);
            styleRule5.Style.VerticalAlign = VerticalAlign.Middle;
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4,
            styleRule5});
            Width = Unit.Inch(7.199999809265137D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
