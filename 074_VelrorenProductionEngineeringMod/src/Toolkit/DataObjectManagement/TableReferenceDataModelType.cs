/*
 * Wraps an ITableReference so that a table can be passed where an IDataModelType is expected. The
 * internal constructor means only this assembly can create one.
 */
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
    public class TableReferenceDataModelType : IDataModelType
    {
        private ITableReference m_Reference;

        public ITableReference TableReference
        {
            get { return m_Reference; }
        }

        internal TableReferenceDataModelType(ITableReference reference)
        {
            m_Reference = reference;
        }
    }
}
