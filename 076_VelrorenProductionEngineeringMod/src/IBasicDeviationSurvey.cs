/*
 * Declares one settable Flowline reference and no other members.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBasicDeviationSurvey
    {
        Flowline Flowline { get; set; }
    }
}
