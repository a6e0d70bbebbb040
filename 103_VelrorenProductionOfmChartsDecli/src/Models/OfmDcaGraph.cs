using System;
using System.Linq;
using Velroren.Production.Ofm.Api.PlugIn;
using Velroren.Production.Ofm.Charts.Common;
using Velroren.Production.Ofm.Charts.Common.Helpers;
using Velroren.Production.Ofm.Charts.Common.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results;
using Velroren.Production.Ofm.Charts.DeclineCurves.Results.Models;
using Velroren.Production.Ofm.Common.Models;
using Velroren.Production.Ofm.Common.Testing.Attributes;
using ParameterType = Velroren.Production.Ofm.Charts.DeclineCurves.Results.ParameterType;
using SchedulePosition = Velroren.Production.Ofm.Charts.DeclineCurves.Results.SchedulePosition;

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Models
{
    /// <summary>
    /// Main graph object that gets serialized.
    /// </summary>
    public class OfmDcaGraph : OfmGraph
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OfmDcaGraph"/> class.
        /// </summary>
        public OfmDcaGraph()
        {
            // A new graph starts non-accumulative, on absolute time, with the spreadsheet hidden.
            IsAccumulative = false;
            IsAbsoluteTime = true;
            IsShowSpreadsheet = false;
            // The nested object initializers (ContainerVariable = { ... }, Title = { ... }, Scale
            // = { ... }) assign into objects that the OfmXAxis constructor must already have
            // created. They do not create those objects, so a null member there would throw a
            // NullReferenceException. This axis shows dates, hence IsNumericAxis is false, while
            // XAxisNumeric below keeps the OfmXAxis defaults.
            XAxisDate = new OfmXAxis { ContainerVariable = { VariableName = VariableHelper.GetDefaultDateName() }, Title = { Text = VariableHelper.GetDefaultDateDisplayName() }, Scale = { IsNumericAxis = false } };
            XAxisNumeric = new OfmXAxis();
            Legend = new OfmLegend();
            // DcaLegend is a separate OfmLegend from Legend, so the two are configured and saved
            // independently.
            DcaLegend = new OfmLegend();
            TextBoxList = new OfmList<ChartTextBox>();
            CalculatedTextList = new OfmList<CalculatedVariableTextBox>();
            ChartTableList = new OfmList<ChartTableBox>();
            ImageList = new OfmList<ChartImageBox>();
            Annotations = new OfmAnnotations();
            ChartEntities = new OfmList<ChartEntity>();
            CurvePropertyList = new OfmList<OfmCurveBase>();
            var yAxis = new OfmYAxis();
            // A new graph always starts with exactly one y-axis in LineYAxes, so code reading the
            // first axis does not meet an empty list on a fresh instance.
            LineYAxes = new OfmList<OfmYAxis> { yAxis };
            Variables = new OfmList<OfmContainerVariable>();
            // The first DCA tab, index 0, is selected on a new graph.
            DcaTabIndex = 0;
            // The working and database views default differently per view. The schedule shows only
            // working, the summary shows only database, and the data sheet shows both.
            ShowScheduleWorking = true;
            ShowScheduleDatabase = false;
            ShowSummaryWorking = false;
            ShowSummaryDatabase = true;
            ShowDataSheetWorking = true;
            ShowDataSheetDatabase = true;
            // A new graph shows table values with three decimals until TableDecimal is changed.
            TableDecimal = 3;
            // A new graph starts with no parameter rows. The constructor does not call
            // BuildParameterOptions, so the 32 standard rows appear only where some caller assigns
            // them.
            ParameterRowOptions = new OfmList<ParameterOptionModel>();
            // ColorOptions is stored as the enum member's name, not its numeric value. A stored
            // "Custom" only matches while the DcaColorOptions member keeps that exact name.
            ColorOptions = DcaColorOptions.Custom.ToString();
        }

        /// <summary>
        /// Gets the parameter count.
        /// </summary>
        /// <value>
        /// The parameter count.
        /// </value>
        public int ParameterCount { get { return 32; } }

        /// <summary>
        /// Builds the parameter options list.
        /// </summary>
        public OfmList<ParameterOptionModel> BuildParameterOptions()
        {
            // ParameterCount returns the fixed value 32, and this initializer holds exactly 32
            // entries. The count is not derived from the list, so adding or removing a row here
            // leaves ParameterCount out of step unless it is edited too. Each row's
            // ScheduleOptions flags are OR-ed together, so qi carries Arps, Sepd and Powerlaw at
            // once. Rows built with ScheduleOptions.None carry no fit-method flag.
            var list = new OfmList<ParameterOptionModel>
                {
                    new ParameterOptionModel("Fit Method", ParameterType.Parameter, "Fit Method",
                                             SchedulePosition.Historical, ScheduleOptions.Arps, true),
                    new ParameterOptionModel("ti (Start Time)", ParameterType.Parameter, "ti",
                                             SchedulePosition.First, ScheduleOptions.None, true),
                    new ParameterOptionModel("te (End Time)", ParameterType.Parameter, "te",
                                             SchedulePosition.Last, ScheduleOptions.None, true),
                    new ParameterOptionModel("qi", ParameterType.Parameter, "qi", SchedulePosition.First,
                                             ScheduleOptions.Arps | ScheduleOptions.Sepd | ScheduleOptions.Powerlaw, true),
                    new ParameterOptionModel("b", ParameterType.Parameter, "b", SchedulePosition.First,
                                             ScheduleOptions.Arps, true),
                    new ParameterOptionModel("Di", ParameterType.Parameter, "Di", SchedulePosition.First,
                                             ScheduleOptions.Arps | ScheduleOptions.Powerlaw, true),
                    new ParameterOptionModel("Switch Rate", ParameterType.Parameter, "DLim",
                                             SchedulePosition.First, ScheduleOptions.None, true),
                    new ParameterOptionModel("q1", ParameterType.Parameter, "q1", SchedulePosition.First,
                                             ScheduleOptions.Duong, true),
                    new ParameterOptionModel("qinf", ParameterType.Parameter, "qinf", SchedulePosition.First,
                                             ScheduleOptions.Duong, true),
                    new ParameterOptionModel("a", ParameterType.Parameter, "a", SchedulePosition.First,
                                             ScheduleOptions.Duong, true),
                    new ParameterOptionModel("m", ParameterType.Parameter, "m", SchedulePosition.First,
                                             ScheduleOptions.Duong, true),
                    new ParameterOptionModel("Tau", ParameterType.Parameter, "Tau", SchedulePosition.First,
                                             ScheduleOptions.Sepd, true),
                    new ParameterOptionModel("n", ParameterType.Parameter, "n", SchedulePosition.First,
                                             ScheduleOptions.Sepd | ScheduleOptions.Powerlaw, true),
                    new ParameterOptionModel("Dinf", ParameterType.Parameter, "Dinf", SchedulePosition.First,
                                             ScheduleOptions.Powerlaw, true),
                    new ParameterOptionModel("Slope", ParameterType.Parameter, "Slope", SchedulePosition.First, ScheduleOptions.Ratio, true),
                    new ParameterOptionModel("Intercept", ParameterType.Parameter, "Intercept",
                                             SchedulePosition.First, ScheduleOptions.Ratio, true),
                    new ParameterOptionModel("Start Ratio", ParameterType.Parameter, "Start Ratio",
                                             SchedulePosition.First, ScheduleOptions.Ratio, true),
                    new ParameterOptionModel("End Ratio", ParameterType.Parameter, "End Ratio",
                                             SchedulePosition.First, ScheduleOptions.Ratio, true),
                    new ParameterOptionModel("Final Rate", ParameterType.Parameter, "FinalRate",
                                             SchedulePosition.Last, ScheduleOptions.None, true),
                    new ParameterOptionModel("End By", ParameterType.Parameter, "End by",
                                             SchedulePosition.Last, ScheduleOptions.None, true),
                    new ParameterOptionModel("Cumulative Production", ParameterType.Parameter, "Cum Prod",
                                             SchedulePosition.Historical, ScheduleOptions.None, true),
                    new ParameterOptionModel("Reserves", ParameterType.Parameter, "Reserve",
                                             SchedulePosition.Add, ScheduleOptions.None, true),
                    new ParameterOptionModel("EUR", ParameterType.Parameter, "EUR", SchedulePosition.Last,
                                             ScheduleOptions.None, true),
                    new ParameterOptionModel("Report Date", ParameterType.Parameter,
                                             "ReportDate", SchedulePosition.Historical, ScheduleOptions.None, false),
                    new ParameterOptionModel("Cumulative @ Reporting Date", ParameterType.Parameter,
                                             "CumProd@Date", SchedulePosition.Historical, ScheduleOptions.None, false),
                    new ParameterOptionModel("Reserves @ Reporting Date", ParameterType.Parameter,
                                             "Reserves@Date", SchedulePosition.Historical, ScheduleOptions.None, false),
                    new ParameterOptionModel("Last Updated By", ParameterType.Parameter,
                                             "Last Saved By", SchedulePosition.Last, ScheduleOptions.None, true),
                    new ParameterOptionModel("Last Updated Date", ParameterType.Parameter,
                                             "Saved Date", SchedulePosition.Last, ScheduleOptions.None, true),
                    new ParameterOptionModel("Forecast Period", ParameterType.Schedule,
                                             "Forecast Period", SchedulePosition.Last, ScheduleOptions.None, false),
                    new ParameterOptionModel("Rate Limit", ParameterType.Schedule,
                                             "Rate Limit", SchedulePosition.Last, ScheduleOptions.None, false),
                    new ParameterOptionModel("initialTime", ParameterType.Parameter,
                                             "initialTime", SchedulePosition.First, ScheduleOptions.None, false),
                    new ParameterOptionModel("Initial Slope", ParameterType.Parameter,
                                             "initialSlope", SchedulePosition.First, ScheduleOptions.None, false)
                };

            // Index is overwritten from list position on every call, so the order of the
            // initializer above is the only thing that decides it. For example, Fit Method gets 0,
            // Switch Rate gets 6 and Initial Slope gets 31. Inserting or moving a row shifts the
            // Index of every row after it.
            for (int index = 0; index < list.Count; index++)
            {
                // Any Index passed in or defaulted by the ParameterOptionModel constructor is
                // discarded here.
                ((ParameterOptionModel)list[index]).Index = index;
            }

            // A new list is built on each call and nothing in this class stores it.
            // ParameterRowOptions is not filled from it here.
            return list;
        }

        /// <summary>
        /// Gets or sets the line y axes.
        /// </summary>
        public OfmList<OfmYAxis> LineYAxes
        {
            // All properties go through GetPropertyValue/SetPropertyValue rather than backing
            // fields. Property values live in the base object's store, which holds what this class
            // saves and registers in CreateOfmType.
            get { return GetPropertyValue<OfmList<OfmYAxis>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsAccumulative. (DF286764)
        /// </summary>
        public bool IsAccumulative
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsAbsoluteTime. (DF286764)
        /// </summary>
        public bool IsAbsoluteTime
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether IsShowSpreadsheet. (DF286764)
        /// DF317034 DCA Show Spreadsheet is checked, annotation with same time is not dislayed.
        /// </summary>
        public bool IsShowSpreadsheet
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the x axis.
        /// </summary>
        /// <value>
        /// The x axis.
        /// </value>
        public OfmXAxis XAxisDate
        {
            get { return GetPropertyValue<OfmXAxis>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the x axis.
        /// </summary>
        /// <value>
        /// The x axis.
        /// </value>
        public OfmXAxis XAxisNumeric
        {
            get { return GetPropertyValue<OfmXAxis>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the legend.
        /// </summary>
        /// <value>
        /// The legend.
        /// </value>
        public OfmLegend Legend
        {
            get { return GetPropertyValue<OfmLegend>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the DCA legend.
        /// </summary>
        /// <value>
        /// The DCA legend.
        /// </value>
        public OfmLegend DcaLegend
        {
            get { return GetPropertyValue<OfmLegend>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the annotations.
        /// </summary>
        /// <value>
        /// The annotations.
        /// </value>
        public OfmAnnotations Annotations
        {
            get { return GetPropertyValue<OfmAnnotations>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the text box list.
        /// </summary>
        /// <value>
        /// The text box list.
        /// </value>
        public OfmList<ChartTextBox> TextBoxList
        {
            get { return GetPropertyValue<OfmList<ChartTextBox>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the chart table list.
        /// </summary>
        /// <value>
        /// The chart table list.
        /// </value>
        public OfmList<ChartTableBox> ChartTableList
        {
            get { return GetPropertyValue<OfmList<ChartTableBox>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the calculated text list.
        /// </summary>
        /// <value>
        /// The calculated text list.
        /// </value>
        public OfmList<CalculatedVariableTextBox> CalculatedTextList
        {
            get { return GetPropertyValue<OfmList<CalculatedVariableTextBox>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the image list.
        /// </summary>
        /// <value>
        /// The image list.
        /// </value>
        public OfmList<ChartImageBox> ImageList
        {
            get { return GetPropertyValue<OfmList<ChartImageBox>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the chart entities.
        /// </summary>
        /// <value>
        /// The chart entities.
        /// </value>
        public OfmList<ChartEntity> ChartEntities
        {
            get { return GetPropertyValue<OfmList<ChartEntity>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the curve property list.
        /// </summary>
        /// <value>
        /// The curve property list.
        /// </value>
        [DefaultSetup(Default = typeof(OfmList<CurveProperties>), HasPropertyChanged = true)]
        public OfmList<OfmCurveBase> CurvePropertyList
        {
            // The DefaultSetup attribute names OfmList<CurveProperties>, while the constructor
            // creates an OfmList<OfmCurveBase>, so the two defaults are not the same type.
            get { return GetPropertyValue<OfmList<OfmCurveBase>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the list of variables
        /// </summary>
        public OfmList<OfmContainerVariable> Variables
        {
            get { return GetPropertyValue<OfmList<OfmContainerVariable>>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the parameter row options.
        /// </summary>
        /// <value>
        /// The parameter row options.
        /// </value>
        public OfmList<ParameterOptionModel> ParameterRowOptions
        {
            get { return GetPropertyValue<OfmList<ParameterOptionModel>>(); }
            set { SetPropertyValue(value); }
        }
        /// <summary>
        /// Gets or sets the table decimal.
        /// </summary>
        public int TableDecimal
        {
            // TableDecimal is a plain int with no range check here, so zero or negative values are
            // accepted as set.
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the schedule grid string.
        /// </summary>
        /// <value>
        /// The schedule grid string.
        /// </value>
        public string ScheduleGridString
        {
            // ScheduleGridString is not assigned in the constructor. A new graph reads whatever
            // GetPropertyValue returns for an unset string.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }


        /// <summary>
        /// Gets or sets the data sheet grid item source
        /// </summary>
        /// <value>
        /// The data sheet grid item source.
        /// </value>
        public string DataSheetGridString
        {
            // DataSheetGridString is not assigned in the constructor either, so it behaves like
            // ScheduleGridString on a new graph.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets the index of the selected DCA tab
        /// </summary>
        public int DcaTabIndex
        {
            // DcaTabIndex is not checked against the number of tabs in this class.
            get { return GetPropertyValue<int>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show working schedule
        /// </summary>
        public bool ShowScheduleWorking
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show database schedule
        /// </summary>
        public bool ShowScheduleDatabase
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show working summary
        /// </summary>
        public bool ShowSummaryWorking
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show database summary
        /// </summary>
        public bool ShowSummaryDatabase
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show working datasheet
        /// </summary>
        public bool ShowDataSheetWorking
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show database datasheet
        /// </summary>
        public bool ShowDataSheetDatabase
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }


         /// <summary>
         /// Specify if we apply color options (backup for DF386514)
         /// </summary>
        public string ColorOptions
        {
            // The value is a DcaColorOptions member name stored as text. Comparing it against the
            // enum needs the name form, as set in the constructor.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// Initializes this object.
        /// </summary>
        /// <param name="typeBuilder">The type builder.</param>
        protected override void CreateOfmType(OfmTypeBuilder typeBuilder)
        {
            // The base registration runs first so the inherited graph properties are in the type
            // builder before the DCA-specific ones are added.
            base.CreateOfmType(typeBuilder);

            // Each property is registered with a lambda and a separate name string. Renaming a
            // property updates the lambda but leaves the string as written, so the two can drift
            // apart. Every property in this block is hidden from both the properties pane and the
            // ribbon, so none of them can be edited there.
            typeBuilder.AddProperty(this, x => x.IsAccumulative, "IsAccumulative").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsAbsoluteTime, "IsAbsoluteTime").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.IsShowSpreadsheet, "IsShowSpreadsheet").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TextBoxList, "TextBoxList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartTableList, "ChartTableList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CalculatedTextList, "CalculatedTextList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ImageList, "ImageList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Legend, "Legend").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DcaLegend, "DcaLegend").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.XAxisDate, "XAxisDate").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.XAxisNumeric, "XAxisNumeric").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Annotations, "Annotations").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ChartEntities, "ChartEntities").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.CurvePropertyList, "CurvePropertyList").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.LineYAxes, "LineYAxes").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.Variables, "Variables").SetShowInPropertiesPane(false).SetShowInRibbon(false);

            // From here on the registrations cover the results table, grid text, tab selection and
            // working/database visibility settings.
            typeBuilder.AddProperty(this, x => x.ParameterRowOptions, "ParameterRowOptions").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.TableDecimal, "TableDecimal").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ScheduleGridString, "ScheduleGridString").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DataSheetGridString, "DataSheetGridString").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.DcaTabIndex, "DcaTabIndex").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowScheduleWorking, "ShowScheduleWorking").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowScheduleDatabase, "ShowScheduleDatabase").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowSummaryWorking, "ShowSummaryWorking").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowSummaryDatabase, "ShowSummaryDatabase").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowDataSheetWorking, "ShowDataSheetWorking").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ShowDataSheetDatabase, "ShowDataSheetDatabase").SetShowInPropertiesPane(false).SetShowInRibbon(false);
            typeBuilder.AddProperty(this, x => x.ColorOptions, "ColorOptions").SetShowInPropertiesPane(false).SetShowInRibbon(false);
        }
    }
}
