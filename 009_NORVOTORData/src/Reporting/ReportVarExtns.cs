/*
 * Resolves a report variable's property type: a non-empty moniker decides it, otherwise a
 * ReportVariable's own PropertyType is used, and any other variable is dimensionless.
 */
using System;

using NORVOTOR.Data.Display;

namespace NORVOTOR.Data.Reporting
{
    public static class ReportVarExtns
    {
        public static PropertyType GetPropertyType(this IReportVariable reportVar)
        {
            if (!String.IsNullOrEmpty(reportVar.Moniker))
                return ReportVariable.GetPropertyTypeFromMoniker(reportVar.Moniker);
            else if (null != reportVar as ReportVariable)
                return (reportVar as ReportVariable).PropertyType;
            else
                return PropertyTypes.Dimensionless;
        }
    }
}
