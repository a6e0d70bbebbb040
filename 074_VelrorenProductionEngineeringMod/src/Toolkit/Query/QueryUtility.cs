/*
 * Walks condition trees (binary and NOT conditionals down to binary, trinary and single-operand
 * predicates) to collect distinct table references and attribute operands, rebuild a condition
 * with one subtree cut out, and find the predicates that join two table references. SortJoins
 * turns a flat list of two-table joins into one right-nested join tree rooted at a chosen
 * correlation name, and AppendJoins grafts each extra branch onto the end of that tree. Every new
 * conditional or join node is built through the shared static ms_QueryFactory, and existing nodes
 * are never changed. The file also defines several string-backed enumeration classes whose fixed
 * instances compare by their text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.QueryFormation;
using Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query.Impl;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
    #region Helper class for manipulating conditions

    /// <summary>
    /// This class is created to provde utitlities to build up a query statement.
    /// </summary>
    internal static class QueryUtility
    {
        #region table references

        /// <summary>
        /// Returns the non-null table references of one predicate's attribute operands, without
        /// duplicates and in operand order. The checks run binary, then trinary, then
        /// single-operand, and each returns early, so a condition matching more than one interface
        /// is handled only by the first check that matches.
        /// </summary>
        private static IList<ISimpleTableReference> GetTableReferencesFromPredicate(IConditional condition)
        {
            // Capacity two covers a binary predicate; the list grows if a trinary predicate has
            // three distinct references.
            List<ISimpleTableReference> tableReferences = new List<ISimpleTableReference> (2);

            #region IBinaryPredicate

            IBinaryPredicate binaryPredicate = condition as IBinaryPredicate;

            if (binaryPredicate != null)
            {
                IAttributeOperand attOperand;
                attOperand = binaryPredicate.Operand as IAttributeOperand;
                // Contains removes duplicates only within this one predicate; duplicates across
                // predicates are removed by GetFromCondition against the caller's list.
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }
                attOperand = binaryPredicate.SecondOperand as IAttributeOperand;
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }
                return tableReferences; 
            }
            #endregion

            #region ITrinaryPredicate
            ITrinaryPredicate trinaryPredicate = condition as ITrinaryPredicate;

            if (trinaryPredicate != null)
            {
                IAttributeOperand attOperand;
                attOperand = trinaryPredicate.Operand as IAttributeOperand;
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }
                attOperand = trinaryPredicate.SecondOperand as IAttributeOperand;
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }
                attOperand = trinaryPredicate.ThirdOperand as IAttributeOperand;
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }
                return tableReferences; 
            }

            #endregion

            #region IPredicate

            IPredicate predicate = condition as IPredicate;
            if (predicate != null)
            {
                IAttributeOperand attOperand;
                attOperand = predicate.Operand as IAttributeOperand;
                if (attOperand != null && attOperand.SimpleTableReference != null
                    && !tableReferences.Contains(attOperand.SimpleTableReference))
                {
                    tableReferences.Add(attOperand.SimpleTableReference);		
                }

                return tableReferences;
            }
#endregion

            // Any other kind of condition, such as a binary conditional passed in directly, yields
            // an empty list.
            return tableReferences;
        }

        /// <summary>
        /// Collects the items referenced in the condition tree
        /// without any duplicates - recursive algorithm
        /// </summary>
        public static void GetFromCondition<T>(IConditional condition, Converter<IConditional, IList<T>> converter, IList<T> results)
        {
            // Depth-first walk: binary conditionals go left side then right side, NOT conditionals
            // go into their operand, and predicates are handed to the converter. Results are
            // therefore in first-seen order. A null condition, or one matching none of these
            // interfaces, adds nothing.
            IBinaryConditional biCond = condition as IBinaryConditional;

            if (biCond != null)
            {
                GetFromCondition(biCond.Conditional, converter, results);
                GetFromCondition(biCond.SecondConditional, converter, results);
                return;
            }

            IBinaryPredicate biPred = condition as IBinaryPredicate;

            if (biPred != null)
            {
                // Contains uses the items' Equals and also checks entries the caller put in the
                // list beforehand. With a linear scan per item, the cost grows quadratically for
                // large trees.
                foreach (T param in converter(biPred))
                {
                    if (!results.Contains(param))
                    {
                        results.Add(param);
                    }
                }
                return;
            }

            // This check comes before the trinary check, so a predicate that is both an IPredicate
            // and an ITrinaryPredicate is converted here, once.
            IPredicate pred = condition as IPredicate;

            if (pred != null)
            {
                foreach (T param in converter(pred))
                {
                    if (!results.Contains(param))
                    {
                        results.Add(param);
                    }
                }
                return;
            }

            INOTConditional notCond = condition as INOTConditional;

            if (notCond != null)
            {
                GetFromCondition(notCond.Conditional, converter, results);
                return;
            }

            ITrinaryPredicate trinPred = condition as ITrinaryPredicate;

            if (trinPred != null)
            {
                foreach (T param in converter(trinPred))
                {
                    if (!results.Contains(param))
                    {
                        results.Add(param);
                    }
                }
                return;
            }
        }

        /// <summary>
        /// The caller owns the list and may pass a non-empty one to accumulate references from
        /// several conditions. References already present are not added again.
        /// </summary>
        public static void GetSimpleTableReferences(IConditional condition, IList<ISimpleTableReference> tableReferences)
        {
            GetFromCondition(condition, GetTableReferencesFromPredicate, tableReferences);
        }

        /// <summary>
        /// Collects the table references of the select list's attribute operands into the caller's
        /// list, skipping any already present. Operands that are not attribute operands, such as
        /// literals, are ignored.
        /// </summary>
        public static void GetSimpleTableReferences(IAttributeExpression attrExp, IList<ISimpleTableReference> tableReferences)
        {
            foreach (IOperand oper in attrExp.SelectedOperands)
            {
                IAttributeOperand attrOp = oper as IAttributeOperand;

                if (attrOp != null && !tableReferences.Contains(attrOp.SimpleTableReference))
                {
                    tableReferences.Add(attrOp.SimpleTableReference);
                }
            }
        }

        #endregion

        #region attribute operands

        /// <summary>
        /// Unlike the table-reference version, this does not remove duplicates within a predicate.
        /// If the same operand appears on both sides it is returned twice, and GetFromCondition
        /// then adds it to the results once.
        /// </summary>
        private static IList<IAttributeOperand> GetAttributeOperandsFromPredicate(IConditional condition)
        {
            List<IAttributeOperand> attributeOperands = new List<IAttributeOperand>(2);

            #region IBinaryPredicate

            IBinaryPredicate binaryPredicate = condition as IBinaryPredicate;

            if (binaryPredicate != null)
            {
                IAttributeOperand attributeOperand;
                attributeOperand = binaryPredicate.Operand as IAttributeOperand;
                if (attributeOperand != null)
                {
                    attributeOperands.Add(attributeOperand);
                }

                attributeOperand = binaryPredicate.SecondOperand as IAttributeOperand;
                if (attributeOperand != null)
                {
                    attributeOperands.Add(attributeOperand);
                }

                return attributeOperands;
            }
            #endregion

            #region ITrinaryPredicate
            ITrinaryPredicate trinaryPredicate = condition as ITrinaryPredicate;

            if (trinaryPredicate != null)
            {
                IAttributeOperand attOperand;
                attOperand = trinaryPredicate.Operand as IAttributeOperand;
                if (attOperand != null)
                {
                    attributeOperands.Add(attOperand);
                }
                attOperand = trinaryPredicate.SecondOperand as IAttributeOperand;
                if (attOperand != null)
                {
                    attributeOperands.Add(attOperand);
                }
                attOperand = trinaryPredicate.ThirdOperand as IAttributeOperand;
                if (attOperand != null)
                {
                    attributeOperands.Add(attOperand);
                }
                return attributeOperands;
            }

            #endregion

            #region IPredicate

            IPredicate predicate = condition as IPredicate;
            if (predicate != null)
            {
                IAttributeOperand attributeOperand;
                attributeOperand = predicate.Operand as IAttributeOperand;
                if (attributeOperand != null)
                {
                    attributeOperands.Add(attributeOperand);
                }
                return attributeOperands;
            }
            #endregion

            return attributeOperands;
        }

        /// <summary>
        /// Adds each distinct attribute operand found anywhere in the condition tree to the
        /// caller's list, in depth-first order.
        /// </summary>
        public static void GetAttributeOperands(IConditional condition, List<IAttributeOperand> attributeOperands)
        {
            GetFromCondition(condition, GetAttributeOperandsFromPredicate, attributeOperands);
        }

        #endregion

        #region building conditionals

        /// <summary>
        /// Gets a new conditional without a set of conditionals
        /// </summary>
        public static IConditional RemoveConditional(IConditional condition, IConditional conditionToRemove)
        {
            // check if the conditions match, if so, remove condition
            if (condition == conditionToRemove)
            {
                // Interface operands make == a reference comparison, so only the very same node
                // instance is removed, not an equal-looking one. Null means nothing is left of the
                // condition.
                return null;
            }

            IBinaryConditional binCond = condition as IBinaryConditional;

            if (binCond != null)
            {
                // When a direct child is the target, its sibling replaces the whole binary node
                // and the logical operator is dropped. For example, removing B from (A AND B)
                // returns A itself.
                if (binCond.Conditional == conditionToRemove)
                {
                    return binCond.SecondConditional;
                }
                else if (binCond.SecondConditional == conditionToRemove)
                {
                    return binCond.Conditional;
                }

                // Both sides are searched, so every occurrence of the target instance in the
                // subtree is removed.
                IConditional c1 = RemoveConditional(binCond.Conditional, conditionToRemove);
                IConditional c2 = RemoveConditional(binCond.SecondConditional, conditionToRemove);

                // If both sides vanished, the node vanishes. If one side vanished, the survivor
                // replaces the node without its operator.
                if (c1 == null && c2 == null)
                {
                    return null;
                }
                else if (c1 == null)
                {
                    return c2;
                }
                else if (c2 == null)
                {
                    return c1;
                }
                else
                {
                    // When both sides remain, a new binary node is built with the original
                    // operator even if nothing was removed, so callers should not rely on getting
                    // back the same instance.
                    return QueryUtility.ms_QueryFactory.CreateBinaryConditional(c1, binCond.LogicalOperator, c2);
                }
            }

            INOTConditional notCond = condition as INOTConditional;

            if (notCond != null)
            {
                if (notCond.Conditional == conditionToRemove)
                {
                    return null;
                }
                // A NOT node is always rebuilt around whatever is left of its operand after
                // removal.
                IConditional c = RemoveConditional(notCond.Conditional, conditionToRemove);

                return QueryUtility.ms_QueryFactory.CreateNOTConditional(c);
            }

            // Predicates and other leaf conditions that are not the target come back unchanged.
            return condition;
        }

        /// <summary>
        /// Matches when the correlation names are equal and the FROM-side entity IsA the operand's
        /// entity. The argument order matters because IsA is called on fromTR's entity.
        /// </summary>
        private static bool IsMatchingTableReference(ISimpleTableReference attrOpTR, ISimpleTableReference fromTR)
        {
            return (attrOpTR.CorrelationName == fromTR.CorrelationName
                         && fromTR.QueryEntity.IsA(attrOpTR.QueryEntity));
        }

        /// <summary>
        /// Returns, in a new list, every binary predicate in the tree whose two attribute operands
        /// refer to str1 and str2, in either order.
        /// </summary>
        public static IList<IBinaryPredicate> FindJoiningConditions(ISimpleTableReference str1, ISimpleTableReference str2,
                                                                    IConditional conditional)
        {
            List<IBinaryPredicate> conditions = new List<IBinaryPredicate>();
            FindJoiningConditions(str1, str2, conditional, conditions);
            return conditions;

        }

        private static void FindJoiningConditions(ISimpleTableReference str1, ISimpleTableReference str2, IConditional conditional,
                                                  List<IBinaryPredicate> conditions)
        {
            // The three checks below are independent ifs with no early return. A node matching
            // several interfaces is therefore handled by each of them.
            IBinaryConditional binCond = conditional as IBinaryConditional;
            if (binCond != null)
            {

                FindJoiningConditions(str1, str2, binCond.Conditional, conditions);
                FindJoiningConditions(str1, str2, binCond.SecondConditional, conditions);
            }

            IBinaryPredicate binPred = conditional as IBinaryPredicate;
            if (binPred != null)
            {

                IAttributeOperand operand1 = binPred.Operand as IAttributeOperand;
                IAttributeOperand operand2 = binPred.SecondOperand as IAttributeOperand;
                // Predicates with a literal or other non-attribute operand are skipped, so only
                // attribute-to-attribute comparisons count as joining conditions. The comparison
                // operator is not checked.
                if (operand1 != null && operand2 != null)
                {

                    // Both orientations are accepted: with str1 as A and str2 as B, both A.x = B.y
                    // and B.y = A.x are found.
                    if ((IsMatchingTableReference(operand1.SimpleTableReference, str1)
                                    && IsMatchingTableReference(operand2.SimpleTableReference, str2))
                                    || (IsMatchingTableReference(operand1.SimpleTableReference, str2)
                                        && IsMatchingTableReference(operand2.SimpleTableReference, str1)))
                    {
                        conditions.Add(binPred);
                    }
                }
            }

            INOTConditional notCond = conditional as INOTConditional;
            if (notCond != null)
            {

                FindJoiningConditions(str1, str2, notCond.Conditional, conditions);
            }
        }

        #endregion

        #region sorting joins out

        /// <summary>
        /// Returns a new list, in the original order, of the joins that touch correlationName on
        /// either side. Later removals from joins do not alter it. The casts require both sides of
        /// every join to be simple table references; a nested side throws InvalidCastException.
        /// </summary>
        private static List<IJoinedTableReference> PickJoins(List<IJoinedTableReference> joins, string correlationName)
        {
            return joins.FindAll(delegate(IJoinedTableReference jtr) { return ((ISimpleTableReference)jtr.Left).CorrelationName == correlationName ||
                                                                              ((ISimpleTableReference)jtr.Right).CorrelationName == correlationName; });
        }

        /// <summary>
        /// Follows Right links down to the deepest join whose right side is a simple table, which
        /// is where AppendJoins attaches the next table.
        /// </summary>
        static IJoinedTableReference FindLowerRightLeaf(IJoinedTableReference join)
        {
            if (join.Right is ISimpleTableReference)
            {
                return join;
            }
            else
            {
                // By construction, join.Right should be a IJoinedTableReference
                return FindLowerRightLeaf((IJoinedTableReference)join.Right);
            }
        }

        /*
         * 
         *       Node Name       :           AppendJoins
         *     Visibility        :           Private
         *       Description     :       Appends all the joins together into a single query statement
        */
        private static IJoinedTableReference AppendJoins(IJoinedTableReference j1, IJoinedTableReference j1Root,
                                                         IJoinedTableReference j2)
        {
            // At the deepest right node, the right table of j1 is joined to the right table of j2
            // using j2's join type and relationship, and that pair becomes the new right side. For
            // example, A⋈B appended with A⋈C gives A⋈(B⋈C). The left table of j2 is not used.
            // Every level above is rebuilt rather than changed in place.
            if (j1 == FindLowerRightLeaf(j1))
            {
                //by construction, the following JT Ref should be a IJoinedTableReference
                IJoinedTableReference joinedTableReferenceRight = ms_QueryFactory.CreateJoinedTableReference(j1.Right,                                                                                                 
                                                                                  j2.Right,  j2.JoinType, j2.JoinRelationship);
                return ms_QueryFactory.CreateJoinedTableReference(j1.Left, joinedTableReferenceRight,
                                                                  j1.JoinType, j1.JoinRelationship);

            }
            else
            {
                //By construction, j1.Right should be a IJoinedTableReference
                return ms_QueryFactory.CreateJoinedTableReference(j1.Left, AppendJoins((IJoinedTableReference)j1.Right, j1Root, j2),
                                                                  j1.JoinType, j1.JoinRelationship);
            }
        }

        /// <summary>
        /// Entry point that starts the grafting at the top of j1.
        /// </summary>
        private static IJoinedTableReference AppendJoins(IJoinedTableReference j1, IJoinedTableReference j2)
        {
            return AppendJoins(j1, j1, j2);
        }

        /*
         * 
         *       Node Name       :           SortJoins
         *     Visibility        :           Public
         *       Description     :           Iterate through all joins and extract them depending on the left and right correlationName
         *                                   respectively
         *                                   Append all the joins together, resulting in a single query statement
         * */
        public static IJoinedTableReference SortJoins(List<IJoinedTableReference> joins, String rootCorrelationName)
        {
            // Builds the join tree hanging from rootCorrelationName by taking each join that
            // touches it and recursing from the table on the join's other side. The caller's joins
            // list is consumed: each join used is removed, and joins that cannot be reached from
            // the root stay in it.
            List<IJoinedTableReference> elemJoins = PickJoins(joins, rootCorrelationName);
            // elemJoins is a snapshot taken before the recursion runs. A join in the snapshot that
            // a deeper call has already removed is skipped here, so its branch is built only
            // once.
            List<IJoinedTableReference> sortedJoins = new List<IJoinedTableReference>(elemJoins.Count);

            for (int i = 0; i < elemJoins.Count; i++)
            {
                IJoinedTableReference elemJoin = elemJoins[i];
                if (!joins.Contains(elemJoin))
                {
                    continue;
                }
                IJoinedTableReference sortedJoin = null;
                if (((ISimpleTableReference)elemJoin.Left).CorrelationName == rootCorrelationName)
                {
                    // The join is removed before recursing, so the recursion cannot come back
                    // through it. Each join is used once, and cyclic join graphs still end.
                    joins.Remove(elemJoin);
                    IJoinedTableReference right = SortJoins(joins, ((ISimpleTableReference)elemJoin.Right).CorrelationName);
                    // Null means no remaining join touches the right table, so the original
                    // two-table join is used as it is.
                    if (right == null)
                    {
                        sortedJoin = elemJoin;
                    }
                    else
                    {
                        sortedJoin = ms_QueryFactory.CreateJoinedTableReference(elemJoin.Left, right,
                                                                                elemJoin.JoinType, elemJoin.JoinRelationship);
                    }
                }
                else if (((ISimpleTableReference)elemJoin.Right).CorrelationName == rootCorrelationName)
                {
                    // The root table appears on the right, so a new join is built with the sides
                    // swapped, keeping the join type and relationship. For example, join (B, A)
                    // with root A and nothing else hanging off B becomes (A, B).
                    joins.Remove(elemJoin);
                    IJoinedTableReference left = SortJoins(joins, ((ISimpleTableReference)elemJoin.Left).CorrelationName);
                    if (left == null)
                    {
                        sortedJoin = ms_QueryFactory.CreateJoinedTableReference(elemJoin.Right, elemJoin.Left,
                                                                                elemJoin.JoinType, elemJoin.JoinRelationship);
                    }
                    else
                    {
                        sortedJoin = ms_QueryFactory.CreateJoinedTableReference(elemJoin.Right, left,
                                                                                elemJoin.JoinType, elemJoin.JoinRelationship);
                    }
                }
                if (sortedJoin != null)
                {
                    sortedJoins.Add(sortedJoin);
                }
            }

            // Null tells the calling level that the table has no further joins and is a leaf.
            if (sortedJoins.Count == 0)
            {
                return null;
            }
            else if ((sortedJoins.Count > 1))
            {
                // Several branches from the same root are folded left to right with AppendJoins.
                // For example, A⋈B, A⋈C and A⋈D become A⋈(B⋈(C⋈D)).
                IJoinedTableReference joinedTableReference = sortedJoins[0];
                for (int i = 1; i < sortedJoins.Count; i++)
                {
                    joinedTableReference = AppendJoins(joinedTableReference, sortedJoins[i]);
                }
                return joinedTableReference;
            }
            return sortedJoins[0];
            
        }

        #endregion

       

        /// <summary>
        /// Static initializer, so the factory exists before any QueryUtility method runs. All nodes
        /// rebuilt by this class are created through this one instance.
        /// </summary>
        private static IStructuredQueryFactory ms_QueryFactory = new StructuredQueryFactory();

    }

    #endregion

    #region StructuredQueryType
    /// <summary>
    /// Enumeration class for statement kinds: the private constructor limits the values to the four
    /// static instances.
    /// </summary>
    public sealed class StructuredQueryType
    {
        public static readonly StructuredQueryType SELECT = new StructuredQueryType("SELECT");
        public static readonly StructuredQueryType INSERT = new StructuredQueryType("INSERT");
        public static readonly StructuredQueryType UPDATE = new StructuredQueryType("UPDATE");
        public static readonly StructuredQueryType DELETE = new StructuredQueryType("DELETE");

        string m_structuredQueryType;

        private StructuredQueryType(String structuredQueryType)
        {
            this.m_structuredQueryType = structuredQueryType;
        }

        public override bool Equals(object obj)
        {
            StructuredQueryType sqt = obj as StructuredQueryType;
            if (sqt == null)
            {
                return false;
            }
            // This call resolves to the static object.Equals, which is null-safe and compares the
            // two strings by value, so equality matches GetHashCode's use of the same string.
            return StructuredQueryType.Equals(sqt.m_structuredQueryType, this.m_structuredQueryType);
        }

        public override int GetHashCode()
        {
            return this.m_structuredQueryType.GetHashCode();
        }
        public override String ToString()
        {
            return this.m_structuredQueryType;
        }
    }

    #endregion

    #region StoredProcedureType
    /// <summary>
    /// Enumeration class for how a stored procedure's result is read, with three fixed instances
    /// and the same string-based equality.
    /// </summary>
    public sealed class StoredProcedureType
    {
        public static readonly StoredProcedureType NONQUERY = new StoredProcedureType("NONQUERY");
        public static readonly StoredProcedureType DATAREADER = new StoredProcedureType("DATAREADER");
        public static readonly StoredProcedureType SCALAR = new StoredProcedureType("SCALAR");

        string m_storedProcType;

        private StoredProcedureType(String storedProcedureType)
        {
            this.m_storedProcType = storedProcedureType;
        }

        public override bool Equals(object obj)
        {
            StoredProcedureType alderel = obj as StoredProcedureType;
            if (alderel == null)
            {
                return false;
            }
            return StoredProcedureType.Equals(alderel.m_storedProcType, this.m_storedProcType);
        }
        public override int GetHashCode()
        {
            return this.m_storedProcType.GetHashCode();
        }

        public override String ToString()
        {
            return this.m_storedProcType;
        }
    }
    #endregion

    #region RelationshipType
    /// <summary>
    /// Enumeration class for the three relationship kinds, compared by their text.
    /// </summary>
    public sealed class RelationshipType
    {
        public static readonly RelationshipType ASSOCIATION = new RelationshipType("ASSOCIATION");
        public static readonly RelationshipType AGGREGATION = new RelationshipType("AGGREGATION");
        public static readonly RelationshipType COMPOSITION = new RelationshipType("COMPOSITION");

        string m_type;

        private RelationshipType(String type)
        {
            this.m_type = type;
        }

        public override bool Equals(object obj)
        {
            RelationshipType rt = obj as RelationshipType;
            if (rt == null)
            {
                return false;
            }
            return RelationshipType.Equals(rt.m_type, this.m_type);
        }

        public override int GetHashCode()
        {
            return this.m_type.GetHashCode();
        }

        public override String ToString()
        {
            return this.m_type;
        }
    }
    #endregion

    #region ScalarFunctionType
    /// <summary>
    /// Enumeration class for scalar functions whose text is also the SQL function name.
    /// </summary>
    public sealed class ScalarFunctionType
    {
        public static readonly ScalarFunctionType ABS = new ScalarFunctionType("ABS");
        public static readonly ScalarFunctionType CHAR_LENGTH = new ScalarFunctionType("CHAR_LENGTH");
        public static readonly ScalarFunctionType LOWER = new ScalarFunctionType("LOWER");
        public static readonly ScalarFunctionType UPPER = new ScalarFunctionType("UPPER");

        private String m_scalarFunctionType;

        private ScalarFunctionType(String scalarFunctionType)
        {
            this.m_scalarFunctionType = scalarFunctionType;
        }

        public override bool Equals(object obj)
        {
            ScalarFunctionType sft = obj as ScalarFunctionType;
            if (sft == null)
            {
                return false;
            }
            // Equality compares the other instance's text with this one's, so it agrees with
            // GetHashCode.
            return sft.ToString().Equals(this.m_scalarFunctionType);
        }
        public override int GetHashCode()
        {
            return this.m_scalarFunctionType.GetHashCode();
        }

        public override String ToString()
        {
            return this.m_scalarFunctionType;
        }

        /// <summary>
        /// Gives query building the same text as ToString, to be written into the SQL.
        /// </summary>
        internal string Sql { get { return m_scalarFunctionType; } }
    }
    #endregion
    #region SetFunctionType
    /// <summary>
    /// Enumeration class for the five aggregate functions, compared by their text.
    /// </summary>
    public sealed class SetFunctionType
    {
        public static readonly SetFunctionType COUNT = new SetFunctionType("COUNT");
        public static readonly SetFunctionType MAX = new SetFunctionType("MAX");
        public static readonly SetFunctionType MIN = new SetFunctionType("MIN");
        public static readonly SetFunctionType SUM = new SetFunctionType("SUM");
        public static readonly SetFunctionType AVG = new SetFunctionType("AVG");

        private String m_setFunctionType;

        private SetFunctionType(String setFunctionType)
        {
            this.m_setFunctionType = setFunctionType;
        }

        public override bool Equals(object obj)
        {
            SetFunctionType sft = obj as SetFunctionType;
            if (sft == null)
            {
                return false;
            }
            return sft.ToString().Equals(this.m_setFunctionType);
        }
        public override int GetHashCode()
        {
            return this.m_setFunctionType.GetHashCode();
        }

        public override String ToString()
        {
            return this.m_setFunctionType;
        }

        /// <summary>
        /// Gives query building the aggregate's SQL name, the same text as ToString.
        /// </summary>
        internal string Sql { get { return m_setFunctionType; } }
    }
    #endregion
}
