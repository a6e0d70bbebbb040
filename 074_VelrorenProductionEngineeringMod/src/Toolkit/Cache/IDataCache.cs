/*
 * Declares a cache that maps durable ids to dictionary objects, hands out data tables looked up by
 * data model type or by entity definition, filters and selects over its objects, and may sit
 * beneath a parent cache reached through ParentCache.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.DictionaryCache;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using static Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement.OdtCacheApi;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
  public interface IDataCache : IDictionary<DurableId, IDictionaryObjectEx>, IDisposable
  {
    IDataCache ParentCache { get; }
    
    event EventHandler<GetDataTableEventArgs> GetNewDataTable;

    IDataTable GetDataTable(IDataModelType tableType);

    IDataTable GetDataTable(IEntityDefinition entityDefinition);

    ICollection<IDictionaryObjectEx> Filter(
      IEnumerable<IDictionaryObjectEx> inputList,
      IStructuredQuery query,
      IConditional condition,
      IValueOperand[] pmVals,
      ICollection<IDictionaryObjectEx> environment);

    IList<IDictionaryObjectEx> Select(
      ISelectQuery query,
      OdtPersistentDataReader persistentDataReader,
      params IValueOperand[] pmVals);

    /// <summary>
    /// Register takes a factory rather than a built object, so building can be deferred to the
    /// implementation; what it does for a key already present is left to that implementation.
    /// </summary>
    IDictionaryObjectEx Register(DurableId key, Func<IDictionaryObjectEx> objectFactory);
  }
}
