/*
 * Contract used to load a survey file by name and report an error text.
 */
namespace Velroren.Production.Engineering.Views.Catalog.SurveyDataImport
{
    internal interface ISurveyDataImporter
    {
        string ErrorMessage { get; }

        SurveyDataInfo Import(string fileName);
    }
}
