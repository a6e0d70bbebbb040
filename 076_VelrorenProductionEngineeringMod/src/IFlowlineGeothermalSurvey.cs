/*
 * Only a settable reference to a Flowline.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IFlowlineGeothermalSurvey
    {
        Flowline Flowline { get; set; }
    }
}
