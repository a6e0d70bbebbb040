/*
 * Null-object survey that stands in for a missing survey, with an empty name and an empty display
 * name instead of null values.
 */
namespace Velroren.Production.Engineering.Catalogs
{
    public class NullSurveyData : SurveyData
    {
        public NullSurveyData()
        {
            Name = string.Empty;
        }

        public override string SurveyNameWithDateTime
        {
            get { return string.Empty; }
        }
    }
}
