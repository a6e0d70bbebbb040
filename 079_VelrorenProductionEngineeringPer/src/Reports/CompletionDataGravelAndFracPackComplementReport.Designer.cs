namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    using System.Collections.Generic;
    using System.Linq;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using Velroren.Production.Engineering.Model.StandardDomain.Properties;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    [ExcludeFromCodeCoverage]
    public class CompletionDataGravelAndFracPackComplementReport : Report
    {
        private ObjectDataSource TubularDataSource;
        private GroupHeaderSection labelsGroupHeaderSection;
        private DetailSection detail;
        private TextBox CompletionHeader;
        private TextBox CompletionTypeHeader;
        private TextBox PermeabilityHeader;
        private TextBox GravelPackArea;
        private TextBox PermeabilityUnit;
        private TextBox TunelLenghtHeader;
        private TextBox TunelLenghtUnit;
        private TextBox FractureWidthHeader;
        private TextBox FractureHalfLenghtUnit;
        private TextBox FracPackArea;
        private TextBox FractureHalfLenghtHeader;
        private TextBox FractureWidthUnit;
        private TextBox ProppantPermeabilityHeader;
        private TextBox ProppantPermeabilityUnit;
        private TextBox ChokePermeabilityHeader;
        private TextBox ChockLenghtHeader;
        private TextBox DamagedZonePermeabilityHeader;
        private TextBox DamagedZoneThicknessHeader;
        private TextBox ChokePermeabilityUnit;
        private TextBox DamagedZoneThicknessUnit;
        private TextBox DamagedZonePermeabilityUnit;
        private TextBox ChockLenghtUnit;
        private TextBox CompletionTypeValue;
        private TextBox CompletionValue;
        private TextBox ScreenDiameterValue;
        private TextBox PermeabilityValue;
        private TextBox TunelLenghtValue;
        private TextBox FractureHalfLenghtValue;
        private TextBox FractureWidthValue;
        private TextBox ChokePermeabilityValue;
        private TextBox ProppantPermeabilityValue;
        private TextBox ChockLenghtValue;
        private TextBox DamagedZonePermeabilityValue;
        private TextBox ScreenDiameterHeader;
        private TextBox ScreenDiameterUnit;
        private TextBox DamagedZoneThicknessValue;
        private ReportHeaderSection reportHeaderSection1;


        public CompletionDataGravelAndFracPackComplementReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            InitializeComponent();
            this.TubularDataSource.DataSource = reportsViewModel;
            this.TubularDataSource.DataMember = "CompletionTabularRecords";

            this.DataSource = this.TubularDataSource;

            SetFracPackColumnVisibility(reportsViewModel);
            SetGravelPackColumnVisibility(reportsViewModel);
        }

        private void SetFracPackColumnVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var sampleRecord = reportsViewModel.CompletionTabularRecords.First();
            if (sampleRecord == null)
            {
                return;
            }

            bool isFracPackCompletion = sampleRecord.FracPackSupported;

            var casingSeriesParameterGroups = new Dictionary<IList<TextBox>, bool>
            {
                { new List<TextBox>{FractureHalfLenghtUnit, FractureHalfLenghtHeader , FractureHalfLenghtValue}, sampleRecord.FracPackFractureSupported },
                { new List<TextBox>{FractureWidthUnit, FractureWidthHeader , FractureWidthValue}, sampleRecord.FracPackFractureSupported },
                { new List<TextBox>{ProppantPermeabilityUnit, ProppantPermeabilityHeader , ProppantPermeabilityValue}, sampleRecord.FracPackFractureSupported },

                { new List<TextBox>{ChokePermeabilityUnit, ChokePermeabilityHeader , ChokePermeabilityValue}, sampleRecord.FracPackChokeSupported },
                { new List<TextBox>{ChockLenghtUnit, ChockLenghtHeader , ChockLenghtValue}, sampleRecord.FracPackChokeSupported },

                { new List<TextBox>{DamagedZonePermeabilityUnit, DamagedZonePermeabilityHeader , DamagedZonePermeabilityValue}, sampleRecord.FracPackDamagedZoneSupported },
                { new List<TextBox>{DamagedZoneThicknessUnit, DamagedZoneThicknessHeader , DamagedZoneThicknessValue}, sampleRecord.FracPackDamagedZoneSupported },
            };

            if (isFracPackCompletion)
            {
                var casingSeriesParameterGroupVisibilities = casingSeriesParameterGroups.Values.ToList();
                var casingSeriesParameterGroupRelatedTextBoxes = casingSeriesParameterGroups.Keys.ToList();

                // Compute total width of FracPack label.
                Unit totalWidthFracPackLabel = Unit.Zero;
                for (int i = 0; i < casingSeriesParameterGroupVisibilities.Count; i++)
                {
                    if (casingSeriesParameterGroupVisibilities[i])
                    {
                        totalWidthFracPackLabel += casingSeriesParameterGroupRelatedTextBoxes[i][0].Width;
                    }
                }

                FracPackArea.Width = totalWidthFracPackLabel;

                // Reorder columns
                Unit newLocation = CompletionTypeHeader.Location.X + CompletionTypeHeader.Width;

                foreach (var elementVisibility in casingSeriesParameterGroups)
                {
                    foreach (var textBox in elementVisibility.Key)
                    {
                        textBox.Visible = elementVisibility.Value;
                        if (elementVisibility.Value)
                        {
                            textBox.Location = new PointU(newLocation, textBox.Location.Y);
                        }
                    }

                    if (elementVisibility.Value)
                    {
                        newLocation = newLocation + elementVisibility.Key[0].Width;
                    }
                }

                if (!casingSeriesParameterGroups.Values.Any(o => o))
                {
                    Visible = false;
                }
            }
            else
            {
                foreach (var elementVisibility in casingSeriesParameterGroups)
                {
                    foreach (var textbox in elementVisibility.Key)
                    {
                        textbox.Visible = false;
                    }
                }

                FracPackArea.Visible = false;
            }
        }

        private void SetGravelPackColumnVisibility(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            var visibleTextboxes = new List<TextBox>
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

            var isGravelPackAndNotFracPack = reportsViewModel.CompletionTabularRecords.First().GravelPackSupported && !reportsViewModel.CompletionTabularRecords.First().FracPackSupported;

            foreach (var visibleTextbox in visibleTextboxes)
            {
                visibleTextbox.Visible = isGravelPackAndNotFracPack;
            }

            if (reportsViewModel.CompletionTabularRecords.First().CompletionType
                == CoreStrings.PointCompletionType_OpenHoleGravelPack)
            {
                GravelPackArea.Width = Unit.Inch(2.4);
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
            this.CompletionTypeHeader = new Telerik.Reporting.TextBox();
            this.PermeabilityHeader = new Telerik.Reporting.TextBox();
            this.GravelPackArea = new Telerik.Reporting.TextBox();
            this.PermeabilityUnit = new Telerik.Reporting.TextBox();
            this.TunelLenghtHeader = new Telerik.Reporting.TextBox();
            this.TunelLenghtUnit = new Telerik.Reporting.TextBox();
            this.FractureWidthHeader = new Telerik.Reporting.TextBox();
            this.FractureHalfLenghtUnit = new Telerik.Reporting.TextBox();
            this.FracPackArea = new Telerik.Reporting.TextBox();
            this.FractureHalfLenghtHeader = new Telerik.Reporting.TextBox();
            this.FractureWidthUnit = new Telerik.Reporting.TextBox();
            this.ProppantPermeabilityHeader = new Telerik.Reporting.TextBox();
            this.ProppantPermeabilityUnit = new Telerik.Reporting.TextBox();
            this.ChokePermeabilityHeader = new Telerik.Reporting.TextBox();
            this.ChockLenghtHeader = new Telerik.Reporting.TextBox();
            this.DamagedZonePermeabilityHeader = new Telerik.Reporting.TextBox();
            this.DamagedZoneThicknessHeader = new Telerik.Reporting.TextBox();
            this.ChokePermeabilityUnit = new Telerik.Reporting.TextBox();
            this.DamagedZoneThicknessUnit = new Telerik.Reporting.TextBox();
            this.DamagedZonePermeabilityUnit = new Telerik.Reporting.TextBox();
            this.ChockLenghtUnit = new Telerik.Reporting.TextBox();
            this.CompletionHeader = new Telerik.Reporting.TextBox();
            this.ScreenDiameterHeader = new Telerik.Reporting.TextBox();
            this.ScreenDiameterUnit = new Telerik.Reporting.TextBox();
            this.TubularDataSource = new Telerik.Reporting.ObjectDataSource();
            this.detail = new Telerik.Reporting.DetailSection();
            this.CompletionTypeValue = new Telerik.Reporting.TextBox();
            this.CompletionValue = new Telerik.Reporting.TextBox();
            this.ScreenDiameterValue = new Telerik.Reporting.TextBox();
            this.PermeabilityValue = new Telerik.Reporting.TextBox();
            this.TunelLenghtValue = new Telerik.Reporting.TextBox();
            this.FractureHalfLenghtValue = new Telerik.Reporting.TextBox();
            this.FractureWidthValue = new Telerik.Reporting.TextBox();
            this.ChokePermeabilityValue = new Telerik.Reporting.TextBox();
            this.ProppantPermeabilityValue = new Telerik.Reporting.TextBox();
            this.ChockLenghtValue = new Telerik.Reporting.TextBox();
            this.DamagedZonePermeabilityValue = new Telerik.Reporting.TextBox();
            this.DamagedZoneThicknessValue = new Telerik.Reporting.TextBox();
            this.reportHeaderSection1 = new Telerik.Reporting.ReportHeaderSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Inch(0.70055121183395386D);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CompletionTypeHeader,
            this.PermeabilityHeader,
            this.GravelPackArea,
            this.PermeabilityUnit,
            this.TunelLenghtHeader,
            this.TunelLenghtUnit,
            this.FractureWidthHeader,
            this.FractureHalfLenghtUnit,
            this.FracPackArea,
            this.FractureHalfLenghtHeader,
            this.FractureWidthUnit,
            this.ProppantPermeabilityHeader,
            this.ProppantPermeabilityUnit,
            this.ChokePermeabilityHeader,
            this.ChockLenghtHeader,
            this.DamagedZonePermeabilityHeader,
            this.DamagedZoneThicknessHeader,
            this.ChokePermeabilityUnit,
            this.DamagedZoneThicknessUnit,
            this.DamagedZonePermeabilityUnit,
            this.ChockLenghtUnit,
            this.CompletionHeader,
            this.ScreenDiameterHeader,
            this.ScreenDiameterUnit});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // CompletionTypeHeader
            // 
            this.CompletionTypeHeader.CanGrow = true;
            this.CompletionTypeHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.89999997615814209D), Telerik.Reporting.Drawing.Unit.Inch(2.4999999900104931E-12D));
            this.CompletionTypeHeader.Name = "CompletionTypeHeader";
            this.CompletionTypeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.85000002384185791D), Telerik.Reporting.Drawing.Unit.Inch(0.69999998807907105D));
            this.CompletionTypeHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionTypeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionTypeHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionTypeHeader.Style.Font.Name = "Calibri";
            this.CompletionTypeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionTypeHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionTypeHeader.StyleName = "Caption";
            this.CompletionTypeHeader.Value = "Completion type";
            // 
            // PermeabilityHeader
            // 
            this.PermeabilityHeader.CanGrow = true;
            this.PermeabilityHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.1999993324279785D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.PermeabilityHeader.Name = "PermeabilityHeader";
            this.PermeabilityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0000003576278687D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.PermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PermeabilityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PermeabilityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PermeabilityHeader.Style.Font.Name = "Calibri";
            this.PermeabilityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PermeabilityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PermeabilityHeader.StyleName = "Caption";
            this.PermeabilityHeader.Value = "Permeability";
            // 
            // GravelPackArea
            // 
            this.GravelPackArea.CanGrow = true;
            this.GravelPackArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.199999809265137D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.GravelPackArea.Name = "GravelPackArea";
            this.GravelPackArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.200000047683716D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.GravelPackArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.GravelPackArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.GravelPackArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.GravelPackArea.Style.Font.Name = "Calibri";
            this.GravelPackArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.GravelPackArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.GravelPackArea.StyleName = "Caption";
            this.GravelPackArea.Value = "Gravel pack";
            // 
            // PermeabilityUnit
            // 
            this.PermeabilityUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.1999993324279785D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.PermeabilityUnit.Name = "PermeabilityUnit";
            this.PermeabilityUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0000003576278687D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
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
            this.TunelLenghtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.600000381469727D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.TunelLenghtHeader.Name = "TunelLenghtHeader";
            this.TunelLenghtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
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
            this.TunelLenghtUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.600000381469727D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.TunelLenghtUnit.Name = "TunelLenghtUnit";
            this.TunelLenghtUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.TunelLenghtUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.TunelLenghtUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TunelLenghtUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TunelLenghtUnit.Style.Font.Name = "Calibri";
            this.TunelLenghtUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TunelLenghtUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TunelLenghtUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TunelLenghtUnit.Value = "=Fields.FracPackTunnelLengthUnit";
            // 
            // FractureWidthHeader
            // 
            this.FractureWidthHeader.CanGrow = true;
            this.FractureWidthHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0.20007875561714172D));
            this.FractureWidthHeader.Name = "FractureWidthHeader";
            this.FractureWidthHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000002861022949D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.FractureWidthHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FractureWidthHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureWidthHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureWidthHeader.Style.Font.Name = "Calibri";
            this.FractureWidthHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureWidthHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureWidthHeader.StyleName = "Caption";
            this.FractureWidthHeader.Value = "Fracture width";
            // 
            // FractureHalfLenghtUnit
            // 
            this.FractureHalfLenghtUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.75D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.FractureHalfLenghtUnit.Name = "FractureHalfLenghtUnit";
            this.FractureHalfLenghtUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.FractureHalfLenghtUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.FractureHalfLenghtUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureHalfLenghtUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureHalfLenghtUnit.Style.Font.Name = "Calibri";
            this.FractureHalfLenghtUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureHalfLenghtUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureHalfLenghtUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.FractureHalfLenghtUnit.Value = "=Fields.FracPackFractureHalfLengthUnit";
            // 
            // FracPackArea
            // 
            this.FracPackArea.CanGrow = true;
            this.FracPackArea.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.75D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.FracPackArea.Name = "FracPackArea";
            this.FracPackArea.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.449999809265137D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.FracPackArea.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FracPackArea.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FracPackArea.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FracPackArea.Style.Font.Name = "Calibri";
            this.FracPackArea.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FracPackArea.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FracPackArea.StyleName = "Caption";
            this.FracPackArea.Value = "Frac pack";
            // 
            // FractureHalfLenghtHeader
            // 
            this.FractureHalfLenghtHeader.CanGrow = true;
            this.FractureHalfLenghtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.75D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.FractureHalfLenghtHeader.Name = "FractureHalfLenghtHeader";
            this.FractureHalfLenghtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.FractureHalfLenghtHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FractureHalfLenghtHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureHalfLenghtHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureHalfLenghtHeader.Style.Font.Name = "Calibri";
            this.FractureHalfLenghtHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureHalfLenghtHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureHalfLenghtHeader.StyleName = "Caption";
            this.FractureHalfLenghtHeader.Value = "Fracture half length";
            // 
            // FractureWidthUnit
            // 
            this.FractureWidthUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0.5001577734947205D));
            this.FractureWidthUnit.Name = "FractureWidthUnit";
            this.FractureWidthUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000002861022949D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.FractureWidthUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.FractureWidthUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureWidthUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureWidthUnit.Style.Font.Name = "Calibri";
            this.FractureWidthUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureWidthUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureWidthUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.FractureWidthUnit.Value = "=Fields.FracPackFractureWidthUnit";
            // 
            // ProppantPermeabilityHeader
            // 
            this.ProppantPermeabilityHeader.CanGrow = true;
            this.ProppantPermeabilityHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.200000524520874D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ProppantPermeabilityHeader.Name = "ProppantPermeabilityHeader";
            this.ProppantPermeabilityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ProppantPermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ProppantPermeabilityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ProppantPermeabilityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ProppantPermeabilityHeader.Style.Font.Name = "Calibri";
            this.ProppantPermeabilityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ProppantPermeabilityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ProppantPermeabilityHeader.StyleName = "Caption";
            this.ProppantPermeabilityHeader.Value = "Proppant permeability";
            // 
            // ProppantPermeabilityUnit
            // 
            this.ProppantPermeabilityUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.200000524520874D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ProppantPermeabilityUnit.Name = "ProppantPermeabilityUnit";
            this.ProppantPermeabilityUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ProppantPermeabilityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ProppantPermeabilityUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ProppantPermeabilityUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ProppantPermeabilityUnit.Style.Font.Name = "Calibri";
            this.ProppantPermeabilityUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ProppantPermeabilityUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ProppantPermeabilityUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ProppantPermeabilityUnit.Value = "=Fields.FracPackProppantPermeabilityUnit";
            // 
            // ChokePermeabilityHeader
            // 
            this.ChokePermeabilityHeader.CanGrow = true;
            this.ChokePermeabilityHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ChokePermeabilityHeader.Name = "ChokePermeabilityHeader";
            this.ChokePermeabilityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ChokePermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ChokePermeabilityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChokePermeabilityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChokePermeabilityHeader.Style.Font.Name = "Calibri";
            this.ChokePermeabilityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChokePermeabilityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChokePermeabilityHeader.StyleName = "Caption";
            this.ChokePermeabilityHeader.Value = "Choke permeability";
            // 
            // ChockLenghtHeader
            // 
            this.ChockLenghtHeader.CanGrow = true;
            this.ChockLenghtHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.800000190734863D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ChockLenghtHeader.Name = "ChockLenghtHeader";
            this.ChockLenghtHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6998423337936401D), Telerik.Reporting.Drawing.Unit.Inch(0.3000003397464752D));
            this.ChockLenghtHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.ChockLenghtHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChockLenghtHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChockLenghtHeader.Style.Font.Name = "Calibri";
            this.ChockLenghtHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChockLenghtHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChockLenghtHeader.StyleName = "Caption";
            this.ChockLenghtHeader.Value = "Choke length";
            // 
            // DamagedZonePermeabilityHeader
            // 
            this.DamagedZonePermeabilityHeader.CanGrow = true;
            this.DamagedZonePermeabilityHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.500000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.DamagedZonePermeabilityHeader.Name = "DamagedZonePermeabilityHeader";
            this.DamagedZonePermeabilityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.DamagedZonePermeabilityHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.DamagedZonePermeabilityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZonePermeabilityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZonePermeabilityHeader.Style.Font.Name = "Calibri";
            this.DamagedZonePermeabilityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZonePermeabilityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZonePermeabilityHeader.StyleName = "Caption";
            this.DamagedZonePermeabilityHeader.Value = "Damaged zone permeability";
            // 
            // DamagedZoneThicknessHeader
            // 
            this.DamagedZoneThicknessHeader.CanGrow = true;
            this.DamagedZoneThicknessHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.350079536437988D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.DamagedZoneThicknessHeader.Name = "DamagedZoneThicknessHeader";
            this.DamagedZoneThicknessHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.849920392036438D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.DamagedZoneThicknessHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.DamagedZoneThicknessHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneThicknessHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneThicknessHeader.Style.Font.Name = "Calibri";
            this.DamagedZoneThicknessHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneThicknessHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneThicknessHeader.StyleName = "Caption";
            this.DamagedZoneThicknessHeader.Value = "Damaged zone thickness";
            // 
            // ChokePermeabilityUnit
            // 
            this.ChokePermeabilityUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ChokePermeabilityUnit.Name = "ChokePermeabilityUnit";
            this.ChokePermeabilityUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ChokePermeabilityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ChokePermeabilityUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChokePermeabilityUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChokePermeabilityUnit.Style.Font.Name = "Calibri";
            this.ChokePermeabilityUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChokePermeabilityUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChokePermeabilityUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ChokePermeabilityUnit.Value = "=Fields.FracPackChokePermeabilityUnit";
            // 
            // DamagedZoneThicknessUnit
            // 
            this.DamagedZoneThicknessUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.350079536437988D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.DamagedZoneThicknessUnit.Name = "DamagedZoneThicknessUnit";
            this.DamagedZoneThicknessUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.849920392036438D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.DamagedZoneThicknessUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.DamagedZoneThicknessUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneThicknessUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneThicknessUnit.Style.Font.Name = "Calibri";
            this.DamagedZoneThicknessUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneThicknessUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneThicknessUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.DamagedZoneThicknessUnit.Value = "=Fields.FracPackDamagedZoneThicknessUnit";
            // 
            // DamagedZonePermeabilityUnit
            // 
            this.DamagedZonePermeabilityUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.500000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.DamagedZonePermeabilityUnit.Name = "DamagedZonePermeabilityUnit";
            this.DamagedZonePermeabilityUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.DamagedZonePermeabilityUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.DamagedZonePermeabilityUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZonePermeabilityUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZonePermeabilityUnit.Style.Font.Name = "Calibri";
            this.DamagedZonePermeabilityUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZonePermeabilityUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZonePermeabilityUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.DamagedZonePermeabilityUnit.Value = "=Fields.FracPackDamagedZonePermeabilityUnit";
            // 
            // ChockLenghtUnit
            // 
            this.ChockLenghtUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.800000190734863D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ChockLenghtUnit.Name = "ChockLenghtUnit";
            this.ChockLenghtUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6998421549797058D), Telerik.Reporting.Drawing.Unit.Inch(0.20039339363574982D));
            this.ChockLenghtUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.ChockLenghtUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChockLenghtUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChockLenghtUnit.Style.Font.Name = "Calibri";
            this.ChockLenghtUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChockLenghtUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChockLenghtUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ChockLenghtUnit.Value = "=Fields.FracPackChokeLengthUnit";
            // 
            // CompletionHeader
            // 
            this.CompletionHeader.CanGrow = true;
            this.CompletionHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionHeader.Name = "CompletionHeader";
            this.CompletionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.699999988079071D));
            this.CompletionHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompletionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionHeader.Style.Font.Name = "Calibri";
            this.CompletionHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionHeader.StyleName = "Caption";
            this.CompletionHeader.Value = "Completion";
            // 
            // ScreenDiameterHeader
            // 
            this.ScreenDiameterHeader.CanGrow = true;
            this.ScreenDiameterHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.200079917907715D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.ScreenDiameterHeader.Name = "ScreenDiameterHeader";
            this.ScreenDiameterHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999205827713013D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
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
            this.ScreenDiameterUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.200079917907715D), Telerik.Reporting.Drawing.Unit.Inch(0.5D));
            this.ScreenDiameterUnit.Name = "ScreenDiameterUnit";
            this.ScreenDiameterUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999205827713013D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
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
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CompletionTypeValue,
            this.CompletionValue,
            this.ScreenDiameterValue,
            this.PermeabilityValue,
            this.TunelLenghtValue,
            this.FractureHalfLenghtValue,
            this.FractureWidthValue,
            this.ChokePermeabilityValue,
            this.ProppantPermeabilityValue,
            this.ChockLenghtValue,
            this.DamagedZonePermeabilityValue,
            this.DamagedZoneThicknessValue});
            this.detail.Name = "detail";
            // 
            // CompletionTypeValue
            // 
            this.CompletionTypeValue.CanGrow = false;
            this.CompletionTypeValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.89999997615814209D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionTypeValue.Name = "CompletionTypeValue";
            this.CompletionTypeValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.85000002384185791D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompletionTypeValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionTypeValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionTypeValue.Style.Font.Name = "Calibri";
            this.CompletionTypeValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionTypeValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionTypeValue.StyleName = "Data";
            this.CompletionTypeValue.Value = "= Fields.CompletionType";
            // 
            // CompletionValue
            // 
            this.CompletionValue.CanGrow = false;
            this.CompletionValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompletionValue.Name = "CompletionValue";
            this.CompletionValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.CompletionValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompletionValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompletionValue.Style.Font.Name = "Calibri";
            this.CompletionValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompletionValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompletionValue.StyleName = "Data";
            this.CompletionValue.Value = "= Fields.CompletionName";
            // 
            // ScreenDiameterValue
            // 
            this.ScreenDiameterValue.CanGrow = false;
            this.ScreenDiameterValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(8.200079917907715D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ScreenDiameterValue.Name = "ScreenDiameterValue";
            this.ScreenDiameterValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3999197483062744D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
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
            this.PermeabilityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.1999993324279785D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PermeabilityValue.Name = "PermeabilityValue";
            this.PermeabilityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0000003576278687D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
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
            this.TunelLenghtValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.600000381469727D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.TunelLenghtValue.Name = "TunelLenghtValue";
            this.TunelLenghtValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.TunelLenghtValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TunelLenghtValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.TunelLenghtValue.Style.Font.Name = "Calibri";
            this.TunelLenghtValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.TunelLenghtValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.TunelLenghtValue.StyleName = "Data";
            this.TunelLenghtValue.Value = "= Fields.TunnelLength";
            // 
            // FractureHalfLenghtValue
            // 
            this.FractureHalfLenghtValue.CanGrow = false;
            this.FractureHalfLenghtValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.75D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.FractureHalfLenghtValue.Name = "FractureHalfLenghtValue";
            this.FractureHalfLenghtValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.FractureHalfLenghtValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureHalfLenghtValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureHalfLenghtValue.Style.Font.Name = "Calibri";
            this.FractureHalfLenghtValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureHalfLenghtValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureHalfLenghtValue.StyleName = "Data";
            this.FractureHalfLenghtValue.Value = "= Fields.FracPackFractureHalfLength";
            // 
            // FractureWidthValue
            // 
            this.FractureWidthValue.CanGrow = false;
            this.FractureWidthValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.5D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.FractureWidthValue.Name = "FractureWidthValue";
            this.FractureWidthValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7000002861022949D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.FractureWidthValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FractureWidthValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FractureWidthValue.Style.Font.Name = "Calibri";
            this.FractureWidthValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FractureWidthValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FractureWidthValue.StyleName = "Data";
            this.FractureWidthValue.Value = "= Fields.FracPackFractureWidth";
            // 
            // ChokePermeabilityValue
            // 
            this.ChokePermeabilityValue.CanGrow = false;
            this.ChokePermeabilityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.000000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ChokePermeabilityValue.Name = "ChokePermeabilityValue";
            this.ChokePermeabilityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ChokePermeabilityValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChokePermeabilityValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChokePermeabilityValue.Style.Font.Name = "Calibri";
            this.ChokePermeabilityValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChokePermeabilityValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChokePermeabilityValue.StyleName = "Data";
            this.ChokePermeabilityValue.Value = "= Fields.FracPackChokePermeability";
            // 
            // ProppantPermeabilityValue
            // 
            this.ProppantPermeabilityValue.CanGrow = false;
            this.ProppantPermeabilityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.200000524520874D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ProppantPermeabilityValue.Name = "ProppantPermeabilityValue";
            this.ProppantPermeabilityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.800000011920929D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ProppantPermeabilityValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ProppantPermeabilityValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ProppantPermeabilityValue.Style.Font.Name = "Calibri";
            this.ProppantPermeabilityValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ProppantPermeabilityValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ProppantPermeabilityValue.StyleName = "Data";
            this.ProppantPermeabilityValue.Value = "= Fields.FracPackProppantPermeability";
            // 
            // ChockLenghtValue
            // 
            this.ChockLenghtValue.CanGrow = false;
            this.ChockLenghtValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.800000190734863D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.ChockLenghtValue.Name = "ChockLenghtValue";
            this.ChockLenghtValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.699999988079071D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.ChockLenghtValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ChockLenghtValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.ChockLenghtValue.Style.Font.Name = "Calibri";
            this.ChockLenghtValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.ChockLenghtValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ChockLenghtValue.StyleName = "Data";
            this.ChockLenghtValue.Value = "= Fields.FracPackChokeLength";
            // 
            // DamagedZonePermeabilityValue
            // 
            this.DamagedZonePermeabilityValue.CanGrow = false;
            this.DamagedZonePermeabilityValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.500000476837158D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DamagedZonePermeabilityValue.Name = "DamagedZonePermeabilityValue";
            this.DamagedZonePermeabilityValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.DamagedZonePermeabilityValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZonePermeabilityValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZonePermeabilityValue.Style.Font.Name = "Calibri";
            this.DamagedZonePermeabilityValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZonePermeabilityValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZonePermeabilityValue.StyleName = "Data";
            this.DamagedZonePermeabilityValue.Value = "= Fields.FracPackDamagedZonePermeability";
            // 
            // DamagedZoneThicknessValue
            // 
            this.DamagedZoneThicknessValue.CanGrow = false;
            this.DamagedZoneThicknessValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.350079536437988D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DamagedZoneThicknessValue.Name = "DamagedZoneThicknessValue";
            this.DamagedZoneThicknessValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.849920392036438D), Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D));
            this.DamagedZoneThicknessValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneThicknessValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneThicknessValue.Style.Font.Name = "Calibri";
            this.DamagedZoneThicknessValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneThicknessValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneThicknessValue.StyleName = "Data";
            this.DamagedZoneThicknessValue.Value = "= Fields.FracPackDamagedZoneThickness";
            // 
            // reportHeaderSection1
            // 
            this.reportHeaderSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D);
            this.reportHeaderSection1.Name = "reportHeaderSection1";
            // 
            // CompletionDataGravelAndFracPackComplementReport
            // 
            this.DataSource = this.TubularDataSource;
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group1});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.detail,
            this.reportHeaderSection1});
            this.Name = "TubularReport";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.2D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
        #endregion
    }
}
