namespace Velroren.Production.Ofm.Api.Dca
{
    public interface IMethodPlan
    {
        double RateLimit { get; set; }
        double ForecastPeriod { get; set; }
        /// <summary>
        /// Method has no setter, so each implementation fixes which ForecastMethod it represents.
        /// </summary>
        ForecastMethod Method { get; }
    }
}
