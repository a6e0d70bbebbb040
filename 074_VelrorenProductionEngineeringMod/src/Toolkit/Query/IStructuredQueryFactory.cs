/*
 * Builds every query object from parts the caller composes. A typical select goes as follows.
 * Create simple table references, then attribute operands bound to them. Join the tables with
 * joined table references, whose left and right sides can themselves be joins. Build predicates
 * from operands, such as an attribute operand and a value operand, and combine them with binary
 * and NOT conditionals. Finally, pass the attribute expression, table reference, conditional and
 * order specifications to CreateSelectQuery. Insert, update and delete queries take entities,
 * attributes and IValueTypeOperand values instead.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Velroren.Production.Engineering.Model.Infrastructure.Toolkit.Query
{
  public interface IStructuredQueryFactory
  {
    /// <summary>
    /// The label of the root table in the queries that callers build (a name within its query).
    /// </summary>
    string ROOT_TABLE_LABEL { get; }

    /// <summary>
    /// The overload without topValue does not set TopValue, but TopValue stays settable on the
    /// returned expression.
    /// </summary>
    IAttributeExpression CreateAttributeExpression(
      bool isAllAttributes,
      bool isDistinct,
      params IOperand[] selectedAttributes);

    IAttributeExpression CreateAttributeExpression(
      bool isAllAttributes,
      bool isDistinct,
      int topValue,
      params IOperand[] selectedAttributes);

    IAttributeOperand CreateAttributeOperand(
      IEntityDefinition entityDefinition,
      IAttributeDefinition attributeDefinition);

    /// <summary>
    /// When an entity appears more than once in a query, use this overload: only a table reference,
    /// through its correlation name, tells the occurrences apart.
    /// </summary>
    IAttributeOperand CreateAttributeOperand(
      IAttributeDefinition attributeDefinition,
      ISimpleTableReference simpleTableReference);

    /// <summary>
    /// The result is itself a conditional, so it can be nested. For example, passing A AND B as the
    /// first argument with OR and C builds (A AND B) OR C.
    /// </summary>
    IBinaryConditional CreateBinaryConditional(
      IConditional firstConditional,
      LogicalOperator logicalOperator,
      IConditional secondConditional);

    /// <summary>
    /// Compares two operands with one operator, such as an attribute operand against a value or
    /// parameter operand.
    /// </summary>
    IBinaryPredicate CreateBinaryPredicate(
      IOperand firstOperand,
      PredicateOperator predicateOperator,
      IOperand secondOperand);

    /// <summary>
    /// There is one CreateDataValue overload per scalar type and per array type; the array forms
    /// hold several values in one IDataValue.
    /// </summary>
    IDataValue CreateDataValue(DoubleQuantity value_Renamed);

    IDataValue CreateDataValue(DoubleQuantitySeries value_Renamed);

    IDataValue CreateDataValue(FloatQuantity value_Renamed);

    IDataValue CreateDataValue(FloatQuantitySeries value_Renamed);

    IDataValue CreateDataValue(Boolean value_Renamed);

    IDataValue CreateDataValue(Boolean[] values_Renamed);

    IDataValue CreateDataValue(DateTime value_Renamed);

    IDataValue CreateDataValue(DateTime[] values_Renamed);

    IDataValue CreateDataValue(double value_Renamed);

    IDataValue CreateDataValue(double[] values_Renamed);

    IDataValue CreateDataValue(short value_Renamed);

    IDataValue CreateDataValue(short[] values_Renamed);

    IDataValue CreateDataValue(int value_Renamed);

    IDataValue CreateDataValue(int[] values_Renamed);

    IDataValue CreateDataValue(long value_Renamed);

    IDataValue CreateDataValue(long[] values_Renamed);

    IDataValue CreateDataValue(sbyte value_Renamed);

    IDataValue CreateDataValue(float value_Renamed);

    IDataValue CreateDataValue(float[] values_Renamed);

    IDataValue CreateDataValue(string value_Renamed);

    IDataValue CreateDataValue(string[] values_Renamed);

    IDataValue CreateDataValue(IEntityDefinition entity);

    IDataValue CreateDataValue(IEntityDefinition[] entities);

    /// <summary>
    /// General overload for values that the typed overloads do not cover; the caller states the
    /// query data type and its type name.
    /// </summary>
    IDataValue CreateDataValue(Object value_Renamed, QueryDataTypes queryTypes, string dataTypeName);

    IDeleteQuery CreateDeleteQuery(
      IEntityDefinition entity,
      IConditional conditional);

    /// <summary>
    /// The values can be value operands or parameter operands, since both extend IValueTypeOperand.
    /// </summary>
    IInsertQuery CreateInsertQuery(
      IEntityDefinition entity,
      IAttributeDefinition[] attributes,
      IValueTypeOperand[] values);

    /// <summary>
    /// The IJoin produced here feeds the CreateSelectQuery overload that takes an IJoin array,
    /// which matches the obsolete ISelectQuery.Joins.
    /// </summary>
    IJoin CreateJoin(
      IEntityDefinition primaryEntity,
      JoinType joinType,
      IEntityDefinition secondaryEntity);

    /// <summary>
    /// Joins a list of entities, or of simple table references, in one call.
    /// </summary>
    IJoinedTableReference CreateJoinedTableReference(
      IEntityDefinition[] joinEntities);

    IJoinedTableReference CreateJoinedTableReference(
      ISimpleTableReference[] simpleTableReferences);

    /// <summary>
    /// Left and right are ITableReference, so passing an earlier joined reference as the left side
    /// extends the join to three or more tables.
    /// </summary>
    IJoinedTableReference CreateJoinedTableReference(
      ITableReference left, 
      ITableReference right,
      JoinType joinType,
      IRelationship relationship);
 
    /// <summary>
    /// Same as the previous overload, with an explicit join conditional added.
    /// </summary>
    IJoinedTableReference CreateJoinedTableReference(
      ITableReference left, 
      ITableReference right,
      JoinType joinType,
      IRelationship relationship,
      IConditional conditional);

    /// <summary>
    /// Restricts one simple table reference to the given attribute operands and constraint
    /// conditional.
    /// </summary>
    IConstrainedTableReference CreateConstrainedTableReference(
      ISimpleTableReference table,
      IList<IOperand> attributes,
      IConditional constraints);

    /// <summary>
    /// Wraps a select query so it can be used as a table source.
    /// </summary>
    IChildTableReference CreateChildTableReference(ISelectQuery subQuery);

    INonAttributeOperand CreateNonAttributeOperand(
      NonAttributeType nonAttributeType);

    INOTConditional CreateNOTConditional(
      IConditional conditional);

    /// <summary>
    /// The data type of the null value is given as a string name.
    /// </summary>
    IDataValue CreateNullDataValue(string dataValueType);

    /// <summary>
    /// Ordering can be by an attribute operand or, in the next overload, by a set function operand.
    /// </summary>
    IOrderSpecification CreateOrderSpecification(
      IAttributeOperand operand,
      bool isAscending);

    IOrderSpecification CreateOrderSpecification(
      ISetFunctionOperand operand,
      bool isAscending);

    /// <summary>
    /// The position identifies the parameter in the query; the next overload also sets a maximum
    /// size.
    /// </summary>
    IParameterOperand CreateParameterOperand(
      int position,
      QueryDataTypes types,
      string dataTypeName);

    IParameterOperand CreateParameterOperand(
      int position,
      QueryDataTypes types,
      string dataTypeName,
      int maximumSize);

    IPredicate CreatePredicate(
      IOperand operand,
      PredicateOperator predicateOperator);

    /// <summary>
    /// The arguments are attribute operands, given as a params array.
    /// </summary>
    IScalarFunctionOperand CreateScalarFunctionOperand(
      ScalarFunctionType scalarFunctionType,
      params IAttributeOperand[] parameters);

    /// <summary>
    /// Select built from an entity list and IJoin array, the route that matches the obsolete
    /// ISelectQuery.Joins.
    /// </summary>
    ISelectQuery CreateSelectQuery(
      IAttributeExpression attributeExpression,
      IEntityDefinition[] entities,
      IJoin[] joins,
      IConditional conditional,
      IOrderSpecification[] orderSpecifications
      );

    /// <summary>
    /// orderSpecifications is optional and defaults to null.
    /// </summary>
    ISelectQuery CreateSelectQuery(
      IAttributeExpression attributeExpression,
      ITableReference tableReference,
      IConditional conditional,
      IOrderSpecification[] orderSpecifications = null);

    /// <summary>
    /// Same as the previous overload, with a row limit added that IQuery.RowLimit reports.
    /// </summary>
    ISelectQuery CreateSelectQuery(
      IAttributeExpression attributeExpression,
      ITableReference tableReference,
      IConditional conditional,
      IOrderSpecification[] orderSpecifications,
      int rowLimit);

    ISetFunctionOperand CreateSetFunctionOperand(
      SetFunctionType setFunctionType,
      IAttributeOperand attribute);

    ISetFunctionOperand CreateSetFunctionOperand(
      SetFunctionType setFunctionType,
      IAttributeOperand attribute,
      bool isDistinct);

    /// <summary>
    /// Overloads choose the entity directly or by parameter operand, and optionally add a
    /// correlation name, an AS flag or a lock request.
    /// </summary>
    ISimpleTableReference CreateSimpleTableReference(
      IEntityDefinition queryEntityDefinition);

    ISimpleTableReference CreateSimpleTableReference(
      IEntityDefinition queryEntityDefinition, LockTypes lockRequest);

    ISimpleTableReference CreateSimpleTableReference(
      IEntityDefinition queryEntityDefinition, string correlationName);

    ISimpleTableReference CreateSimpleTableReference(
      IEntityDefinition queryEntityDefinition, string correlationName, LockTypes lockRequest);

    ISimpleTableReference CreateSimpleTableReference(
      IEntityDefinition queryEntityDefinition, string correlationName, bool asUsed);

    ISimpleTableReference CreateSimpleTableReference(
      IParameterOperand entityParameter);

    ISimpleTableReference CreateSimpleTableReference(
      IParameterOperand entityParameter, string correlationName);

    ISimpleTableReference CreateSimpleTableReference(
      IParameterOperand entityParameter, string correlationName, bool asUsed);

    /// <summary>
    /// One operator over three operands.
    /// </summary>
    ITrinaryPredicate CreateTrinaryPredicate(
      IOperand firstOperand,
      PredicateOperator predicateOperator,
      IOperand secondOperand,
      IOperand thirdOperand);

    /// <summary>
    /// Takes the same inputs as an insert query plus a conditional that selects the rows to update,
    /// matching IUpdateQuery extending IInsertQuery.
    /// </summary>
    IUpdateQuery CreateUpdateQuery(
      IEntityDefinition entity,
      IAttributeDefinition[] attributes,
      IValueTypeOperand[] values,
      IConditional conditional);

    /// <summary>
    /// Wraps a data value so it can be used wherever an operand or an IValueTypeOperand is
    /// expected.
    /// </summary>
    IValueOperand CreateValueOperand(IDataValue value_Renamed);

    /// <summary>
    /// Wraps a select query as an operand for subquery predicates.
    /// </summary>
    ISubqueryOperand CreateSubqueryOperand(ISelectQuery query);

    ISubqueryPredicate CreateSubqueryPredicate(ISubqueryOperand operand, PredicateOperator predicateOperator);

    /// <summary>
    /// Shortcut that takes the select query directly instead of a subquery operand.
    /// </summary>
    ISubqueryPredicate CreateSubqueryPredicate(ISelectQuery query, PredicateOperator predicateOperator);

    /// <summary>
    /// The parameters are ADO.NET IDataParameter objects, unlike the query operands used elsewhere.
    /// </summary>
    IStoredProcedureQuery CreateStoredProcedureQuery(string procedureName, StoredProcedureType type, global::System.Data.IDataParameter[] parameters);
  }
}
