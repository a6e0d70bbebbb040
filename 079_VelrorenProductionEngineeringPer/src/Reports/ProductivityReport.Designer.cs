namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    partial class ProductivityReport
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.Group group28 = new Telerik.Reporting.Group();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule2 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule3 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule4 = new Telerik.Reporting.Drawing.StyleRule();
            Telerik.Reporting.Drawing.StyleRule styleRule5 = new Telerik.Reporting.Drawing.StyleRule();
            this.labelsGroupHeaderSection = new Telerik.Reporting.GroupHeaderSection();
            this.CaseHeader = new Telerik.Reporting.TextBox();
            this.MechanicalSkinHeader = new Telerik.Reporting.TextBox();
            this.RateDependentSkinCoefficientHeader = new Telerik.Reporting.TextBox();
            this.RateDependentSkinCoefficientUnit = new Telerik.Reporting.TextBox();
            this.PerforatingSystemHeader = new Telerik.Reporting.TextBox();
            this.DamagedZoneSkinHeader = new Telerik.Reporting.TextBox();
            this.PerforationPartialPenetrationSkinHeader = new Telerik.Reporting.TextBox();
            this.DeviationSkinHeader = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneSkinHeader = new Telerik.Reporting.TextBox();
            this.GravelPackSkinHeader = new Telerik.Reporting.TextBox();
            this.FracPackSkinHeader = new Telerik.Reporting.TextBox();
            this.TubularDataSource = new Telerik.Reporting.ObjectDataSource();
            this.reportHeader = new Telerik.Reporting.ReportHeaderSection();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.CaseValue = new Telerik.Reporting.TextBox();
            this.PerforatingSystemValue = new Telerik.Reporting.TextBox();
            this.MechanicalSkinValue = new Telerik.Reporting.TextBox();
            this.RateDependentSkinCoefficientValue = new Telerik.Reporting.TextBox();
            this.DamagedZoneSkinValue = new Telerik.Reporting.TextBox();
            this.PerforationPartialPenetrationSkinValue = new Telerik.Reporting.TextBox();
            this.CompactedCrushedZoneSkinValue = new Telerik.Reporting.TextBox();
            this.GravelPackSkinValue = new Telerik.Reporting.TextBox();
            this.FracPackSkinValue = new Telerik.Reporting.TextBox();
            this.DeviationSkinValue = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Telerik.Reporting.Drawing.Unit.Inch(0.5999999642372131D);
            this.labelsGroupHeaderSection.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CaseHeader,
            this.MechanicalSkinHeader,
            this.RateDependentSkinCoefficientHeader,
            this.RateDependentSkinCoefficientUnit,
            this.PerforatingSystemHeader,
            this.DamagedZoneSkinHeader,
            this.PerforationPartialPenetrationSkinHeader,
            this.DeviationSkinHeader,
            this.CompactedCrushedZoneSkinHeader,
            this.GravelPackSkinHeader,
            this.FracPackSkinHeader});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // CaseHeader
            // 
            this.CaseHeader.CanGrow = true;
            this.CaseHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CaseHeader.Name = "CaseHeader";
            this.CaseHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.34861114621162415D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D));
            this.CaseHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CaseHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CaseHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CaseHeader.Style.Font.Name = "Calibri";
            this.CaseHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CaseHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CaseHeader.StyleName = "Caption";
            this.CaseHeader.Value = "Case";
            // 
            // MechanicalSkinHeader
            // 
            this.MechanicalSkinHeader.CanGrow = true;
            this.MechanicalSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.2487688064575195D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.MechanicalSkinHeader.Name = "MechanicalSkinHeader";
            this.MechanicalSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6998428702354431D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D));
            this.MechanicalSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.MechanicalSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.MechanicalSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.MechanicalSkinHeader.Style.Font.Name = "Calibri";
            this.MechanicalSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.MechanicalSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.MechanicalSkinHeader.StyleName = "Caption";
            this.MechanicalSkinHeader.Value = "Mechanical skin";
            // 
            // RateDependentSkinCoefficientHeader
            // 
            this.RateDependentSkinCoefficientHeader.CanGrow = true;
            this.RateDependentSkinCoefficientHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.948690414428711D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.RateDependentSkinCoefficientHeader.Name = "RateDependentSkinCoefficientHeader";
            this.RateDependentSkinCoefficientHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8513097763061523D), Telerik.Reporting.Drawing.Unit.Inch(0.449921190738678D));
            this.RateDependentSkinCoefficientHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.RateDependentSkinCoefficientHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.RateDependentSkinCoefficientHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.RateDependentSkinCoefficientHeader.Style.Font.Name = "Calibri";
            this.RateDependentSkinCoefficientHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.RateDependentSkinCoefficientHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.RateDependentSkinCoefficientHeader.StyleName = "Caption";
            this.RateDependentSkinCoefficientHeader.Value = "Rate dependent skin coefficient";
            // 
            // RateDependentSkinCoefficientUnit
            // 
            this.RateDependentSkinCoefficientUnit.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.948690414428711D), Telerik.Reporting.Drawing.Unit.Inch(0.45000001788139343D));
            this.RateDependentSkinCoefficientUnit.Name = "RateDependentSkinCoefficientUnit";
            this.RateDependentSkinCoefficientUnit.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8513096570968628D), Telerik.Reporting.Drawing.Unit.Inch(0.15000000596046448D));
            this.RateDependentSkinCoefficientUnit.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(241)))), ((int)(((byte)(221)))));
            this.RateDependentSkinCoefficientUnit.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.RateDependentSkinCoefficientUnit.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.RateDependentSkinCoefficientUnit.Style.Font.Name = "Calibri";
            this.RateDependentSkinCoefficientUnit.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.RateDependentSkinCoefficientUnit.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.RateDependentSkinCoefficientUnit.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.RateDependentSkinCoefficientUnit.Value = "=Fields.DynamicSkinUnit";
            // 
            // PerforatingSystemHeader
            // 
            this.PerforatingSystemHeader.CanGrow = true;
            this.PerforatingSystemHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.4486899971961975D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.PerforatingSystemHeader.Name = "PerforatingSystemHeader";
            this.PerforatingSystemHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000238418579D));
            this.PerforatingSystemHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerforatingSystemHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforatingSystemHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforatingSystemHeader.Style.Font.Name = "Calibri";
            this.PerforatingSystemHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforatingSystemHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforatingSystemHeader.StyleName = "Caption";
            this.PerforatingSystemHeader.Value = "Perforating system";
            // 
            // DamagedZoneSkinHeader
            // 
            this.DamagedZoneSkinHeader.CanGrow = true;
            this.DamagedZoneSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.799999237060547D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DamagedZoneSkinHeader.Name = "DamagedZoneSkinHeader";
            this.DamagedZoneSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.599921703338623D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.DamagedZoneSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.DamagedZoneSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneSkinHeader.Style.Font.Name = "Calibri";
            this.DamagedZoneSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneSkinHeader.StyleName = "Caption";
            this.DamagedZoneSkinHeader.Value = "Damaged zone skin";
            // 
            // PerforationPartialPenetrationSkinHeader
            // 
            this.PerforationPartialPenetrationSkinHeader.CanGrow = true;
            this.PerforationPartialPenetrationSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.PerforationPartialPenetrationSkinHeader.Name = "PerforationPartialPenetrationSkinHeader";
            this.PerforationPartialPenetrationSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9520056843757629D), Telerik.Reporting.Drawing.Unit.Inch(0.5999212265014648D));
            this.PerforationPartialPenetrationSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.PerforationPartialPenetrationSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforationPartialPenetrationSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforationPartialPenetrationSkinHeader.Style.Font.Name = "Calibri";
            this.PerforationPartialPenetrationSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforationPartialPenetrationSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforationPartialPenetrationSkinHeader.StyleName = "Caption";
            this.PerforationPartialPenetrationSkinHeader.Value = "Perforation & Partial penetration skin";
            // 
            // DeviationSkinHeader
            // 
            this.DeviationSkinHeader.CanGrow = true;
            this.DeviationSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.352084159851074D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DeviationSkinHeader.Name = "DeviationSkinHeader";
            this.DeviationSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6033936142921448D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.DeviationSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.DeviationSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DeviationSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DeviationSkinHeader.Style.Font.Name = "Calibri";
            this.DeviationSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DeviationSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DeviationSkinHeader.StyleName = "Caption";
            this.DeviationSkinHeader.Value = "Deviation skin";
            // 
            // CompactedCrushedZoneSkinHeader
            // 
            this.CompactedCrushedZoneSkinHeader.CanGrow = true;
            this.CompactedCrushedZoneSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.955556869506836D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.CompactedCrushedZoneSkinHeader.Name = "CompactedCrushedZoneSkinHeader";
            this.CompactedCrushedZoneSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6499267816543579D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.CompactedCrushedZoneSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.CompactedCrushedZoneSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneSkinHeader.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneSkinHeader.StyleName = "Caption";
            this.CompactedCrushedZoneSkinHeader.Value = "Compacted/Crushed zone skin";
            // 
            // GravelPackSkinHeader
            // 
            this.GravelPackSkinHeader.CanGrow = true;
            this.GravelPackSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.605563163757324D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.GravelPackSkinHeader.Name = "GravelPackSkinHeader";
            this.GravelPackSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5944377183914185D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.GravelPackSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.GravelPackSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.GravelPackSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.GravelPackSkinHeader.Style.Font.Name = "Calibri";
            this.GravelPackSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.GravelPackSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.GravelPackSkinHeader.StyleName = "Caption";
            this.GravelPackSkinHeader.Value = "Gravel pack skin";
            // 
            // FracPackSkinHeader
            // 
            this.FracPackSkinHeader.CanGrow = true;
            this.FracPackSkinHeader.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.20007848739624D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.FracPackSkinHeader.Name = "FracPackSkinHeader";
            this.FracPackSkinHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5999218225479126D), Telerik.Reporting.Drawing.Unit.Inch(0.6000000834465027D));
            this.FracPackSkinHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(217)))), ((int)(((byte)(241)))));
            this.FracPackSkinHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FracPackSkinHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FracPackSkinHeader.Style.Font.Name = "Calibri";
            this.FracPackSkinHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FracPackSkinHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FracPackSkinHeader.StyleName = "Caption";
            this.FracPackSkinHeader.Value = "Frac pack skin";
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
            this.textBox7.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1000000610947609D), Telerik.Reporting.Drawing.Unit.Inch(0.0004329681396484375D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.399960994720459D), Telerik.Reporting.Drawing.Unit.Inch(0.1995670348405838D));
            this.textBox7.Style.Color = System.Drawing.Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Productivity results:";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(0.20000004768371582D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CaseValue,
            this.PerforatingSystemValue,
            this.MechanicalSkinValue,
            this.RateDependentSkinCoefficientValue,
            this.DamagedZoneSkinValue,
            this.PerforationPartialPenetrationSkinValue,
            this.CompactedCrushedZoneSkinValue,
            this.GravelPackSkinValue,
            this.FracPackSkinValue,
            this.DeviationSkinValue});
            this.detail.Name = "detail";
            // 
            // CaseValue
            // 
            this.CaseValue.CanGrow = false;
            this.CaseValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10004043579101562D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.CaseValue.Name = "CaseValue";
            this.CaseValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.34857067465782166D), Telerik.Reporting.Drawing.Unit.Inch(0.199921116232872D));
            this.CaseValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CaseValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CaseValue.Style.Font.Name = "Calibri";
            this.CaseValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CaseValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CaseValue.StyleName = "Data";
            this.CaseValue.Value = "=\'#\' +  Fields.CaseNumber";
            // 
            // PerforatingSystemValue
            // 
            this.PerforatingSystemValue.CanGrow = false;
            this.PerforatingSystemValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.4486899971961975D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.PerforatingSystemValue.Name = "PerforatingSystemValue";
            this.PerforatingSystemValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.7999999523162842D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.PerforatingSystemValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforatingSystemValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforatingSystemValue.Style.Font.Name = "Calibri";
            this.PerforatingSystemValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforatingSystemValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforatingSystemValue.Style.Visible = true;
            this.PerforatingSystemValue.StyleName = "Data";
            this.PerforatingSystemValue.Value = "= Fields.GunSystem";
            // 
            // MechanicalSkinValue
            // 
            this.MechanicalSkinValue.CanGrow = false;
            this.MechanicalSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.2487688064575195D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.MechanicalSkinValue.Name = "MechanicalSkinValue";
            this.MechanicalSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6998428702354431D), Telerik.Reporting.Drawing.Unit.Inch(0.1998816877603531D));
            this.MechanicalSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.MechanicalSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.MechanicalSkinValue.Style.Font.Name = "Calibri";
            this.MechanicalSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.MechanicalSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.MechanicalSkinValue.StyleName = "Data";
            this.MechanicalSkinValue.Value = "= Fields.MechanicalSkin";
            // 
            // RateDependentSkinCoefficientValue
            // 
            this.RateDependentSkinCoefficientValue.CanGrow = false;
            this.RateDependentSkinCoefficientValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(2.948690414428711D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.RateDependentSkinCoefficientValue.Name = "RateDependentSkinCoefficientValue";
            this.RateDependentSkinCoefficientValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8513098359107971D), Telerik.Reporting.Drawing.Unit.Inch(0.1998816877603531D));
            this.RateDependentSkinCoefficientValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.RateDependentSkinCoefficientValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.RateDependentSkinCoefficientValue.Style.Font.Name = "Calibri";
            this.RateDependentSkinCoefficientValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.RateDependentSkinCoefficientValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.RateDependentSkinCoefficientValue.StyleName = "Data";
            this.RateDependentSkinCoefficientValue.Value = "= Fields.DynamicSkin";
            // 
            // DamagedZoneSkinValue
            // 
            this.DamagedZoneSkinValue.CanGrow = false;
            this.DamagedZoneSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.8000001907348633D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.DamagedZoneSkinValue.Name = "DamagedZoneSkinValue";
            this.DamagedZoneSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5999220013618469D), Telerik.Reporting.Drawing.Unit.Inch(0.19984227418899536D));
            this.DamagedZoneSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DamagedZoneSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DamagedZoneSkinValue.Style.Font.Name = "Calibri";
            this.DamagedZoneSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DamagedZoneSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DamagedZoneSkinValue.StyleName = "Data";
            this.DamagedZoneSkinValue.Value = "= Fields.DamagedZoneSkin";
            // 
            // PerforationPartialPenetrationSkinValue
            // 
            this.PerforationPartialPenetrationSkinValue.CanGrow = false;
            this.PerforationPartialPenetrationSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.400000095367432D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.PerforationPartialPenetrationSkinValue.Name = "PerforationPartialPenetrationSkinValue";
            this.PerforationPartialPenetrationSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9520055651664734D), Telerik.Reporting.Drawing.Unit.Inch(0.1998816877603531D));
            this.PerforationPartialPenetrationSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.PerforationPartialPenetrationSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.PerforationPartialPenetrationSkinValue.Style.Font.Name = "Calibri";
            this.PerforationPartialPenetrationSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.PerforationPartialPenetrationSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.PerforationPartialPenetrationSkinValue.StyleName = "Data";
            this.PerforationPartialPenetrationSkinValue.Value = "= Fields.PerforationSkin";
            // 
            // CompactedCrushedZoneSkinValue
            // 
            this.CompactedCrushedZoneSkinValue.CanGrow = false;
            this.CompactedCrushedZoneSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.955556869506836D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.CompactedCrushedZoneSkinValue.Name = "CompactedCrushedZoneSkinValue";
            this.CompactedCrushedZoneSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6499269604682922D), Telerik.Reporting.Drawing.Unit.Inch(0.19984227418899536D));
            this.CompactedCrushedZoneSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CompactedCrushedZoneSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.CompactedCrushedZoneSkinValue.Style.Font.Name = "Calibri";
            this.CompactedCrushedZoneSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CompactedCrushedZoneSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CompactedCrushedZoneSkinValue.StyleName = "Data";
            this.CompactedCrushedZoneSkinValue.Value = "= Fields.CompactedZoneSkin";
            // 
            // GravelPackSkinValue
            // 
            this.GravelPackSkinValue.CanGrow = false;
            this.GravelPackSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.605562210083008D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.GravelPackSkinValue.Name = "GravelPackSkinValue";
            this.GravelPackSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5943603515625D), Telerik.Reporting.Drawing.Unit.Inch(0.1998816877603531D));
            this.GravelPackSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.GravelPackSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.GravelPackSkinValue.Style.Font.Name = "Calibri";
            this.GravelPackSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.GravelPackSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.GravelPackSkinValue.Style.Visible = true;
            this.GravelPackSkinValue.StyleName = "Data";
            this.GravelPackSkinValue.Value = "= Fields.GravelPackSkin";
            // 
            // FracPackSkinValue
            // 
            this.FracPackSkinValue.CanGrow = false;
            this.FracPackSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(7.200000286102295D), Telerik.Reporting.Drawing.Unit.Inch(7.883707439759746E-05D));
            this.FracPackSkinValue.Name = "FracPackSkinValue";
            this.FracPackSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6000001430511475D), Telerik.Reporting.Drawing.Unit.Inch(0.1998816877603531D));
            this.FracPackSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.FracPackSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.FracPackSkinValue.Style.Font.Name = "Calibri";
            this.FracPackSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.FracPackSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.FracPackSkinValue.Style.Visible = true;
            this.FracPackSkinValue.StyleName = "Data";
            this.FracPackSkinValue.Value = "= Fields.FracPackSkin";
            // 
            // DeviationSkinValue
            // 
            this.DeviationSkinValue.CanGrow = false;
            this.DeviationSkinValue.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.352084159851074D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.DeviationSkinValue.Name = "DeviationSkinValue";
            this.DeviationSkinValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6033937931060791D), Telerik.Reporting.Drawing.Unit.Inch(0.19996052980422974D));
            this.DeviationSkinValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DeviationSkinValue.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.DeviationSkinValue.Style.Font.Name = "Calibri";
            this.DeviationSkinValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.DeviationSkinValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DeviationSkinValue.StyleName = "Data";
            this.DeviationSkinValue.Value = "= Fields.DeviationSkin";
            // 
            // ProductivityReport
            // 
            this.DataSource = this.TubularDataSource;
            group28.GroupHeader = this.labelsGroupHeaderSection;
            group28.Name = "labelsGroup";
            this.Groups.AddRange(new Telerik.Reporting.Group[] {
            group28});
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.reportHeader,
            this.detail});
            this.Name = "ProductivityReport";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(7.199999809265137D);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }

        #endregion

        private Telerik.Reporting.ObjectDataSource TubularDataSource;
        private Telerik.Reporting.GroupHeaderSection labelsGroupHeaderSection;
        private Telerik.Reporting.ReportHeaderSection reportHeader;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox MechanicalSkinHeader;
        private Telerik.Reporting.TextBox PerforatingSystemHeader;
        private Telerik.Reporting.TextBox RateDependentSkinCoefficientHeader;
        private Telerik.Reporting.TextBox CaseHeader;
        private Telerik.Reporting.TextBox RateDependentSkinCoefficientUnit;
        private Telerik.Reporting.TextBox CaseValue;
        private Telerik.Reporting.TextBox MechanicalSkinValue;
        private Telerik.Reporting.TextBox PerforatingSystemValue;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox DamagedZoneSkinHeader;
        private Telerik.Reporting.TextBox PerforationPartialPenetrationSkinHeader;
        private Telerik.Reporting.TextBox DeviationSkinHeader;
        private Telerik.Reporting.TextBox CompactedCrushedZoneSkinHeader;
        private Telerik.Reporting.TextBox GravelPackSkinHeader;
        private Telerik.Reporting.TextBox FracPackSkinHeader;
        private Telerik.Reporting.TextBox RateDependentSkinCoefficientValue;
        private Telerik.Reporting.TextBox DamagedZoneSkinValue;
        private Telerik.Reporting.TextBox PerforationPartialPenetrationSkinValue;
        private Telerik.Reporting.TextBox DeviationSkinValue;
        private Telerik.Reporting.TextBox CompactedCrushedZoneSkinValue;
        private Telerik.Reporting.TextBox GravelPackSkinValue;
        private Telerik.Reporting.TextBox FracPackSkinValue;
    }
}
