using System;
using System.Linq.Expressions;

namespace Velroren.Production.Engineering.Catalogs
{
    /// <summary>
    /// Surveys are all user data (SurveyData.UserDefined is always 1 and is no column), so every
    /// survey is imported; a survey is the same as another with its GUID.
    /// </summary>
    public class SurveyDataCatalogImporter : CatalogImporter<SurveyData>
    {
        private static readonly Lazy<SurveyDataCatalogImporter> instance = new Lazy<SurveyDataCatalogImporter>();

        public static SurveyDataCatalogImporter Instance => instance.Value;

        protected override Expression<Func<SurveyData, bool>> GetImportFilter()
        {
            return x => true;
        }

        protected override Expression<Func<SurveyData, bool>> GetDuplicateFilter(SurveyData catalogEntity)
        {
            return x => x.GUID == catalogEntity.GUID;
        }

        public override bool AnyUserDefinedData(ICatalogDataService importDataService)
        {
            return importDataService.Any<SurveyData>(x => true);
        }
    }
}
