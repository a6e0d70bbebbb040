/*
 * Declares one settable Borehole reference; this type is the item type of IBorehole.GeoSurveys.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain
{
    public interface IBoreholeGeothermalSurvey
    {
        Borehole Borehole { get; set; }
    }
}
