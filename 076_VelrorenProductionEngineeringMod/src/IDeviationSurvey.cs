/*
 * Declares a survey row of elevation and horizontal and measured distances, with Index held as a
 * string.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IDeviationSurvey
    {
        double Elevation { get; set; }
        double HorizontalDistance { get; set; }
        string Index { get; set; }
        double MeasuredDistance { get; set; }
    }
}
