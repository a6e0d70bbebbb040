/*
 * Checks the geothermal survey rows of a wellhead's default borehole for the heat-transfer inputs
 * that the borehole's settings demand, and reports each problem as a ValidationIssue. The
 * constructor reads the borehole settings once into flags that decide which columns are required.
 * GetIssues, the public entry point, runs the checks in a fixed order and stops early when no
 * column is required. Each check adds its issue to the list GetIssues returns and, when a shared
 * ConcurrentDictionary was passed in, also tries to add it there under a wellhead/row/attribute
 * key. The column completeness checks write only to that shared dictionary and are skipped when it
 * is null.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Basics;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;
using Velroren.Production.Engineering.Model.StandardDomain.Properties;
using Velroren.Production.Engineering.Model.StandardDomain.Simulation.Operation;
using Path = Velroren.Production.Engineering.Model.StandardDomain.Validators.ValidationPathHelper;

namespace Velroren.Production.Engineering.Model.StandardDomain.Validators;

/// <summary>
/// The requirement flags and the row list are captured in the constructor, while the values inside
/// each row are read only when GetIssues runs.
/// </summary>
public class BoreholeHeatTransferValidator
{
    public const string HeatTransferSurveyLessThanTwoPoints = "HeatTransferSurveyLessThanTwoPoints";

    /// <summary>
    /// True when the borehole does not take its ambient temperature from the wellhead, so the rows
    /// must supply one.
    /// </summary>
    private readonly bool isAmbientTemperatureRequired;

    /// <summary>
    /// True only for the multiple-U-value method combined with a specified heat transfer
    /// coefficient.
    /// </summary>
    private readonly bool isUValueRequired;

    /// <summary>
    /// True when the heat transfer coefficient is calculated. In that case the ground heat
    /// capacity, thermal and density columns are required, and the gradient-type rule check runs.
    /// </summary>
    private readonly bool isHeatTransferThermalPropertyRequired;

    /// <summary>
    /// When false, GetIssues stops right after the rule check. When true,
    /// ValidateOnePointPerSection always builds a non-empty property list, which the middle-row
    /// check and GetOneRowRequiredErrorMessage depend on.
    /// </summary>
    private readonly bool sectionRequirementsExsit;

    /// <summary>
    /// Survey rows in the order GetGeoSurveys returns them; the first-row, last-row and monotonic
    /// checks all depend on that order.
    /// </summary>
    private readonly List<BoreholeGeothermalSurvey> heatTransferDataPoints;

    private readonly string path;

    /// <summary>
    /// Optional rule set; without it the gradient-type rule check does nothing.
    /// </summary>
    private readonly Dictionary<ValidationRuleKey, ValidationRule> rules;

    /// <summary>
    /// Optional shared store that may already hold issues. TryAdd keeps any existing entry for a
    /// key, while the returned list still gets every issue. When this is null, the column checks
    /// are skipped.
    /// </summary>
    private readonly ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues;

    private readonly WellHead wellhead;

    private readonly Borehole borehole;

    private readonly IOceanUnitsConverterServiceFactory oceanUnitsConverterServiceFactory;

    public BoreholeHeatTransferValidator(WellHead wellhead, ConcurrentDictionary<ValidationIssueKey, ValidationIssue> issues = null,
        Dictionary<ValidationRuleKey, ValidationRule> rules = null, string path = null)
    {
        this.wellhead = wellhead;
        // Without a default borehole the constructor returns here and leaves every flag false.
        // GetIssues then returns an empty list before it reads any of the fields left null.
        if (this.wellhead.DefaultBorehole is null)
        {
            return;
        }
        borehole = this.wellhead.DefaultBorehole;
        // Used only to convert and format the casing depth in the formation-depth message.
        oceanUnitsConverterServiceFactory = ServiceDirectory.GetService<IOceanUnitsConverterServiceFactory>();
        this.rules = rules;
        this.issues = issues;
        // Copied into a List so the checks can use index access and IndexOf.
        heatTransferDataPoints = new List<BoreholeGeothermalSurvey>(this.wellhead.GetGeoSurveys(borehole));
        isAmbientTemperatureRequired = !borehole.UseWellHeadAmbientTemperature;
        isUValueRequired = borehole.HeatTransferMethod == HeatTransferOption.InputMultipleUValues &&
                           borehole.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Specify;
        isHeatTransferThermalPropertyRequired = borehole.HeatTransferCoefficientStatus == CalculateSpecifyTypes.Calculate;
        sectionRequirementsExsit = isAmbientTemperatureRequired || isUValueRequired || isHeatTransferThermalPropertyRequired;
        // Prefix for every issue path; it becomes an empty string when no path is given.
        this.path = path ?? string.Empty;
    }

    /// <summary>
    /// The gradient-type rule check runs first because it depends only on the calculate flag; every
    /// other check needs at least one required column. With fewer than two rows, only the
    /// minimum-points issue is raised instead of the per-row checks, because those checks index
    /// rows 0 and 1.
    /// </summary>
    public List<ValidationIssue> GetIssues()
    {
        var issues = new List<ValidationIssue>();

        if (isHeatTransferThermalPropertyRequired)
        {
            ValidateHeatTransferSurveyIsNotDisabled(issues);
        }

        if (!sectionRequirementsExsit)
        {
            return issues;
        }

        if (heatTransferDataPoints.Count < 2)
        {
            ValidateHeatTransferSurveyMinimumPoints(issues);
        }
        else
        {
            //check one row per section is made
            ValidateOnePointPerSection(issues);
        }

        // The casing-depth comparison runs only for advanced wellheads, and it runs even when
        // there are fewer than two rows.
        if (wellhead.IsAdvancedType())
        {
            ValidateHeatTransferLowerThanHeatTransferFormationDepth(issues);
        }

        // ValidateColumn writes only to the shared dictionary, so its issues never reach the
        // returned list. Without that dictionary there is nowhere for them to go.
        if (this.issues == null)
        {
            return issues;
        }

        // validate complete(missing value) column attributes
        var columnPath = Path.GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey });

        // Each required column is checked across all rows, under the survey path extended with
        // that column's label.
        if (isAmbientTemperatureRequired)
        {
            string attributePath = Path.GetPath(columnPath, CoreResourceStrings.Validation_Borehole_HeatTransfer_Temperature);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_AmbientTemperature, attributePath, null, null, true);
        }

        if (isUValueRequired)
        {
            string attributePath = Path.GetPath(columnPath, CoreResourceStrings.UValue);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_UValue, attributePath, null, null, true);
        }

        // The three ground columns are checked in the order heat capacity, thermal, density; the
        // first two use abbreviations in their paths.
        if (isHeatTransferThermalPropertyRequired)
        {
            string attributePath = Path.GetPath(columnPath, CoreStrings.GroundHeatCapacity_Abbreviation);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity, attributePath, null, null, true);
            attributePath = Path.GetPath(columnPath, CoreStrings.GroundThermal_Abbreviation);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal, attributePath, null, null, true);
            attributePath = Path.GetPath(columnPath, CoreStrings.GroundDensity);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_GroundDensity, attributePath, null, null, true);
        }

        // The depth column is always checked. It is MeasuredDistance for MD surveys, and otherwise
        // the HorizontalDistance attribute, which is also where GetDepth reads TVD from.
        if (!borehole.IsGeoSurveyDepthTVD)
        {
            string attributePath = Path.GetPath(columnPath, CoreResourceStrings.Validation_Borehole_HeatTransfer_MD);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_MeasuredDistance, attributePath, null, null, true);
        }
        else
        {
            string attributePath = Path.GetPath(columnPath, CoreResourceStrings.Validation_Borehole_HeatTransfer_TVD);
            ValidationExtensions.ValidateColumn(wellhead, this.issues, this.rules, heatTransferDataPoints, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.HorizontalDistance, attributePath, null, null, true);
        }

        return issues;
    }

    /// <summary>
    /// Validate that the the heat transfer is deeper than casingLenghts.
    /// </summary>
    private void ValidateHeatTransferLowerThanHeatTransferFormationDepth(ICollection<ValidationIssue> issues)
    {
        // Finds the deepest row by the active depth: HorizontalDistance for TVD surveys,
        // MeasuredDistance otherwise. FirstOrDefault returns null only when there are no rows.
        var deepestSurvey = heatTransferDataPoints.OrderByDescending(x => borehole.IsGeoSurveyDepthTVD ? x.HorizontalDistance : x.MeasuredDistance).FirstOrDefault();
                
        if (deepestSurvey == null) // Missing values already checked
        {
            return;
        }

        var valueToCheck = borehole.IsGeoSurveyDepthTVD ? deepestSurvey.HorizontalDistance : deepestSurvey.MeasuredDistance;
        // Total casing string length, treated as an MD.
        var casing = wellhead.DefaultBorehole.CasingWellString.CalcTotalLengthCasingString(true);

        // For TVD surveys, the casing MD is converted to TVD and compared with the deepest
        // trajectory TVD, and the larger value is kept. Math.Max returns NaN if either value is
        // NaN, for example when the trajectory has no measurements.
        if (borehole.IsGeoSurveyDepthTVD)
            casing = Math.Max(CalcDepthMDToTVD(casing), GetMaxTVDTrajectory());
                
        // Example: a deepest row at 900 with a casing depth of 1000 gives one issue, which reports
        // 1000 in the display unit of the casing-length attribute.
        if (DataHelper.AlmostLessThan(valueToCheck, casing))
        {
            var converter = oceanUnitsConverterServiceFactory.GetOceanUnitsConverter(Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_CasingLength);

            string valueRelativeToDisplaySymbolUnit =
                converter.ConvertAndFormat(casing);
                    
            // The issue is anchored to the last row in list order, which need not be the deepest
            // row when the depths decrease.
            ModelItem lastSurveyPoint = heatTransferDataPoints.LastOrDefault() ?? (ModelItem)this.wellhead;

            string currentlabel = borehole.IsGeoSurveyDepthTVD ? CoreResourceStrings.Validation_Borehole_HeatTransfer_TVD : CoreResourceStrings.Validation_Borehole_HeatTransfer_MD;
            var message = new ValidationIssue(
                Path.GetPath(new[] { this.path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey }), this.wellhead,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.Key, lastSurveyPoint,
                null, ValidationMessageType.Others, string.Format(
                    CoreResourceStrings.Validation_GeothermalSurvey_MaxValue_Lower_Than_Max_Completion_Depth,
                    currentlabel, valueRelativeToDisplaySymbolUnit, converter.DisplaySymbol));
                    
            // The key uses the last row and the ambient temperature attribute, not the attribute
            // named in the issue itself.
            var messageKey = new ValidationIssueKey(wellhead, lastSurveyPoint, Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_AmbientTemperature);
            this.issues?.TryAdd(messageKey, message);

            issues.Add(message);
        }
    }

    /// <summary>
    /// Converts an MD to TVD along the borehole trajectory. For three-dimensional surveys an empty
    /// measurement list is passed, so GetTVDFromMD gets only the survey type; other survey types
    /// pass the sorted measurements.
    /// </summary>
    private double CalcDepthMDToTVD(double depthMD)
    {
        IEnumerable<TrajectoryMeasurement> trajectoryMeasurements = new List<TrajectoryMeasurement>();
        if (borehole.Trajectory.SurveyType != DeviationSurveyType.ThreeDimensional)
            trajectoryMeasurements = WellTrajectory.GetSortedTrajectoryMeasurements(borehole.Trajectory);

        var calculateValueTVD = Simulation.Operation.FieldManagerUtilPlotTrajectory.GetTVDFromMD(depthMD, borehole.Trajectory.SurveyType, trajectoryMeasurements);

        return calculateValueTVD;
    }

    /// <summary>
    /// Returns the largest TrueVerticalDepth among the trajectory measurements, or NaN when there
    /// are none.
    /// </summary>
    private double GetMaxTVDTrajectory()
    {
        List<TrajectoryMeasurement> sortedTrajectoryMeasurements = new List<TrajectoryMeasurement>(borehole.Trajectory.Measurements);
        if (sortedTrajectoryMeasurements.Any())
            return sortedTrajectoryMeasurements.Max(measurement => measurement.TrueVerticalDepth);

        return double.NaN;
    }

    /// <summary>
    /// Validates the HeatTransferSurveyNotDisabled
    /// </summary>
    private void ValidateHeatTransferSurveyIsNotDisabled(ICollection<ValidationIssue> issues)
    {
        // Does nothing without a rule set or without a rule for the borehole's gradient-type
        // attribute. Otherwise the borehole property is checked against that rule, and any issue
        // is filed under the production/injection time label.
        if (rules == null)
        {
            return;
        }

        // Add a message if rule exists and value is false
        ValidationRule validationRule;
        if (!ValidationExtensions.HasValidationRule(borehole, Velroren.Production.Engineering.Model.StandardDomain.Event.Connection.DistributedTrajectoryGradient.NM_ATTR_GradientType, rules, out validationRule))
        {
            return;
        }

        string attributePath = Path.GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreStrings.ProductionInjectionTimeLabel });
        var validationIssue = borehole.ValidatePropertyWithRule(Velroren.Production.Engineering.Model.StandardDomain.Event.Connection.DistributedTrajectoryGradient.NM_ATTR_GradientType, validationRule, attributePath, this.wellhead);
        if (validationIssue == null)
        {
            return;
        }

        // Keyed on the borehole itself rather than on a survey row.
        var mKey = new ValidationIssueKey(wellhead, borehole, Velroren.Production.Engineering.Model.StandardDomain.Event.Connection.DistributedTrajectoryGradient.NM_ATTR_GradientType);
        this.issues?.TryAdd(mKey, validationIssue);
        issues.Add(validationIssue);
    }

    /// <summary>
    /// Validates that a point is added per section.
    /// Depending on section type the next attributes are required:
    ///     AmbientTemperature when the well head ambient temperature is not used
    ///     UValue when multiple U values are specified
    ///     GroundHeatCapacity, GroundThermal and GroundDensity when the heat transfer coefficient is calculated
    /// </summary>
    private void ValidateOnePointPerSection(ICollection<ValidationIssue> issues)
    {
        // Create variables based on if they are active
        var propertyList = new List<PropertyToCheck>();
        // Each entry pairs the attribute read from the rows with its display name. Ground heat
        // capacity and ground thermal also carry an abbreviation for the path. The order of this
        // list sets the order of the missing-value issues.
        if (isAmbientTemperatureRequired)
        {
            propertyList.Add(new PropertyToCheck(Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_AmbientTemperature, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.AmbientTemperature));
        }

        if (isUValueRequired)
        {
            propertyList.Add(new PropertyToCheck(Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_UValue, CoreResourceStrings.UValue));
        }

        if (isHeatTransferThermalPropertyRequired)
        {
            propertyList.Add(new PropertyToCheck(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity_Abbreviation));
            propertyList.Add(new PropertyToCheck(Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal_Abbreviation));
            propertyList.Add(new PropertyToCheck(Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_GroundDensity, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundDensity));
        }

        // Called only after at least two rows are confirmed. The three checks report
        // independently, so one call can raise issues from all of them.
        ValidateMissingHeatTransferValues(issues, propertyList);
        ValidateFirstLastRowsRequired(issues, propertyList);
        ValidateHeatTransferValuesStrictlyMonotonic(issues);
    }
            
    /// <summary>
    /// Verifies that the depth is strictly increasing or strictly decreasing.
    /// </summary>
    private void ValidateHeatTransferValuesStrictlyMonotonic(ICollection<ValidationIssue> issues)
    {
        int numberOfRows = heatTransferDataPoints.Count;

        // The first two rows fix the direction; if either of their depths is NaN, the whole check
        // is skipped.
        double firstProfVerticalDepth = GetDepth(borehole, heatTransferDataPoints[0]);
        double secondProfVerticalDepth = GetDepth(borehole, heatTransferDataPoints[1]);

        if (DataHelper.IsNaN(firstProfVerticalDepth) || DataHelper.IsNaN(secondProfVerticalDepth))
            return;

        // The strict less-than test comes first, so a first depth slightly below the second counts
        // as increasing even when AlmostEqual would accept the pair. Only a pair that is not
        // increasing but is almost equal yields 0.
        int isIncrementing = firstProfVerticalDepth < secondProfVerticalDepth ? 1 : DataHelper.AlmostEqual(firstProfVerticalDepth, secondProfVerticalDepth) ? 0 : -1;

        // Equal first depths raise one issue on the second row, naming rows 1 and 2 (one-based),
        // and end the check.
        if (isIncrementing == 0)
        {
            var message = new ValidationIssue(Path.GetPath(new[] { this.path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey }), this.wellhead,
                Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_TvdAxisOffsetSE,
                heatTransferDataPoints[1], null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic, 1, 2));

            var messageKey = new ValidationIssueKey(wellhead, heatTransferDataPoints[1], Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_TvdAxisOffsetSE);
            this.issues?.TryAdd(messageKey, message);

            issues.Add(message);

            return;
        }

        // Every later pair must follow the direction under exact comparisons. A row with a NaN
        // depth skips both pairs it belongs to, so the rows on either side of it are never
        // compared. Example: depths 100, 200, 200 set the direction to increasing; at i = 2 the
        // pair 200, 200 fails, and the message names rows 2 and 3 and is anchored on the third
        // row. Only the first failing pair is reported.
        for (int i = 2; i < numberOfRows; i++)
        {
            var incVerticalDepth = GetDepth(borehole, heatTransferDataPoints[i - 1]);
            var currentSegVerticalDepth = GetDepth(borehole, heatTransferDataPoints[i]);

            if (DataHelper.IsNaN(incVerticalDepth) || DataHelper.IsNaN(currentSegVerticalDepth))
                continue;

            if (!(((incVerticalDepth < currentSegVerticalDepth) && (isIncrementing == 1))
                || ((incVerticalDepth > currentSegVerticalDepth) && (isIncrementing == -1))))
            {
                var message = new ValidationIssue(Path.GetPath(new[] { this.path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey }), this.wellhead,
                    Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_TvdAxisOffsetSE,
                    heatTransferDataPoints[i], null, ValidationMessageType.Others, string.Format(CoreResourceStrings.Validation_GeothermalSurvey_ShouldBeStrictlyMonotonic, i, i+1));

                var messageKey = new ValidationIssueKey(wellhead, heatTransferDataPoints[i], Velroren.Production.Engineering.Model.Infrastructure.Odt.OdtToolkit.OdtToolkit.Schema.Borehole.BoreholeSchemaWH.NM_ATTR_TvdAxisOffsetSE);
                this.issues?.TryAdd(messageKey, message);

                issues.Add(message);
                return;
            }
        }
    }

    /// <summary>
    /// Get the MD or TVD value from the survey
    /// </summary>
    private static double GetDepth(IBorehole borehole, BoreholeGeothermalSurvey p0)
    {
        // TVD is read from HorizontalDistance when the survey depths are TVD, and MeasuredDistance
        // is used otherwise; the formation-depth check and the depth column check make the same
        // choice.
        var isTVD = borehole.IsGeoSurveyDepthTVD;

        if (!isTVD)
        {
            return p0.MeasuredDistance;
        }

        return p0.HorizontalDistance;

    }

    /// <summary>
    /// For each required property, reports the first row and/or the last row when the value there
    /// is NaN. The message wording depends on whether the reported row equals the first row.
    /// </summary>
    private void ValidateMissingHeatTransferValues(ICollection<ValidationIssue> issues, IEnumerable<PropertyToCheck> propertyList)
    {
        foreach (var property in propertyList)
        {
            IEnumerable<BoreholeGeothermalSurvey> missingValueRows = GetMissingCompleteValueRows(property.PropertyName);

            foreach (BoreholeGeothermalSurvey survey in missingValueRows)
            {
                var isFirstRow = IsFirstRow(survey);
                string message = isFirstRow
                    ? CoreResourceStrings.Validation_BorelholeHeatTransfer_FirstRowNeedsValue
                    : CoreResourceStrings.Validation_BorelholeHeatTransfer_LastRowNeedsValue;
                var issue = new ValidationIssue(
                    Path.GetPath(new[] { this.path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey, property.PropertyAbbreviationDisplayName }),
                    this.wellhead,
                    property.PropertyName,
                    survey, null, ValidationMessageType.Others,
                    string.Format(message, property.PropertyDisplayName));

                // Keyed per row and property, so each property yields its own first-row or
                // last-row entry in the shared dictionary.
                var messageKey = new ValidationIssueKey(wellhead, survey, property.PropertyName);
                this.issues?.TryAdd(messageKey, issue);

                issues.Add(issue);
            }
        }
    }

    /// <summary>
    /// Compares against the first element using the == operator on the survey type.
    /// </summary>
    private bool IsFirstRow(BoreholeGeothermalSurvey survey)
    {
        return heatTransferDataPoints.FirstOrDefault() == survey;
    }

    /// <summary>
    /// A row counts as complete when any one of the listed properties has a non-NaN value; an empty
    /// property list gives false.
    /// </summary>
    private bool IsSurveyComplete(BoreholeGeothermalSurvey survey, IEnumerable<string> propertyList)
    {
        return propertyList.Any(property => DataHelper.IsNotNaN(ValueFromOdtDictionary.DoubleValue(survey, property)));
    }

    //validates every row between the first and the last one has at least one value
    private void ValidateFirstLastRowsRequired(ICollection<ValidationIssue> issues, IEnumerable<PropertyToCheck> propertyList)
    {
        // Rows equal to the first or last row are excluded, since the first/last check covers
        // them. What remains are middle rows with no value in any required property.
        IEnumerable<string> propertyNames = propertyList.Select(property => property.PropertyName);
        foreach (BoreholeGeothermalSurvey survey in heatTransferDataPoints.Where(survey => heatTransferDataPoints.FirstOrDefault() != survey
                                                                                           && heatTransferDataPoints.LastOrDefault() != survey
                                                                                           && !IsSurveyComplete(survey, propertyNames)))
        {
            // IndexOf plus one gives the one-based row number. For example, with four rows and the
            // third row (index 2) empty, the message names row 3.
            var surveyIndex = heatTransferDataPoints.IndexOf(survey);
            string message = GetOneRowRequiredErrorMessage(surveyIndex + 1);

            var issue = new ValidationIssue(Path.GetPath(new[] { this.path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey }),
                this.wellhead,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.TVDAxisOffsetSE,
                survey, null,
                ValidationMessageType.Others, message);

            // Every middle-row issue uses the TVD axis offset attribute in its key, whatever
            // property is missing.
            var messageKey = new ValidationIssueKey(wellhead, survey, Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.TVDAxisOffsetSE);
            this.issues?.TryAdd(messageKey, issue);

            issues.Add(issue);
        }
    }

    /// <summary>
    /// Chooses the message from the flags. With calculated coefficients it lists the three ground
    /// properties, plus ambient temperature when that is also required, and the U-value flag is not
    /// consulted. Otherwise the ambient temperature and U-value flags select a one-column or
    /// two-column message.
    /// </summary>
    private string GetOneRowRequiredErrorMessage(int surveyIndex)
    {
        if (isHeatTransferThermalPropertyRequired)
        {
            if (isAmbientTemperatureRequired)
            {
                return string.Format(CoreResourceStrings.Validation_GeothermalSurveyOneValueOutOfFourRequired,
                    Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.AmbientTemperature,
                    Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundDensity,
                    Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal,
                    Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity,
                    surveyIndex);
            }

            return string.Format(CoreResourceStrings.Validation_GeothermalSurveyOneValueOutOfThreeRequired,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundDensity,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundThermal,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.GroundHeatCapacity,
                surveyIndex);
        }

        // Reaching here without the ambient requirement leaves only the U-value flag set, because
        // this path runs only when at least one flag is true.
        if (!isAmbientTemperatureRequired)
        {
            return string.Format(CoreResourceStrings.Validation_GeothermalSurveyValueRequired,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.UValue,
                surveyIndex);
        }

        if (!isUValueRequired)
        {
            return string.Format(CoreResourceStrings.Validation_GeothermalSurveyValueRequired,
                Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.AmbientTemperature,
                surveyIndex);
        }

        return string.Format(CoreResourceStrings.Validation_GeothermalSurveyOneValueOutOfTwoRequired,
            Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.AmbientTemperature,
            Velroren.Production.Engineering.Model.StandardDomain.Properties.CoreStrings.UValue,
            surveyIndex);
    }

    /// <summary>
    /// Lazily yields the first row if the property is NaN there, then the last row if it is NaN
    /// there. It reads indices 0 and Count - 1, so it relies on there being at least two rows.
    /// </summary>
    private IEnumerable<BoreholeGeothermalSurvey> GetMissingCompleteValueRows(string propertyName)
    {
        //Check the property on first row
        if (DataHelper.IsNaN(ValueFromOdtDictionary.DoubleValue(heatTransferDataPoints[0], propertyName)))
        {
            yield return heatTransferDataPoints[0];
        }

        // Example: values NaN, 5, NaN yield the first row and then the last row; values 3, 5, 7
        // yield nothing.
        if (!DataHelper.IsNaN(ValueFromOdtDictionary.DoubleValue(heatTransferDataPoints[heatTransferDataPoints.Count - 1], propertyName)))
        {
            yield break;
        }

        //Check the property on last row
        yield return heatTransferDataPoints[heatTransferDataPoints.Count - 1];
    }

    private void ValidateHeatTransferSurveyMinimumPoints(ICollection<ValidationIssue> issues)
    {
        // The issue is anchored to the first row, or to the wellhead when there are no rows at
        // all.
        var codedObject = heatTransferDataPoints.FirstOrDefault() ?? (ModelItem)this.wellhead;
        string property = Velroren.Production.Engineering.Model.StandardDomain.Attributes.WholeWellAttributes.PI;

        var surveyPath = Path.GetPath(new[] { path, CoreResourceStrings.Validation_Borehole_HeatTransfer, CoreResourceStrings.Validation_GeothermalSurvey });
        var errorMessage = new ValidationIssue(surveyPath, this.wellhead,
            property, codedObject, null, ValidationMessageType.Others,
            CoreResourceStrings.Validation_BoreholeHeatTransferSurveyTwoPoints);

        // Keyed on the whole-well PI attribute, so at most one minimum-points entry per anchor is
        // stored in the shared dictionary.
        var validationKey = new ValidationIssueKey(wellhead, codedObject, property);
        this.issues?.TryAdd(validationKey, errorMessage);

        issues.Add(errorMessage);
    }

    /// <summary>
    /// Pairs the attribute name, which is read from each row and used in issue keys, with the name
    /// shown in messages and the label used in the issue path.
    /// </summary>
    private class PropertyToCheck
    {
        public string PropertyName { get; }

        public string PropertyDisplayName { get; }

        public string PropertyAbbreviationDisplayName { get; }

        /// <summary>
        /// Uses the display name as the path label when no abbreviation is given.
        /// </summary>
        public PropertyToCheck(string propertyName, string propertyDisplayName) : this(
            propertyName, propertyDisplayName, propertyDisplayName)
        {
        }

        public PropertyToCheck(string propertyName, string propertyDisplayName, string propertyAbbreviationDisplayName)
        {
            PropertyName = propertyName;
            PropertyAbbreviationDisplayName = propertyAbbreviationDisplayName;
            PropertyDisplayName = propertyDisplayName;
        }
    }
}
