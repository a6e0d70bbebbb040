/*
 * Builds a mass balance report for a data reconciliation object as a DataTable. GetDataRecReport
 * loads the object, gets its feed and product stream names from GetBalanceStreams and reads the
 * meter report for the object's collection. It then calls AddToBalance once for feeds and once for
 * products. Each call appends one row per stream plus a section total row, and passes its sums
 * back through out parameters; those sums produce the closing raw and adjusted balance rows. Row
 * values are written by column position, so the column list in GetDataRecReport and the data array
 * filled in AddToBalance must stay in step.
 */
using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using NORVOTOR.Utilities;
using NORVOTOR.Data.Display;
using NORVOTOR.Data.PSEntities;
using NORVOTOR.Data.Storage;

namespace NORVOTOR.Data.Reporting
{
    public static class DataRecReport
    {
        /// <summary>
        /// Convenience overload for callers that do not need the loaded DbObject; the throwaway
        /// local only satisfies the ref parameter.
        /// </summary>
        public static DataTable GetDataRecReport(this PSEntities.PSEntities ctx, long objectId)
        {
            DbObject tmp = null;
            return GetDataRecReport(ctx, objectId, ref tmp);
        }

        public static DataTable GetDataRecReport(this PSEntities.PSEntities ctx, 
                                                 long objectId, 
                                                 ref DbObject drObject)
        {
            // Whatever the caller passed in is discarded. The ref parameter only hands the newly
            // loaded object back so the caller can reuse it.
            drObject = new DbObject(ctx.Database, objectId);

            string[] feedNames, prodNames;
            GetBalanceStreams(drObject, out feedNames, out prodNames);

            // Feeds come before products, matching the order in which the two balance sections are
            // added below.
            var balanceStreamNames = feedNames.Concat(prodNames).ToArray();

            var collectionId = drObject.CollectionID;
            // A zero collection id means there is no meter report to read, so only the stream
            // names are returned, without the unit-labelled balance columns.
            if (collectionId == 0)
                return balanceStreamNames.ToDataTable();

            var meterReptEnum = MeterData.GetMeterReport(ctx, collectionId).AsEnumerable();

            // Each suffix is appended to a column header, so the units shown are those the meter
            // report reports for that variable.
            var strMassUnits = GetUnitsSuffix(meterReptEnum.GetUnits(MeterVarNames.MassFlow));
            var strVolUnits = GetUnitsSuffix(meterReptEnum.GetUnits(MeterVarNames.VolumeFlow));
            var strGasFlowUnits = GetUnitsSuffix(meterReptEnum.GetUnits(MeterVarNames.MolarFlow));
            var strDenUnits = GetUnitsSuffix(meterReptEnum.GetDensityUnits());

            // Column positions matter: index 0 is Group, 1 is Stream, 2 to 7 are volume, gas,
            // gravity and MW, and 8, 9 and 10 are corrected, adjustment and reconciled mass flow.
            // AddToBalance and the summary rows below fill values by these positions.
            var massBalanceRept = new DataTable();
            massBalanceRept.Columns.Add("Group", typeof(string));
            massBalanceRept.Columns.Add("Stream", typeof(string));
            massBalanceRept.Columns.Add("Volume Flow (Corrected)" + strVolUnits, typeof(double));
            massBalanceRept.Columns.Add("Volume Flow (Reconciled)" + strVolUnits, typeof(double));
            massBalanceRept.Columns.Add("Gas Flow (Corrected)" + strGasFlowUnits, typeof(double));
            massBalanceRept.Columns.Add("Gas Flow (Reconciled)" + strGasFlowUnits, typeof(double));
            massBalanceRept.Columns.Add("Gravity" + strDenUnits, typeof(double));
            massBalanceRept.Columns.Add("MW", typeof(double));
            massBalanceRept.Columns.Add("Mass Flow (Corrected)" + strMassUnits, typeof(double));
            massBalanceRept.Columns.Add("Mass Flow (Adjustment)" + strMassUnits, typeof(double));
            massBalanceRept.Columns.Add("Mass Flow (Reconciled)" + strMassUnits, typeof(double));

            massBalanceRept.BeginLoadData();

            double totalInputs = 0, totalAdjusted = 0, totalRecon = 0;
            // Each call appends its stream rows and a total row, so feeds always appear above
            // products. The out values are that section's corrected, adjusted and reconciled mass
            // flow sums.
            drObject.AddToBalance(meterReptEnum, massBalanceRept, "Feeds", feedNames, out totalInputs, out totalAdjusted, out totalRecon);

            double totalProducts = 0, totalAdjProds = 0, totalProductsRes = 0;
            drObject.AddToBalance(meterReptEnum, massBalanceRept, "Products", prodNames, out totalProducts, out totalAdjProds, out totalProductsRes);

            // Only the corrected and reconciled mass columns (8 and 10) are filled; the six nulls
            // cover columns 2 to 7 and the null before the last value covers the adjustment
            // column.
            massBalanceRept.Rows.Add("Raw Balance", "Absolute", null, null, null, null, null, null, totalInputs - totalProducts, null, totalRecon - totalProductsRes);
            object relBal_yield = DBNull.Value;
            // The tolerance keeps a zero or near-zero denominator from producing a division
            // result; the cell then stays DBNull. For example, inputs of 200 and products of 190
            // give 95.
            if (Math.Abs(totalInputs) > 1.0e-12)
        	    relBal_yield = totalProducts / totalInputs * 100;
            object relBal_recyield = DBNull.Value;
            if (Math.Abs(totalRecon) > 1.0e-12)
                relBal_recyield = totalProductsRes / totalRecon * 100;
            massBalanceRept.Rows.Add("Raw Balance", "Relative (wt %)", null, null, null, null, null, null, relBal_yield, null, relBal_recyield); 
            // Adjusted totals include mass flows filled in from inferred values, so these rows
            // appear only when at least one section's adjusted sum is positive.
            if (totalAdjusted > 0 || totalAdjProds > 0)
            {
                object adjRelBal_recyield = DBNull.Value;
                if (Math.Abs(totalAdjusted) > 1.0e-12)
                    adjRelBal_recyield = totalAdjProds / totalAdjusted * 100;

                // Only the corrected mass column is filled here; the reconciled column has no
                // adjusted counterpart, so it is left null.
                massBalanceRept.Rows.Add("Adjusted Balance", "Absolute", null, null, null, null, null, null, totalAdjusted - totalAdjProds, null, null);
                massBalanceRept.Rows.Add("Adjusted Balance", "Relative (wt %)", null, null, null, null, null, null, adjRelBal_recyield, null, null);
            }
            massBalanceRept.AcceptChanges();
            return massBalanceRept;
        }

        /// <summary>
        /// Get over the balance stream names.
        /// </summary>
        /// <param name="dataRecObject"></param>
        /// <param name="feedNames"></param>
        /// <param name="prodNames"></param>
        public static void GetBalanceStreams(DbObject dataRecObject, out string[] feedNames, out string[] prodNames)
        {
            try
            {
                // Collects the objects reached from the reconciliation object's children through
                // Traverse. The join below pairs each of them with its parent when that parent is
                // also in the collection.
                var os = dataRecObject.Objects.Traverse(o => o.Objects);
                // A stream qualifies when the reconciliation object owns it and its parent is
                // named "Feeds Report" or "Products Report". Distinct removes repeated report and
                // stream name pairs, so a name appears once per list.
                var balInfo = os.Join(os, stream => stream.ParentObjectID, report => report.ObjectID, (stream, report) => new { stream, report })
                                        .Where(a => (a.stream.OwnerObjectID == dataRecObject.ObjectID) 
                                                     && ((a.report.Name == "Feeds Report") || (a.report.Name == "Products Report")))
                                        .OrderBy(a => a.stream.ObjectID) // Just to be consistent with original implementation.
                                        .Select(a => new { ReportName = a.report.Name, StreamName = a.stream.Name })
                                        .Distinct()
                                        .ToArray();

                feedNames = balInfo.Where(a => a.ReportName == "Feeds Report").Select(a => a.StreamName).ToArray();
                prodNames = balInfo.Where(a => a.ReportName == "Products Report").Select(a => a.StreamName).ToArray();
            }
            catch
            {
                // Any failure while walking or joining the objects yields two empty lists instead
                // of an exception, so the report is then built with no stream rows.
                feedNames = new string[0];
                prodNames = new string[0];
            }
        }

        /// <summary>
        /// Get over the balance stream names.
        /// </summary>
        /// <param name="ctx"></param>
        /// <param name="objectId"></param>
        /// <param name="feedNames"></param>
        /// <param name="prodNames"></param>
        public static void GetBalanceStreams(this PSEntities.PSEntities ctx, long objectId, out string[] feedNames, out string[] prodNames)
        {
            try
            {
                // Same selection as the DbObject overload, run against the PetroSIM_Objects entity
                // set, matching on owner and parent ids and on object names.
                var balInfo = ctx.PetroSIM_Objects.Join(ctx.PetroSIM_Objects, 
                                                        stream => stream.ParentObject, report => report.ObjectID,
                                                        (stream, report) => new { stream, report })
                                        .Where(a => (a.stream.OwnerObject == objectId) && ((a.report.ObjectName == "Feeds Report") || (a.report.ObjectName == "Products Report")))
                                        .OrderBy(a => a.stream.ObjectID) // Just to be consistent with original implementation.
                                        .Select(a => new { ReportName = a.report.ObjectName, StreamName = a.stream.ObjectName })
                                        .Distinct()
                                        .ToArray();

                feedNames = balInfo.Where(a => a.ReportName == "Feeds Report").Select(a => a.StreamName).ToArray();
                prodNames = balInfo.Where(a => a.ReportName == "Products Report").Select(a => a.StreamName).ToArray();
            }
            catch
            {
                feedNames = new string[0];
                prodNames = new string[0];
            }
        }

        private static void AddToBalance(this DbObject drObject, EnumerableRowCollection<DataRow> meterReptEnum, DataTable massBalanceRept, 
                                         string sectionName, string[] meterNames, out double totalInput, out double totalAdjusted, out double totalRecon)
        {
            // Only direct children of type "DataSourcesData" are considered. A child matches a
            // meter either by its own name or by the name of its "Source" attachment.
            var streams = drObject.Objects.Where(o => (o.ObjectType == "DataSourcesData") && (meterNames.Contains(o.Name) || meterNames.Contains(o.GetAttachmentName("Source"))));
            // Descendants of the matching streams; the joins below look in them for a
            // PropertiesData child and its "Mass flow" DRInfoData grandchild.
            var streams_2 = streams.Traverse(o => o.Objects);
        
            // The dictionary keys are meter names (the stream name, or else its Source attachment
            // name), and ToDictionary throws if two matching streams share a key or one stream has
            // more than one qualifying mass flow child.
            var inferred = streams.Join(streams_2, stream => stream.ObjectID, propDataObj => propDataObj.ParentObjectID, (stream, propDataObj) => new { stream, propDataObj })
                                  .Join(streams_2, a => a.propDataObj.ObjectID, massFlowObj => massFlowObj.ParentObjectID, (a, massFlowObj) => new { a.stream, a.propDataObj, massFlowObj })
                                  .Select(a => new { a.stream, a.propDataObj, a.massFlowObj, errorBasis = a.massFlowObj.Variables.Where(v => v.Attribute == "TypicalErrorBasis").FirstOrDefault() })
                                  .Select(a => new { a.stream, a.propDataObj, a.massFlowObj, a.errorBasis, inferredValue = a.massFlowObj.Variables.Where(v => v.Attribute == "InferredValue").FirstOrDefault() })
                                  .Where(a => (a.propDataObj.ObjectType == "PropertiesData") 
                                             && (a.massFlowObj.ObjectType == "DRInfoData") 
                                             && (a.massFlowObj.Name == "Mass flow")
                                             && !Object.ReferenceEquals(a.errorBasis,null)
                                             && (a.errorBasis.Value == 3.0)
                                             && (a.inferredValue != null))
                             .Select(a => new { name = meterNames.Contains(a.stream.Name) ? a.stream.Name : a.stream.GetAttachmentName("Source"), value = a.inferredValue.GetPropertyValue() })
                             .ToDictionary(k => k.name, v => v.value);

            // The array is reused for every row: slot 0 keeps the section name and the rest is
            // overwritten per meter. This works because Rows.Add copies the values into a new row.
            var data = new object[massBalanceRept.Columns.Count];
            data[0] = sectionName;
            var rIndex = 1;
            totalInput = 0;
            totalAdjusted = 0;
            totalRecon = 0;
            foreach (var mtrName in meterNames)
            {
                rIndex = 1;
                data[rIndex++] = mtrName;

                // Clears the Adjusted flag from All, so the propVal reads give values without
                // adjustment while the adjPropVal reads, using All, include it.
                MeterValueType valType = MeterValueType.All & ~MeterValueType.Adjusted;

                var propVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.VolumeFlow, valType);
                var adjPropVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.VolumeFlow, MeterValueType.All);
                data[rIndex++] = propVal.GetDataRowValue(); // screened values
                data[rIndex++] = adjPropVal.GetDataRowValue(); // adjusted values

                // When a meter has no molar flow, the gas flow variable fills the same two
                // columns.
                propVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.MolarFlow, valType);
                if (PropertyValue.IsNullOrEmpty(propVal))
                    propVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.GasFlow, valType);

                adjPropVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.MolarFlow, MeterValueType.All);
                if (PropertyValue.IsNullOrEmpty(adjPropVal))
                    adjPropVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.GasFlow, MeterValueType.All);

                data[rIndex++] = propVal.GetDataRowValue(); // screened values
                data[rIndex++] = adjPropVal.GetDataRowValue(); // adjusted values

                var propValD = meterReptEnum.GetScreenedDensityValue(mtrName, valType);
                data[rIndex++] = propValD.GetDataRowValue();

                // MW is read once with the default value type, so it has no separate adjusted
                // value.
                var propValMW = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.MW);
                data[rIndex++] = propValMW.GetDataRowValue();

                bool retrievedValue = false;
                propVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.MassFlow, valType); // original value
                adjPropVal = meterReptEnum.GetScreenedValue(mtrName, MeterVarNames.MassFlow, MeterValueType.All); // adjusted value

                // The inferred mass flow is used only when the meter has no unadjusted mass flow
                // of its own.
                if (PropertyValue.IsNullOrEmpty(propVal))
                {
                    // On a miss, TryGetValue overwrites propVal with the type's default value.
                    inferred.TryGetValue(mtrName, out propVal);
                    if (!PropertyValue.IsNullOrEmpty(propVal))
                    {
                        // If the meter has no adjusted value either, the inferred value stands in
                        // for both. Otherwise the inferred value takes the adjusted value's
                        // preferred units, so the subtraction below and the columns use the same
                        // units.
                        if (PropertyValue.IsNullOrEmpty(adjPropVal))
                            adjPropVal = propVal;
                        else
                            propVal.PreferredUnits = adjPropVal.PreferredUnits;

                        retrievedValue = true;
                    }
                }

                PropertyValue rcnPropVal = PropertyValue.Empty;
                // Without an unadjusted value, the adjustment column shows the whole adjusted
                // value.
                if (PropertyValue.IsNullOrEmpty(propVal) == true)
                    rcnPropVal = adjPropVal;
                else
                {
                    // Example: a corrected value of 100 and a reconciled value of 104 give an
                    // adjustment of 4.
                    rcnPropVal = adjPropVal - propVal;
                    totalAdjusted += propVal.PreferredValue;
                    // Inferred values count toward the adjusted sum but not the input sum. For
                    // example, a meter at 100 and an inferred meter at 50 give totalInput 100 and
                    // totalAdjusted 150.
                    if (retrievedValue == false)
                        totalInput += propVal.PreferredValue;
                }

                // The reconciled sum takes every meter with an adjusted value, whether or not it
                // has a corrected one.
                if (PropertyValue.IsNullOrEmpty(adjPropVal) == false)
                    totalRecon += adjPropVal.PreferredValue;

                data[rIndex++] = propVal.GetDataRowValue();
                data[rIndex++] = rcnPropVal.GetDataRowValue();
                data[rIndex++] = adjPropVal.GetDataRowValue();  // actual recon value

                // Row order follows meterNames, so streams appear in the order GetBalanceStreams
                // returned them.
                massBalanceRept.Rows.Add(data);
            }
            // The section total fills only the corrected mass column (8) and the reconciled mass
            // column (10); the adjusted sum is returned through the out parameter but not shown in
            // this row.
            massBalanceRept.Rows.Add(sectionName, "Total", null, null, null, null, null, null, totalInput, null, totalRecon);
        }

        private static PropertyValue GetScreenedValue(this EnumerableRowCollection<DataRow> meterReport, string meterName, string variableName, MeterValueType valueType = MeterValueType.All) => MeterData.GetScreenedValue(meterReport, meterName, variableName, valueType);
        private static string GetUnits(this EnumerableRowCollection<DataRow> meterReport, string variable) => MeterData.GetUnits(meterReport, variable);
        private static string GetDensityUnits(this EnumerableRowCollection<DataRow> meterReport) => MeterData.GetDensityUnits(meterReport);
        private static PropertyValue GetScreenedDensityValue(this EnumerableRowCollection<DataRow> meterReport, string meterName, MeterValueType valueType = MeterValueType.All) => MeterData.GetScreenedDensityValue(meterReport, meterName, valueType);
        /// <summary>
        /// No units gives no suffix. Otherwise the units go in brackets on a new line, so "kg/h"
        /// turns a header into two lines ending in "[kg/h]".
        /// </summary>
        private static string GetUnitsSuffix(string units) => string.IsNullOrEmpty(units) ? string.Empty : Environment.NewLine + "[" + units + "]";

        /// <summary>
        /// Empty values become DBNull so the typed double columns hold a null cell rather than a
        /// number. All other values are written in their preferred units.
        /// </summary>
        private static object GetDataRowValue(this PropertyValue psValue)
        {
            if (PropertyValue.IsNullOrEmpty(psValue))
                return DBNull.Value;

            return psValue.PreferredValue;
        }
    }
}
