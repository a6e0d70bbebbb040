/*
 * Keeps the data objects of one entity type in a table keyed by DurableId and answers predicate
 * filters over them in memory. The constructor picks the store: a weak-reference tracked cache
 * when the parent cache has no ParentCache and weak references are on, otherwise a plain
 * Dictionary. The locking members lock SyncRoot, which is the store itself, so outside code that
 * locks SyncRoot shares one monitor with Filter, Add, Remove and the indexer. The public Filter
 * overloads sort a predicate's operands into attribute, value, parameter or scalar-function roles
 * and hand off to protected overloads, which compare values through Matches or MatchesString or,
 * for two attributes, join stored objects with an environment via UnboundMatches into
 * JoinedDictionaryObject rows. Removing the last entry, or clearing, raises Emptied.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.DataObjectManagement;
using Velroren.Production.Engineering.Model.Infrastructure.Data;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Cache.Impl
{
    /// <summary>
    /// Since we're not guaranteed a thread-safe hash table with the weak options, and for beter
    /// performance for other options, this class is used to pool data objects and contain both
    /// as normal thread-safe hash table, and a weak hash table, for the application's use
    /// </summary>
    internal class OdtDataTable : IDataTable
    {
        #region Fields

        /// <summary>
        /// Dictionary holding data objects
        /// </summary>
        private readonly IDictionary<DurableId, IDictionaryObjectEx> m_Dictionary;

        /// <summary>
        /// Entity definition for this table
        /// </summary>
        private readonly IEntityDefinition m_EntityDefinition;

        /// <summary>
        /// Parent cache
        /// </summary>
        private readonly IDataCache m_Parent;

        #endregion

        #region Construction

        /// <summary>
        /// Initialises a new instance of the DataTable class.
        /// </summary>
        public OdtDataTable(IEntityDefinition entityDefinition, IDataCache parent)
            : this(entityDefinition, parent, true)
        {
        }

        /// <summary>
        /// Initialises a new instance of the DataTable class.
        /// </summary>
        public OdtDataTable(IEntityDefinition entityDefinition, IDataCache parent, bool useWeakReferences)
        {
            // parent must not be null, because its ParentCache is read straight away to decide
            // which store this table gets.
            m_Parent = parent;
            this.m_EntityDefinition = entityDefinition;
            // Both operands of & are evaluated. The two-argument constructor passes true, so a
            // table under a root cache gets the tracked store by default, while a table under a
            // child cache always gets a plain Dictionary whatever useWeakReferences says.
            if ((parent.ParentCache == null) & useWeakReferences)
            {
                //If this is a root cache, then for the purposes of garbage collection, force the data tables into using weak references only (unless ignoreed above)
                m_Dictionary = new TrackedDictionaryObjectCache();
            }
            else
            {
                m_Dictionary = new Dictionary<DurableId, IDictionaryObjectEx>();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the object used to synchronise access to the table.
        /// </summary>
        public object SyncRoot
        {
            // Returning the store itself means every lock(SyncRoot) in this class and in outside
            // code uses one monitor; since Monitor is re-entrant, TryAdd and GetOrAdd can call
            // ContainsKey, TryGetValue and Add while already holding it.
            get { return (m_Dictionary); }
        }

        /// <summary>
        /// Gets the parent cache.
        /// </summary>
        public IDataCache Parent
        {
            get { return (m_Parent); }
        }

        #endregion

        #region Event Management
        /// <summary>
        /// Occurs when the data table becomes empty.
        /// </summary>
        public event EventHandler Emptied;

        /// <summary>
        /// Remove(DurableId) and Clear call this while still holding the SyncRoot lock, so Emptied
        /// handlers run inside that lock.
        /// </summary>
        private void OnEmptied()
        {
            if (Emptied != null)
            {
                Emptied(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Filtering support
        /// <summary>
        /// Reads one attribute from either a plain data object or a JoinedDictionaryObject row. For
        /// a joined row, table picks which component object is read; for a plain object, table is
        /// ignored and the value comes straight from dataObject.Get.
        /// </summary>
        public static object GetValue(IDictionaryObjectEx dataObject, ISimpleTableReference table, IAttributeDefinition attribute)
        {
            JoinedDictionaryObject joinedDictionaryObject = dataObject as JoinedDictionaryObject;
            // attribute is checked first; dataObject is only checked on the plain path, since a
            // null dataObject is not a JoinedDictionaryObject and falls through to it.
            if (attribute == null)
                throw new ArgumentNullException("attribute");
            if (joinedDictionaryObject != null)
            {
                if (table == null)
                    throw new ArgumentNullException("table");
                // An aliased table is looked up by its correlation name rather than by its entity.
                if (table.AS)
                    return joinedDictionaryObject.GetSimpleResult(table.CorrelationName).Get(attribute.Name);
                IEntityDefinition entityDefinition = table.QueryEntity;
                // When the query entity's Name is "Assoc_", a component table whose QueryEntity
                // has that entity as its Parent also counts, besides an exact entity match. The
                // first matching component in Tables order wins.
                bool bAssociation = (entityDefinition.Name == "Assoc_");
                foreach (ISimpleTableReference tableReference in joinedDictionaryObject.Tables)
                {
                    // Note the bath of difficulty when dealing with assocations being treated as entities
                    if (entityDefinition == tableReference.QueryEntity ||
                        (bAssociation && entityDefinition == tableReference.QueryEntity.Parent))
                        return joinedDictionaryObject.GetSimpleResult(tableReference).Get(attribute.Name);
                }
                // Reached when no component of the joined row matches the requested table, either
                // by identity or through the Parent rule above.
                throw new ArgumentException("Cannot find table reference in data object", "table");
            }
            if (dataObject == null)
                throw new ArgumentNullException("dataObject");
            return (dataObject.Get(attribute.Name));
        }

        /// <summary>
        /// Returns the members of environment whose unbound attribute satisfies predicateOperator,
        /// with value on the left-hand side of Matches; inputList is not read. The first element
        /// decides how all elements are read: if it is a JoinedDictionaryObject, every element is
        /// cast to one and its component for the unbound table is read; otherwise each element is
        /// read directly.
        /// </summary>
        ICollection<IDictionaryObjectEx> UnboundMatches(IEnumerable<IDictionaryObjectEx> inputList, PredicateOperator predicateOperator, object value, IAttributeOperand unboundOperand, ICollection<IDictionaryObjectEx> environment)
        {
            // An empty environment yields an empty array before the first element is fetched, so
            // the MoveNext and Current pair below always has an element to read.
            if (environment.Count == 0)
                return (new IDictionaryObjectEx[0]);
            IEnumerator<IDictionaryObjectEx> enumerator = environment.GetEnumerator();
            enumerator.MoveNext();
            IDictionaryObjectEx firstObject = enumerator.Current;
            List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>();
            if (firstObject is JoinedDictionaryObject)
            {
                // Only the first joined row is checked for a component for the unbound table; if
                // it has none, the method throws instead of reading any row.
                if (((JoinedDictionaryObject)firstObject).GetSimpleResult(unboundOperand.SimpleTableReference) != null)
                {
                    foreach (JoinedDictionaryObject joinedObject in environment)
                    {
                        IDictionaryObjectEx simpleResult = joinedObject.GetSimpleResult(unboundOperand.SimpleTableReference);
                        object instanceValue = simpleResult.Get(unboundOperand.AttributeDefinition.Name);
                        if (Matches(predicateOperator, value, instanceValue))
                            result.Add(joinedObject);
                    }
                }
                else
                    throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "unboundOperand");
            }
            else
            {
                IModel model = unboundOperand.SimpleTableReference.QueryEntity.Model;
                // The entity is looked up by the name from the first object's Type, and it must be
                // IsA the operand's query entity, otherwise the method throws; later elements are
                // not checked this way.
                IEntityDefinition objectEntity = model.GetEntity(firstObject.Type.ToString());
                if (objectEntity.IsA(unboundOperand.SimpleTableReference.QueryEntity))
                {
                    foreach (IDictionaryObjectEx dataObject in environment)
                    {
                        object instanceValue = dataObject.Get(unboundOperand.AttributeDefinition.Name);
                        if (Matches(predicateOperator, value, instanceValue))
                            result.Add(dataObject);
                    }
                }
                else
                    throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "unboundOperand");
            }
            return (result);
        }

        /// <summary>
        /// Equality used by Matches. null and DBNull count as the same missing value: two missing
        /// values are equal and a missing value never equals a present one. Otherwise rhs is
        /// converted to lhs's runtime type first, so an int 5 and a string "5" are equal once
        /// Convert.ChangeType turns "5" into 5; a value that cannot be converted makes ChangeType
        /// throw.
        /// </summary>
        private static bool Equal(object lhs, object rhs)
        {
            bool bLHSDBNull = lhs == null || lhs is DBNull;
            bool bRHSDBNull = rhs == null || rhs is DBNull;
            if (bLHSDBNull != bRHSDBNull)
                return (false);
            if (bLHSDBNull)
                return (true);
            Type t = lhs.GetType();
            if (t != rhs.GetType())
                rhs = Convert.ChangeType(rhs, t);
            return (lhs.Equals(rhs));
        }

        /// <summary>
        /// Ordering used by Matches. Missing values (null or DBNull) equal each other and sort
        /// before any present value, so a null lhs against rhs 3 gives -1. Present values are
        /// converted to lhs's type as in Equal and compared through IComparable, which lhs must
        /// implement.
        /// </summary>
        private static int Compare(object lhs, object rhs)
        {
            bool bLHSDBNull = lhs == null || lhs is DBNull;
            bool bRHSDBNull = rhs == null || rhs is DBNull;
            if (bLHSDBNull && bRHSDBNull)
                return (0);
            if (bLHSDBNull)
                return (-1);
            if (bRHSDBNull)
                return (1);
            Type t = lhs.GetType();
            if (t != rhs.GetType())
                rhs = Convert.ChangeType(rhs, t);
            return ((lhs as IComparable).CompareTo(rhs));
        }

        /// <summary>
        /// Do an 'instanceValue' <predicateOperator> 'matchValue' comparison based on IComparable and IEquality
        /// </summary>
        public static bool Matches(PredicateOperator predicateOperator, object value, object matchValue)
        {
            // value is the left-hand side and matchValue the right for every operator; Filter
            // passes the object's attribute as value, while UnboundMatches passes the bound
            // object's value.
            if (predicateOperator == null)
                throw new ArgumentNullException("predicateOperator");
            // IS_NULL and IS_NOT_NULL ignore matchValue and compare value with DBNull.Value by
            // reference, so only DBNull counts as null here and a plain null reference is reported
            // as not null, unlike in Equal and Compare.
            if (predicateOperator == PredicateOperator.IS_NULL)
                return (DBNull.Value == value);
            else if (predicateOperator == PredicateOperator.IS_NOT_NULL)
                return (!(DBNull.Value == value));
            else if (predicateOperator == PredicateOperator.EQUAL_TO)
                return (Equal(value, matchValue));
            else if (predicateOperator == PredicateOperator.NOT_EQUAL_TO)
                return (!(Equal(value, matchValue)));
            else if (predicateOperator == PredicateOperator.IN)
            {
                // IN is true as soon as one item of matchValue is Equal to value and false for an
                // empty sequence. Any IEnumerable is accepted, including a string, whose items are
                // then its characters; a non-enumerable matchValue raises a DataException.
                if (matchValue is IEnumerable)
                {
                    foreach (object item in matchValue as IEnumerable)
                        if (Equal(value, item))
                            return (true);
                    return (false);
                }
                else
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
            }
            else if (predicateOperator == PredicateOperator.NOT_IN)
            {
                // NOT_IN is the complement of IN: false on the first Equal item, true for an empty
                // sequence.
                if (matchValue is IEnumerable)
                {
                    foreach (object item in matchValue as IEnumerable)
                        if (Equal(value, item))
                            return (false);
                    return (true);
                }
                else
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
            }
            else if (predicateOperator == PredicateOperator.LESS_THAN)
                return (Compare(value, matchValue) < 0);
            else if (predicateOperator == PredicateOperator.LESS_THAN_OR_EQUAL_TO)
                return (Compare(value, matchValue) <= 0);
            else if (predicateOperator == PredicateOperator.GREATER_THAN)
                return (Compare(value, matchValue) > 0);
            else if (predicateOperator == PredicateOperator.GREATER_THAN_OR_EQUAL_TO)
                return (Compare(value, matchValue) >= 0);
            else if (predicateOperator == PredicateOperator.BETWEEN)
            {
                // BETWEEN reads only the first two items of matchValue as lower and upper bound,
                // both inclusive: with {10, 20}, the values 10, 15 and 20 match and 21 does not.
                // Extra items are ignored and fewer than two raise a DataException. Because
                // Compare sorts missing values lowest, a null value falls below any present lower
                // bound.
                if (matchValue is IEnumerable)
                {
                    int index = 0;
                    object[] range = new object[2];
                    foreach (object item in matchValue as IEnumerable)
                    {
                        range[index++] = item;
                        if (index == 2)
                            break;
                    }
                    if (index == 2)
                        return ((Compare(value, range[0]) >= 0) && (Compare(value, range[1]) <= 0));
                    else
                        throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
                }
                else
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
            }
            else if (predicateOperator == PredicateOperator.NOT_BETWEEN)
            {
                // NOT_BETWEEN is the exact negation of BETWEEN over the same two bounds: with {10,
                // 20}, 9 and 21 match while 10 and 20 do not.
                if (matchValue is IEnumerable)
                {
                    int index = 0;
                    object[] range = new object[2];
                    foreach (object item in matchValue as IEnumerable)
                    {
                        range[index++] = item;
                        if (index == 2)
                            break;
                    }
                    if (index == 2)
                        return ((Compare(value, range[0]) < 0) || (Compare(value, range[1]) > 0));
                    else
                        throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
                }
                else
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(matchValue.ToString(), matchValue.GetType().Name, "Array"));
            }
            // Operators without a branch above end here rather than returning a default result.
            throw new NotImplementedException(ResourceHelper.Exception_NotImplemented(predicateOperator.ToString()));
        }
        #endregion
        
        #region IDataTable Members

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        public virtual ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, IPredicate predicate, IValueOperand[] pmVals)
        {
            // Only a predicate whose Operand is an attribute operand is accepted; pmVals is not
            // read and null is passed on as the comparison value.
            IAttributeOperand attributeOperand = null;
            if (objects == null)
                throw new ArgumentNullException("objects");
            if (predicate == null)
                throw new ArgumentNullException("predicate");
            if (predicate.Operand is IAttributeOperand)
                attributeOperand = (IAttributeOperand)predicate.Operand;
            if (attributeOperand == null)
                throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "predicate");
            return (Filter(objects, predicate.Operator, attributeOperand, null));
        }

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        public virtual ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, IOperand firstOperand, PredicateOperator @operator, IOperand secondOperand, IValueOperand[] pmVals, ICollection<IDictionaryObjectEx> environment)
        {
            // Uses this table's own entity as the table entity, which decides the bound side of a
            // two-attribute predicate in the overload below.
            return (Filter(EntityDefinition, objects, firstOperand, @operator, secondOperand, pmVals, environment));
        }

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        public virtual ICollection<IDictionaryObjectEx> Filter(IEntityDefinition tableEntity, IEnumerable<IDictionaryObjectEx> objects, IOperand firstOperand, PredicateOperator @operator, IOperand secondOperand, IValueOperand[] pmVals, ICollection<IDictionaryObjectEx> environment)
        {
            // Resolves the two operands into roles before dispatch. An attribute on either side
            // becomes attributeOperand, the first operand checked first; failing that, a scalar
            // function on either side becomes functionOperand. The other operand becomes a
            // value-type operand or, if it is also an attribute, otherAttributeOperand.
            IAttributeOperand attributeOperand = null, otherAttributeOperand = null;
            IValueTypeOperand valueTypeOperand = null;
            IValueOperand valueOperand = null;
            IScalarFunctionOperand functionOperand = null;
            if (@operator == null)
                throw new ArgumentNullException("predicate");
            if (firstOperand is IAttributeOperand)
            {
                attributeOperand = (IAttributeOperand)firstOperand;
                if (secondOperand is IValueTypeOperand)
                    valueTypeOperand = (IValueTypeOperand)secondOperand;
                else if (secondOperand is IAttributeOperand)
                    otherAttributeOperand = (IAttributeOperand)secondOperand;
            }
            else if (secondOperand is IAttributeOperand)
            {
                attributeOperand = (IAttributeOperand)secondOperand;
                if (firstOperand is IValueTypeOperand)
                    valueTypeOperand = (IValueTypeOperand)firstOperand;
                else if (firstOperand is IAttributeOperand)
                    otherAttributeOperand = (IAttributeOperand)firstOperand;
            }
            else if (firstOperand is IScalarFunctionOperand)
            {
                functionOperand = (firstOperand as IScalarFunctionOperand);
                if (secondOperand is IValueTypeOperand)
                    valueTypeOperand = (IValueTypeOperand)secondOperand;
                else if (secondOperand is IAttributeOperand)
                    otherAttributeOperand = (IAttributeOperand)secondOperand;
            }
            else if (secondOperand is IScalarFunctionOperand)
            {
                functionOperand = (secondOperand as IScalarFunctionOperand);
                if (firstOperand is IValueTypeOperand)
                    valueTypeOperand = (IValueTypeOperand)firstOperand;
                else if (firstOperand is IAttributeOperand)
                    otherAttributeOperand = (IAttributeOperand)firstOperand;
            }
            // A literal value operand is used as is; any other value-type operand is cast to
            // IParameterOperand and replaced by the pmVals entry at its Position, so a parameter
            // at Position 1 reads pmVals[1]. pmVals must then be non-null and long enough.
            if (valueTypeOperand is IValueOperand)
                valueOperand = (IValueOperand)valueTypeOperand;
            else if (valueTypeOperand != null)
            {
                if (pmVals == null)
                    throw new ArgumentNullException("pmVals");
                valueOperand =  pmVals[ ((IParameterOperand) valueTypeOperand).Position];
            }
                
            if (attributeOperand == null && functionOperand == null)
                throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "predicate");
            // Two attributes mean an implicit join. The attribute whose query entity this table's
            // entity IsA becomes the bound side, the left one tried first, and the other side is
            // matched against environment.
            if (otherAttributeOperand != null)
            {
                if (tableEntity.IsA(attributeOperand.QueryEntityDefinition))
                    return (Filter(objects, @operator, attributeOperand, otherAttributeOperand, environment));
                else if (tableEntity.IsA(otherAttributeOperand.QueryEntityDefinition))
                    return (Filter(objects, @operator, otherAttributeOperand, attributeOperand, environment));
                else
                    throw new NotSupportedException("Unsupported implicit join?");
            }
            // An attribute compared with a value, such as Price > 10 with Price as the first
            // operand, becomes Filter(objects, GREATER_THAN, Price, 10).
            if (valueOperand != null && functionOperand == null)
                return (Filter(objects, @operator, attributeOperand, valueOperand.Value.Object));
            // A scalar function compared with a value goes to the function overload, which accepts
            // UPPER only.
            if (valueOperand != null && functionOperand != null)
                return (Filter(objects, @operator, functionOperand, valueOperand.Value.Object));
            // Any other combination, such as an attribute with no value operand found, is
            // rejected.
            throw new ArgumentException(ResourceHelper.Exception_UnsupportedPredicateQuery, "predicate");
        }

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        /// <param name="boundOperand">Bound entity table</param>
        /// <param name="unboundOperand">Unbound entity table to select on</param>
        /// <param name="environment">For unbound tables, the other dependent environment</param>
        protected ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> inputList, PredicateOperator @operator, IAttributeOperand boundOperand, IAttributeOperand unboundOperand, ICollection<IDictionaryObjectEx> environment)
        {
            bool bPrimary = EntityDefinition.PrimaryKey != null && EntityDefinition.PrimaryKey.Attributes != null && EntityDefinition.PrimaryKey.Attributes.Length == 1 && EntityDefinition.PrimaryKey.Attributes[0] == boundOperand.AttributeDefinition;
            List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>();
            // Both branches run under the SyncRoot lock.
            lock (SyncRoot)
            {
                // With no input list, the join is built from scratch: each stored object is the
                // bound side, and every environment member it matches becomes one joined row. The
                // default row type covers just the bound and unbound tables and is widened below
                // when the environment already holds joined rows.
                if (inputList == null)
                {
                    IStructuredQueryFactory sqf = new Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl.StructuredQueryFactory();
                    IJoinedTableReference reference = sqf.CreateJoinedTableReference(new ISimpleTableReference[] { boundOperand.SimpleTableReference, unboundOperand.SimpleTableReference });
                    TableReferenceDataModelType joinedType = new TableReferenceDataModelType(reference);
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kvp in m_Dictionary)
                    {
                        IDictionaryObjectEx dataObject = kvp.Value;
                        object boundValue = GetValue(dataObject, boundOperand.SimpleTableReference, boundOperand.AttributeDefinition);
                        // The bound value is the left-hand side, so for GREATER_THAN a bound value
                        // of 5 keeps the environment objects whose unbound value is below 5.
                        ICollection<IDictionaryObjectEx> matches = UnboundMatches(inputList, @operator, boundValue, unboundOperand, environment);
                        if (matches.Count > 0)
                        {
                            IEnumerator<IDictionaryObjectEx> joinedEnumer = matches.GetEnumerator();
                            joinedEnumer.MoveNext();
                            IDictionaryObjectEx firstMatch = joinedEnumer.Current;
                            JoinedDictionaryObject joinedMatch = firstMatch as JoinedDictionaryObject;
                            bool bJoined = joinedMatch != null;
                            // The row type is taken from the first match only: the bound table
                            // goes first, then that match's component tables in order, and the
                            // same type is used for every row built from these matches.
                            if (bJoined)
                            {
                                TableReferenceDataModelType matchType = (TableReferenceDataModelType)firstMatch.Type;
                                ISimpleTableReference[] tables = new ISimpleTableReference[joinedMatch.Tables.Count + 1];
                                tables[0] = boundOperand.SimpleTableReference;
                                joinedMatch.Tables.CopyTo(tables, 1);
                                reference = sqf.CreateJoinedTableReference(tables);
                                joinedType = new TableReferenceDataModelType(reference);
                            }
                            // Reset rewinds the enumerator that was advanced once to inspect the
                            // first match, so every match, the first included, produces a row.
                            joinedEnumer.Reset();
                            while (joinedEnumer.MoveNext())
                            {
                                IDictionaryObjectEx match = joinedEnumer.Current;
                                JoinedDictionaryObject joinedObject;
                                if (bJoined)
                                {
                                    // A joined match is copied component by component and the
                                    // stored object is added under the bound table, unless the
                                    // match already has a component for that table, in which case
                                    // the existing one is kept.
                                    JoinedDictionaryObject joinedMatchObject = (JoinedDictionaryObject)match;
                                    Dictionary<ISimpleTableReference, IDictionaryObjectEx> results = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>(joinedMatchObject.Tables.Count + 1);
                                    foreach (ISimpleTableReference table in joinedMatchObject.Tables)
                                        results.Add(table, joinedMatchObject.GetSimpleResult(table));
                                    if (!results.ContainsKey(boundOperand.SimpleTableReference))
                                        results.Add(boundOperand.SimpleTableReference, dataObject);
                                    joinedObject = new JoinedDictionaryObject(joinedType, results);
                                }
                                else
                                {
                                    // A plain match yields a two-component row: the match under
                                    // the unbound table and the stored object under the bound
                                    // table.
                                    Dictionary<ISimpleTableReference, IDictionaryObjectEx> pairResults = new Dictionary<ISimpleTableReference, IDictionaryObjectEx>(2);
                                    pairResults.Add(unboundOperand.SimpleTableReference, match);
                                    pairResults.Add(boundOperand.SimpleTableReference, dataObject);
                                    joinedObject = new JoinedDictionaryObject(joinedType, pairResults);
                                }
                                result.Add(joinedObject);
                            }
                        }
                    }
                }
                else
                {
                    // With an input list no rows are built: each input object is kept once if it
                    // has at least one match in environment, however many it has.
                    foreach (IDictionaryObjectEx dataObject in inputList)
                    {
                        object boundValue = GetValue(dataObject, boundOperand.SimpleTableReference, boundOperand.AttributeDefinition);
                        ICollection<IDictionaryObjectEx> matches = UnboundMatches(inputList, @operator, boundValue, unboundOperand, environment);
                        if (matches.Count > 0)
                            result.Add(dataObject);
                    }
                }
            }
            return (result);
        }

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        protected virtual ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, PredicateOperator predicateOperator, IAttributeOperand attributeOperand, object dataValue)
        {
            // bPrimary holds when the entity's primary key is a single attribute and that
            // attribute is the one being filtered; for EQUAL_TO the key can match at most one
            // object, so the scans stop after the first hit.
            bool bPrimary =
                EntityDefinition.PrimaryKey != null &&
                EntityDefinition.PrimaryKey.Attributes != null &&
                EntityDefinition.PrimaryKey.Attributes.Length == 1 &&
                EntityDefinition.PrimaryKey.Attributes[0] == attributeOperand.AttributeDefinition;
            List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>();
            lock (SyncRoot)
            {
                // With no objects supplied, the table scans its own stored objects.
                if (objects == null)
                {
                    foreach (KeyValuePair<DurableId, IDictionaryObjectEx> kvp in m_Dictionary)
                    {
                        IDictionaryObjectEx dataObject = kvp.Value;
                        object instanceValue = GetValue(dataObject, attributeOperand.SimpleTableReference, attributeOperand.AttributeDefinition);
                        // The stored value is the left-hand side, so GREATER_THAN with dataValue
                        // 10 keeps objects whose value is above 10.
                        if (Matches(predicateOperator, instanceValue, dataValue))
                        {
                            result.Add(dataObject);
                            if (bPrimary && predicateOperator == PredicateOperator.EQUAL_TO )
                                break;
                        }
                    }
                    objects = this.Values;
                }
                else
                {
                    // A supplied list may hold joined rows in which one object appears in several
                    // rows, so the first JoinedDictionaryObject seen turns the early stop off for
                    // the rest of the scan.
                    foreach (IDictionaryObjectEx dataObject in objects)
                    {
                        // if joined again, form not primary!
                        if (bPrimary && dataObject is JoinedDictionaryObject)
                            bPrimary = false;
                        object instanceValue = GetValue(dataObject, attributeOperand.SimpleTableReference, attributeOperand.AttributeDefinition);
                        if (Matches(predicateOperator, instanceValue, dataValue))
                        {
                            result.Add(dataObject);
                            if (bPrimary && predicateOperator == PredicateOperator.EQUAL_TO )
                                break;
                        }
                    }
                }
            }
            return (result);
        }

        /// <summary>
        /// Filters a table according to the predicate
        /// </summary>
        protected virtual ICollection<IDictionaryObjectEx> Filter(IEnumerable<IDictionaryObjectEx> objects, PredicateOperator predicateOperator, IScalarFunctionOperand operand, object dataValue)
        {
            // Since we only support operand as "UPPER", we validate it here.
            if (operand.Type == ScalarFunctionType.UPPER)
            {
                // the attributes must be of string type- ignore ntext for now. 
                // if either the attribute is not of string type or the dataValue is not string or an array of strings,
                // raise a DataException
                IAttributeOperand attribute = operand.Parameters[0];
                if (attribute.AttributeDefinition.DataType != QueryDataTypes.VARCHAR &&
                    attribute.AttributeDefinition.DataType != QueryDataTypes.NVARCHAR)
                {
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(
                        attribute.AttributeDefinition.Name,
                        attribute.AttributeDefinition.DataType.ToString(),
                        "VARCHAR or NVARCHAR"));
                }

                // dataValue must be one string or a sequence of strings; an int array, for
                // example, is rejected here even though Matches would accept it.
                if (!(dataValue is string) && !(dataValue is IEnumerable<String>))
                {
                    throw new DataException(ResourceHelper.Exception_InvalidOperandType(
                        dataValue.ToString(),
                        dataValue.GetType().Name,
                        "string or array of strings"));
                }

                List<IDictionaryObjectEx> result = new List<IDictionaryObjectEx>();

                lock (SyncRoot)
                {
                    // objects is enumerated directly, so the caller must supply a list; this
                    // overload does not fall back to the table's own contents.
                    foreach (IDictionaryObjectEx dataObject in objects)
                    {
                        object instanceValue = GetValue(dataObject, attribute.SimpleTableReference, attribute.AttributeDefinition);
                        // A stored value that is not a string, DBNull included, becomes null here,
                        // so IS_NULL matches it in MatchesString.
                        string strValue = instanceValue as string;
                        // ignoreCase is always true from this overload, which is how UPPER(attr) =
                        // 'ABC' is answered: the strings are compared case-insensitively instead
                        // of being upper-cased, so a stored "Abc" matches.
                        if (MatchesString(predicateOperator, strValue, dataValue, true))
                        {
                            result.Add(dataObject);
                        }
                    }
                }

                return result;

            }
            // Any scalar function other than UPPER is rejected.
            throw new ArgumentException(ResourceHelper.Exception_UnsupportedOperandType(operand.Type.ToString()));
        }

        /// <summary>
        /// Determines if the string value matches the predicate operator
        /// </summary>
        private bool MatchesString(PredicateOperator predicateOperator, string objectStrValue, object dataValue, bool ignoreCase)
        {
            // Case handling comes from the comparison mode rather than from changing either
            // string; opts is InvariantCultureIgnoreCase when ignoreCase is set. A null
            // objectStrValue stands for a missing or non-string value.
            if (predicateOperator == null)
                throw new ArgumentNullException("predicateOperator");

            String dataValueStr = dataValue as String;
            IEnumerable<String> dataValueStrArray = dataValue as IEnumerable<String>;

            //Ignore case VS case sensitive?
            StringComparison opts = (ignoreCase ? StringComparison.InvariantCultureIgnoreCase : StringComparison.InvariantCulture);

            // Unlike Matches, null here means a plain null reference, which is what a missing
            // value becomes after the as-string cast in the caller.
            if (predicateOperator == PredicateOperator.IS_NULL)
            {
                return (objectStrValue == null);
            }
            else if (predicateOperator == PredicateOperator.IS_NOT_NULL)
            {
                return (objectStrValue != null);
            }
            else if (predicateOperator == PredicateOperator.EQUAL_TO)
            {
                // Single-value operators need dataValue to be one string; a string array or null
                // is rejected.
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                return (String.Equals(objectStrValue, dataValueStr, opts));
            }
            else if (predicateOperator == PredicateOperator.NOT_EQUAL_TO)
            {
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                return (!(String.Equals(objectStrValue, dataValueStr, opts)));
            }
            else if (predicateOperator == PredicateOperator.LESS_THAN)
            {
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                // String.Compare orders a null objectStrValue before every non-null string, so a
                // missing value is LESS_THAN any bound.
                return (String.Compare(objectStrValue, dataValueStr, opts) < 0);
            }
            else if (predicateOperator == PredicateOperator.LESS_THAN_OR_EQUAL_TO)
            {
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                return (String.Compare(objectStrValue, dataValueStr, opts) <= 0);
            }
            else if (predicateOperator == PredicateOperator.GREATER_THAN)
            {
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                return (String.Compare(objectStrValue, dataValueStr, opts) > 0);
            }
            else if (predicateOperator == PredicateOperator.GREATER_THAN_OR_EQUAL_TO)
            {
                if (dataValueStr == null)
                    throw new ArgumentException("The parameter value cannot be null");
                return (String.Compare(objectStrValue, dataValueStr, opts) >= 0);
            }
            else if (predicateOperator == PredicateOperator.IN)
            {
                // Set and range operators need an IEnumerable<string>; a single string is only an
                // IEnumerable of chars, so it fails the cast and is rejected here.
                if (dataValueStrArray == null)
                    throw new ArgumentException("The parameter value cannot be null");
                foreach (String item in dataValueStrArray)
                    if (String.Equals(objectStrValue, item, opts))
                        return true;
                return false;
            }
            else if (predicateOperator == PredicateOperator.NOT_IN)
            {
                if (dataValueStrArray == null)
                    throw new ArgumentException("The parameter value cannot be null");

                foreach (String item in dataValueStrArray)
                    if (String.Equals(objectStrValue, item, opts))
                        return false;
                return true;
            }
            else if (predicateOperator == PredicateOperator.BETWEEN)
            {
                if (dataValueStrArray == null)
                    throw new ArgumentException("The parameter value cannot be null");

                // The first two strings are the bounds; any more are ignored and fewer than two
                // throw.
                int index = 0;
                string[] range = new string[2];
                foreach (String item in dataValueStrArray)
                {
                    range[index++] = item;
                    if (index == 2)
                        break;
                }
                if (index != 2)
                    throw new Exception();
                // As in Matches, the bounds are inclusive, and here they are also
                // case-insensitive. With range {"A", "C"}, "a", "b" and "c" all match.
                return (((String.Compare(objectStrValue, range[0], opts) >= 0) && (String.Compare(objectStrValue, range[1], opts) <= 0)));
            }
            else if (predicateOperator == PredicateOperator.NOT_BETWEEN)
            {
                if (dataValueStrArray == null)
                    throw new ArgumentException("The parameter value cannot be null");

                int index = 0;
                string[] range = new string[2];
                foreach (String item in dataValueStrArray)
                {
                    range[index++] = item;
                    if (index == 2)
                        break;
                }
                if (index != 2)
                    throw new Exception("Number of bounds must be equal to 2");
                // NOT_BETWEEN negates BETWEEN with the same case-insensitive bounds: with {"B",
                // "D"}, "a" and "e" match while "b" and "d" do not.
                return (((String.Compare(objectStrValue, range[0], opts) < 0) || (String.Compare(objectStrValue, range[1], opts) > 0)));
            }
            throw new NotImplementedException(ResourceHelper.Exception_NotImplemented(predicateOperator.ToString()));
        }

        /// <summary>
        /// This class never reports an index for any attribute, and OnValueChange below does
        /// nothing.
        /// </summary>
        public virtual bool IsIndexed(IAttributeDefinition attrDef)
        {
            //Applies to the DataTableIndexed class only by definition
            return (false);
        }

        public virtual void OnValueChange(IDictionaryObjectEx obj, string field, object value)
        {
            //Applies to the DataTableIndexed class only by definition
        }
        #endregion

        #region IDictionary<DurableId,IDictionaryObjectEx> Members

        /// <summary>
        /// The key check and insert happen under one lock hold, so two threads using TryAdd for the
        /// same key cannot both run valueFactory for it; the factory itself runs inside the lock.
        /// Returns false without calling the factory when the key is already present.
        /// </summary>
        public virtual bool TryAdd(DurableId key, Func<IDictionaryObjectEx> valueFactory)
        {
            lock (SyncRoot)
            {
                if (!ContainsKey(key))
                {
                    Add(key, valueFactory());
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the stored object for key, or calls valueFactory once, stores its result and
        /// returns it; lookup and insert share one lock hold as in TryAdd.
        /// </summary>
        public virtual IDictionaryObjectEx GetOrAdd(DurableId key, Func<IDictionaryObjectEx> valueFactory)
        {
            lock (SyncRoot)
            {
                IDictionaryObjectEx retValue;
                if (!TryGetValue(key, out retValue))
                {
                    retValue = valueFactory();
                    Add(key, retValue);
                }
                return retValue;
            }
        }

        /// <summary>
        /// With a plain Dictionary store, a duplicate key makes Add throw ArgumentException; TryAdd
        /// and GetOrAdd avoid that by checking first.
        /// </summary>
        public virtual void Add(DurableId key, IDictionaryObjectEx value)
        {
            lock (SyncRoot)
            {
                m_Dictionary.Add(key, value);
            }
        }

        public virtual bool ContainsKey(DurableId key)
        {
            lock (SyncRoot)
            {
                return (m_Dictionary.ContainsKey(key));
            }
        }

        /// <summary>
        /// Keys, Values, Count and the enumerators hand out the store's own views without taking
        /// the lock; code iterating them alongside writers can lock SyncRoot itself, as Filter
        /// does.
        /// </summary>
        public virtual ICollection<DurableId> Keys
        {
            get { return (m_Dictionary.Keys); }
        }

        /// <summary>
        /// Emptied fires only when this removal took out the last entry; removing an absent key
        /// returns false and raises nothing.
        /// </summary>
        public virtual bool Remove(DurableId key)
        {
            lock (SyncRoot)
            {
                bool retValue = m_Dictionary.Remove(key);
                if (retValue && m_Dictionary.Count == 0)
                    OnEmptied();
                return (retValue);
            }
        }

        public virtual bool TryGetValue(DurableId key, out IDictionaryObjectEx value)
        {
            lock (SyncRoot)
            {
                return (m_Dictionary.TryGetValue(key, out value));
            }
        }

        public virtual ICollection<IDictionaryObjectEx> Values
        {
            get { return (m_Dictionary.Values); }
        }

        /// <summary>
        /// With a plain Dictionary store, the getter throws KeyNotFoundException for an absent key,
        /// and the setter adds or replaces without raising Emptied.
        /// </summary>
        public virtual IDictionaryObjectEx this[DurableId key]
        {
            get
            {
                lock (SyncRoot)
                {
                    return (m_Dictionary[key]);
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    m_Dictionary[key] = value;
                }
            }
        }
        #endregion

        #region IDictionary<string,IDictionaryObject> Members

        /// <summary>
        /// This overload and Contains, CopyTo and Remove(item) act on the store without taking the
        /// SyncRoot lock.
        /// </summary>
        public void Add(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            m_Dictionary.Add(item);
        }

        /// <summary>
        /// Emptied fires on every Clear, even when the table was already empty, and its handlers
        /// run inside the lock.
        /// </summary>
        public virtual void Clear()
        {
            lock (SyncRoot)
            {
                m_Dictionary.Clear();
                OnEmptied();
            }
        }

        public bool Contains(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            return (m_Dictionary.Contains(item));
        }

        public void CopyTo(KeyValuePair<DurableId, IDictionaryObjectEx>[] array, int arrayIndex)
        {
            m_Dictionary.CopyTo(array, arrayIndex);
        }

        public virtual int Count
        {
            get { return (m_Dictionary.Count); }
        }

        public bool IsReadOnly
        {
            get { return (m_Dictionary.IsReadOnly); }
        }

        /// <summary>
        /// Like Remove(key), this raises Emptied only when the removal empties the table, but it
        /// does so outside any lock.
        /// </summary>
        public bool Remove(KeyValuePair<DurableId, IDictionaryObjectEx> item)
        {
            bool retValue = m_Dictionary.Remove(item);
            if (retValue && m_Dictionary.Count == 0)
                OnEmptied();
            return (retValue);
        }

        #endregion

        #region IEnumerable<KeyValuePair<DurableId,IDictionaryObjectEx>> Members

        public IEnumerator<KeyValuePair<DurableId, IDictionaryObjectEx>> GetEnumerator()
        {
            return (m_Dictionary.GetEnumerator());
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)m_Dictionary).GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Delegates to Dispose(bool), so a derived class extends cleanup by overriding that
            // method.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region IDataTable Members

        /// <summary>
        /// Gets the typename of the data that this table holds.
        /// </summary>
        public Toolkit.Query.IEntityDefinition EntityDefinition
        {
            get { return (m_EntityDefinition); }
        }

        #endregion

        #region Dispose pattern

        /// <summary>
        /// Dispose of fields that are in a peristent state
        /// </summary>
        /// <param name="disposing">True if this is a managed dispose, rather than a finalizer invoked dispose</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A plain Dictionary is not IDisposable, so only a store that implements
                // IDisposable is disposed here.
                IDisposable dm = m_Dictionary as IDisposable;
                if (dm != null)
                    dm.Dispose();
            }
        }

        #endregion

        #region Inner classes

        /// <summary>
        /// Recreateable weak reference
        /// </summary>
        private class RecreatableDictionaryObject : RecreatableWeakReference<IDictionaryObjectEx, DurableId>
        {
            /// <summary>
            /// The object's DurableId is kept as the context, which is what Recreate later uses to
            /// fetch the object again.
            /// </summary>
            public RecreatableDictionaryObject(IDictionaryObjectEx dataObject)
                : base(dataObject)
            {
                SetContext(dataObject.DurableId);
            }

            /// <summary>
            /// Finds a data source through NuDataManager by context.Instance and resolves the
            /// DurableId through it to a fresh object; returns null when GetSource returns null.
            /// </summary>
            protected override IDictionaryObjectEx Recreate(DurableId context)
            {
                INuDataSource ds = NuDataManager.DataSourceManager.GetSource(context.Instance);
                if (ds != null)
                {
                    IDictionaryObjectEx d = (IDictionaryObjectEx)ds.Resolve(context);
                    return (d);
                }
                return (null);
            }

        }

        /// <summary>
        /// Tracked weak reference dictionary
        /// </summary>
        private class TrackedDictionaryObjectCache : Abstract1To1TrackedReferenceCache<DurableId, IDictionaryObjectEx>
        {
            /// <summary>
            /// Wraps each object handed to the tracked store in a RecreatableDictionaryObject,
            /// tying the weak store to the reload path above.
            /// </summary>
            protected override ITrackedReference<IDictionaryObjectEx> MakeWeakReference(IDictionaryObjectEx target)
            {
                return (new RecreatableDictionaryObject(target));
            }
        }
        #endregion
    }
}
