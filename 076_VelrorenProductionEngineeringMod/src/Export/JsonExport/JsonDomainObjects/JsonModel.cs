/*
 * Exports a model as only the id, type and name that jsonNamedItem reads from the dictionary; it
 * adds no fields of its own.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Common;

namespace Velroren.Production.Engineering.Model.StandardDomain.Export.JsonExport.JsonDomainObjects
{
    public class JsonModel : jsonNamedItem
    {
        #region Constructor(s)

        public JsonModel()
        {
        }

        public JsonModel(IOdtDictionary odtDictionary) : base(odtDictionary)
        {
        }

        #endregion
    }
}
