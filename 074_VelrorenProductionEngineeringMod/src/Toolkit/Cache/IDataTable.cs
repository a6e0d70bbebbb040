/*
 * Declares one table of dictionary objects keyed by durable id within a data cache, with an
 * emptied notification, a lock object, a per-attribute index check, several filter forms and a
 * hook for field value changes.
 */
using System;
using System.Collections.Generic;
using Velroren.Production.Engineering.Model.Infrastructure.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache
{
	/// <summary>
	/// Interface for a <see cref="IDataTable"/>.  A <see cref="IDataCache"/> is a collection of 
	/// <see cref="IDataTable"/>s which are collections of <see cref="IDictionaryObjectEx">dictionary objects</see> 
	/// according to some <see cref="IEntityDefinition">entity definition</see>.
	/// </summary>
	public interface IDataTable : IDictionary<DurableId, IDictionaryObjectEx>, IDisposable
	{
    event EventHandler Emptied;
    
    object SyncRoot { get; }

    IEntityDefinition EntityDefinition { get; }

    IDataCache Parent { get; }

    /// <summary>
    /// Lets a caller ask, one attribute definition at a time, whether the table keeps an index for
    /// it.
    /// </summary>
    bool IsIndexed(IAttributeDefinition attrDef);

    ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, IPredicate predicate, IValueOperand[] pmVals);

    /// <summary>
    /// Filters by a single operand, operator and operand comparison instead of a whole predicate;
    /// the next overload differs only by taking an entity definition as its first argument.
    /// </summary>
    ICollection<IDictionaryObjectEx> Filter(
      IEnumerable<IDictionaryObjectEx> objects,
      IOperand firstOperand,
      PredicateOperator @operator,
      IOperand secondOperand,
      IValueOperand[] pmVals,
      ICollection<IDictionaryObjectEx> environment);

    ICollection<IDictionaryObjectEx> Filter(
      IEntityDefinition tableEntity,
      IEnumerable<IDictionaryObjectEx> objects,
      IOperand firstOperand,
      PredicateOperator @operator,
      IOperand secondOperand,
      IValueOperand[] pmVals,
      ICollection<IDictionaryObjectEx> environment);

    void OnValueChange(IDictionaryObjectEx obj, string field, object newValue);

    /// <summary>
    /// TryAdd and GetOrAdd both take a factory instead of an object, so the object need only be
    /// built when the implementation adds it.
    /// </summary>
    bool TryAdd(DurableId key, Func<IDictionaryObjectEx> valueFactory);

    IDictionaryObjectEx GetOrAdd(DurableId key, Func<IDictionaryObjectEx> valueFactory);
	}
}
