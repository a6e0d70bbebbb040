using System.Collections;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Transaction;


namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement
{
  /// <summary>
  /// Summary of the entities a transaction created, changed or deleted within one data source.
  /// </summary>
  public interface INuTransactionAnalysis
  {
    /// <summary>
    /// The transaction that was analysed.
    /// </summary>
    INuTransaction Transaction { get; }
    INuDataSource DataSource { get; }
    /// <summary>
    /// Totals across all entity types; the ByType dictionaries give the same counts split up by
    /// entity.
    /// </summary>
    int NumberOfCreatedEntities { get; }
    int NumberOfChangedEntities { get; }
    int NumberOfDeletedEntities { get; }
    /// <summary>
    /// Number of entities created for each type of entity.
    /// </summary>
    /// <returns>A dictionary where the key is the type of entity and the value is the number of entities created.</returns>
    IDictionary<IEntityDefinition, int> NumberOfCreatedEntitiesByType { get; }
    /// <summary>
    /// Number of entities altered for each type of entity.
    /// </summary>
    /// <returns>A dictionary where the key is the type of entity and the value is the number of entities altered.</returns>
    IDictionary<IEntityDefinition, int> NumberOfChangedEntitiesByType { get; }
    /// <summary>
    /// Number of entities deleted for each type of entity.
    /// </summary>
    /// <returns>A dictionary where the key is the type of entity and the value is the number of entities deleted.</returns>
    IDictionary<IEntityDefinition, int> NumberOfDeletedEntitiesByType { get; }
    /// <summary>
    /// The list of other data sources that may be affected by the changes made in the transaction.
    /// </summary>
    /// <remarks>
    /// The list will be empty if none is found.
    /// </remarks>
    IList<INuDataSource> OtherDataSources { get; }
    /// <summary>
    /// The list of entities created, altered or deleted during the edit session.
    /// </summary>
    IEnumerator<IDictionaryObjectEx> InvolvedObjects { get; }

  }
}
