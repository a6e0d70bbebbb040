/*
 * Builds a fouling report for one collection by querying stored object data through an entity
 * context and turning it into headline values and DataTables. GetReportTable opens one context,
 * reads a unit set id, and passes both to three loaders in turn, which fill the public properties.
 * Recommendation values come from summary objects. Cleaning data merges project numbers, KPI
 * improvements and economic attributes into one pivoted table, then splits it into quick-win,
 * filler and other project tables ordered by payback. Until GetReportTable runs, the properties
 * keep their constructor values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NORVOTOR.Data.Display;
using System.Data;
using System.Data.Entity;

namespace NORVOTOR.Data.Reporting
{
    public partial class FoulingReportGenerator : CollectionReportGenerator
    {
        /// <summary>
        /// Both benefits start as PropertyValue.Empty, so readers get a value even when no summary
        /// rows are found later.
        /// </summary>
        public FoulingReportGenerator(PSDbConnection dbCxn, long collectionID)
        {
            Connection = dbCxn;
            CollectionID = collectionID;

            CleanAllBenefit = PropertyValue.Empty;
            QuickWinBenefit = PropertyValue.Empty;
        }

        public bool HasRecommendations { get; private set; }
        public PropertyValue CleanAllBenefit { get; private set; }
        public bool TakeActionNow { get; private set; }

        public bool HasQuickWinSummary { get; private set; }
        public PropertyValue QuickWinBenefit { get; private set; }

        public string[] KPIs { get; private set; }
        public DataTable CleaningCasesTable { get; private set; }

        public DataTable QuickWinsTable { get; private set; }
        public DataTable FillerProjectsTable { get; private set; }
        public DataTable OtherProjectsTable { get; private set; }

        public DataTable FoulingFactorsTable { get; private set; }

        public override void GetReportTable()
        {
            // Every loader materialises its queries with ToArray, so the results outlive this
            // context when it is disposed.
            using (var ctx = Connection.NewContext())
            {
                // All display-value queries below filter on this unit set, so each value and its
                // units come from the same unit set.
                var unitSetId = Connection.GetPreferredUnitSetId();
                GetRecommendations(ctx, unitSetId);
                GetCleaningData(ctx, unitSetId);
                GetFoulingFactors(ctx, unitSetId);
            }
        }

        private void GetRecommendations(PSEntities.PSEntities ctx, int unitSetId)
        {
            // Both summary types come from one query, ordered by ObjectID, so each FirstOrDefault
            // below takes the lowest ObjectID that matches.
            var kpiData = (
                from obj in ctx.PetroSIM_Objects
                join objData in ctx.PetroSIM_ObjectDataDisplay on obj.ObjectID equals objData.ObjectID
                where obj.CollectionID == CollectionID
                && (obj.Type == "CleanAllSummary" || obj.Type == "QuickWinsSummary")
                    && objData.UnitSetID == unitSetId
                orderby obj.ObjectID
                select new
                {
                    obj.ObjectName,
                    obj.Type,
                    objData.Attribute,
                    objData.DisplayValue,
                    objData.AttributeTextValue,
                    objData.DisplayUnits
                }).ToArray();

            var cleanAllBenefit = kpiData.FirstOrDefault(rec => rec.Type == "CleanAllSummary" && rec.Attribute == "CleanNowBenefit");
            if (cleanAllBenefit != null)
            {
                CleanAllBenefit = new PropertyValue(cleanAllBenefit.DisplayValue, cleanAllBenefit.DisplayUnits);
                CleanAllBenefit.PreferredUnits = cleanAllBenefit.DisplayUnits;

                // HasRecommendations is set only when a CleanNowBenefit row exists, and
                // TakeActionNow stays false without one.
                HasRecommendations = true;

                var takeActionNow = kpiData.FirstOrDefault(rec => rec.Type == "CleanAllSummary" && rec.Attribute == "CleanNow");
                // The CleanNow display value works as a flag: 0 gives false, and any other number,
                // such as 1, gives true.
                if (takeActionNow != null)
                    TakeActionNow = takeActionNow.DisplayValue != 0d;
            }

            var quickWinsSummary = kpiData.FirstOrDefault(rec => rec.Type == "QuickWinsSummary" && rec.Attribute == "CombinedEconomicBenefit");
            if (quickWinsSummary != null)
            {
                HasQuickWinSummary = true;
                QuickWinBenefit = new PropertyValue(quickWinsSummary.DisplayValue, quickWinsSummary.DisplayUnits);
                QuickWinBenefit.PreferredUnits = quickWinsSummary.DisplayUnits;
            }
        }

        private void GetCleaningData(PSEntities.PSEntities ctx, int unitSetId)
        {
            // Reads the raw attribute table, not the display one, because only the presence of a
            // project-number attribute matters here, not its value.
            var projectNames = (
                from cc in ctx.PetroSIM_Objects
                join ccData in ctx.PetroSIM_ObjectData on cc.ObjectID equals ccData.ObjectID
                where cc.CollectionID == CollectionID
                    && cc.Type == "CleaningCase"
                    && (ccData.Attribute == "FillerProjNumber" || ccData.Attribute == "QuickProjNumber")
                orderby cc.ObjectID
                select new
                {
                    cc.ObjectName,
                    ccData.Attribute
                }).ToArray();

            // ToDictionary throws if a case name appears twice, for example when one case has both
            // a FillerProjNumber and a QuickProjNumber row.
            var projectTypeMap = projectNames.ToDictionary(rec => rec.ObjectName,
                rec => rec.Attribute == "QuickProjNumber" ? "QuickWinProject" : "FillerProject");

            var cleaningData = (
                from obj in ctx.PetroSIM_Objects
                join objData in ctx.PetroSIM_ObjectDataDisplay on obj.ObjectID equals objData.ObjectID
                where obj.CollectionID == CollectionID
                    && objData.CollectionID == CollectionID
                    && obj.Type == "KpiCleaningResults"
                    && objData.UnitSetID == unitSetId
                orderby obj.ObjectID
                select new
                {
                    obj.ObjectID,
                    obj.ObjectName,
                    objData.Attribute,
                    objData.DisplayValue,
                    objData.AttributeTextValue,
                    objData.DisplayUnits
                }).ToArray();

            // Gives one row per CleaningCase attribute of each KpiCleaningResults object. That
            // attribute's text names the case, and the object name becomes the KPI variable.
            // KpiVal_Improvement is left-joined, so Value and Units are null when it is absent.
            var kpiData = (
                from objectId in cleaningData.Select(a => a.ObjectID).Distinct().ToArray()
                join cleaningCase in cleaningData on objectId equals cleaningCase.ObjectID
                join variableRaw in cleaningData on objectId equals variableRaw.ObjectID into outerVariable
                from variable in outerVariable.Where(b => b.Attribute == "Description").DefaultIfEmpty()
                join valueRaw in cleaningData on objectId equals valueRaw.ObjectID into outerValue
                from value in outerValue.Where(b => b.Attribute == "KpiVal_Improvement").DefaultIfEmpty()
                where cleaningCase.Attribute == "CleaningCase"
                select new
                {
                    CleaningCase = cleaningCase.AttributeTextValue,
                    Variable = cleaningCase.ObjectName,
                    Value = value == null ? null : value.DisplayValue,
                    Units = value == null ? null : value.DisplayUnits
                }).ToArray();

            // Distinct keeps the first-seen order of KPI names, which follows the ObjectID
            // ordering of the query above.
            KPIs = kpiData.Select(cc => cc.Variable).Distinct().ToArray();

            var econAttrs = new [] { "CleaningCost_Total", "Payback", "PaybackWtdEnCost" };
            var displayNameMap = new Dictionary<string, string>();
            displayNameMap.Add("CleaningCost_Total", "Cleaning Cost");
            displayNameMap.Add("Payback", "Payback");
            displayNameMap.Add("PaybackWtdEnCost", "Payback-Weighted Savings");
            // Fetches cost and payback attributes for each cleaning case and renames them through
            // displayNameMap. Time-typed values are set to prefer days, and all others keep their
            // stored units, so the Value below is taken in those preferred units.
            var econData = (
                from obj in ctx.PetroSIM_Objects
                join objData in ctx.PetroSIM_ObjectDataDisplay on obj.ObjectID equals objData.ObjectID
                where obj.CollectionID == CollectionID
                    && objData.CollectionID == CollectionID
                    && obj.Type == "CleaningCase"
                    && econAttrs.Contains(objData.Attribute)
                    && objData.UnitSetID == unitSetId
                orderby obj.ObjectID, objData.Attribute
                select new
                {
                    CleaningCase = obj.ObjectName,
                    Variable = objData.Attribute,
                    Value = objData.DisplayValue,
                    Units = objData.DisplayUnits
                }).AsEnumerable().Select(a => {
                    var unitOfMeasure = new PropertyValue(a.Value, a.Units, false);
                    if (unitOfMeasure.Type == PropertyTypes.Time)
                    {
                        unitOfMeasure.PreferredUnits = "days";
                    }
                    else
                    {
                        unitOfMeasure.PreferredUnits = a.Units;
                    }
                    return new {
                        CleaningCase = a.CleaningCase,
                        Variable = displayNameMap[a.Variable],
                        Value = unitOfMeasure.NullablePreferredValue,
                        Units = unitOfMeasure.PreferredUnits
                    };
                }
                ).ToArray();

            // Cases found in the economic or KPI results that have no project number are added as
            // Other. This lets every projectTypeMap lookup below find the row's case instead of
            // throwing KeyNotFoundException.
            foreach (var p in econData.Select(cc => cc.CleaningCase).Union(kpiData.Select(cc => cc.CleaningCase)).Distinct().Except(projectTypeMap.Keys).ToArray())
            {
                // add them to the OtherProjects group
                projectTypeMap.Add(p, "Other");
            }

            // Both sequences share one anonymous shape, so Union merges them and drops exact
            // duplicate rows. The pivot then turns each Variable into a column, giving one row per
            // case.
            var cleaningCasesTable = econData.Union(kpiData).ToDataTable().PivotVariableRowsToColumns();
            // The three project filters below look rows up by this renamed column.
            cleaningCasesTable.Columns["CleaningCase"].ColumnName = "Cleaning Case";

            CleaningCasesTable = cleaningCasesTable;

            var rows = cleaningCasesTable.AsEnumerable();
            // The payback column is found by its variable name, not by its column title.
            var paybackColName = cleaningCasesTable.Columns.Cast<DataColumn>().Where(col => col.GetVariableName() == "Payback").
                Select(col => col.ColumnName).FirstOrDefault();
            // With no Payback column, QuickWinsTable, FillerProjectsTable and OtherProjectsTable
            // stay null.
            if (!string.IsNullOrEmpty(paybackColName))
            {
                // Sorted by ascending payback, so the quickest payback comes first. A row with no
                // payback value takes double.MaxValue and sorts last.
                QuickWinsTable = rows.Where(row => projectTypeMap[row.Field<string>("Cleaning Case")] == "QuickWinProject").
                    OrderBy(row => row.GetDoubleValueOrDefault(paybackColName, double.MaxValue)).ToDataTable();

                FillerProjectsTable = rows.Where(row => projectTypeMap[row.Field<string>("Cleaning Case")] == "FillerProject").
                    OrderBy(row => row.GetDoubleValueOrDefault(paybackColName, double.MaxValue)).ToDataTable();

                // Other holds the cases added above that have no filler or quick-win project
                // number.
                OtherProjectsTable = rows.Where(row => projectTypeMap[row.Field<string>("Cleaning Case")] == "Other").
                    OrderBy(row => row.GetDoubleValueOrDefault(paybackColName, double.MaxValue)).ToDataTable();
            }
        }
    }
}
