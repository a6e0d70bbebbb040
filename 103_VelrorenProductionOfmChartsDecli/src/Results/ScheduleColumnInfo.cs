/*
 * Holds one schedule grid column: its curve container, forecast parameter rows, a grid-safe column
 * name and an unchanged caption.
 */
#region

using System;
using System.Text.RegularExpressions;
using Velroren.Production.Ofm.Charts.DeclineCurves.Models;
using Velroren.Production.Ofm.Charts.DeclineCurves.ViewModels;

#endregion

namespace Velroren.Production.Ofm.Charts.DeclineCurves.Results
{
    public class ScheduleColumnInfo
    {
        public ScheduleColumnInfo(DcaCurveContainer container, String columnName, String caption,
            ForecastParameterRowContainer result)
        {
            Container = container;
            // Every character outside ASCII letters, digits and underscore becomes an underscore,
            // so "Oil Rate (bbl/d)" turns into "Oil_Rate__bbl_d_".
            ColumnName = Regex.Replace(columnName, "[^a-zA-Z0-9_]", "_");
            Caption = caption;
            Result = result;
        }

        public DcaCurveContainer Container { get; }

        public ForecastParameterRowContainer Result { get; }

        public String ColumnName { get; }

        public String Caption { get; }
    }
}
