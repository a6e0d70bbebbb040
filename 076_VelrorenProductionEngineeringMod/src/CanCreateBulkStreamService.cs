using System;
using System.IO;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Interfaces;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.BulkStream;
using Velroren.Production.Engineering.Model.StandardDomain.MetaModel;

namespace Velroren.Production.Engineering.Model.StandardDomain
{
    /// <summary>
    /// A service/criteria that will be used when the BulkStream engine is considering
    /// whether to provide a BulkStream for a particualr table/Type.
    /// This is specialised for the UserEquipment table so that we return false when the 
    /// stream that we get is one for a SqlCe database (we get one of these only if we
    /// have allowed a bulkstream save for the environment (i.e. the appdomain)
    /// </summary>
    public class CanCreateBulkStreamService : ICanCreateBulkStreamService
    {
        #region ICanCreateBulkStreamService Members

        /// <summary>
        /// Determine whether a BulkStream can be created.
        /// Guards against trying to save the UserEquipment table to BulkStream.  We must not do this for SqlCe
        /// as it does not support the ROW_NUMBER() function that is needed for the BulkStream load of this table.
        /// </summary>
        public bool CanCreateBulkStream(IDictionaryObjectEx dictionaryObject, Stream stream)
        {
            return !(stream is SqlCeBulkStream) || !DatabaseTableNameProvider.GetDatabaseName(typeof(UserEquipment).FullName).Equals(dictionaryObject.Type.ToString());
        }

        #endregion

    }
}
