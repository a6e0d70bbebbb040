/*
 * Data source that adds structured access on top of its base interfaces, which resolve durable ids
 * and analyse transactions. It provides a data accessor, data model family and version, a
 * metamodel, a system user, server time and its offset, and a unique id per entity.
 */
using System;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{  
  public interface IStructuredDataSource : INuDataSource, IDurableIdResolver, INuTransactionAnalysisService
  {
    IStructuredDataAccessor DataAccessor { get; }
    string DataModelFamily { get; }
    string DataModelVersion { get; }
    int GetUniqueId(IEntityDefinition entity);
    IModel StarfishMetaModel { get; }
    string SystemUser { get; }
    TimeSpan ServerTimeOffset { get; }
    DateTime ServerTime { get; }
  }
}
