using System;

namespace Velroren.Production.Ofm.Api.Dca
{
    /// <summary>
    /// Holds the settings shared by a forecast. Method is settable here but read-only on
    /// IMethodPlan.
    /// </summary>
    public interface IForecastPlan
    {
        ForecastPhase Phase { get; set; }
        ForecastMethod Method { get; set; }
        Variable DateVariable { get; set; }
        Variable CumVariable { get; set; }
        DataFilterType DataFilterType { get; set; }
        double ConfidenceLevel { get; set; }
        Variable VariableFilter { get; set; }
        DateTime ReportDate { get; set; }
        ReportDateType ReportDateTypeMethod { get; set; }
        Variable ReportDateVariable { get; set; }
        FitMethodType FitMethod { get; set; }
    }
}
