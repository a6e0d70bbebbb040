/*
 * Collects warning text raised during import, one string per call.
 */
namespace Velroren.Production.Engineering.Model.StandardDomain.Export
{
    public interface IImportWarnings
    {
        void AddWarning(string str);
    }
}
