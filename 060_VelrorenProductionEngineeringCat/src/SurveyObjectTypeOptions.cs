/*
 * Survey object kinds, with implicit values: Well is 0 and Flowline is 1.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public enum SurveyObjectTypeOptions
    {
        Well,
        Flowline,
    }
}
