/*
 * Builds a Telerik report with one row per tubular record, showing completion name, casing number,
 * outer diameter and up to ten remaining-strength columns. The constructor first calls
 * InitializeComponent to create the fixed layout. It then binds the view model's TubularRecords
 * through an ObjectDataSource. Last, it calls SetVisibilityAndSize, which reads NumGuns from the
 * first record, hides the surplus columns and resizes the caption and unit boxes above the columns
 * that stay. Resizing only works after the layout exists, so this order must hold.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Unit = Telerik.Reporting.Drawing.Unit;

namespace Velroren.Production.Engineering.PerforationAnalysis.Reports
{
    /// <summary>
    /// Report to display the remaining casing strength.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class RemainingCasingStrengthReport : Report
    {
        /// <summary>
        /// Kept so SetVisibilityAndSize can read TubularRecords after the report is bound.
        /// </summary>
        private PerforationAnalysisReportsViewModel _reportsViewModel;
        private ObjectDataSource TubularDataSource;
        private GroupHeaderSection labelsGroupHeaderSection;
        private ReportHeaderSection reportHeader;
        private DetailSection detail;
        private TextBox phasingAngleCaptionTextBox;
        private TextBox perfNumberCaptionTextBox;
        private TextBox textBox1;
        private TextBox perfNumberDataTextBox;
        private TextBox phasingAngleDataTextBox;
        private TextBox textBox7;
        private TextBox textBox10;
        private TextBox textBox13;
        private TextBox CaseRemainingStrength;
        private TextBox CaseRemainingStrengthUnit;
        private TextBox CaseHeader1;
        private TextBox CaseHeader2;
        private TextBox CaseHeader3;
        private TextBox CaseHeader4;
        private TextBox CaseHeader5;
        private TextBox CaseHeader6;
        private TextBox CaseValue1;
        private TextBox CaseValue2;
        private TextBox CaseValue3;
        private TextBox CaseValue4;
        private TextBox CaseValue5;
        private TextBox CaseValue6;
        private TextBox CaseHeader7;
        private TextBox CaseHeader8;
        private TextBox CaseHeader9;
        private TextBox CaseHeader10;
        private TextBox CaseValue7;
        private TextBox CaseValue8;
        private TextBox CaseValue9;
        private TextBox CaseValue10;

        /// <summary>
        /// Constructor to initialize Remaining Casing Strength Report.
        /// </summary>
        /// <param name="reportsViewModel"></param>
        public RemainingCasingStrengthReport(PerforationAnalysisReportsViewModel reportsViewModel)
        {
            InitializeComponent();
            this._reportsViewModel = reportsViewModel;

            TubularDataSource.DataSource = reportsViewModel;
            // Each element of TubularRecords becomes one detail row, and the "Fields." expressions
            // in the text boxes resolve against that element's properties.
            TubularDataSource.DataMember = "TubularRecords";
            this.DataSource = TubularDataSource;
            // Must follow InitializeComponent, because it changes the widths and locations of
            // boxes created there.
            SetVisibilityAndSize();
        }

        /// <summary>
        /// Sets the visibility of field case x if the Number of guns is greater or equal to x.
        /// </summary>
        private void SetVisibilityAndSize()
        {
            // Only the first record's NumGuns sets the column count for every row. An empty
            // TubularRecords makes First throw. Counts above 10 are capped because only ten
            // columns exist.
            var numGuns = (int)_reportsViewModel.TubularRecords.First().NumGuns;
            // Visual Limit
            numGuns = Math.Min(numGuns, 10);

            //Resizing the columns so the Remaining casing strength plus units becomes centered with the cases.
            CaseRemainingStrength.Width = CaseHeader1.Width * numGuns;
            // Every case column has the width of CaseHeader1 (about 0.5 in), so four guns give
            // about 2.0 in, which spans columns 1 to 4.
            CaseRemainingStrengthUnit.Width = CaseHeader1.Width * numGuns;
            // Hide the unnecessary columns
            var controls = new Dictionary<int, List<TextBox>>
            {
                { 1, new List<TextBox> { CaseHeader1, CaseValue1 } },
                { 2, new List<TextBox> { CaseHeader2, CaseValue2 } },
                { 3, new List<TextBox> { CaseHeader3, CaseValue3 } },
                { 4, new List<TextBox> { CaseHeader4, CaseValue4 } },
                { 5, new List<TextBox> { CaseHeader5, CaseValue5 } },
                { 6, new List<TextBox> { CaseHeader6, CaseValue6 } },
                { 7, new List<TextBox> { CaseHeader7, CaseValue7 } },
                { 8, new List<TextBox> { CaseHeader8, CaseValue8 } },
                { 9, new List<TextBox> { CaseHeader9, CaseValue9 } },
                { 10, new List<TextBox> { CaseHeader10, CaseValue10 } },
            };

            // Selects the header and value boxes whose key is above numGuns. For example, numGuns
            // 4 hides columns 5 to 10, and zero or less hides all ten.
            foreach (var casesControl in controls
                                    .Where(k => k.Key > numGuns)
                                    .SelectMany(casesControl => casesControl.Value))
            {
                casesControl.Visible = false;
            }

            /* Special cases: when there is only one or two cases, the first case or the second case becomes larger to fit the width 
             * of the 3 or 4 other cases. This will make the displayed results look more aligned on the screen.
             * */
            if (numGuns == 1)
            {
                //Resizing the following items only when the numebr of cases equals 1
                CaseRemainingStrength.Width = CaseHeader1.Width * 3;
                // Replaces the width set above with three column widths (about 1.5 in). This must
                // run before CaseHeader1 is widened, or the caption would come out nine columns
                // wide.
                CaseRemainingStrengthUnit.Width = CaseHeader1.Width * 3;

                //Resizing the case to make it 3 times the normal size.
                CaseHeader1.Width *= 3;
                CaseValue1.Width *= 3;
            }

            /* When the user has only 2 cases, then the cases 1 and 2 become on and half of their normal width. 
             * This results in the Headers Remaining casing strength and the Units value being aligned with the columns 1 and 2.
             * This operation was necessary to avoid adding an entirely new and different report
             * */
            if (numGuns == 2)
            {
                //Resizing the following items only when the numebr of cases equals 2
                CaseRemainingStrength.Width = CaseHeader1.Width * 3;
                // Two columns at 1.5 times their width together equal three normal widths, so the
                // caption and unit are set to match.
                CaseRemainingStrengthUnit.Width = CaseHeader1.Width * 3;

                //Resizing the 2 cases to make it 1.5 times the normal size.
                CaseHeader1.Width *= 1.5;
                CaseValue1.Width *= 1.5;
                CaseHeader2.Width *= 1.5;
                CaseValue2.Width *= 1.5;
                //Relocating Case 2
                CaseHeader2.Location = new PointU(CaseHeader1.Location.X + CaseHeader1.Width, CaseHeader1.Location.Y);
                // Case 2 starts where the widened case 1 ends, about 2.15 + 0.75 = 2.9 in;
                // otherwise the two columns would overlap.
                CaseValue2.Location = new PointU(CaseValue1.Location.X + CaseValue1.Width, CaseValue1.Location.Y);
            }

            // Column 10 is 0.55 in wide instead of about 0.5 in, so ten times CaseHeader1's width
            // (about 5.0 in) falls short of the columns' real extent.
            if (numGuns == 10)
            {
                // Adds the extra 0.05 in, giving about 5.05 in, the designed width of the caption.
                CaseRemainingStrength.Width += Unit.Inch(0.05);
                CaseRemainingStrengthUnit.Width += Unit.Inch(0.05);
            }
        }

        /// <summary>
        /// Creates every section and box. The captions go in a group header that prints on every
        /// page, and the value boxes go in the detail section, bound through "Fields." expressions.
        /// Named style rules for Title, Caption, Data and PageInfo are registered in the style
        /// sheet.
        /// </summary>
        private void InitializeComponent()
        {
            Group group1 = new Group();
            StyleRule styleRule1 = new StyleRule();
            StyleRule styleRule2 = new StyleRule();
            StyleRule styleRule3 = new StyleRule();
            StyleRule styleRule4 = new StyleRule();
            StyleRule styleRule5 = new StyleRule();
            this.labelsGroupHeaderSection = new GroupHeaderSection();
            this.perfNumberCaptionTextBox = new TextBox();
            this.phasingAngleCaptionTextBox = new TextBox();
            this.textBox1 = new TextBox();
            this.textBox10 = new TextBox();
            this.CaseRemainingStrength = new TextBox();
            this.CaseRemainingStrengthUnit = new TextBox();
            this.CaseHeader1 = new TextBox();
            this.CaseHeader2 = new TextBox();
            this.CaseHeader3 = new TextBox();
            this.CaseHeader4 = new TextBox();
            this.CaseHeader5 = new TextBox();
            this.CaseHeader6 = new TextBox();
            this.CaseHeader7 = new TextBox();
            this.CaseHeader8 = new TextBox();
            this.CaseHeader9 = new TextBox();
            this.CaseHeader10 = new TextBox();
            this.TubularDataSource = new ObjectDataSource();
            this.reportHeader = new ReportHeaderSection();
            this.textBox7 = new TextBox();
            this.detail = new DetailSection();
            this.perfNumberDataTextBox = new TextBox();
            this.phasingAngleDataTextBox = new TextBox();
            this.textBox13 = new TextBox();
            this.CaseValue1 = new TextBox();
            this.CaseValue2 = new TextBox();
            this.CaseValue3 = new TextBox();
            this.CaseValue4 = new TextBox();
            this.CaseValue5 = new TextBox();
            this.CaseValue6 = new TextBox();
            this.CaseValue7 = new TextBox();
            this.CaseValue8 = new TextBox();
            this.CaseValue9 = new TextBox();
            this.CaseValue10 = new TextBox();
            ((ISupportInitialize)(this)).BeginInit();
            // 
            // labelsGroupHeaderSection
            // 
            this.labelsGroupHeaderSection.Height = Unit.Inch(0.6001182198524475D);
            this.labelsGroupHeaderSection.Items.AddRange(new ReportItemBase[] {
            this.perfNumberCaptionTextBox,
            this.phasingAngleCaptionTextBox,
            this.textBox1,
            this.textBox10,
            this.CaseRemainingStrength,
            this.CaseRemainingStrengthUnit,
            this.CaseHeader1,
            this.CaseHeader2,
            this.CaseHeader3,
            this.CaseHeader4,
            this.CaseHeader5,
            this.CaseHeader6,
            this.CaseHeader7,
            this.CaseHeader8,
            this.CaseHeader9,
            this.CaseHeader10});
            this.labelsGroupHeaderSection.Name = "labelsGroupHeaderSection";
            this.labelsGroupHeaderSection.PrintOnEveryPage = true;
            // 
            // perfNumberCaptionTextBox
            // 
            this.perfNumberCaptionTextBox.CanGrow = true;
            this.perfNumberCaptionTextBox.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(0D));
            this.perfNumberCaptionTextBox.Name = "perfNumberCaptionTextBox";
            this.perfNumberCaptionTextBox.Size = new SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.5999212265014648D));
            this.perfNumberCaptionTextBox.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.perfNumberCaptionTextBox.Style.BorderStyle.Default = BorderType.Solid;
            this.perfNumberCaptionTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.perfNumberCaptionTextBox.Style.Font.Name = "Calibri";
            this.perfNumberCaptionTextBox.Style.Font.Size = Unit.Point(8D);
            this.perfNumberCaptionTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.perfNumberCaptionTextBox.StyleName = "Caption";
            this.perfNumberCaptionTextBox.Value = "Completion";
            // 
            // phasingAngleCaptionTextBox
            // 
            this.phasingAngleCaptionTextBox.CanGrow = true;
            this.phasingAngleCaptionTextBox.Location = new PointU(Unit.Inch(1.4999998807907104D), Unit.Inch(0D));
            this.phasingAngleCaptionTextBox.Name = "phasingAngleCaptionTextBox";
            this.phasingAngleCaptionTextBox.Size = new SizeU(Unit.Inch(0.6494008898735046D), Unit.Inch(0.40003934502601624D));
            this.phasingAngleCaptionTextBox.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.phasingAngleCaptionTextBox.Style.BorderStyle.Default = BorderType.Solid;
            this.phasingAngleCaptionTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.phasingAngleCaptionTextBox.Style.Font.Name = "Calibri";
            this.phasingAngleCaptionTextBox.Style.Font.Size = Unit.Point(8D);
            this.phasingAngleCaptionTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.phasingAngleCaptionTextBox.StyleName = "Caption";
            this.phasingAngleCaptionTextBox.Value = "Outer diameter";
            // 
            // textBox1
            // 
            this.textBox1.Location = new PointU(Unit.Inch(1.4999998807907104D), Unit.Inch(0.4001182019710541D));
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new SizeU(Unit.Inch(0.6494008898735046D), Unit.Inch(0.19984249770641327D));
            this.textBox1.Style.BackgroundColor = Color.FromArgb(234, 241, 221);
            this.textBox1.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox1.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox1.Style.Font.Name = "Calibri";
            this.textBox1.Style.Font.Size = Unit.Point(8D);
            this.textBox1.Style.TextAlign = HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox1.Value = "=Fields.OuterDiameterUnit";
            // 
            // textBox10
            // 
            this.textBox10.CanGrow = true;
            this.textBox10.Location = new PointU(Unit.Inch(0.9000000357627869D), Unit.Inch(0D));
            this.textBox10.Name = "textBox10";
            this.textBox10.Size = new SizeU(Unit.Inch(0.5999999642372131D), Unit.Inch(0.5999212265014648D));
            this.textBox10.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.textBox10.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox10.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox10.Style.Font.Name = "Calibri";
            this.textBox10.Style.Font.Size = Unit.Point(8D);
            this.textBox10.Style.TextAlign = HorizontalAlign.Center;
            this.textBox10.StyleName = "Caption";
            this.textBox10.Value = "Casing #";
            // 
            // CaseRemainingStrength
            // 
            this.CaseRemainingStrength.CanGrow = true;
            this.CaseRemainingStrength.Location = new PointU(Unit.Inch(2.149479389190674D), Unit.Inch(0D));
            this.CaseRemainingStrength.Name = "CaseRemainingStrength";
            this.CaseRemainingStrength.Size = new SizeU(Unit.Inch(5.050000190734863D), Unit.Inch(0.20000001788139343D));
            this.CaseRemainingStrength.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseRemainingStrength.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseRemainingStrength.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseRemainingStrength.Style.Font.Name = "Calibri";
            this.CaseRemainingStrength.Style.Font.Size = Unit.Point(8D);
            this.CaseRemainingStrength.Style.TextAlign = HorizontalAlign.Center;
            this.CaseRemainingStrength.StyleName = "Caption";
            this.CaseRemainingStrength.Value = "Remaining casing strength";
            // 
            // CaseRemainingStrengthUnit
            // 
            this.CaseRemainingStrengthUnit.Location = new PointU(Unit.Inch(2.1495580673217773D), Unit.Inch(0.40007877349853516D));
            this.CaseRemainingStrengthUnit.Name = "CaseRemainingStrengthUnit";
            this.CaseRemainingStrengthUnit.Size = new SizeU(Unit.Inch(5.051310062408447D), Unit.Inch(0.19984249770641327D));
            this.CaseRemainingStrengthUnit.Style.BackgroundColor = Color.FromArgb(234, 241, 221);
            this.CaseRemainingStrengthUnit.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseRemainingStrengthUnit.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseRemainingStrengthUnit.Style.Font.Name = "Calibri";
            this.CaseRemainingStrengthUnit.Style.Font.Size = Unit.Point(8D);
            this.CaseRemainingStrengthUnit.Style.TextAlign = HorizontalAlign.Center;
            this.CaseRemainingStrengthUnit.Style.VerticalAlign = VerticalAlign.Middle;
            this.CaseRemainingStrengthUnit.Value = "=Fields.RemainingCasingStrengthUnit";
            // 
            // CaseHeader1
            // 
            this.CaseHeader1.CanGrow = true;
            this.CaseHeader1.Location = new PointU(Unit.Inch(2.149479389190674D), Unit.Inch(0.20000001788139343D));
            this.CaseHeader1.Name = "CaseHeader1";
            this.CaseHeader1.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.19992117583751678D));
            this.CaseHeader1.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader1.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader1.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader1.Style.Font.Name = "Calibri";
            this.CaseHeader1.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader1.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader1.StyleName = "Caption";
            this.CaseHeader1.Value = "Case #1";
            // 
            // CaseHeader2
            // 
            this.CaseHeader2.CanGrow = true;
            this.CaseHeader2.Location = new PointU(Unit.Inch(2.6495580673217773D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader2.Name = "CaseHeader2";
            this.CaseHeader2.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.19992117583751678D));
            this.CaseHeader2.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader2.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader2.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader2.Style.Font.Name = "Calibri";
            this.CaseHeader2.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader2.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader2.StyleName = "Caption";
            this.CaseHeader2.Value = "Case #2";
            // 
            // CaseHeader3
            // 
            this.CaseHeader3.CanGrow = true;
            this.CaseHeader3.Location = new PointU(Unit.Inch(3.1495580673217773D), Unit.Inch(0.20000001788139343D));
            this.CaseHeader3.Name = "CaseHeader3";
            this.CaseHeader3.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.19992117583751678D));
            this.CaseHeader3.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader3.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader3.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader3.Style.Font.Name = "Calibri";
            this.CaseHeader3.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader3.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader3.StyleName = "Caption";
            this.CaseHeader3.Value = "Case #3";
            // 
            // CaseHeader4
            // 
            this.CaseHeader4.CanGrow = true;
            this.CaseHeader4.Location = new PointU(Unit.Inch(3.6495580673217773D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader4.Name = "CaseHeader4";
            this.CaseHeader4.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader4.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader4.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader4.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader4.Style.Font.Name = "Calibri";
            this.CaseHeader4.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader4.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader4.StyleName = "Caption";
            this.CaseHeader4.Value = "Case #4";
            // 
            // CaseHeader5
            // 
            this.CaseHeader5.CanGrow = true;
            this.CaseHeader5.Location = new PointU(Unit.Inch(4.149558067321777D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader5.Name = "CaseHeader5";
            this.CaseHeader5.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader5.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader5.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader5.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader5.Style.Font.Name = "Calibri";
            this.CaseHeader5.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader5.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader5.StyleName = "Caption";
            this.CaseHeader5.Value = "Case #5";
            // 
            // CaseHeader6
            // 
            this.CaseHeader6.CanGrow = true;
            this.CaseHeader6.Location = new PointU(Unit.Inch(4.649558067321777D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader6.Name = "CaseHeader6";
            this.CaseHeader6.Size = new SizeU(Unit.Inch(0.49984240531921387D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader6.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader6.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader6.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader6.Style.Font.Name = "Calibri";
            this.CaseHeader6.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader6.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader6.StyleName = "Caption";
            this.CaseHeader6.Value = "Case #6";
            // 
            // CaseHeader7
            // 
            this.CaseHeader7.CanGrow = true;
            this.CaseHeader7.Location = new PointU(Unit.Inch(5.1495585441589355D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader7.Name = "CaseHeader7";
            this.CaseHeader7.Size = new SizeU(Unit.Inch(0.4999206066131592D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader7.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader7.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader7.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader7.Style.Font.Name = "Calibri";
            this.CaseHeader7.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader7.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader7.StyleName = "Caption";
            this.CaseHeader7.Value = "Case #7";
            // 
            // CaseHeader8
            // 
            this.CaseHeader8.CanGrow = true;
            this.CaseHeader8.Location = new PointU(Unit.Inch(5.649558067321777D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader8.Name = "CaseHeader8";
            this.CaseHeader8.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader8.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader8.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader8.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader8.Style.Font.Name = "Calibri";
            this.CaseHeader8.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader8.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader8.StyleName = "Caption";
            this.CaseHeader8.Value = "Case #8";
            // 
            // CaseHeader9
            // 
            this.CaseHeader9.CanGrow = true;
            this.CaseHeader9.Location = new PointU(Unit.Inch(6.149558067321777D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader9.Name = "CaseHeader9";
            this.CaseHeader9.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader9.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader9.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader9.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader9.Style.Font.Name = "Calibri";
            this.CaseHeader9.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader9.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader9.StyleName = "Caption";
            this.CaseHeader9.Value = "Case #9";
            // 
            // CaseHeader10
            // 
            this.CaseHeader10.CanGrow = true;
            this.CaseHeader10.Location = new PointU(Unit.Inch(6.649558067321777D), Unit.Inch(0.19999997317790985D));
            this.CaseHeader10.Name = "CaseHeader10";
            this.CaseHeader10.Size = new SizeU(Unit.Inch(0.550000011920929D), Unit.Inch(0.20003943145275116D));
            this.CaseHeader10.Style.BackgroundColor = Color.FromArgb(198, 217, 241);
            this.CaseHeader10.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseHeader10.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseHeader10.Style.Font.Name = "Calibri";
            this.CaseHeader10.Style.Font.Size = Unit.Point(8D);
            this.CaseHeader10.Style.TextAlign = HorizontalAlign.Center;
            this.CaseHeader10.StyleName = "Caption";
            this.CaseHeader10.Value = "Case #10";
            // 
            // TubularDataSource
            // 
            this.TubularDataSource.Name = "TubularDataSource";
            // 
            // reportHeader
            // 
            this.reportHeader.Height = Unit.Inch(0.20000004768371582D);
            this.reportHeader.Items.AddRange(new ReportItemBase[] {
            this.textBox7});
            this.reportHeader.Name = "reportHeader";
            // 
            // textBox7
            // 
            this.textBox7.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(3.9354959881165996E-05D));
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(7.099999904632568D), Unit.Inch(0.1999606341123581D));
            this.textBox7.Style.Color = Color.Black;
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Calibri";
            this.textBox7.Style.Font.Size = Unit.Point(10D);
            this.textBox7.Style.Font.Underline = true;
            this.textBox7.StyleName = "Title";
            this.textBox7.Value = "Remaining casing strength:";
            // 
            // detail
            // 
            this.detail.Height = Unit.Inch(0.20003943145275116D);
            this.detail.Items.AddRange(new ReportItemBase[] {
            this.perfNumberDataTextBox,
            this.phasingAngleDataTextBox,
            this.textBox13,
            this.CaseValue1,
            this.CaseValue2,
            this.CaseValue3,
            this.CaseValue4,
            this.CaseValue5,
            this.CaseValue6,
            this.CaseValue7,
            this.CaseValue8,
            this.CaseValue9,
            this.CaseValue10});
            this.detail.Name = "detail";
            // 
            // perfNumberDataTextBox
            // 
            this.perfNumberDataTextBox.CanGrow = false;
            this.perfNumberDataTextBox.Location = new PointU(Unit.Inch(0.09996083378791809D), Unit.Inch(0D));
            this.perfNumberDataTextBox.Name = "perfNumberDataTextBox";
            this.perfNumberDataTextBox.Size = new SizeU(Unit.Inch(0.800000011920929D), Unit.Inch(0.20000000298023224D));
            this.perfNumberDataTextBox.Style.BorderStyle.Default = BorderType.Solid;
            this.perfNumberDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.perfNumberDataTextBox.Style.Font.Name = "Calibri";
            this.perfNumberDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.perfNumberDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.perfNumberDataTextBox.StyleName = "Data";
            this.perfNumberDataTextBox.Value = "= Fields.CompletionName";
            // 
            // phasingAngleDataTextBox
            // 
            this.phasingAngleDataTextBox.CanGrow = false;
            this.phasingAngleDataTextBox.Location = new PointU(Unit.Inch(1.4999998807907104D), Unit.Inch(0D));
            this.phasingAngleDataTextBox.Name = "phasingAngleDataTextBox";
            this.phasingAngleDataTextBox.Size = new SizeU(Unit.Inch(0.6494008898735046D), Unit.Inch(0.20000000298023224D));
            this.phasingAngleDataTextBox.Style.BorderStyle.Default = BorderType.Solid;
            this.phasingAngleDataTextBox.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.phasingAngleDataTextBox.Style.Font.Name = "Calibri";
            this.phasingAngleDataTextBox.Style.Font.Size = Unit.Point(8D);
            this.phasingAngleDataTextBox.Style.TextAlign = HorizontalAlign.Center;
            this.phasingAngleDataTextBox.StyleName = "Data";
            this.phasingAngleDataTextBox.Value = "= Fields.OuterDiameter";
            // 
            // textBox13
            // 
            this.textBox13.CanGrow = false;
            this.textBox13.Location = new PointU(Unit.Inch(0.9000002145767212D), Unit.Inch(0D));
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(0.5999997854232788D), Unit.Inch(0.20000000298023224D));
            this.textBox13.Style.BorderStyle.Default = BorderType.Solid;
            this.textBox13.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.textBox13.Style.Font.Name = "Calibri";
            this.textBox13.Style.Font.Size = Unit.Point(8D);
            this.textBox13.Style.TextAlign = HorizontalAlign.Center;
            this.textBox13.StyleName = "Data";
            this.textBox13.Value = "= Fields.CasingNumber";
            // 
            // CaseValue1
            // 
            this.CaseValue1.CanGrow = false;
            this.CaseValue1.Location = new PointU(Unit.Inch(2.1495580673217773D), Unit.Inch(0D));
            this.CaseValue1.Name = "CaseValue1";
            this.CaseValue1.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue1.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue1.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue1.Style.Font.Name = "Calibri";
            this.CaseValue1.Style.Font.Size = Unit.Point(8D);
            this.CaseValue1.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue1.StyleName = "Data";
            this.CaseValue1.Value = "= Fields.RemainingCasingStrength1";
            // 
            // CaseValue2
            // 
            this.CaseValue2.CanGrow = false;
            this.CaseValue2.Location = new PointU(Unit.Inch(2.6495580673217773D), Unit.Inch(3.941853719879873E-05D));
            this.CaseValue2.Name = "CaseValue2";
            this.CaseValue2.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue2.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue2.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue2.Style.Font.Name = "Calibri";
            this.CaseValue2.Style.Font.Size = Unit.Point(8D);
            this.CaseValue2.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue2.StyleName = "Data";
            this.CaseValue2.Value = "= Fields.RemainingCasingStrength2";
            // 
            // CaseValue3
            // 
            this.CaseValue3.CanGrow = false;
            this.CaseValue3.Location = new PointU(Unit.Inch(3.1495580673217773D), Unit.Inch(0D));
            this.CaseValue3.Name = "CaseValue3";
            this.CaseValue3.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue3.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue3.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue3.Style.Font.Name = "Calibri";
            this.CaseValue3.Style.Font.Size = Unit.Point(8D);
            this.CaseValue3.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue3.StyleName = "Data";
            this.CaseValue3.Value = "= Fields.RemainingCasingStrength3";
            // 
            // CaseValue4
            // 
            this.CaseValue4.CanGrow = false;
            this.CaseValue4.Location = new PointU(Unit.Inch(3.6495580673217773D), Unit.Inch(0D));
            this.CaseValue4.Name = "CaseValue4";
            this.CaseValue4.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue4.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue4.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue4.Style.Font.Name = "Calibri";
            this.CaseValue4.Style.Font.Size = Unit.Point(8D);
            this.CaseValue4.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue4.StyleName = "Data";
            this.CaseValue4.Value = "= Fields.RemainingCasingStrength4";
            // 
            // CaseValue5
            // 
            this.CaseValue5.CanGrow = false;
            this.CaseValue5.Location = new PointU(Unit.Inch(4.149558067321777D), Unit.Inch(-8.278422947149977E-10D));
            this.CaseValue5.Name = "CaseValue5";
            this.CaseValue5.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue5.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue5.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue5.Style.Font.Name = "Calibri";
            this.CaseValue5.Style.Font.Size = Unit.Point(8D);
            this.CaseValue5.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue5.StyleName = "Data";
            this.CaseValue5.Value = "= Fields.RemainingCasingStrength5";
            // 
            // CaseValue6
            // 
            this.CaseValue6.CanGrow = false;
            this.CaseValue6.Location = new PointU(Unit.Inch(4.649558067321777D), Unit.Inch(0D));
            this.CaseValue6.Name = "CaseValue6";
            this.CaseValue6.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue6.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue6.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue6.Style.Font.Name = "Calibri";
            this.CaseValue6.Style.Font.Size = Unit.Point(8D);
            this.CaseValue6.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue6.StyleName = "Data";
            this.CaseValue6.Value = "= Fields.RemainingCasingStrength6";
            // 
            // CaseValue7
            // 
            this.CaseValue7.CanGrow = false;
            this.CaseValue7.Location = new PointU(Unit.Inch(5.150517463684082D), Unit.Inch(0D));
            this.CaseValue7.Name = "CaseValue7";
            this.CaseValue7.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue7.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue7.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue7.Style.Font.Name = "Calibri";
            this.CaseValue7.Style.Font.Size = Unit.Point(8D);
            this.CaseValue7.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue7.StyleName = "Data";
            this.CaseValue7.Value = "= Fields.RemainingCasingStrength7";
            // 
            // CaseValue8
            // 
            this.CaseValue8.CanGrow = false;
            this.CaseValue8.Location = new PointU(Unit.Inch(5.650517463684082D), Unit.Inch(0D));
            this.CaseValue8.Name = "CaseValue8";
            this.CaseValue8.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue8.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue8.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue8.Style.Font.Name = "Calibri";
            this.CaseValue8.Style.Font.Size = Unit.Point(8D);
            this.CaseValue8.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue8.StyleName = "Data";
            this.CaseValue8.Value = "= Fields.RemainingCasingStrength8";
            // 
            // CaseValue9
            // 
            this.CaseValue9.CanGrow = false;
            this.CaseValue9.Location = new PointU(Unit.Inch(6.150517463684082D), Unit.Inch(0D));
            this.CaseValue9.Name = "CaseValue9";
            this.CaseValue9.Size = new SizeU(Unit.Inch(0.4999212324619293D), Unit.Inch(0.20000000298023224D));
            this.CaseValue9.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue9.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue9.Style.Font.Name = "Calibri";
            this.CaseValue9.Style.Font.Size = Unit.Point(8D);
            this.CaseValue9.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue9.StyleName = "Data";
            this.CaseValue9.Value = "= Fields.RemainingCasingStrength9";
            // 
            // CaseValue10
            // 
            this.CaseValue10.CanGrow = false;
            this.CaseValue10.Location = new PointU(Unit.Inch(6.650517463684082D), Unit.Inch(0D));
            this.CaseValue10.Name = "CaseValue10";
            this.CaseValue10.Size = new SizeU(Unit.Inch(0.550000011920929D), Unit.Inch(0.20000000298023224D));
            this.CaseValue10.Style.BorderStyle.Default = BorderType.Solid;
            this.CaseValue10.Style.BorderWidth.Default = Unit.Point(0.5D);
            this.CaseValue10.Style.Font.Name = "Calibri";
            this.CaseValue10.Style.Font.Size = Unit.Point(8D);
            this.CaseValue10.Style.TextAlign = HorizontalAlign.Center;
            this.CaseValue10.StyleName = "Data";
            this.CaseValue10.Value = "= Fields.RemainingCasingStrength10";
            // 
            // RemainingCasingStrengthReport
            // 
            this.DataSource = this.TubularDataSource;
            group1.GroupHeader = this.labelsGroupHeaderSection;
            group1.Name = "labelsGroup";
            this.Groups.AddRange(new Group[] {
            group1});
            this.Items.AddRange(new ReportItemBase[] {
            this.labelsGroupHeaderSection,
            this.reportHeader,
            this.detail});
            this.Name = "RemainingCasingStrengthReport";
            this.PageSettings.Margins = new MarginsU(Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D), Unit.Inch(1D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            styleRule1.Selectors.AddRange(new ISelector[] {
            new TypeSelector(typeof(TextItemBase)),
            new TypeSelector(typeof(HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            styleRule2.Selectors.AddRange(new ISelector[] {
            new StyleSelector("Title")});
            styleRule2.Style.Color = Color.Black;
            styleRule2.Style.Font.Bold = true;
            styleRule2.Style.Font.Italic = false;
            styleRule2.Style.Font.Name = "Tahoma";
            styleRule2.Style.Font.Size = Unit.Point(18D);
            styleRule2.Style.Font.Strikeout = false;
            styleRule2.Style.Font.Underline = false;
            styleRule3.Selectors.AddRange(new ISelector[] {
            new StyleSelector("Caption")});
            styleRule3.Style.Color = Color.Black;
            styleRule3.Style.Font.Name = "Tahoma";
            styleRule3.Style.Font.Size = Unit.Point(10D);
            styleRule3.Style.VerticalAlign = VerticalAlign.Middle;
            styleRule4.Selectors.AddRange(new ISelector[] {
            new StyleSelector("Data")});
            styleRule4.Style.Font.Name = "Tahoma";
            styleRule4.Style.Font.Size = Unit.Point(9D);
            styleRule4.Style.VerticalAlign = VerticalAlign.Middle;
            styleRule5.Selectors.AddRange(new ISelector[] {
            new StyleSelector("PageInfo")});
            styleRule5.Style.Font.Name = "Tahoma";
            styleRule5.Style.Font.Size = Unit.Point(8D);
            styleRule5.Style.VerticalAlign = VerticalAlign.Middle;
            this.StyleSheet.AddRange(new StyleRule[] {
            styleRule1,
            styleRule2,
            styleRule3,
            styleRule4,
            styleRule5});
            this.Width = Unit.Inch(7.200868606567383D);
            ((ISupportInitialize)(this)).EndInit();
        }
    }
}
