/*
 * Declares one settable Flowline reference, the same shape as IBasicDeviationSurvey.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDetailedGeographicSurvey
    {
        Flowline Flowline { get; set; }
    }
}
